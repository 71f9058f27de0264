/*
 * Lets the user pick a custom folder and a second folder for uninstalled plugins, then writes both
 * to a settings file beside the executable. While the checkbox is ticked, the second path is
 * derived from the first by appending "_" to its last folder name. txtCustom_TextChanged keeps
 * that derived path in step on every edit. Pressing OK gives both paths exactly one trailing
 * separator, requires the first folder to exist, creates the second if needed, saves, and closes
 * with DialogResult.OK. Custom and Disabled read the text boxes live, so after OK they return the
 * normalized paths.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace _4Plug
{
    public class CustomPathDialog : Form
    {
        private System.ComponentModel.IContainer components;

        private hSeparator hSeparator1;
        private TextBox txtCustom;
        private Btn btnCancel;
        private Btn btnOK;
        private CheckBox chkDisabled;
        private Btn btnCustom;
        private TextBox txtDisabled;
        private Btn btnDisabled;
        private Label label2;

        public string Custom { get { return txtCustom.Text; } }
        public string Disabled { get { return txtDisabled.Text; } }

        public CustomPathDialog(string custom, string disabled)
        {
            InitializeComponent();

            Console.WriteLine("--- CustomPathDialog");
            Console.WriteLine("Custom");
            Console.WriteLine(custom);
            Console.WriteLine("Disabled");
            Console.WriteLine(disabled);
            if (custom != null && disabled != null)
            {
                // The box stays ticked only when the given second path equals the derived one; for
                // example, custom "C:\a\custom\" pairs with "C:\a\custom_\". It is set before the
                // texts because the designer starts it ticked, so unticking here runs
                // chkDisabled_CheckedChanged. Assigning txtCustom.Text next rewrites the second
                // box only while the box is ticked. If either argument is null, both boxes stay
                // empty and the box stays ticked.
                chkDisabled.Checked = ((custom.TrimEnd(Path.DirectorySeparatorChar) + "_" + Path.DirectorySeparatorChar) == disabled);
                txtCustom.Text = custom;
                txtDisabled.Text = disabled;
            }
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        private void btnCustom_Click(object sender, EventArgs e)
        {
            using (OpenFolderDialog ofd = new OpenFolderDialog())
            {
                if (ofd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    // Trimming and then appending leaves exactly one trailing separator, whatever
                    // the picker returned.
                    txtCustom.Text = ofd.Folder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                }
            }
        }

        private void chkDisabled_CheckedChanged(object sender, EventArgs e)
        {
            txtDisabled.ForeColor = (chkDisabled.Checked ? System.Drawing.Color.Gray : System.Drawing.Color.Black);
            // Unticking keeps the derived text in the box as a starting point for editing.
            btnDisabled.Enabled = !chkDisabled.Checked;
            if (chkDisabled.Checked)
                txtDisabled.Text = txtCustom.Text.TrimEnd(Path.DirectorySeparatorChar) + "_" + Path.DirectorySeparatorChar;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both paths are normalized before the existence checks, so the checks and the saved
            // values use the same trailing-separator form.
            txtCustom.Text = txtCustom.Text.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            txtDisabled.Text = txtDisabled.Text.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

            Console.WriteLine("--- OK Pressed");
            if (Directory.Exists(txtCustom.Text))
            {
                Console.WriteLine("custom path exists ({0})", txtCustom.Text);
                if (!Directory.Exists(txtDisabled.Text))
                {
                    Console.WriteLine("disabled path doesn't exist ({0})", txtDisabled.Text);
                    Console.WriteLine();

                    bool b = false;
                    // Loops until the folder is created. Choosing Cancel on the error box returns
                    // with the dialog still open and nothing saved.
                    while (!b)
                    {
                        try
                        {
                            Directory.CreateDirectory(txtDisabled.Text);
                            b = true;
                        }
                        catch (Exception ex)
                        {
                            if (MessageBox.Show(ex.Message, "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
                                return;
                        }
                    }
                }
                else
                    Console.WriteLine("disabled path does exist ({0})", txtDisabled.Text);

                TaldaVan.Settings s = new TaldaVan.Settings();
                // The same file is read and then written back with the two keys set.
                s.loadFrom(Path.Combine(Application.StartupPath, "4Plug.Settings"));
                s.Set("CustomPath", txtCustom.Text);
                s.Set("UninstalledPath", txtDisabled.Text);
                s.saveTo(Path.Combine(Application.StartupPath, "4Plug.Settings"));

                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            else MessageBox.Show("The selected custom path doesn't exist!");
        }

        private void btnDisabled_Click(object sender, EventArgs e)
        {
            using (OpenFolderDialog ofd = new OpenFolderDialog())
            {
                if (ofd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    txtDisabled.Text = ofd.Folder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void txtCustom_TextChanged(object sender, EventArgs e)
        {
            if (chkDisabled.Checked)
                txtDisabled.Text = txtCustom.Text.TrimEnd(Path.DirectorySeparatorChar) + "_" + Path.DirectorySeparatorChar;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtCustom = new System.Windows.Forms.TextBox();
            this.btnCancel = new _4Plug.Btn();
            this.btnOK = new _4Plug.Btn();
            this.chkDisabled = new System.Windows.Forms.CheckBox();
            this.btnCustom = new _4Plug.Btn();
            this.txtDisabled = new System.Windows.Forms.TextBox();
            this.btnDisabled = new _4Plug.Btn();
            this.label2 = new System.Windows.Forms.Label();
            this.hSeparator1 = new _4Plug.hSeparator();
            this.SuspendLayout();
            // txtCustom
            this.txtCustom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCustom.BackColor = System.Drawing.SystemColors.Window;
            this.txtCustom.ForeColor = System.Drawing.Color.Black;
            this.txtCustom.Location = new System.Drawing.Point(15, 91);
            this.txtCustom.Name = "txtCustom";
            this.txtCustom.Size = new System.Drawing.Size(513, 20);
            this.txtCustom.TabIndex = 1;
            this.txtCustom.TextChanged += new System.EventHandler(this.txtCustom_TextChanged);
            // btnCancel
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(480, 225);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // btnOK
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(399, 225);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // chkDisabled
            this.chkDisabled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDisabled.AutoSize = true;
            this.chkDisabled.Checked = true;
            this.chkDisabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDisabled.ForeColor = System.Drawing.Color.Black;
            this.chkDisabled.Location = new System.Drawing.Point(15, 145);
            this.chkDisabled.Name = "chkDisabled";
            this.chkDisabled.Size = new System.Drawing.Size(188, 17);
            this.chkDisabled.TabIndex = 5;
            this.chkDisabled.Text = "Default path for uninstalled plugins";
            this.chkDisabled.UseVisualStyleBackColor = true;
            this.chkDisabled.CheckedChanged += new System.EventHandler(this.chkDisabled_CheckedChanged);
            // btnCustom
            this.btnCustom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCustom.Image = global::_4Plug.Properties.Resources.folder;
            this.btnCustom.Location = new System.Drawing.Point(531, 89);
            this.btnCustom.Name = "btnCustom";
            this.btnCustom.Size = new System.Drawing.Size(24, 23);
            this.btnCustom.TabIndex = 6;
            this.btnCustom.Click += new System.EventHandler(this.btnCustom_Click);
            // txtDisabled
            this.txtDisabled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDisabled.BackColor = System.Drawing.SystemColors.Window;
            this.txtDisabled.ForeColor = System.Drawing.Color.Gray;
            this.txtDisabled.Location = new System.Drawing.Point(15, 166);
            this.txtDisabled.Name = "txtDisabled";
            this.txtDisabled.Size = new System.Drawing.Size(513, 20);
            this.txtDisabled.TabIndex = 8;
            // btnDisabled
            this.btnDisabled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDisabled.Enabled = false;
            this.btnDisabled.Image = global::_4Plug.Properties.Resources.folder;
            this.btnDisabled.Location = new System.Drawing.Point(531, 164);
            this.btnDisabled.Name = "btnDisabled";
            this.btnDisabled.Size = new System.Drawing.Size(24, 23);
            this.btnDisabled.TabIndex = 9;
            this.btnDisabled.Click += new System.EventHandler(this.btnDisabled_Click);
            // label2
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(12, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Select your tf\\custom folder:";
            // hSeparator1
            this.hSeparator1.Color = System.Drawing.Color.DarkCyan;
            this.hSeparator1.Location = new System.Drawing.Point(12, 12);
            this.hSeparator1.Name = "hSeparator1";
            this.hSeparator1.RightOffset = -9;
            this.hSeparator1.Size = new System.Drawing.Size(564, 34);
            this.hSeparator1.TabIndex = 0;
            this.hSeparator1.Text = "Select/Type in your Team Fortress 2 Custom path";
            // CustomPathDialog
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(567, 260);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnDisabled);
            this.Controls.Add(this.txtDisabled);
            this.Controls.Add(this.btnCustom);
            this.Controls.Add(this.chkDisabled);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtCustom);
            this.Controls.Add(this.hSeparator1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomPathDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Path Setup";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
