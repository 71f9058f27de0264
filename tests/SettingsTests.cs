/*
 * Exercises the per-HUD settings window, which is generated from a settings.data description
 * inside the HUD folder. The first field of each data line picks the row kind: file, checkbox,
 * combobox or goat. Apply copies the chosen variant files over the live ones and writes
 * settings.settings, which the window reads back when reopened. Default and Cancel are checked
 * against that saved state. The second test passes malformed lines straight to SettingsViewer and
 * checks which rows survive and what Apply writes.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace _4Plug.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Looks up a named child inside one generated settings row.
        /// </summary>
        static T Inner<T>(Control settingsControl, string name) where T : Control
        {
            return UI.Find<T>(settingsControl, name);
        }

        /// <summary>
        /// Reads a file by its path relative to the HUD folder.
        /// </summary>
        static string Read(string hud, string file)
        {
            return File.ReadAllText(Path.Combine(hud, file));
        }

        [Fact]
        public void SettingsPage_AppliesTheChosenVariants_KeepsThemAndResetsToDefaults()
        {
            using (Env env = new Env())
            {
                // Variant files sit beside the live file, with " - name" inserted before the
                // extension. The data text also holds a comment, a blank line and a line that fits
                // no kind, and none of them may produce a row.
                string hud = Env.Plugin(env.Custom, "hud", "resource/clientscheme.res", "",
                    "resource/hud.res", "live", "resource/hud - dark.res", "dark", "resource/hud - light.res", "light",
                    "resource/ui/HudPlayerHealth - Numerical_min.res", "num min", "resource/ui/HudPlayerHealth - Healthcross_surf.res", "cross surf",
                    "resource/ui/HudDamageAccount - Numerical.res", "num dmg", "resource/ui/HudDamageAccount - Healthcross.res", "cross dmg",
                    "scripts/hudlayout_min.res", "min layout", "scripts/hudlayout_surf.res", "surf layout",
                    "settings.data", "// the hud's own settings\r\n\r\nfile|theme|dark|resource\\hud.res|Theme\r\n" +
                        "checkbox|crosshair|false|global_crosshair|Crosshair|Show it\r\n" +
                        "combobox|size|medium|global_size|Font size|small|medium|large\r\nthis line|fits nothing\r\n" +
                        "goat|goat|file=Numerical|surf=0\r\n");
                env.Open();
                Btn open = env.Entry("hud").btnSettingsEx;
                Assert.True(open.Enabled);

                UI.Modal(() => open.PerformClick(), f =>
                {
                    Control[] c = UI.Find<VerticalFlowControl>(f, "flowContainer").Controls.Cast<Control>().ToArray();
                    // One row per recognised line, in file order. The comment, the blank line and
                    // "this line|fits nothing" add nothing.
                    Assert.Equal(new[] { typeof(DynamicFileSwitcher), typeof(GlobalSettingCheckBox), typeof(GlobalSettingComboBox), typeof(GoatControl) }, c.Select(x => x.GetType()));
                    Inner<ComboBox>(c[0], "comb").SelectedItem = "light";
                    Inner<CheckBox>(c[1], "chk").Checked = true;
                    Inner<ComboBox>(c[2], "comb").SelectedItem = "large";
                    // The goat row drives three files together. Healthcross with surf checked
                    // selects HudPlayerHealth - Healthcross_surf.res, HudDamageAccount -
                    // Healthcross.res and hudlayout_surf.res, as the asserts after Apply show.
                    Inner<ComboBox>(c[3], "combHealth").SelectedItem = "Healthcross";
                    Inner<CheckBox>(c[3], "chkSurf").Checked = true;
                    UI.Find<Btn>(f, "btnApply").PerformClick();
                });

                Assert.Equal("light", Read(hud, "resource/hud.res"));
                Assert.Equal("cross surf", Read(hud, "resource/ui/HudPlayerHealth.res"));
                Assert.Equal("cross dmg", Read(hud, "resource/ui/HudDamageAccount.res"));
                Assert.Equal("surf layout", Read(hud, "scripts/hudlayout.res"));
                string saved = Read(hud, "settings.settings");
                // File and combobox rows store their own key and also their global key with the
                // same value. The checkbox value is written as True, and the goat row keeps its
                // key=value form, with surf stored as 1.
                Assert.Equal("theme|light\r\ncrosshair|True\r\nglobal_crosshair|True\r\nsize|large\r\nglobal_size|large\r\ngoat|file=Healthcross|surf=1\r\n", saved);

                UI.Modal(() => open.PerformClick(), f =>
                {
                    Control[] c = UI.Find<VerticalFlowControl>(f, "flowContainer").Controls.Cast<Control>().ToArray();
                    Assert.Equal("light", Inner<ComboBox>(c[0], "comb").SelectedItem);
                    Assert.Equal("large", Inner<ComboBox>(c[2], "comb").SelectedItem);
                    Assert.Equal("Healthcross", Inner<ComboBox>(c[3], "combHealth").SelectedItem);
                    Assert.True(Inner<CheckBox>(c[3], "chkSurf").Checked);

                    // Default restores the values written in settings.data (dark, medium,
                    // Numerical, surf=0), but only in the open window.
                    UI.Find<Btn>(f, "btnDefault").PerformClick();
                    Assert.Equal("dark", Inner<ComboBox>(c[0], "comb").SelectedItem);
                    Assert.Equal("medium", Inner<ComboBox>(c[2], "comb").SelectedItem);
                    Assert.Equal("Numerical", Inner<ComboBox>(c[3], "combHealth").SelectedItem);
                    Assert.False(Inner<CheckBox>(c[3], "chkSurf").Checked);
                    UI.Find<Btn>(f, "btnCancel").PerformClick();
                });

                // Cancel after Default leaves the saved settings and the already applied hud.res
                // untouched.
                Assert.Equal(saved, Read(hud, "settings.settings"));
                Assert.Equal("light", Read(hud, "resource/hud.res"));
            }
        }

        [Fact]
        public void SettingsData_LinesThatDontFitAreSkipped_NamelessControlsAreNotStored()
        {
            // The HUD sits in a unique temp folder that is deleted at the end; no main form is
            // opened.
            string hud = Env.Plugin(Path.GetTempPath(), "4plug-" + System.Guid.NewGuid().ToString("N"),
                "resource/hud - a.res", "a", "resource/hud - a.jpg", "", "resource/hud.res", "",
                "cfg/hudcfg", "", "cfg/hudcfg - dark", "dark", "resource/my - font.res", "", "resource/my - font - big.res", "big");
            // The lines cover a file row whose variant has a matching jpg, a file without
            // extension, and a file whose base name already contains " - ". They also cover a file
            // in a missing folder, a combobox with no items, a checkbox with too few fields, an
            // empty goat, and a checkbox with an empty name.
            string data = "file|theme|a|resource/hud.res|Theme|thumbnail\n" +
                "file|cfg|dark|cfg/hudcfg|No extension\n" +
                "file|font|big|resource/my - font.res|Dashed name\n" +
                "file|gone|a|missing/hud.res|Missing folder\n" +
                "combobox|size|a|g|No items\n" +
                "checkbox|short|true\n" +
                "goat|\n" +
                "checkbox||true|global|Group|Nameless\n";

            using (SettingsViewer viewer = new SettingsViewer(hud + Path.DirectorySeparatorChar, data))
            {
                viewer.Show();
                Control[] c = UI.Find<VerticalFlowControl>(viewer, "flowContainer").Controls.Cast<Control>().ToArray();
                // Only the three usable file rows and the nameless checkbox survive. The missing
                // folder, the item-less combobox, the short checkbox and the empty goat are
                // dropped.
                Assert.Equal(new[] { typeof(DynamicFileSwitcher), typeof(DynamicFileSwitcher), typeof(DynamicFileSwitcher), typeof(GlobalSettingCheckBox) }, c.Select(x => x.GetType()));
                Assert.True(Inner<PictureBox>(c[0], "pictureBox").Visible);
                // The jpg variant is not offered as a choice; it only makes the thumbnail visible.
                Assert.Equal(new object[] { "a" }, Inner<ComboBox>(c[0], "comb").Items.Cast<object>());
                Assert.Equal(new object[] { "dark" }, Inner<ComboBox>(c[1], "comb").Items.Cast<object>());
                // The dashed base name still yields just the one variant, big.
                Assert.Equal(new object[] { "big" }, Inner<ComboBox>(c[2], "comb").Items.Cast<object>());

                UI.Find<Btn>(viewer, "btnApply").PerformClick();
                // The nameless checkbox stores only its global key. cfg/hudcfg gets the dark
                // variant even though it has no extension.
                Assert.Equal("theme|a\r\ncfg|dark\r\nfont|big\r\nglobal|True\r\n", Read(hud, "settings.settings"));
                Assert.Equal("dark", Read(hud, "cfg/hudcfg"));
                Assert.Equal("big", Read(hud, "resource/my - font.res"));
            }
            Directory.Delete(hud, true);
        }
    }
}
