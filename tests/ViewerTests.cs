/*
 * Checks the read-only viewers opened from the main form. A HUD's readme, FAQ and changelog
 * buttons each show their file's text, titled with the plugin and file name. A VPK's version label
 * opens its changelog after the VPK was moved and renamed. The About box shows the form title and
 * an image and closes on its button.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace _4Plug.Tests
{
    public class ViewerTests
    {
        [Fact]
        public void ReadmeFaqAndChangelogButtons_OpenTheirTextInTheViewer()
        {
            using (Env env = new Env())
            {
                // The FAQ is RTF, so the viewer must show plain text without markup. btnFaq is
                // clicked twice to check that the viewer opens again.
                Env.Plugin(env.Custom, "hud", "resource/clientscheme.res", "", "readme.txt", "read me", "faq.rtf", @"{\rtf1\ansi {\b FAQ} question one\par}", "changelog.txt", "v2: more");
                env.Open();
                HudBaseControl hud = env.Entry("hud");

                List<string> shown = new List<string>();
                foreach (string button in new[] { "btnInfo", "btnFaq", "btnChangelog", "btnFaq" })
                {
                    Assert.True(UI.Find<ImageButton>(hud, button).Visible);
                    UI.Modal(() => UI.Click(UI.Find<ImageButton>(hud, button)), f =>
                    {
                        shown.Add(f.Text + ": " + f.Controls.OfType<RichTextBox>().Single().Text.Trim());
                        f.Close();
                    });
                }

                Assert.Equal(new[] { "hud - readme.txt: read me", "hud - faq.rtf: FAQ question one", "hud - changelog.txt: v2: more", "hud - faq.rtf: FAQ question one" }, shown);
            }
        }

        [Fact]
        public void VpkVersionLabel_OpensItsChangelog_AfterTheVpkMovedAndWasRenamed()
        {
            using (Env env = new Env())
            {
                File.WriteAllText(env.Custom + "pack.vpk", "");
                File.WriteAllText(env.Custom + "pack_data.txt", "version=1.0\n");
                File.WriteAllText(env.Custom + "pack_changelog.txt", "fixed things");
                env.Open();
                UI.Click(env.Entry("pack").picThumbnail);
                // After the move and rename, the entry is listed as crate, while its changelog was
                // written as pack_changelog.txt.
                ChangeTests.Rename(env.Entry("pack"), "crate");

                // Raises the label's OnClick directly instead of simulating a click.
                UI.Raise(env.Entry("crate").lblVersion, "OnClick", EventArgs.Empty);

                // This viewer is not shown modally, so it is found among the open forms and closed
                // by hand.
                Form viewer = Application.OpenForms.OfType<ChangeLogViewer>().Single();
                Assert.Equal("crate - ChangeLog", viewer.Text);
                Assert.Equal("fixed things", viewer.Controls.OfType<RichTextBox>().Single().Text);
                viewer.Close();
            }
        }

        [Fact]
        public void MenuAbout_OpensAndCloses()
        {
            using (Env env = new Env())
            {
                env.Open();
                List<string> seen = new List<string>();
                UI.Modal(() => env.Menu("tsAbout"), f =>
                {
                    seen.Add(f.Controls.OfType<hSeparator>().Single().Text);
                    Assert.NotNull(f.Controls.OfType<PictureBox>().Single().Image);
                    f.Controls.OfType<Btn>().Single(b => b.Text == "Close").PerformClick();
                });
                // The separator shows the main form's title, and after Close no AboutForm stays
                // open.
                Assert.Equal(new[] { env.Form.Text }, seen);
                Assert.Empty(Application.OpenForms.OfType<AboutForm>());
            }
        }
    }
}
