/*
 * Settings panel that picks a health display style and a surf or min layout, then applies them by
 * copying prepared variant .res files over the active HUD files under basePath. The only state is
 * the combo box and the check box. parse fills them from a pipe-separated string such as
 * "file=Numerical|surf=1", and GetSettings writes them back in that same form. Default and
 * SetSettings both go through parse, and InitializeComponent must run before parse because parse
 * touches the controls. Process is the step that writes to disk, using whatever the controls hold
 * when it is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace _4Plug
{
    public class GoatControl : System.Windows.Forms.UserControl, ISettingsControl
    {
        private string _default;
        private string basePath;

        #region ISettingsControl Members

        public string SettingsName
        {
            get;
            set;
        }

        public bool SupportTaldaVan
        {
            get;
            set;
        }

        #endregion

        #region Designer Stuff

        /// <summary>
        /// SupportTaldaVan and SettingsName are set, and the default applied, only when both name
        /// and _default are non-empty; otherwise the combo box keeps its designer state with no
        /// item selected.
        /// </summary>
        public GoatControl(string basePath, string name, string _default)
        {
            InitializeComponent();

            this.basePath = basePath;
            this._default = _default;

            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(_default))
            {
                SupportTaldaVan = true;
                SettingsName = name;
                parse(_default);
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Example: with "Healthcross" selected and surf checked, "HudPlayerHealth -
        /// Healthcross_surf.res" overwrites HudPlayerHealth.res, "HudDamageAccount -
        /// Healthcross.res" overwrites HudDamageAccount.res, then scripts\hudlayout_surf.res
        /// overwrites scripts\hudlayout.res.
        /// </summary>
        public void Process()
        {
            if (!string.IsNullOrEmpty(combHealth.SelectedItem as string))
            {
                // Failures while copying the health files are swallowed, but the hudlayout copy
                // below sits outside this try, so its exceptions reach the caller.
                try
                {
                    if (chkSurf.Checked)
                    {
                        File.Copy(Path.Combine(basePath, "resource\\ui\\HudPlayerHealth - " + (combHealth.SelectedItem as string) + "_surf.res"), Path.Combine(basePath, "resource\\ui\\HudPlayerHealth.res"), true);

                        File.Copy(Path.Combine(basePath, "resource\\ui\\HudDamageAccount - " + (combHealth.SelectedItem as string) + ".res"), Path.Combine(basePath, "resource\\ui\\HudDamageAccount.res"), true);
                    }
                    else
                    {
                        File.Copy(Path.Combine(basePath, "resource\\ui\\HudPlayerHealth - " + (combHealth.SelectedItem as string) + "_min.res"), Path.Combine(basePath, "resource\\ui\\HudPlayerHealth.res"), true);

                        File.Copy(Path.Combine(basePath, "resource\\ui\\HudDamageAccount - " + (combHealth.SelectedItem as string) + ".res"), Path.Combine(basePath, "resource\\ui\\HudDamageAccount.res"), true);
                    }
                }
                catch { }
            }

            // This copy runs even when no health style is selected.
            if (chkSurf.Checked)
                File.Copy(Path.Combine(basePath, "scripts\\hudlayout_surf.res"), Path.Combine(basePath, "scripts\\hudlayout.res"), true);
            else
                File.Copy(Path.Combine(basePath, "scripts\\hudlayout_min.res"), Path.Combine(basePath, "scripts\\hudlayout.res"), true);
        }

        private System.Windows.Forms.GroupBox groupHealth;
        private System.Windows.Forms.ComboBox combHealth;
        private System.Windows.Forms.CheckBox chkSurf;

        /// <summary>
        /// Both controls are reset to unchecked and the first item before reading, so any key
        /// absent from S falls back to those values instead of keeping earlier state.
        /// </summary>
        private void parse(string S)
        {
            try
            {
                chkSurf.Checked = false;
                combHealth.SelectedIndex = 0;
                string[] splits;
                foreach (string s in S.Split('|'))
                {
                    try
                    {
                        // Splitting at the first '=' only keeps any later '=' inside the value; a
                        // "surf" or "file" part with no '=' throws on splits[1], and the inner
                        // catch skips just that part.
                        splits = s.Split(new char[] { '=' }, 2);
                        switch (splits[0])
                        {
                            case "surf":
                                chkSurf.Checked = splits[1] == "1";
                                break;
                            case "file":
                                for (int i = 0; i < combHealth.Items.Count; i++)
                                {
                                    // A value that matches no item leaves the index at 0 from the
                                    // reset above.
                                    if (splits[1] == (string)combHealth.Items[i])
                                        combHealth.SelectedIndex = i;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    catch { }
                }
            }
            catch
            {
            }
        }

        public void Default()
        {
            parse(_default);
        }

        public string GetSettings()
        {
            // With no item selected, SelectedItem is null and concatenates as empty, giving
            // "file=|surf=0"; parsing that back selects the first item.
            return "file=" + combHealth.SelectedItem + "|surf=" + (chkSurf.Checked ? "1" : "0");
        }

        public void SetSettings(string s)
        {
            parse(s);
        }

        private void InitializeComponent()
        {
            this.groupHealth = new System.Windows.Forms.GroupBox();
            this.combHealth = new System.Windows.Forms.ComboBox();
            this.chkSurf = new System.Windows.Forms.CheckBox();
            this.groupHealth.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupHealth
            // 
            this.groupHealth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupHealth.Controls.Add(this.combHealth);
            this.groupHealth.Location = new System.Drawing.Point(0, 0);
            this.groupHealth.Name = "groupHealth";
            this.groupHealth.Size = new System.Drawing.Size(400, 48);
            this.groupHealth.TabIndex = 0;
            this.groupHealth.TabStop = false;
            this.groupHealth.Text = "Health";
            // 
            // combHealth
            // 
            this.combHealth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combHealth.FormattingEnabled = true;
            this.combHealth.Items.AddRange(new object[] {
            "Numerical",
            "Healthcross"});
            this.combHealth.Location = new System.Drawing.Point(6, 19);
            this.combHealth.Name = "combHealth";
            this.combHealth.Size = new System.Drawing.Size(215, 21);
            this.combHealth.TabIndex = 0;
            // 
            // chkSurf
            // 
            this.chkSurf.AutoSize = true;
            this.chkSurf.Location = new System.Drawing.Point(6, 54);
            this.chkSurf.Name = "chkSurf";
            this.chkSurf.Size = new System.Drawing.Size(339, 30);
            this.chkSurf.TabIndex = 1;
            this.chkSurf.Text = "Want to use surf_mode instead of min_mode?\r\n(removes most objects on the screen i" +
                "nstead of repositioning them)\r\n";
            this.chkSurf.UseVisualStyleBackColor = true;
            // 
            // GoatControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkSurf);
            this.Controls.Add(this.groupHealth);
            this.Name = "GoatControl";
            this.Size = new System.Drawing.Size(400, 88);
            this.groupHealth.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
