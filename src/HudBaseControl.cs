/*
 * A row control for one plugin folder. It reads display data from files in that folder and shows a
 * thumbnail, name, creator, version, links and buttons for the readme, FAQ and changelog. It does
 * no file work itself: install, uninstall, delete, rename and update are raised through Changing,
 * and hover text goes out through StatusChange. The constructor runs init (build children, wire
 * handlers) and then initDefault (read the folder). The update flow is CheckUpdate, then a
 * background version fetch, then an enabled install button, then a package download saved into the
 * folder, then a Changing Update event. FinishUpdate later rebuilds the children and rereads the
 * folder.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Net;
using System.Diagnostics;
using _4Plug.Properties;

namespace _4Plug
{
    public class HudBaseControl : UserControl
    {
        /// <summary>
        /// Raised for every plugin action the user asks for, such as install, uninstall, delete,
        /// rename, update and focus changes. The event carries the action and a path, file name or
        /// flag, and the handler does the actual work.
        /// </summary>
        public delegate void OnChange(object sender, PluginEventArgs e);
        public event OnChange Changing;

        /// <summary>
        /// Carries hover text to the host. The byte is 0 for most text and 1 for the "not linked"
        /// and "no changelog" messages; an empty string clears the status.
        /// </summary>
        public delegate void OnStatusChange(string s, byte color);
        public event OnStatusChange StatusChange;

        /// <summary>
        /// The plugin folder, which ends with a separator. File names such as "data.txt" are
        /// appended to it directly, without Path.Combine.
        /// </summary>
        public string Path;

        /// <summary>
        /// Besides storing the flag, the setter passes it to the thumbnail and switches the
        /// background between a pale green and the system colour. Invalidate makes OnPaint redraw
        /// the matching border at once.
        /// </summary>
        public bool Installed
        {
            set
            {
                installed = value;
                this.picThumbnail.Installed = value;
                if (value)
                {
                    this.BackColor = Color.FromArgb(230, 240, 230);
                }
                else
                {
                    this.BackColor = SystemColors.Control;
                }
                this.Invalidate();
            }
            get
            {
                return installed;
            }
        }

        private bool installed = false;

        public string GetPluginName()
        {
            return this.lblName.Text;
        }

        /// <summary>
        /// This marker text is removed from each data.txt line before the line is split, so a line
        /// with the marker is parsed like one without it.
        /// </summary>
        private string system = "[!win]";

        /// <summary>
        /// Readme, FAQ, ChangeLog and Settings hold bare file names relative to Path and are set
        /// only when initDefault finds the file. VersionUrl and UpdateUrl come from data.txt and
        /// stay null unless both keys are present and updates are supported.
        /// </summary>
        public string Readme, FAQ, ChangeLog, Settings, VersionUrl, UpdateUrl;
        private string ExternalEditor = "";
        private string Description = "";
        public string Alias = "";
        public string Namespace = "";
        public string flderName = "";
        /// <summary>
        /// Version is parsed from data.txt. UpdateVersion is filled by the background version check
        /// and compared with it once the check completes.
        /// </summary>
        public VersionVar Version = new VersionVar();
        public VersionVar UpdateVersion = new VersionVar();
        /// <summary>
        /// A subclass returning false here makes ProcessInfo ignore the version_url and update_url
        /// keys, so CheckUpdate never starts.
        /// </summary>
        public virtual bool SupportsUpdates { get { return true; } }
        /// <summary>
        /// The worker and the client live as long as the control and survive FinishUpdate; their
        /// handlers are attached in init, which is why FinishUpdate detaches them first.
        /// </summary>
        private BackgroundWorker chkWorker = new BackgroundWorker();
        private WebClient dlClient = new WebClient();

        private System.ComponentModel.IContainer components;
        public ImageButton imSteam;
        public ImageButton imTfTv;
        public ImageButton imEtf2l;
        public ProgressButton btnDownload;
        public ImageButton imWebsite;
        public UnfocuseableButton btnSettingsEx;
        public vLine vLine1;
        public vLine vLine2;
        public LinkLabelEx lblCreator;
        public LinkLabelEx lblVersion;
        public vLine vLine3;
        public ImageButton btnFolder;
        public PictureDoubleButton picThumbnail;
        public LinkLabelEx lblName;
        private ImageButton btnMore;
        private System.Windows.Forms.ContextMenuStrip moreStrip;
        private System.Windows.Forms.ToolStripMenuItem tsDelete;
        private System.Windows.Forms.ToolStripMenuItem tsRename;
        private System.Windows.Forms.TextBox txtName;
        private ImageButton btnInfo;
        private ImageButton btnFaq;
        private ImageButton btnChangelog;

        /// <summary>
        /// OInitDefault is virtual and is called from this base constructor, so a subclass override
        /// runs before the subclass constructor body.
        /// </summary>
        public HudBaseControl(string path, bool Installed)
		{
            OInitDefault(path, Installed);
        }

        /// <summary>
        /// InitializeComponent has to run first, because CreateStatusEvents and the event wiring
        /// below use the child controls it creates.
        /// </summary>
        public void init()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);
            // Moves the rename box over the name label area after the designer layout, and fixes
            // its height to one line.
            this.txtName.Location = new Point(115, 0);
            this.txtName.Height = 20;

            CreateStatusEvents();

            this.chkWorker.DoWork += new DoWorkEventHandler(chkWorker_DoWork);
            this.chkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(chkWorker_RunWorkerCompleted);
            this.dlClient.DownloadDataCompleted += new DownloadDataCompletedEventHandler(dlClient_DownloadDataCompleted);
            this.dlClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(dlClient_DownloadProgressChanged);

            // With no proxy set, the client sends version and package requests directly and skips
            // proxy detection.
            this.dlClient.Proxy = null;

            this.lblCreator.Text = "";
            this.lblVersion.Text = "";

            this.lblCreator.Click += new EventHandler(this.lblCreator_Click);
            this.btnDownload.Click += new EventHandler(btnDownload_Click);
            this.picThumbnail.MouseClick += new MouseEventHandler(picThumbnail_MouseClick);
        }
        /// <summary>
        /// SetPath runs before ProcessInfo because the external_editor key checks files under Path.
        /// Each document type takes the first file found in the order html, rtf, txt, and its
        /// button is shown only then.
        /// </summary>
        public void initDefault(string path, bool Installed)
        {
            this.SetPath(path, Installed);

            if (File.Exists(path + "thumbnail40.png"))
            {
                // The stream and the loaded image are disposed at the end of the block; only the
                // Bitmap copy stays on the thumbnail.
                using (Stream s = new FileStream(path + "thumbnail40.png", FileMode.Open))
                using (Image loaded = Image.FromStream(s))
                {
                    // A copy, since an image from FromStream needs its stream kept open.
                    this.picThumbnail.Image = new Bitmap(loaded);
                }
            }
            if (File.Exists(path + "data.txt"))
            {
                this.ProcessInfo(File.ReadAllText(path + "data.txt"));
            }
            if (File.Exists(path + "changelog.html"))
            {
                this.btnChangelog.Visible = true;
                this.ChangeLog = "changelog.html";
            }
            else if (File.Exists(path + "changelog.rtf"))
            {
                this.btnChangelog.Visible = true;
                this.ChangeLog = "changelog.rtf";
            }
            else if (File.Exists(path + "changelog.txt"))
            {
                this.btnChangelog.Visible = true;
                this.ChangeLog = "changelog.txt";
            }
            if (File.Exists(path + "faq.html"))
            {
                this.btnFaq.Visible = true;
                this.FAQ = "faq.html";
            }
            else if (File.Exists(path + "faq.rtf"))
            {
                this.btnFaq.Visible = true;
                this.FAQ = "faq.rtf";
            }
            else if (File.Exists(path + "faq.txt"))
            {
                this.btnFaq.Visible = true;
                this.FAQ = "faq.txt";
            }
            if (File.Exists(path + "readme.html"))
            {
                this.btnInfo.Visible = true;
                this.Readme = "readme.html";
            }
            else if (File.Exists(path + "readme.rtf"))
            {
                this.btnInfo.Visible = true;
                this.Readme = "readme.rtf";
            }
            else if (File.Exists(path + "readme.txt"))
            {
                this.btnInfo.Visible = true;
                this.Readme = "readme.txt";
            }
            // The settings button starts disabled in the designer, so btnSettingsEx_Click can only
            // run when Settings holds a file name.
            if (File.Exists(path + "settings.data"))
            {
                this.Settings = "settings.data";
                this.btnSettingsEx.Enabled = true;
            }
        }
        public virtual void OInitDefault(string path, bool Installed)
        {
            this.init();
            this.initDefault(path, Installed);
        }
        #region Upd button
        /// <summary>
        /// The button is enabled only after a check finds another version. Disabling it here
        /// prevents a second DownloadDataAsync while the first is still running, which WebClient
        /// rejects.
        /// </summary>
        void btnDownload_Click(object sender, EventArgs e)
        {
            btnDownload.Enabled = false;
            dlClient.DownloadDataAsync(new Uri(this.UpdateUrl));
        }
        #endregion

        #region Drawing
        /// <summary>
        /// A click on the row's background ends an open rename. Toggling Enabled off and on takes
        /// keyboard focus away from the box before it is hidden.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (txtName.Visible)
            {
                txtName.Enabled = false;
                txtName.Enabled = true;
                txtName.Visible = false;
            }
        }
        /// <summary>
        /// Width-1 and Height-1 keep the one-pixel outline inside the control, since DrawRectangle
        /// covers the pixels on its right and bottom edges. The two 2-pixel strips at the left and
        /// right edges are drawn only for installed plugins.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (installed)
            {

                using (Pen pen = new Pen(Color.FromArgb(80, Color.DarkGreen)))
                    e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(15, Color.DarkGreen)))
                {
                    e.Graphics.FillRectangle(brush, 1, 1, 2, this.Height - 2);
                    e.Graphics.FillRectangle(brush, this.Width - 3, 1, 2, this.Height - 2);
                }
            }
            else
            {
                using (Pen pen = new Pen(Color.FromArgb(210, 210, 210)))
                    e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }
        #endregion
        /// <summary>
        /// Reads key=value lines; each known key sets a field, a label or a link button.
        /// </summary>
        public virtual void ProcessInfo(string info)
        {
            #region Read data)
            // Splitting on both CR and LF with RemoveEmptyEntries handles either line-ending style
            // without producing blank lines.
            foreach (string line in info.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.StartsWith("//"))
                {
                    continue;
                }
                try
                {
                    string[] d = line.Replace(system, "").Split(new char[] { '=' }, 2);
                    switch (d[0])
                    {
                        case "name":
                            this.Alias = d[1];
                            break;
                        case "creator":
                            lblCreator.Text = d[1];
                            break;
                        case "version":
                            // The label keeps its default text unless the value parses as a
                            // version.
                            if (Version.TryParse(d[1]))
                            {
                                lblVersion.Text = d[1];
                            }
                            break;
                        case "desc":
                            Description = d[1];
                            break;
                        case "steamid":
                            this.lblCreator.Url = "http://steamcommunity.com/profiles/" + d[1];
                            break;
                        case "url":
                            // The URL prefix decides which icon button is enabled and linked, and
                            // anything unmatched goes to the website button. If a key repeats, a
                            // later value of the same kind replaces the earlier one.
                            if (d[1].StartsWith("http://teamfortress.tv/"))
                            {
                                imTfTv.Enabled = true;
                                imTfTv.ClickUrl = d[1];
                            }
                            else if (d[1].StartsWith("http://etf2l.org/"))
                            {
                                imEtf2l.Enabled = true;
                                imEtf2l.ClickUrl = d[1];
                            }
                            else if (d[1].StartsWith("http://steamcommunity.com/groups/"))
                            {
                                imSteam.Enabled = true;
                                imSteam.ClickUrl = d[1];
                            }
                            else
                            {
                                imWebsite.Enabled = true;
                                imWebsite.ClickUrl = d[1];
                            }
                            break;
                        case "external_editor":
                            // The editor name is kept only if that file exists inside the plugin
                            // folder.
                            if (File.Exists(Path + d[1]))
                            {
                                ExternalEditor = d[1];
                            }
                            break;
                        case "version_url":
                            if (SupportsUpdates)
                            {
                                VersionUrl = d[1];
                            }
                            break;
                        case "update_url":
                            if (SupportsUpdates)
                            {
                                UpdateUrl = d[1];
                            }
                            break;
                    }
                }
                catch
                {
                    // oops, doesn't seem to be an ini style property
                    // how about skipping it.
                }
            }
            #endregion
        }
        /// <summary>
        /// Example: with path "C:\huds\myhud\", trimming gives "C:\huds\myhud", and the text after
        /// the last separator is "myhud". With no separator, LastIndexOf returns -1, so +1 keeps
        /// the whole string.
        /// </summary>
        public virtual void SetPath(string path, bool Installed)
        {
            this.flderName = path.TrimEnd(System.IO.Path.DirectorySeparatorChar)
                .Substring(path.TrimEnd(System.IO.Path.DirectorySeparatorChar)
                .LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
            this.lblName.Text = flderName;
            this.Path = path;
            this.Installed = Installed;
        }
        /// <summary>
        /// Rebuilds the control from the folder after an update.
        /// </summary>
        public virtual void FinishUpdate()
        {
            // init subscribes these again, and the children are made anew.
            this.chkWorker.DoWork -= new DoWorkEventHandler(chkWorker_DoWork);
            this.chkWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(chkWorker_RunWorkerCompleted);
            this.dlClient.DownloadDataCompleted -= new DownloadDataCompletedEventHandler(dlClient_DownloadDataCompleted);
            this.dlClient.DownloadProgressChanged -= new DownloadProgressChangedEventHandler(dlClient_DownloadProgressChanged);
            if (this.picThumbnail.Image != null)
                this.picThumbnail.Image.Dispose();
            // Disposing a child removes it from Controls, so the loop ends once the collection is
            // empty.
            while (this.Controls.Count > 0)
                this.Controls[0].Dispose();

            // Rebuilding resets every child, so the button text is set after it; earlier it would
            // be lost.
            this.OInitDefault(this.Path, this.Installed);
            this.btnDownload.Text = "updated";
        }
        /// <summary>
        /// The check runs only when data.txt gave both URLs. Progressing is turned off again in the
        /// completion handler.
        /// </summary>
        public void CheckUpdate()
        {
            if ((VersionUrl != null) && (UpdateUrl != null))
            {
                btnDownload.Progressing = true;
                chkWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// This runs on the worker thread and touches no controls. A failed download throws here,
        /// and the completion handler sees it in e.Error.
        /// </summary>
        void chkWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            WebClient verWC = new WebClient();

            VersionVar v = new VersionVar();
            if (v.TryParse(verWC.DownloadString(VersionUrl)))
            {
                this.UpdateVersion = v;
                e.Result = true;
            }
            else
            {
                e.Result = false;
            }
        }
        void chkWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnDownload.Progressing = false;
            // A failed download of the version file has no Result to read.
            if (e.Error != null)
            {
                this.btnDownload.Text = "Error";
            }
            else if ((this.UpdateVersion == this.Version) || (((bool)e.Result) == false))
            {
                this.btnDownload.Text = "Up to date!";
            }
            else
            {
                // The button is enabled only in this branch, and that enabled button is the only
                // way into btnDownload_Click.
                this.btnDownload.Text = "Install " + UpdateVersion.OriginalString;
                this.btnDownload.Enabled = true;
            }
        }
        void dlClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            this.btnDownload.Progress = e.ProgressPercentage;
        }
        void dlClient_DownloadDataCompleted(object sender, DownloadDataCompletedEventArgs e)
        {
            // A failed or cancelled download has no Result; the button is offered again.
            if (e.Error != null || e.Cancelled)
            {
                this.btnDownload.Enabled = true;
                if (e.Error != null)
                    MessageBox.Show(e.Error.Message, "4Plug - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The package gets a name that does not clash with existing files in the plugin
            // folder, and its full path is sent with the Update action.
            string pkg = this.getValidFileName(Path, "package", ".zip");
            File.WriteAllBytes(pkg, e.Result);
            if (this.Changing != null)
            {
                this.Changing(this, new PluginEventArgs(PluginAction.Update, pkg));
            }
        }
        /// <summary>
        /// Example: if "package.zip" exists in root, the second pass tries "package1.zip", then
        /// "package2.zip", until a free name is found. The text after the last separator of
        /// filename is used, so a bare name passes through unchanged.
        /// </summary>
        private string getValidFileName(string root, string filename, string extension)
        {
            int i = 0;
            string r = "";
            do
            {
                r = filename.Substring(filename.LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
                r += i == 0 ? "" : i.ToString();
                r += extension;
                i++;
            } while (File.Exists(System.IO.Path.Combine(root, r)));

            return System.IO.Path.Combine(root, r);
        }
        /// <summary>
        /// Only left clicks act. The thumbnail toggles the plugin, asking for uninstall when it is
        /// installed and for install when it is not, with the folder path as the argument.
        /// </summary>
        private void picThumbnail_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            if (this.Installed)
            {
                if (this.Changing != null)
                {
                    this.Changing(this, new PluginEventArgs(PluginAction.Uninstall, this.Path));
                }
            }
            else
            {
                if (this.Changing != null)
                {
                    this.Changing(this, new PluginEventArgs(PluginAction.Install, this.Path));
                }
            }
        }
        private void lblCreator_Click(object sender, EventArgs e)
        {
            // Url is filled from the steamid key; without it a click does nothing. Failures when
            // opening the link are ignored.
            if (!string.IsNullOrEmpty(lblCreator.Url))
            {
                try
                {
                    Process.Start(lblCreator.Url);
                }
                catch { }
            }
        }
        private void lblVersion_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(lblVersion.Url))
            {
                try
                {
                    ChangeLogViewer view = new ChangeLogViewer(this.lblName.Text + " - ChangeLog", lblVersion.Url);
                    view.Show();
                }
                catch { }
            }
        }
        private void btnFolder_Click(object sender, EventArgs e)
        {
            try
            {
                // A file URI of the folder is handed to the shell, which opens it in the file
                // browser.
                Process.Start("file:///" + this.Path);
            }
            catch { }
        }
        private void btnSettingsEx_Click(object sender, EventArgs e)
        {
            try
            {
                // The settings file is read fresh on each click and shown with the plugin folder
                // in a modal dialog. Errors while reading or showing it are ignored.
                SettingsViewer sv = new SettingsViewer(this.Path, File.ReadAllText(System.IO.Path.Combine(this.Path, Settings)));
                sv.ShowDialog();
            }
            catch { }
        }
        private void btnMore_Click(object sender, EventArgs e)
        {
            // PointToScreen of (0, Height) is the button's bottom-left corner, so the menu opens
            // just below it.
            moreStrip.Show(btnMore.PointToScreen(new Point(0, btnMore.Height)));
        }

        /// <summary>
        /// Each hoverable child sends status text on MouseEnter, and they all share onMouseLeave,
        /// which clears the status with an empty string.
        /// </summary>
        private void CreateStatusEvents()
        {
            this.btnFolder.MouseEnter += new EventHandler(btnFolder_MouseEnter);
            this.btnFolder.MouseLeave += new EventHandler(onMouseLeave);
            this.btnMore.MouseEnter += new EventHandler(btnMore_MouseEnter);
            this.btnMore.MouseLeave += new EventHandler(onMouseLeave);
            this.imEtf2l.MouseEnter += new EventHandler(im_MouseEnter);
            this.imEtf2l.MouseLeave += new EventHandler(onMouseLeave);
            this.imSteam.MouseEnter += new EventHandler(im_MouseEnter);
            this.imSteam.MouseLeave += new EventHandler(onMouseLeave);
            this.imTfTv.MouseEnter += new EventHandler(im_MouseEnter);
            this.imTfTv.MouseLeave += new EventHandler(onMouseLeave);
            this.imWebsite.MouseEnter += new EventHandler(im_MouseEnter);
            this.imWebsite.MouseLeave += new EventHandler(onMouseLeave);
            this.picThumbnail.MouseEnter += new EventHandler(picThumbnail_MouseEnter);
            this.picThumbnail.MouseLeave += new EventHandler(onMouseLeave);
            this.lblName.MouseEnter += new EventHandler(lblName_MouseEnter);
            this.lblName.MouseLeave += new EventHandler(onMouseLeave);
            this.lblCreator.MouseEnter += new EventHandler(lblCreator_MouseEnter);
            this.lblCreator.MouseLeave += new EventHandler(onMouseLeave);
            this.btnChangelog.MouseLeave += new EventHandler(onMouseLeave);
            this.btnChangelog.MouseEnter += new EventHandler(btnChangelog_MouseEnter);
            this.btnFaq.MouseLeave += new EventHandler(onMouseLeave);
            this.btnFaq.MouseEnter += new EventHandler(btnFaq_MouseEnter);
            this.btnInfo.MouseLeave += new EventHandler(onMouseLeave);
            this.btnInfo.MouseEnter += new EventHandler(btnInfo_MouseEnter);
        }
        void btnInfo_MouseEnter(object sender, EventArgs e) { sChange(this.Path + this.Readme); }
        void btnFaq_MouseEnter(object sender, EventArgs e) { sChange(this.Path + this.FAQ); }
        void btnChangelog_MouseEnter(object sender, EventArgs e) { sChange(this.Path + this.ChangeLog); }
        void lblCreator_MouseEnter(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(lblCreator.Url))
            {
                this.sChange("Profile not linked", 1);
            }
            else
            {
                this.sChange(lblCreator.Url);
            }
        }
        void lblVersion_MouseEnter(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(lblVersion.Url))
            {
                this.sChange("No changelog included", 1);
            }
            else
            {
                this.sChange(lblVersion.Url);
            }
        }
        void lblName_MouseEnter(object sender, EventArgs e) { sChange(this.Alias); }
        void picThumbnail_MouseEnter(object sender, EventArgs e) { sChange((installed ? "Uninstall \"" : "Install \"") + this.lblName.Text + "\""); }
        void btnMore_MouseEnter(object sender, EventArgs e) { sChange("More options"); }
        /// <summary>
        /// The sender is one of the four link buttons, so the status shows the URL that button
        /// would open; it is null when the button was never linked.
        /// </summary>
        void im_MouseEnter(object sender, EventArgs e) { sChange(((ImageButton)sender).ClickUrl); }
        void onMouseLeave(object sender, EventArgs e) { sChange(""); }
        void btnFolder_MouseEnter(object sender, EventArgs e) { sChange(Path); }


        void sChange(string s) { if (this.StatusChange != null) this.StatusChange(s, 0); }
        void sChange(string s, byte color) { if (this.StatusChange != null) this.StatusChange(s, color); }

        private void tsDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do you really want to delete this item?", "Delete Plugin", MessageBoxButtons.YesNo,
                MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                if (this.Changing != null)
                {
                    this.Changing(this, new PluginEventArgs(PluginAction.Delete, this.Path));
                }
            }
        }

        private void tsRename_Click(object sender, EventArgs e)
        {
            rename();
        }

        /// <summary>
        /// KillFocus with false is raised before the box is shown, so the host is told before the
        /// box takes focus. The caret goes before the last character; for "myhud" (length 5)
        /// SelectionStart is 4.
        /// </summary>
        private void rename()
        {
            if (this.Changing != null)
            {
                this.Changing(this, new PluginEventArgs(PluginAction.KillFocus, false));
            }

            txtName.Show();
            txtName.Focus();
            txtName.Text = this.lblName.Text;
            txtName.SelectionStart = this.lblName.Text.Length - 1;
        }

        private void lblName_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                rename();
            }
        }

        /// <summary>
        /// Hiding the box here and raising KillFocus with true ends every rename, whether it is
        /// committed, cancelled or abandoned by clicking elsewhere.
        /// </summary>
        private void txtName_Leave(object sender, EventArgs e)
        {
            this.txtName.Hide();

            if (this.Changing != null)
            {
                this.Changing(this, new PluginEventArgs(PluginAction.KillFocus, true));
            }
        }

        private void txtName_KeyDown(object sender, KeyEventArgs e)
        {
            // A multiline TextBox does not select all on Ctrl+A, so the shortcut is handled here
            // and the key press is suppressed.
            if ((e.Modifiers == Keys.Control) && (e.KeyCode == Keys.A))
            {
                e.SuppressKeyPress = true;
                this.txtName.SelectAll();
            }

            if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                this.txtName.Enabled = false;
                this.txtName.Enabled = true;
                this.txtName.Hide();
                if (this.Changing != null)
                {
                    this.Changing(this, new PluginEventArgs(PluginAction.KillFocus, true));
                }
            }

            // The box accepts Return, so suppressing the key press keeps a newline from being
            // inserted; Return commits the new name instead.
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                // Committing the unchanged name is treated as a cancel, and no Rename event is
                // raised.
                if (this.txtName.Text == this.lblName.Text)
                {
                    //cancel renaming because no naem has been changed
                    this.txtName.Enabled = false;
                    this.txtName.Enabled = true;
                    this.txtName.Hide();
                    if (this.Changing != null)
                    {
                        this.Changing(this, new PluginEventArgs(PluginAction.KillFocus, true));
                    }
                    return;
                }

                try
                {
                    // Builds the sibling folder path. Example: Path "C:\huds\myhud\" with the text
                    // "newhud" gives "C:\huds\" + "newhud" + "\" = "C:\huds\newhud\".
                    string x = this.Path.TrimEnd(System.IO.Path.DirectorySeparatorChar)
                        .Remove(this.Path.TrimEnd(System.IO.Path.DirectorySeparatorChar).LastIndexOf(System.IO.Path.DirectorySeparatorChar))
                        + System.IO.Path.DirectorySeparatorChar + this.txtName.Text + System.IO.Path.DirectorySeparatorChar;


                    // GetFullPath throws on a path with invalid characters, and the catch below
                    // turns that into the error message.
                    string newName = System.IO.Path.GetFullPath(x);
                    // A name containing either separator character is rejected by throwing, so it
                    // reaches the same error message as invalid characters.
                    if ((this.txtName.Text.Contains(System.IO.Path.DirectorySeparatorChar.ToString())) ||
                        (this.txtName.Text.Contains(System.IO.Path.AltDirectorySeparatorChar.ToString())))
                    {
                        throw new Exception("nom");
                    }

                    if (Directory.Exists(x))
                    {
                        MessageBox.Show("That folder already exists!", "Error", MessageBoxButtons.OK,
                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    if (this.Changing != null)
                    {
                        // Only the new folder name is sent, not a full path; the handler builds
                        // the path itself.
                        this.Changing(this, new PluginEventArgs(PluginAction.Rename, this.txtName.Text));
                    }


                    this.txtName.Enabled = false;
                    this.txtName.Enabled = true;
                    this.txtName.Hide();
                    if (this.Changing != null)
                    {
                        this.Changing(this, new PluginEventArgs(PluginAction.KillFocus, true));
                    }
                }
                catch
                {
                    MessageBox.Show("The name contains an invalid directory character!", "Error", MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }

            }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Pasted multi-line text is flattened to one line. Setting Text raises this handler
            // again, but the second pass finds no newline and stops.
            this.txtName.Text = this.txtName.Text.Replace(Environment.NewLine, " ");
        }

        private void btnFaq_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Text and RTF files open in the built-in modal viewer. Any other type, which here
                // means HTML, goes to the shell's default program, and errors from that are
                // ignored.
                if (this.FAQ.EndsWith(".txt") || this.FAQ.EndsWith(".rtf"))
                {
                    ChangeLogViewer viewer = new ChangeLogViewer(this.lblName.Text + " - " + FAQ, this.Path + FAQ);
                    viewer.ShowDialog();
                }
                else
                {
                    try
                    {
                        Process.Start(this.Path + FAQ);
                    }
                    catch { }
                }
            }
        }

        private void btnInfo_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Works like the FAQ button: .txt and .rtf files open in the modal viewer, and
                // HTML goes to the shell. The button is only visible when initDefault found a
                // readme.
                if (this.Readme.EndsWith(".txt") || this.Readme.EndsWith(".rtf"))
                {
                    ChangeLogViewer viewer = new ChangeLogViewer(this.lblName.Text + " - " + this.Readme, this.Path + this.Readme);
                    viewer.ShowDialog();
                }
                else
                {
                    try
                    {
                        Process.Start(this.Path + this.Readme);
                    }
                    catch { }
                }
            }
        }
        private void btnChangelog_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Works like the FAQ button. ChangeLog is non-null here because the button is
                // visible only after a changelog file was found.
                if (this.ChangeLog.EndsWith(".txt") || this.ChangeLog.EndsWith(".rtf"))
                {
                    ChangeLogViewer viewer = new ChangeLogViewer(this.lblName.Text + " - " + ChangeLog, this.Path + ChangeLog);
                    viewer.ShowDialog();
                }
                else
                {
                    try
                    {
                        Process.Start(this.Path + this.ChangeLog);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the context menu, and then the base control,
        /// which disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls, their layout and their click and key handlers. The rename box
        /// is multiline and accepts Return so that Enter reaches txtName_KeyDown. The thumbnail,
        /// settings and download handlers are wired in init instead, and the link and document
        /// buttons start disabled or hidden until the folder data is read.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.moreStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnFaq = new ImageButton();
            this.picThumbnail = new PictureDoubleButton();
            this.lblVersion = new LinkLabelEx();
            this.lblCreator = new LinkLabelEx();
            this.btnDownload = new ProgressButton();
            this.lblName = new LinkLabelEx();
            this.vLine1 = new vLine();
            this.vLine2 = new vLine();
            this.vLine3 = new vLine();
            this.btnChangelog = new ImageButton();
            this.btnMore = new ImageButton();
            this.btnInfo = new ImageButton();
            this.btnFolder = new ImageButton();
            this.btnSettingsEx = new UnfocuseableButton();
            this.imWebsite = new ImageButton();
            this.imEtf2l = new ImageButton();
            this.imTfTv = new ImageButton();
            this.imSteam = new ImageButton();
            this.tsDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsRename = new System.Windows.Forms.ToolStripMenuItem();
            this.moreStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // moreStrip
            // 
            this.moreStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsDelete,
            this.tsRename});
            this.moreStrip.Name = "moreStrip";
            this.moreStrip.Size = new System.Drawing.Size(156, 48);
            // 
            // txtName
            // 
            this.txtName.AcceptsReturn = true;
            this.txtName.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.txtName.Location = new System.Drawing.Point(125, 0);
            this.txtName.Multiline = true;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(118, 20);
            this.txtName.TabIndex = 25;
            this.txtName.Visible = false;
            this.txtName.WordWrap = false;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            this.txtName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtName_KeyDown);
            this.txtName.Leave += new System.EventHandler(this.txtName_Leave);
            // 
            // btnFaq
            // 
            this.btnFaq.ClickUrl = null;
            this.btnFaq.Image = global::_4Plug.Properties.Resources.help;
            this.btnFaq.Location = new System.Drawing.Point(200, 31);
            this.btnFaq.Name = "btnFaq";
            this.btnFaq.Size = new System.Drawing.Size(12, 12);
            this.btnFaq.TabIndex = 29;
            this.btnFaq.Visible = false;
            this.btnFaq.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnFaq_MouseClick);
            // 
            // picThumbnail
            // 
            this.picThumbnail.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.picThumbnail.Image = null;
            this.picThumbnail.Location = new System.Drawing.Point(33, 3);
            this.picThumbnail.Name = "picThumbnail";
            this.picThumbnail.Size = new System.Drawing.Size(80, 40);
            this.picThumbnail.TabIndex = 23;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblVersion.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblVersion.Location = new System.Drawing.Point(117, 29);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(17, 13);
            this.lblVersion.TabIndex = 19;
            this.lblVersion.Text = "v?";
            this.lblVersion.Url = null;
            this.lblVersion.UseMnemonic = false;
            this.lblVersion.Click += new System.EventHandler(this.lblVersion_Click);
            // 
            // lblCreator
            // 
            this.lblCreator.AutoSize = true;
            this.lblCreator.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblCreator.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblCreator.Location = new System.Drawing.Point(117, 16);
            this.lblCreator.Name = "lblCreator";
            this.lblCreator.Size = new System.Drawing.Size(24, 13);
            this.lblCreator.TabIndex = 18;
            this.lblCreator.Text = "by?";
            this.lblCreator.Url = "";
            this.lblCreator.UseMnemonic = false;
            // 
            // btnDownload
            // 
            this.btnDownload.Enabled = false;
            this.btnDownload.Location = new System.Drawing.Point(249, 11);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(90, 23);
            this.btnDownload.TabIndex = 8;
            this.btnDownload.Text = "no updates";
            this.btnDownload.UseVisualStyleBackColor = true;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName.Location = new System.Drawing.Point(117, 3);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(40, 13);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "name?";
            this.lblName.Url = null;
            this.lblName.UseMnemonic = false;
            this.lblName.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lblName_MouseDoubleClick);
            // 
            // vLine1
            // 
            this.vLine1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.vLine1.Color = System.Drawing.SystemColors.ControlDark;
            this.vLine1.Location = new System.Drawing.Point(374, 6);
            this.vLine1.Name = "vLine1";
            this.vLine1.Size = new System.Drawing.Size(10, 34);
            this.vLine1.TabIndex = 16;
            this.vLine1.Text = "vLine1";
            // 
            // vLine2
            // 
            this.vLine2.Color = System.Drawing.SystemColors.ControlDark;
            this.vLine2.Location = new System.Drawing.Point(243, 6);
            this.vLine2.Name = "vLine2";
            this.vLine2.Size = new System.Drawing.Size(10, 34);
            this.vLine2.TabIndex = 17;
            this.vLine2.Text = "vLine2";
            // 
            // vLine3
            // 
            this.vLine3.Color = System.Drawing.SystemColors.ControlDark;
            this.vLine3.Location = new System.Drawing.Point(28, 6);
            this.vLine3.Name = "vLine3";
            this.vLine3.Size = new System.Drawing.Size(10, 34);
            this.vLine3.TabIndex = 20;
            this.vLine3.Text = "vLine3";
            // 
            // btnChangelog
            // 
            this.btnChangelog.ClickUrl = null;
            this.btnChangelog.Image = global::_4Plug.Properties.Resources.chglog;
            this.btnChangelog.Location = new System.Drawing.Point(228, 31);
            this.btnChangelog.Name = "btnChangelog";
            this.btnChangelog.Size = new System.Drawing.Size(12, 12);
            this.btnChangelog.TabIndex = 30;
            this.btnChangelog.Visible = false;
            this.btnChangelog.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnChangelog_MouseClick);
            // 
            // btnMore
            // 
            this.btnMore.ClickUrl = null;
            this.btnMore.Image = global::_4Plug.Properties.Resources.expand;
            this.btnMore.Location = new System.Drawing.Point(6, 25);
            this.btnMore.Name = "btnMore";
            this.btnMore.Size = new System.Drawing.Size(16, 16);
            this.btnMore.TabIndex = 24;
            this.btnMore.Click += new System.EventHandler(this.btnMore_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.ClickUrl = null;
            this.btnInfo.Image = global::_4Plug.Properties.Resources.info;
            this.btnInfo.Location = new System.Drawing.Point(214, 31);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(12, 12);
            this.btnInfo.TabIndex = 28;
            this.btnInfo.Visible = false;
            this.btnInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnInfo_MouseClick);
            // 
            // btnFolder
            // 
            this.btnFolder.ClickUrl = null;
            this.btnFolder.Image = global::_4Plug.Properties.Resources.folder;
            this.btnFolder.Location = new System.Drawing.Point(6, 6);
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.Size = new System.Drawing.Size(16, 16);
            this.btnFolder.TabIndex = 22;
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // 
            // btnSettingsEx
            // 
            this.btnSettingsEx.Enabled = false;
            this.btnSettingsEx.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.btnSettingsEx.Image = global::_4Plug.Properties.Resources.settingsEx;
            this.btnSettingsEx.Location = new System.Drawing.Point(345, 11);
            this.btnSettingsEx.Name = "btnSettingsEx";
            this.btnSettingsEx.Size = new System.Drawing.Size(25, 23);
            this.btnSettingsEx.TabIndex = 15;
            this.btnSettingsEx.Text = "=>";
            this.btnSettingsEx.UseVisualStyleBackColor = true;
            this.btnSettingsEx.Click += new System.EventHandler(this.btnSettingsEx_Click);
            // 
            // imWebsite
            // 
            this.imWebsite.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.imWebsite.ClickUrl = null;
            this.imWebsite.Enabled = false;
            this.imWebsite.Image = global::_4Plug.Properties.Resources.home;
            this.imWebsite.Location = new System.Drawing.Point(380, 6);
            this.imWebsite.Name = "imWebsite";
            this.imWebsite.Size = new System.Drawing.Size(16, 16);
            this.imWebsite.TabIndex = 12;
            // 
            // imEtf2l
            // 
            this.imEtf2l.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.imEtf2l.ClickUrl = null;
            this.imEtf2l.Enabled = false;
            this.imEtf2l.Image = global::_4Plug.Properties.Resources.etf2l;
            this.imEtf2l.Location = new System.Drawing.Point(380, 24);
            this.imEtf2l.Name = "imEtf2l";
            this.imEtf2l.Size = new System.Drawing.Size(16, 16);
            this.imEtf2l.TabIndex = 7;
            // 
            // imTfTv
            // 
            this.imTfTv.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.imTfTv.ClickUrl = null;
            this.imTfTv.Enabled = false;
            this.imTfTv.Image = global::_4Plug.Properties.Resources.tftv;
            this.imTfTv.Location = new System.Drawing.Point(399, 6);
            this.imTfTv.Name = "imTfTv";
            this.imTfTv.Size = new System.Drawing.Size(16, 16);
            this.imTfTv.TabIndex = 6;
            // 
            // imSteam
            // 
            this.imSteam.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.imSteam.ClickUrl = null;
            this.imSteam.Enabled = false;
            this.imSteam.Image = global::_4Plug.Properties.Resources.steam;
            this.imSteam.Location = new System.Drawing.Point(399, 24);
            this.imSteam.Name = "imSteam";
            this.imSteam.Size = new System.Drawing.Size(16, 16);
            this.imSteam.TabIndex = 5;
            // 
            // tsDelete
            // 
            this.tsDelete.Image = global::_4Plug.Properties.Resources.close;
            this.tsDelete.Name = "tsDelete";
            this.tsDelete.Size = new System.Drawing.Size(155, 22);
            this.tsDelete.Text = "Delete (recycle)";
            this.tsDelete.Click += new System.EventHandler(this.tsDelete_Click);
            // 
            // tsRename
            // 
            this.tsRename.Image = global::_4Plug.Properties.Resources.rename;
            this.tsRename.Name = "tsRename";
            this.tsRename.Size = new System.Drawing.Size(155, 22);
            this.tsRename.Text = "Rename";
            this.tsRename.Click += new System.EventHandler(this.tsRename_Click);
            // 
            // HudBaseControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnChangelog);
            this.Controls.Add(this.btnFaq);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnMore);
            this.Controls.Add(this.btnInfo);
            this.Controls.Add(this.picThumbnail);
            this.Controls.Add(this.btnFolder);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblCreator);
            this.Controls.Add(this.btnSettingsEx);
            this.Controls.Add(this.imWebsite);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.imEtf2l);
            this.Controls.Add(this.imTfTv);
            this.Controls.Add(this.imSteam);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.vLine1);
            this.Controls.Add(this.vLine2);
            this.Controls.Add(this.vLine3);
            this.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.Name = "HudBaseControl";
            this.Size = new System.Drawing.Size(422, 46);
            this.moreStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
