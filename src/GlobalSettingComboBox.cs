/*
 * Keeps one choice among a fixed list of strings, restored from a stored string and written to a
 * TaldaVan.Settings key when ApplySettings is called.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace _4Plug
{
    /// <summary>
    /// Drop-down whose selection is written under globalSettingsName. settingsName only decides
    /// SupportTaldaVan.
    /// </summary>
    public class GlobalSettingComboBox : UserControl, ISettingsControl, IGlobalSettings
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comb;

        public bool SupportTaldaVan { get; set; }
        public string SettingsName { get; set; }
        private string _default;

        private string globalSettingsName;

        public GlobalSettingComboBox(string settingsName, string _default, string globalSettingsName, string groupBoxText, IEnumerable<string> items)
        {
            InitializeComponent();

            this._default = _default;

            SettingsName = settingsName;
            SupportTaldaVan = !string.IsNullOrEmpty(settingsName);
            this.globalSettingsName = globalSettingsName;

            groupBox1.Text = groupBoxText;
            foreach (string str in items)
                comb.Items.Add(str);
            parse(_default);
        }

        /// <summary>
        /// Returns the same object it changed, so calls can be chained. Stores "" when nothing is
        /// selected.
        /// </summary>
        public TaldaVan.Settings ApplySettings(TaldaVan.Settings s)
        {
            s.Set(globalSettingsName, comb.SelectedItem as string ?? "");
            return s;
        }
        private void parse(string s)
        {
            // Falls back to the first item when s matches none, so items must not be empty or this
            // assignment throws. With duplicate items, the last match wins.
            comb.SelectedIndex = 0;
            for (int i = 0; i < comb.Items.Count; i++)
                if ((comb.Items[i] as string) == s)
                    comb.SelectedIndex = i;
        }

        public void Default()
        {
            parse(_default);
        }

        public void SetSettings(string s)
        {
            parse(s);
        }

        public string GetSettings()
        {
            return comb.SelectedItem as string ?? "";
        }

        /// <summary>
        /// Does no file work; the value leaves this control only through GetSettings and
        /// ApplySettings.
        /// </summary>
        public void Process()
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comb = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // groupBox1
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.comb);
            this.groupBox1.Location = new System.Drawing.Point(0, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(300, 48);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            // comb
            this.comb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comb.FormattingEnabled = true;
            this.comb.Location = new System.Drawing.Point(6, 15);
            this.comb.Name = "comb";
            this.comb.Size = new System.Drawing.Size(150, 21);
            this.comb.TabIndex = 0;
            // GlobalSettingComboBox
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "GlobalSettingComboBox";
            this.Size = new System.Drawing.Size(300, 48);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
