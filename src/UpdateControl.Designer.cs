namespace _4Plug
{
    partial class UpdateControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblHeader = new _4Plug.hSeparator();
            this.btnProgress = new _4Plug.ProgressButton();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.Color = System.Drawing.Color.OrangeRed;
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.RightOffset = 0;
            this.lblHeader.Size = new System.Drawing.Size(443, 30);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "An Update";
            // 
            // btnProgress
            // 
            this.btnProgress.Enabled = false;
            this.btnProgress.Location = new System.Drawing.Point(20, 36);
            this.btnProgress.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.btnProgress.Name = "btnProgress";
            this.btnProgress.Progressing = true;
            this.btnProgress.Size = new System.Drawing.Size(120, 23);
            this.btnProgress.TabIndex = 1;
            this.btnProgress.Text = "Downloading";
            this.btnProgress.UseVisualStyleBackColor = true;
            // 
            // UpdateControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnProgress);
            this.Name = "UpdateControl";
            this.Size = new System.Drawing.Size(452, 71);
            this.ResumeLayout(false);
        }

        private ProgressButton btnProgress;
        private hSeparator lblHeader;
    }
}
