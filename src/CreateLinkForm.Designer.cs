namespace _4Plug
{
    partial class CreateLinkForm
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
            this.btnCancel = new _4Plug.Btn();
            this.btnOK = new _4Plug.Btn();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabSimple = new System.Windows.Forms.TabPage();
            this.tabBat = new System.Windows.Forms.TabPage();
            this.imageButton1 = new _4Plug.ImageButton();
            this.label1 = new System.Windows.Forms.Label();
            this.chkLaunchTf2 = new System.Windows.Forms.CheckBox();
            this.chkUpdates = new System.Windows.Forms.CheckBox();
            this.batContainer = new _4Plug.VerticalFlowControl();
            this.hSeparator1 = new _4Plug.hSeparator();
            this.tabControl.SuspendLayout();
            this.tabBat.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(398, 300);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(317, 300);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Save File";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabSimple);
            this.tabControl.Controls.Add(this.tabBat);
            this.tabControl.Location = new System.Drawing.Point(12, 52);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(461, 242);
            this.tabControl.TabIndex = 4;
            // 
            // tabSimple
            // 
            this.tabSimple.Location = new System.Drawing.Point(4, 22);
            this.tabSimple.Name = "tabSimple";
            this.tabSimple.Padding = new System.Windows.Forms.Padding(3);
            this.tabSimple.Size = new System.Drawing.Size(453, 216);
            this.tabSimple.TabIndex = 0;
            this.tabSimple.Text = "Windows Shortcut (.url)";
            this.tabSimple.UseVisualStyleBackColor = true;
            // 
            // tabBat
            // 
            this.tabBat.Controls.Add(this.imageButton1);
            this.tabBat.Controls.Add(this.label1);
            this.tabBat.Controls.Add(this.chkLaunchTf2);
            this.tabBat.Controls.Add(this.chkUpdates);
            this.tabBat.Controls.Add(this.batContainer);
            this.tabBat.Location = new System.Drawing.Point(4, 22);
            this.tabBat.Name = "tabBat";
            this.tabBat.Padding = new System.Windows.Forms.Padding(3);
            this.tabBat.Size = new System.Drawing.Size(453, 216);
            this.tabBat.TabIndex = 1;
            this.tabBat.Text = "Advanced Shortcut (.bat)";
            this.tabBat.UseVisualStyleBackColor = true;
            // 
            // imageButton1
            // 
            this.imageButton1.ClickUrl = null;
            this.imageButton1.Image = global::_4Plug.Properties.Resources.chglog;
            this.imageButton1.Location = new System.Drawing.Point(107, 27);
            this.imageButton1.Name = "imageButton1";
            this.imageButton1.Size = new System.Drawing.Size(12, 12);
            this.imageButton1.TabIndex = 8;
            this.imageButton1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.imageButton1_MouseClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Actions on launch:";
            // 
            // chkLaunchTf2
            // 
            this.chkLaunchTf2.AutoSize = true;
            this.chkLaunchTf2.Location = new System.Drawing.Point(6, 6);
            this.chkLaunchTf2.Name = "chkLaunchTf2";
            this.chkLaunchTf2.Size = new System.Drawing.Size(202, 17);
            this.chkLaunchTf2.TabIndex = 5;
            this.chkLaunchTf2.Text = "Automatically launch Team Fortress 2\r\n";
            this.chkLaunchTf2.UseVisualStyleBackColor = true;
            // 
            // chkUpdates
            // 
            this.chkUpdates.AutoSize = true;
            this.chkUpdates.Location = new System.Drawing.Point(240, 19);
            this.chkUpdates.Name = "chkUpdates";
            this.chkUpdates.Size = new System.Drawing.Size(226, 17);
            this.chkUpdates.TabIndex = 4;
            this.chkUpdates.Text = "Search for updates for the installed plugins";
            this.chkUpdates.UseVisualStyleBackColor = true;
            this.chkUpdates.Visible = false;
            // 
            // batContainer
            // 
            this.batContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.batContainer.AutoScroll = true;
            this.batContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.batContainer.Location = new System.Drawing.Point(6, 42);
            this.batContainer.Name = "batContainer";
            this.batContainer.Size = new System.Drawing.Size(441, 168);
            this.batContainer.TabIndex = 7;
            // 
            // hSeparator1
            // 
            this.hSeparator1.Color = System.Drawing.Color.DarkMagenta;
            this.hSeparator1.Location = new System.Drawing.Point(12, 12);
            this.hSeparator1.Name = "hSeparator1";
            this.hSeparator1.RightOffset = 0;
            this.hSeparator1.Size = new System.Drawing.Size(470, 34);
            this.hSeparator1.TabIndex = 2;
            this.hSeparator1.Text = "Create Shortcut";
            // 
            // CreateLinkForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 335);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.hSeparator1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateLinkForm";
            this.Text = "CreateLinkForm";
            this.tabControl.ResumeLayout(false);
            this.tabBat.ResumeLayout(false);
            this.tabBat.PerformLayout();
            this.ResumeLayout(false);
        }

        private Btn btnCancel;
        private Btn btnOK;
        private hSeparator hSeparator1;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabSimple;
        private System.Windows.Forms.TabPage tabBat;
        private System.Windows.Forms.CheckBox chkUpdates;
        private System.Windows.Forms.CheckBox chkLaunchTf2;
        private System.Windows.Forms.Label label1;
        private VerticalFlowControl batContainer;
        private ImageButton imageButton1;
    }
}
