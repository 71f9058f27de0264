/*
 * Covers update checking. It tests VersionVar parsing and comparison, and per-plugin checks that
 * read version_url and update_url from data.txt and set the download button's text. It also covers
 * the download that replaces a plugin folder from a zip, how a failed check or download is
 * reported, and the program's own check against the VersionUrl setting. A local Server serves
 * files by name and records which ones were requested.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace _4Plug.Tests
{
    public class UpdateTests
    {
        [Fact]
        public void VersionVar_ParsesDottedWholeNumbersAndComparesThem()
        {
            VersionVar v = new VersionVar("1.2");
            // Surrounding whitespace and the line break are trimmed. OriginalString keeps "1.035",
            // while comparison reads each part as a whole number, so 1.035 equals 1.35.
            Assert.True(v.TryParse(" 1.035\r\n"));
            Assert.Equal("1.035", v.OriginalString);
            Assert.True(v == new VersionVar("1.35"));
            // Missing trailing parts count as zero, so 1.035 equals 1.035.0, and further down 1.0
            // equals 1.
            Assert.False(v != new VersionVar("1.035.0"));
            Assert.True(v != new VersionVar("1.036"));

            // A rejected string, null included, leaves the previous value in place, as the next
            // two asserts check.
            foreach (string bad in new[] { "", "1.", "1..2", "v1.0", "1.-2", "<html>", null })
                Assert.False(v.TryParse(bad));
            Assert.Equal("1.035", v.OriginalString);
            Assert.True(v == new VersionVar("1.035"));

            Assert.True(new VersionVar("1.0") == new VersionVar("1"));
            // The operators accept null on either side.
            Assert.True((VersionVar)null == null);
            Assert.False(v == null);
            Assert.True(null != v);
        }

        [Fact]
        public void CheckPluginUpdates_ShowsUpToDateOrInstallsTheNewVersion()
        {
            using (Server server = new Server())
            using (Env env = new Env())
            {
                string urls = "version_url=" + server.Url + "ver.txt\nupdate_url=" + server.Url + "hud.zip\n";
                server.Files["ver.txt"] = Encoding.ASCII.GetBytes("1.1\n");
                server.Files["hud.zip"] = Server.Zip("data.txt", "version=1.1\n" + urls, "resource/clientscheme.res", "new", "new.txt", "");
                // The installed HUD holds old.txt and a settings.settings that must survive the
                // update. The disabled plugin "current" already reports 1.1.0, which equals the
                // served 1.1.
                string hud = Env.Plugin(env.Custom, "hud", "resource/clientscheme.res", "old", "old.txt", "", "settings.settings", "a|b", "data.txt", "version=1.0\n" + urls);
                Env.Plugin(env.Disabled, "current", "resource/clientscheme.res", "", "data.txt", "version=1.1.0\n" + urls);
                env.Open();

                env.Menu("tsCheckUpdates");
                // Checks finish in the background, so the test polls until the buttons read "Up to
                // date!" (disabled) or "Install 1.1" (enabled).
                UI.WaitFor(() => env.Entry("current").btnDownload.Text == "Up to date!" && env.Entry("hud").btnDownload.Text == "Install 1.1");
                Assert.False(env.Entry("current").btnDownload.Enabled);
                Assert.True(env.Entry("hud").btnDownload.Enabled);

                env.Entry("hud").btnDownload.PerformClick();
                // Afterwards the folder holds the zip's files and old.txt is gone.
                // settings.settings is kept, no extra folder or leftover zip remains, and the
                // label shows the new data.txt version.
                UI.WaitFor(() => env.Entry("hud").btnDownload.Text == "updated");

                Assert.Equal("1.1", env.Entry("hud").lblVersion.Text);
                Assert.Equal("new", File.ReadAllText(Path.Combine(hud, "resource", "clientscheme.res")));
                Assert.True(File.Exists(Path.Combine(hud, "new.txt")));
                Assert.False(File.Exists(Path.Combine(hud, "old.txt")));
                Assert.Equal("a|b", File.ReadAllText(Path.Combine(hud, "settings.settings")));
                Assert.Equal(new[] { "hud" }, Directory.GetDirectories(env.Custom).Select(Path.GetFileName));
                Assert.Empty(Directory.GetFiles(hud, "*.zip"));
            }
        }

        [Fact]
        public void CheckPluginUpdates_AFailedCheckShowsError_AFailedDownloadIsReportedAndOfferedAgain()
        {
            using (Server server = new Server())
            using (Env env = new Env())
            {
                server.Files["ver.txt"] = Encoding.ASCII.GetBytes("1.1\n");
                // "gone" asks for a version file the server lacks, so its button should show
                // Error. hud finds 1.1, but its zip is missing, so only the download fails.
                Env.Plugin(env.Custom, "gone", "resource/clientscheme.res", "", "data.txt", "version=1.0\nversion_url=" + server.Url + "none.txt\nupdate_url=" + server.Url + "none.zip\n");
                Env.Plugin(env.Disabled, "hud", "resource/clientscheme.res", "", "data.txt", "version=1.0\nversion_url=" + server.Url + "ver.txt\nupdate_url=" + server.Url + "none.zip\n");
                env.Open();

                env.Menu("tsCheckUpdates");
                UI.WaitFor(() => env.Entry("gone").btnDownload.Text == "Error" && env.Entry("hud").btnDownload.Text == "Install 1.1");

                List<string> messages = new List<string>();
                // The download runs in the background, so the action waits until the failure box
                // has been pressed before returning.
                UI.Modal(() => { env.Entry("hud").btnDownload.PerformClick(); UI.WaitFor(() => messages.Count == 1); }, f => UI.Press(f, "OK", messages));
                Assert.Contains("404", messages[0]);
                // After the failure the button is enabled again and offers the same version.
                Assert.True(env.Entry("hud").btnDownload.Enabled);
                Assert.Equal("Install 1.1", env.Entry("hud").btnDownload.Text);
            }
        }

        [Fact]
        public void OwnVersionCheck_AtStart_FetchesTheVersionUrlFromTheSettings()
        {
            using (Server server = new Server())
            using (Env env = new Env("VersionUrl|" + server.Url + "4plug.txt\r\n"))
            {
                server.Files["4plug.txt"] = Encoding.ASCII.GetBytes("1.035\n");
                env.Open();
                // Opening the form alone must trigger a request for the VersionUrl given in the
                // settings.
                UI.WaitFor(() => server.Asked("4plug.txt"));
            }
        }
    }
}
