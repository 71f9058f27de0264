/*
 * One row in a list of install or uninstall actions, holding a close button, an action choice and
 * a plugin choice. The plugin entries are copied from CreateLinkForm.items when the row is built.
 * Callers read the row through Install and SelectedFile.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace _4Plug
{
    public class LinkActionItem : System.Windows.Forms.UserControl
    {
        #region Designer Stuff

        private System.ComponentModel.IContainer components;

        private _4Plug.ImageButton btnClose;
        private System.Windows.Forms.ComboBox combAction;
        private System.Windows.Forms.ComboBox combPlugin;

        private void InitializeComponent()
        {
            this.btnClose = new _4Plug.ImageButton();
            this.combAction = new System.Windows.Forms.ComboBox();
            this.combPlugin = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.ClickUrl = null;
            this.btnClose.Image = global::_4Plug.Properties.Resources.close;
            this.btnClose.Location = new System.Drawing.Point(4, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(16, 16);
            this.btnClose.TabIndex = 0;
            this.btnClose.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnClose_MouseClick);
            // 
            // combAction
            // 
            this.combAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combAction.FormattingEnabled = true;
            this.combAction.Items.AddRange(new object[] {
            "Install",
            "Uninstall"});
            this.combAction.Location = new System.Drawing.Point(26, 1);
            this.combAction.Name = "combAction";
            this.combAction.Size = new System.Drawing.Size(90, 21);
            this.combAction.TabIndex = 1;
            // 
            // combPlugin
            // 
            this.combPlugin.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.combPlugin.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.combPlugin.FormattingEnabled = true;
            this.combPlugin.Location = new System.Drawing.Point(122, 1);
            this.combPlugin.Name = "combPlugin";
            this.combPlugin.Size = new System.Drawing.Size(210, 21);
            this.combPlugin.TabIndex = 2;
            // 
            // LinkActionItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.combPlugin);
            this.Controls.Add(this.combAction);
            this.Controls.Add(this.btnClose);
            this.Name = "LinkActionItem";
            this.Size = new System.Drawing.Size(335, 23);
            this.ResumeLayout(false);

        }

        #endregion

        public bool Install
        {
            // True only for the first entry, "Install"; the constructor selects it, so a new row
            // defaults to installing.
            get { return combAction.SelectedIndex == 0; }
        }

        public string SelectedFile
        {
            // Null when no list item is selected.
            get { return combPlugin.SelectedItem as string; }
        }

        public LinkActionItem()
        {
            InitializeComponent();
            combAction.SelectedIndex = 0;
            combPlugin.Items.AddRange(CreateLinkForm.items);
        }

        private void btnClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Disposing the row also removes it from its parent's controls, so a left click on
                // the close button deletes the row.
                this.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
