/*
 * Shows a titled checkbox whose state is written into a shared Settings object under
 * globalSettingsName, instead of through the control's own settings string. The constructor sets
 * the captions and takes its initial state from the default text. Default and SetSettings both go
 * back to that default. GetSettings returns "True" or "False", and ApplySettings writes the
 * current state and hands the same Settings back.
 */
using System;
using System.Windows.Forms;
using TaldaVan;

namespace _4Plug
{
    public partial class GlobalSettingCheckBox : UserControl, ISettingsControl, IGlobalSettings
    {
        string _default;
        string globalSettingsName;
        public bool SupportTaldaVan { get; set; }
        public string SettingsName { get; set; }

        public GlobalSettingCheckBox(string settingsName, string _default, string globalSettingsName, string groupBoxText, string checkBoxText)
        {
            InitializeComponent();
            this._default = _default;
            SettingsName = settingsName;
            // Only a non-empty settingsName enables SupportTaldaVan.
            SupportTaldaVan = string.IsNullOrEmpty(settingsName) ? false : true;
            this.globalSettingsName = globalSettingsName;
            groupBox1.Text = groupBoxText;
            chk.Text = checkBoxText;
            parse(_default);
        }

        public Settings ApplySettings(Settings s)
        {
            s.Set(globalSettingsName, chk.Checked);
            return s;
        }

        void parse(string s)
        {
            // The comparison ignores case, so "true" in any casing checks the box; any other text,
            // such as "1" or "", unchecks it.
            chk.Checked = s.ToUpper() == "TRUE";
        }

        public void Default()
        {
            parse(_default);
        }

        public void SetSettings(string s)
        {
            parse(_default); // don't load normal settings
        }

        public string GetSettings()
        {
            return chk.Checked.ToString();
        }

        public void Process()
        {
        }
    }
}
