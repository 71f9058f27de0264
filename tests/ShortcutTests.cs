/*
 * Covers the command-line switches in both directions. The shortcut form turns its action rows
 * into a .bat that starts the executable with /launchTF2 and quoted action,plugin pairs. A
 * separately started process given such switches moves plugins between the custom and disabled
 * folders and requests a plugin's version file.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace _4Plug.Tests
{
    public class ShortcutTests
    {
        [Fact]
        public void CreateShortcut_SavesABatWithTheChosenSwitches()
        {
            using (Env env = new Env())
            {
                Env.Plugin(env.Disabled, "hud", "resource/clientscheme.res", "");
                File.WriteAllText(env.Custom + "pack.vpk", "");
                string bat = Path.Combine(env.Root, "my.bat");
                env.Open();

                UI.Modal(() => env.Menu("tsShortcut"), f =>
                {
                    if (f is CreateLinkForm)
                    {
                        // After two clicks on this button the form holds the two action rows used
                        // below.
                        UI.Click(UI.Find<ImageButton>(f, "imageButton1"));
                        UI.Click(UI.Find<ImageButton>(f, "imageButton1"));
                        LinkActionItem[] rows = UI.Find<VerticalFlowControl>(f, "batContainer").Controls.OfType<LinkActionItem>().ToArray();
                        UI.Find<ComboBox>(rows[0], "combPlugin").SelectedItem = "hud";
                        // The first row keeps its default action, which the expected bat shows as
                        // install.
                        UI.Find<ComboBox>(rows[1], "combAction").SelectedItem = "Uninstall";
                        UI.Find<ComboBox>(rows[1], "combPlugin").SelectedItem = "pack";
                        UI.Find<CheckBox>(f, "chkLaunchTf2").Checked = true;
                        UI.Find<Btn>(f, "btnOK").PerformClick();
                    }
                    else
                    {
                        // The second modal form is the save dialog. Its file name box starts as
                        // 4Plug.bat and is replaced with the full target path.
                        f.Controls.OfType<ComboBox>().Single(c => c.Text == "4Plug.bat").Text = bat;
                        f.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                    }
                });

                // Switches follow /launchTF2 in row order, each one quoted as action,plugin.
                Assert.Equal("start \"\" \"" + Application.ExecutablePath + "\" /launchTF2 \"/install,hud\" \"/uninstall,pack\"", File.ReadAllText(bat));
            }
        }

        [Fact]
        public void StartedWithSwitches_InstallsUninstallsAndChecksUpdates()
        {
            using (Server server = new Server())
            using (Env env = new Env())
            {
                Env.Plugin(env.Disabled, "hud", "resource/clientscheme.res", "", "data.txt", "version=1\nversion_url=" + server.Url + "v.txt\nupdate_url=" + server.Url + "u.zip\n");
                File.WriteAllText(env.Custom + "pack.vpk", "");
                server.Files["v.txt"] = Encoding.ASCII.GetBytes("1");
                // The build folder, beside its config and packages, not a shadow copy.
                string exe = new System.Uri(typeof(Form1).Assembly.CodeBase).LocalPath;
                // The child process finds this settings copy and dontupdate.txt beside the
                // executable; both are removed in finally.
                string settings = Path.Combine(Path.GetDirectoryName(exe), "4Plug.Settings");
                string dontUpdate = Path.Combine(Path.GetDirectoryName(exe), "dontupdate.txt");
                File.Copy(Env.SettingsFile, settings, true);
                File.WriteAllText(dontUpdate, "");

                // The program is started through mono with UseShellExecute off, using the same
                // switches the shortcut test writes.
                Process program = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" /checkupdates /launchTF2 \"/install,hud\" \"/uninstall,pack\"") { UseShellExecute = false });
                try
                {
                    // Passes once hud has moved into custom, pack.vpk has moved into disabled and
                    // the server has seen a request for v.txt.
                    UI.WaitFor(() => Directory.Exists(env.Custom + "hud") && File.Exists(env.Disabled + "pack.vpk") && server.Asked("v.txt"));
                }
                finally
                {
                    // The child is killed, not closed, and waited for before its files are
                    // deleted.
                    program.Kill();
                    program.WaitForExit();
                    File.Delete(settings);
                    File.Delete(dontUpdate);
                }
            }
        }
    }
}
