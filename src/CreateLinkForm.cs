/*
 * Builds a Windows batch file that starts this executable with command-line switches chosen in the
 * dialog. The user adds LinkActionItem rows to batContainer with the small image button and marks
 * each one for install or uninstall. Save File then writes one start command into a .bat file
 * picked through a save dialog. ConditionItem is a plain data node holding a condition type, a
 * condition string, its lines and child items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace _4Plug
{
    public partial class CreateLinkForm : Form
    {
        /// <summary>
        /// Static, so it holds the list from the most recently constructed form and is shared by
        /// all instances.
        /// </summary>
        public static string[] items;

        public CreateLinkForm(string[] items, bool launchTF2)
        {
            InitializeComponent();
            CreateLinkForm.items = items;
            chkLaunchTf2.Checked = launchTF2;
            // Drops the first tab, the .url shortcut page, so only the .bat page is shown.
            tabControl.TabPages.RemoveAt(0);
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        private void imageButton1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                batContainer.Controls.Add(new LinkActionItem());
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                dialog.FileName = "4Plug.bat";
                dialog.Filter = "*.bat|*.bat";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string commandLine = "";
                    // The empty quoted string fills the window-title argument of start, so the
                    // quoted path is taken as the program.
                    commandLine += "start \"\" \"" + Application.ExecutablePath + "\"";

                    if (chkUpdates.Checked)
                        commandLine += " /checkupdates";

                    if (chkLaunchTf2.Checked)
                        commandLine += " /launchTF2";

                    string installFiles = "";
                    string uninstallFiles = "";
                    // Example: rows a install, b uninstall, c install give "/install,a|c" and
                    // "/uninstall,b", each quoted as a single argument; a list with no rows adds
                    // nothing.
                    for (int i = 0; i < batContainer.Controls.Count; i++)
                    {
                        if (batContainer.Controls[i] is LinkActionItem)
                            if (((LinkActionItem)batContainer.Controls[i]).Install)
                                installFiles += ((LinkActionItem)batContainer.Controls[i]).SelectedFile + "|";
                            else
                                uninstallFiles += ((LinkActionItem)batContainer.Controls[i]).SelectedFile + "|";
                    }

                    if (installFiles != "")
                        commandLine += " \"/install," + installFiles.TrimEnd('|') + "\"";
                    if (uninstallFiles != "")
                        commandLine += " \"/uninstall," + uninstallFiles.TrimEnd('|') + "\"";

                    File.WriteAllText(dialog.FileName, commandLine);
                    this.DialogResult = DialogResult.OK;
                }
            }
            // Runs whether or not the save dialog was confirmed; on cancel DialogResult is left as
            // it was.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }

    public class ConditionItem
    {
        public ConditionType ConditionType;
        public string Condition;
        public List<string> Lines;

        public List<ConditionItem> ConditionItems;

        public ConditionItem()
        {
            ConditionType = ConditionType.If;
            Condition = "";
            Lines = new List<string>();
            ConditionItems = new List<ConditionItem>();
        }

        /// <summary>
        /// Copies lines into a new list, so later changes to the source collection do not show
        /// here.
        /// </summary>
        public ConditionItem(ConditionType conditionType, string condition, IEnumerable<string> lines)
        {
            ConditionType = conditionType;
            Condition = condition;
            Lines = new List<string>(lines);
        }
    }
}
