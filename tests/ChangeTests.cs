using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace _4Plug.Tests
{
    public class ChangeTests
    {
        [Fact]
        public void ThumbnailClick_InstallsOneHudAtATime_AndMovesAVpkWithItsCompanion()
        {
            using (Env env = new Env())
            {
                Env.Plugin(env.Custom, "old", "resource/clientscheme.res", "");
                Env.Plugin(env.Disabled, "new", "resource/clientscheme.res", "");
                File.WriteAllText(env.Disabled + "pack.vpk", "");
                new System.Drawing.Bitmap(4, 4).Save(env.Disabled + "pack.png");
                env.Open();

                UI.Click(env.Entry("new").picThumbnail);
                UI.Click(env.Entry("pack").picThumbnail);

                Assert.True(Directory.Exists(env.Custom + "new") && Directory.Exists(env.Disabled + "old"));
                Assert.True(File.Exists(env.Custom + "pack.vpk") && File.Exists(env.Custom + "pack.png"));
                Assert.Equal(new[] { true, false, true }, new[] { "new", "old", "pack" }.Select(n => env.Entry(n).Installed));

                UI.Click(env.Entry("pack").picThumbnail);
                Assert.False(env.Entry("pack").Installed);
                Assert.True(File.Exists(env.Disabled + "pack.vpk") && File.Exists(env.Disabled + "pack.png"));

                // Companions are moved under their own names, whatever their case.
                File.WriteAllText(env.Disabled + "Big.vpk", "");
                File.WriteAllText(env.Disabled + "Big_data.txt", "");
                env.Menu("tsRefresh");
                List<string> messages = new List<string>();
                UI.Modal(() => UI.Click(env.Entry("Big").picThumbnail), f => UI.Press(f, "OK", messages));
                Assert.Empty(messages);
                Assert.Equal(new[] { "Big.vpk", "Big_data.txt" }, Directory.GetFiles(env.Custom).Select(Path.GetFileName).OrderBy(n => n, System.StringComparer.Ordinal));
            }
        }

        internal static void Rename(HudBaseControl entry, string name)
        {
            UI.Raise(entry.lblName, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0));
            TextBox box = UI.Find<TextBox>(entry, "txtName");
            Assert.True(box.Visible);
            box.Text = name;
            UI.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
        }

        [Fact]
        public void Rename_MovesTheFolderOrTheVpkWithItsCompanions_AndRefusesASlash()
        {
            using (Env env = new Env())
            {
                Env.Plugin(env.Custom, "hud", "resource/clientscheme.res", "");
                File.WriteAllText(env.Custom + "pack.vpk", "");
                File.WriteAllText(env.Custom + "pack_data.txt", "version=2.0\n");
                File.WriteAllText(env.Custom + "pack_Notes.txt", "");
                new System.Drawing.Bitmap(4, 4).Save(env.Custom + "pack.png");
                env.Open();

                Rename(env.Entry("hud"), "my hud");
                Rename(env.Entry("pack"), "box");
                List<string> messages = new List<string>();
                UI.Modal(() => Rename(env.Entry("my hud"), "a/b"), f => UI.Press(f, "OK", messages));

                Assert.Equal(new[] { "The name contains an invalid directory character!" }, messages);
                Assert.Equal(new[] { "my hud" }, Directory.GetDirectories(env.Custom).Select(Path.GetFileName));
                Assert.Equal(new[] { "box.png", "box.vpk", "box_Notes.txt", "box_data.txt" }, Directory.GetFiles(env.Custom).Select(Path.GetFileName).OrderBy(n => n, System.StringComparer.Ordinal));

                env.Menu("tsRefresh");
                Assert.Equal(new[] { "# Huds", "my hud", "# VPKs", "box" }, env.Rows());
                Assert.NotNull(env.Entry("box").picThumbnail.Image);
                Assert.Equal("2.0", env.Entry("box").lblVersion.Text);
            }
        }

        [Fact]
        public void Delete_RemovesTheEntryItsHeaderAndItsFiles()
        {
            using (Env env = new Env())
            {
                Env.Plugin(env.Disabled, "hud", "resource/clientscheme.res", "", "materials/a/b.vmt", "");
                Env.Plugin(env.Custom, "hs", "sound/ui/hitsound.wav", "");
                env.Open();

                List<string> messages = new List<string>();
                UI.Modal(() => ((ToolStripMenuItem)UI.Field(env.Entry("hud"), "tsDelete")).PerformClick(), f => UI.Press(f, "Yes", messages));

                Assert.Equal(new[] { "Do you really want to delete this item?" }, messages);
                Assert.Equal(new[] { "# Hitsounds", "hs" }, env.Rows());
                Assert.False(Directory.Exists(env.Disabled + "hud"));
                env.Menu("tsRefresh");
                Assert.Equal(new[] { "# Hitsounds", "hs" }, env.Rows());
            }
        }
    }
}
