using System;
using System.IO;
using System.Windows.Forms;

namespace _4Plug
{
    /// <summary>
    /// Shows a plug-in's readme, FAQ or changelog read-only: an .rtf file as rich text, anything
    /// else as plain text.
    /// </summary>
    public class ChangeLogViewer : Form
    {
        private System.ComponentModel.IContainer components = null;
        private RichTextBox txtContent;
        private string path;
        private string content;

        public ChangeLogViewer(string title, string path)
        {
            InitializeComponent();
            this.Text = title;
            this.path = path;
            this.content = File.ReadAllText(path);
        }

        protected override void OnLoad(EventArgs e)
        {
            if (this.path.EndsWith(".rtf", StringComparison.OrdinalIgnoreCase))
                this.txtContent.Rtf = this.content;
            else
                this.txtContent.Text = this.content;
            base.OnLoad(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtContent = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // txtContent
            this.txtContent.BackColor = System.Drawing.SystemColors.Window;
            this.txtContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtContent.Location = new System.Drawing.Point(0, 0);
            this.txtContent.Name = "txtContent";
            this.txtContent.ReadOnly = true;
            this.txtContent.Size = new System.Drawing.Size(584, 462);
            this.txtContent.TabIndex = 0;
            // ChangeLogViewer
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 462);
            this.Controls.Add(this.txtContent);
            this.Name = "ChangeLogViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ChangeLogViewer";
            this.ResumeLayout(false);
        }
    }
}
