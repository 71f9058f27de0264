/*
 * Drives the main plugin list and the path dialog end to end. Each test has Env build a throwaway
 * game folder and writes plugin folders or files into its custom and disabled locations. It then
 * opens the form or dialog and checks what is listed, or what is written back to the settings
 * file. The list test depends on the refresh menu reading the disk again and on closing the form
 * rewriting settings. The dialog test has to dismiss an error box before its second OK succeeds.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace _4Plug.Tests
{
    public class ListTests
    {
        [Fact]
        public void ListsEachKindUnderItsHeader_RefreshReadsTheDisk_ClosingSavesSettings()
        {
            using (Env env = new Env())
            {
                // After the name, arguments come in pairs of relative path and content. The
                // data.txt pair supplies the creator and version labels checked below.
                Env.Plugin(env.Custom, "myhud", "resource/clientscheme.res", "", "data.txt", "name=My HUD\ncreator=alice\nversion=1.2\n");
                Env.Plugin(env.Disabled, "hits", "sound/ui/hitsound.wav", "");
                Env.Plugin(env.Custom, "mod", "addons/bin/mod.dll", "");
                Env.Plugin(env.Disabled, "misc", "cfg/a.cfg", "");
                File.WriteAllText(env.Custom + "pack.vpk", "");
                env.Open();

                // Rows are grouped under headers in a fixed order, whether the plugin sits in
                // custom or disabled. Here a folder with resource/clientscheme.res lists as a HUD,
                // a bare .vpk as a VPK, sound/ui/hitsound.wav as a hitsound and addons as an
                // addon; cfg/a.cfg falls into the last group.
                Assert.Equal(new[] { "# Huds", "myhud", "# VPKs", "pack", "# Hitsounds", "hits", "# Addons", "mod", "# Something else", "misc" }, env.Rows());
                HudBaseControl hud = env.Entry("myhud");
                Assert.True(hud.Installed);
                Assert.Equal("alice", hud.lblCreator.Text);
                Assert.Equal("1.2", hud.lblVersion.Text);
                // Installed follows location: hits was written into the disabled folder.
                Assert.False(env.Entry("hits").Installed);

                Env.Plugin(env.Custom, "otherhud", "resource/clientscheme.res", "");
                env.Menu("tsRefresh");
                // Only the first three rows are compared, so the new folder must appear right
                // after myhud inside the HUD group.
                Assert.Equal(new[] { "# Huds", "myhud", "otherhud" }, env.Rows().Take(3));

                // The settings file is emptied first, so any CustomPath line found after Close
                // must have been written by closing the form.
                File.WriteAllText(Env.SettingsFile, "");
                env.Form.Close();
                Assert.Contains("CustomPath|" + env.Custom, File.ReadAllText(Env.SettingsFile));
            }
        }

        [Fact]
        public void SettingsFile_ABareNameIsAFlag_AlsoWhenItIsLoadedAgain()
        {
            TaldaVan.Settings settings = new TaldaVan.Settings();
            // Loading the same text twice must not duplicate keys. The bare flag is stored as
            // flag|true, and CustomPath keeps a|b, everything after its first bar, as one value.
            settings.load("flag\r\nCustomPath|a|b");
            settings.load("flag\r\nCustomPath|a|b");
            Assert.Equal("flag|true\r\nCustomPath|a|b\r\n", settings.GetData());
            Assert.True(settings.GetBool("flag"));
        }

        [Fact]
        public void PathDialog_RefusesAMissingFolder_ThenCreatesTheDisabledOneAndSavesBoth()
        {
            using (Env env = new Env())
            using (CustomPathDialog dialog = new CustomPathDialog(null, null))
            {
                string custom = env.Root + "/tf/custom";
                List<string> messages = new List<string>();
                // The callback runs for every modal form. For the dialog it fills in a path that
                // doesn't exist yet and clicks OK, which raises an error box. For that box it
                // presses OK, creates the folder and clicks the dialog's OK again, which now
                // succeeds.
                UI.Modal(() => dialog.ShowDialog(), f =>
                {
                    if (f != dialog)
                    {
                        UI.Press(f, "OK", messages);
                        Directory.CreateDirectory(custom);
                    }
                    UI.Find<TextBox>(dialog, "txtCustom").Text = custom;
                    UI.Find<Btn>(dialog, "btnOK").PerformClick();
                });

                Assert.Equal(new[] { "The selected custom path doesn't exist!" }, messages);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                // The disabled path is the custom path with an underscore appended, and the dialog
                // creates it on disk: for .../tf/custom it is .../tf/custom_/.
                Assert.Equal(custom + "_/", dialog.Disabled);
                Assert.True(Directory.Exists(dialog.Disabled));
                // Both paths are saved with a trailing slash, CustomPath first, each line ending
                // in CRLF.
                Assert.Equal("CustomPath|" + custom + "/\r\nUninstalledPath|" + custom + "_/\r\n", File.ReadAllText(Env.SettingsFile));
            }
        }
    }
}
