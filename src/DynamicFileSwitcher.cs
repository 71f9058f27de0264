/*
 * Offers a choice between variant copies of one file, and on Process copies the chosen variant
 * over that file. Variants sit in the same folder and are named "<name> - <variant><extension>".
 * The constructor lists the variant parts in the drop-down and selects the default. With
 * thumbnails on, a picture named "<name> - <variant>.jpg" or ".jpeg" is shown for the current
 * choice. GetSettings and SetSettings move the choice as the bare variant name, so a selection can
 * be stored and restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace _4Plug
{
    public class DynamicFileSwitcher : UserControl, ISettingsControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.ComboBox comb;
        private System.Windows.Forms.PictureBox pictureBox;

        private string fileNameWithMinus;
        private string fileNameOriginal;
        private string _default;
        private string extension;
        private bool thumbnail;

        public string SettingsName { get; set; }
        public bool SupportTaldaVan { get; set; }

        public DynamicFileSwitcher(string SettingsName, string _default, string file, string gtext) : this(SettingsName, _default, file, gtext, false) { }
        public DynamicFileSwitcher(string SettingsName, string _default, string file, string gtext, bool thumbnail)
        {
            InitializeComponent();
            // The extension keeps its dot, e.g. "C:\g\hud.res" gives ".res"; a dot in a folder name
            // doesn't count.
            if (Path.GetFileName(file).Contains("."))
                extension = file.Substring(file.LastIndexOf('.'));
            else extension = "";

            this._default = _default;
            this.thumbnail = thumbnail;
            if (thumbnail)
                pictureBox.Visible = true;

            if (string.IsNullOrEmpty(SettingsName))
                SupportTaldaVan = false;
            else
            {
                SupportTaldaVan = true;
                this.SettingsName = SettingsName;
            }

            groupBox.Text = gtext;

            // file must contain a directory separator; otherwise LastIndexOf gives -1 and Remove
            // throws.
            string path = file.Remove(file.LastIndexOf(Path.DirectorySeparatorChar));
            DirectoryInfo dir = new DirectoryInfo(path);

            // Built from the full path, so "C:\g\hud.res" gives "C:\g\hud - ", and the matching
            // below compares full names in that folder only. With no extension, every file
            // starting with the prefix matches.
            fileNameWithMinus = file.Substring(0, file.Length - extension.Length) + " - ";
            fileNameOriginal = file;
            string file2;
            foreach (FileInfo f in dir.GetFiles())
            {
                file2 = f.FullName;
                if (file2.StartsWith(fileNameWithMinus) && file2.EndsWith(extension))
                {
                    // Drops the file's own name with its " - " and the extension, so "hud - a - b.res"
                    // lists as "a - b", and "my - hud - a.res" beside "my - hud.res" as "a".
                    file2 = file2.Substring(fileNameWithMinus.Length);
                    file2 = file2.Substring(0, file2.Length - extension.Length);
                    comb.Items.Add(file2);
                }
            }
            // Setting the selection in code does not raise SelectionChangeCommitted, which fires
            // only on a user's choice. That is why the thumbnail is refreshed by explicit calls
            // here, in Default and in SetSettings.
            Default();

            comb_SelectionChangeCommitted(null, System.EventArgs.Empty);
        }

        public void Default()
        {
            // The first matching item wins, and the current selection is left unchanged when no
            // item equals _default.
            for (int i = 0; i < comb.Items.Count; i++)
                if ((string)comb.Items[i] == _default)
                {
                    comb.SelectedIndex = i;
                    comb_SelectionChangeCommitted(null, System.EventArgs.Empty);
                    return;
                }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (thumbnail)
            {
                // Fits a 16:9 picture into the width less 14 pixels, capped at 300 high. A width
                // of 314 gives 300 by 168, and the width is then recomputed from the height as
                // 298. A width of 700 gives 686*9/16 = 385, capped to 300, then a width of 533.
                pictureBox.Size = new Size(this.Width - 14, System.Math.Min((this.Width - 14) * 9 / 16, 300));
                pictureBox.Size = new Size(pictureBox.Height *16/9, pictureBox.Height);
                // Setting Height re-enters this method, but the width is unchanged, so the same
                // sizes come out and it stops.
                this.Height = 53 + pictureBox.Height;
            }
        }

        public string GetSettings()
        {
            // Returns "" when nothing is selected, for example when no variant files were found.
            return (comb.SelectedItem as string) ?? "";
        }

        public void Process()
        {
            // Overwrites the original file; with nothing selected, nothing is copied.
            if (!string.IsNullOrEmpty(comb.SelectedItem as string))
                File.Copy(fileNameWithMinus + (comb.SelectedItem as string) + extension, fileNameOriginal, true);
        }

        public void SetSettings(string s)
        {
            for(int i=0;i<comb.Items.Count;i++)
                if((string)comb.Items[i]==s)
                {
                    comb.SelectedIndex = i;
                    comb_SelectionChangeCommitted(null, System.EventArgs.Empty);
                    return ;
                }
        }

        private void comb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (thumbnail)
            {
                string img = null;
                if (File.Exists(fileNameWithMinus + (comb.SelectedItem as string) + ".jpg"))
                    img = fileNameWithMinus + (comb.SelectedItem as string) + ".jpg";
                // Checked after ".jpg", so ".jpeg" wins when both exist. If no picture exists, the
                // previous one stays.
                if (File.Exists(fileNameWithMinus + (comb.SelectedItem as string) + ".jpeg"))
                    img = fileNameWithMinus + (comb.SelectedItem as string) + ".jpeg";

                if(img!=null)
                {
                    try
                    {
                        // The image is copied into a new Bitmap inside the using blocks, so the
                        // file is closed afterwards. The old picture is disposed only after the
                        // new one is in place. Any read or decode failure leaves the previous
                        // picture showing.
                        using (Stream s = new FileStream(img, FileMode.Open))
                            try
                            {
                                using (Image loaded = Image.FromStream(s))
                                {
                                    Image previous = pictureBox.Image;
                                    pictureBox.Image = new Bitmap(loaded);
                                    if (previous != null)
                                        previous.Dispose();
                                }
                            }
                            catch { }
                    }
                    catch { }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.comb = new System.Windows.Forms.ComboBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // groupBox
            this.groupBox.Controls.Add(this.pictureBox);
            this.groupBox.Controls.Add(this.comb);
            this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox.Location = new System.Drawing.Point(0, 0);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(300, 48);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            // pictureBox
            this.pictureBox.Location = new System.Drawing.Point(8, 46);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(286, 161);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 1;
            this.pictureBox.TabStop = false;
            this.pictureBox.Visible = false;
            // comb
            this.comb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comb.FormattingEnabled = true;
            this.comb.Location = new System.Drawing.Point(6, 19);
            this.comb.Name = "comb";
            this.comb.Size = new System.Drawing.Size(180, 21);
            this.comb.TabIndex = 0;
            this.comb.SelectionChangeCommitted += new System.EventHandler(this.comb_SelectionChangeCommitted);
            // DynamicFileSwitcher
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox);
            this.Name = "DynamicFileSwitcher";
            this.Size = new System.Drawing.Size(300, 48);
            this.groupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
