using System.Collections.Generic;
using System.IO;
using Xunit;

namespace _4Plug.Tests
{
    public class InstallTests
    {
        [Fact]
        public void DroppedZip_IsUnwrappedIntoTheDisabledFolder_OnAnEmptyList()
        {
            using (Env env = new Env())
            {
                string zip = Path.Combine(env.Root, "cool hud.zip");
                File.WriteAllBytes(zip, Server.Zip("coolhud/", "", "coolhud/resource/", "", "coolhud/resource/clientscheme.res", "x", "coolhud/data.txt", "creator=eve\n", "readme.txt", ""));
                env.Open();
                Assert.Empty(env.Rows());

                env.Form.InstallZip(zip);

                Assert.Equal(new[] { "# Huds", "cool hud" }, env.Rows());
                Assert.False(env.Entry("cool hud").Installed);
                Assert.Equal("eve", env.Entry("cool hud").lblCreator.Text);
                Assert.Equal("x", File.ReadAllText(Path.Combine(env.Disabled, "cool hud", "resource", "clientscheme.res")));
                Assert.False(File.Exists(Path.Combine(env.Disabled, "cool hud", "readme.txt")));
            }
        }

        [Fact]
        public void DroppedFolder_MovesToTheDisabledFolder_AClashGetsACopyName()
        {
            using (Env env = new Env())
            {
                Env.Plugin(env.Disabled, "hs", "sound/ui/hitsound.wav", "");
                Env.Plugin(env.Disabled, "hs - Copy", "sound/ui/hitsound.wav", "");
                string dropped = Env.Plugin(env.Root, "hs", "sound/ui/hitsound.wav", "new");
                env.Open();

                env.Form.InstallFolder(dropped);

                Assert.False(Directory.Exists(dropped));
                Assert.Equal("new", File.ReadAllText(Path.Combine(env.Disabled, "hs - Copy (1)", "sound", "ui", "hitsound.wav")));
                Assert.Equal(new[] { "# Hitsounds", "hs", "hs - Copy (1)", "hs - Copy" }, env.Rows());

                // A folder with a vpk lands disabled too.
                env.Form.InstallFolder(Env.Plugin(env.Root, "vpks", "thing.vpk", ""));
                Assert.False(env.Entry("thing").Installed);

                // A folder on another file system can't be moved there: the move is reported and
                // nothing is listed.
                string other = Env.Plugin("/dev/shm", "4plug-" + System.Guid.NewGuid().ToString("N"), "sound/ui/hitsound.wav", "");
                List<string> messages = new List<string>();
                UI.Modal(() => env.Form.InstallFolder(other), f => UI.Press(f, "OK", messages));
                Directory.Delete(other, true);
                Assert.Single(messages);
                Assert.Equal(new[] { "# VPKs", "thing", "# Hitsounds", "hs", "hs - Copy (1)", "hs - Copy" }, env.Rows());
            }
        }

        [Fact]
        public void AddedEntry_GoesIntoItsSection_OrWithItsHeaderBeforeTheNextOrAtTheEnd()
        {
            using (Env env = new Env())
            {
                Env.Plugin(env.Custom, "hs", "sound/ui/hitsound.wav", "");
                env.Open();

                env.Form.InstallFolder(Env.Plugin(env.Root, "hud", "resource/clientscheme.res", ""));
                env.Form.InstallFolder(Env.Plugin(env.Root, "mod", "addons/mod.dll", ""));

                Assert.Equal(new[] { "# Huds", "hud", "# Hitsounds", "hs", "# Addons", "mod" }, env.Rows());
            }
        }
    }
}
