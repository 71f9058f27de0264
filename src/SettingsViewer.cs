using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace _4Plug
{
    /// <summary>
    /// Builds a plug-in's own settings page from its settings.data, one control a line, and keeps
    /// the choices in settings.settings in the plug-in folder.
    /// </summary>
    public class SettingsViewer : Form
    {
        private System.ComponentModel.IContainer components = null;
        private VerticalFlowControl flowContainer;
        private Btn btnApply;
        private Btn btnDefault;
        private Btn btnCancel;

        private string path;
        private TaldaVan.Settings settings = new TaldaVan.Settings();
        private List<ISettingsControl> settingsControls = new List<ISettingsControl>();

        public SettingsViewer(string path, string data)
        {
            InitializeComponent();
            this.path = path;

            // Fields are separated by '|' and the first names the control; a line that doesn't fit
            // is skipped.
            foreach (string line in data.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.StartsWith("//"))
                    continue;

                try
                {
                    string[] d = line.Split('|');
                    ISettingsControl control = null;
                    switch (d[0])
                    {
                        case "file":
                            control = new DynamicFileSwitcher(d[1], d[2], Path.Combine(path, Pth.ParsePath(d[3])), d[4], d.Length > 5 && d[5] == "thumbnail");
                            break;
                        case "checkbox":
                            control = new GlobalSettingCheckBox(d[1], d[2], d[3], d[4], d[5]);
                            break;
                        case "combobox":
                            control = new GlobalSettingComboBox(d[1], d[2], d[3], d[4], new List<string>(d).GetRange(5, d.Length - 5));
                            break;
                        case "goat":
                            // The default holds '|' itself, so it is the whole rest of the line.
                            control = new GoatControl(path, d[1], line.Split(new char[] { '|' }, 3)[2]);
                            break;
                    }

                    if (control != null)
                    {
                        this.settingsControls.Add(control);
                        this.flowContainer.Controls.Add((Control)control);
                    }
                }
                catch
                {
                }
            }

            this.settings.loadFrom(Path.Combine(path, "settings.settings"));
            foreach (ISettingsControl control in this.settingsControls)
            {
                if (control.SupportTaldaVan && this.settings.Exists(control.SettingsName))
                    control.SetSettings(this.settings.GetString(control.SettingsName));
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            foreach (ISettingsControl control in this.settingsControls)
            {
                control.Process();
                if (control.SupportTaldaVan)
                    this.settings.Set(control.SettingsName, control.GetSettings());
                if (control is IGlobalSettings)
                    ((IGlobalSettings)control).ApplySettings(this.settings);
            }

            this.settings.saveTo(Path.Combine(this.path, "settings.settings"));
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            foreach (ISettingsControl control in this.settingsControls)
                control.Default();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.flowContainer = new _4Plug.VerticalFlowControl();
            this.btnApply = new _4Plug.Btn();
            this.btnDefault = new _4Plug.Btn();
            this.btnCancel = new _4Plug.Btn();
            this.SuspendLayout();
            // flowContainer
            this.flowContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.flowContainer.AutoScroll = true;
            this.flowContainer.Location = new System.Drawing.Point(12, 12);
            this.flowContainer.Name = "flowContainer";
            this.flowContainer.Size = new System.Drawing.Size(430, 380);
            this.flowContainer.TabIndex = 0;
            // btnApply
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.Location = new System.Drawing.Point(205, 398);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(75, 23);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // btnDefault
            this.btnDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDefault.Location = new System.Drawing.Point(286, 398);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(75, 23);
            this.btnDefault.TabIndex = 2;
            this.btnDefault.Text = "Default";
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // btnCancel
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(367, 398);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // SettingsViewer
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 433);
            this.Controls.Add(this.flowContainer);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnCancel);
            this.Name = "SettingsViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.ResumeLayout(false);
        }
    }
}
