/*
 * Lists add-on folders and .vpk files found in two directories, the custom path where they count
 * as installed and the uninstalled path where they are parked, and moves them between the two. The
 * constructor loads saved settings and fixes both paths, asking through CustomPathDialog when
 * either folder is missing. Form1_Load starts a background version check, fills flowContainer
 * through Reload, and then applies Program.InstallList and Program.UninstallList. Each listed
 * control raises Changing, and Form1_Changing carries out the move, update, rename or delete it
 * asks for. Dropped zips and folders go through InstallZip and InstallFolder, which add an entry
 * under the matching section header, and OnClosing writes the settings back.
 */
using System;
using System.Text;
using System.Net;
using System.Diagnostics;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO.Compression;

namespace _4Plug
{
    /// <summary>
    /// One window owns all shared state: the two directory paths, the settings object and the
    /// flowContainer list that every handler reads and rearranges.
    /// </summary>
    public class Form1 : Form
    {
        #region VARS

        /// <summary>
        /// Runs from the start of the constructor's timed part until the constructor's last line.
        /// </summary>
        Stopwatch watchContructor;
        /// <summary>
        /// Started with the constructor's timer but stopped only at the end of Form1_Load, so it
        /// also spans loading, the list build and the install/uninstall pass.
        /// </summary>
        Stopwatch watchOnShown;

        /// <summary>
        /// Loaded from "4Plug.Settings" beside the executable in the constructor and saved to the
        /// same file in OnClosing, so paths picked in a dialog persist.
        /// </summary>
        private TaldaVan.Settings settings = new TaldaVan.Settings();

        /// <summary>
        /// Names are appended to these two paths by plain string concatenation throughout
        /// Form1_Changing and InstallFolder, so they are expected to end with a directory
        /// separator.
        /// </summary>
        private string TF2CustomPath;
        private string TF2UninstalledPath;

        private BackgroundWorker CheckUpdateWorker;
        private WebClient CheckUpdateClient;

        private string SteamGroup = "http://steamcommunity.com/groups/examplegroup";
        private string TFTV = @"http://teamfortress.tv/forum/thread/13401";
        private string VersionUrl =  "http://updates.example/TF2/Plug_mono.txt";
        private string UpdateUrl =  "http://updates.example/TF2/Plug_mono.zip";
        /// <summary>
        /// Compared against the text fetched from VersionUrl in CheckUpdateWorker_DoWork.
        /// </summary>
        private VersionVar Version = new VersionVar("1.035");

        /// <summary>
        /// Both are set together by c_Restart just before it closes the form.
        /// </summary>
        private bool update, restart;

        /// <summary>
        /// Indexed by the color byte passed to Hud_StatusChange, so only 0 and 1 are valid; any
        /// other value throws IndexOutOfRangeException.
        /// </summary>
        readonly Color[] StatusColors = {Color.Black, Color.Gray};
        /// <summary>
        /// The position in this list is the section order used by AddHudControl and AddHSep; any
        /// type not in it, such as hSeparator, gets IndexOf -1 and is never matched as an entry.
        /// </summary>
        static readonly List<Type> Types = new List<Type>() { typeof(HudControl), typeof(VPKControl), typeof(HitsoundControl), typeof(AddonControl), typeof(SmthControl) };

        #endregion

        #region FORM

        public Form1()
        {
            // Makes the relative names used later, such as "_4Plug.exe", "4tmp" and
            // "dontupdate.txt", resolve inside the program's own folder.
            Directory.SetCurrentDirectory(Application.StartupPath);

            #region Delete old version

            // Leftovers from an earlier run are removed; any failure, such as a file still in use,
            // is swallowed so startup goes on.
            try {
                if (File.Exists("_4Plug.exe")) {
                    File.Delete("_4Plug.exe");
                }

                if (File.Exists("_4Plug.zip")) {
                    File.Delete("_4Plug.zip");
                }

                if (Directory.Exists("4tmp")) {
                    Directory.Delete("4tmp", true);
                }
            }
            catch {
            }

            #endregion

            watchContructor = Stopwatch.StartNew();
            watchOnShown = Stopwatch.StartNew();

            InitializeComponent();

            // Must follow InitializeComponent and precede the path checks below, which read
            // CustomPath and UninstalledPath from this object.
            settings.loadFrom(Path.Combine(Application.StartupPath, "4Plug.Settings"));
            if (settings.Exists("VersionUrl")) VersionUrl = settings.GetString("VersionUrl");

            #region TF2Path Setup

            AllowDrop = true;

            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            Text = "4Plug 1.1";

            // Both folders must exist; otherwise the user picks them, and cancelling the dialog
            // ends the process before the form is ever shown.
            if (!Directory.Exists(settings.GetString("CustomPath")) || !Directory.Exists(settings.GetString("UninstalledPath"))) {
                Console.WriteLine(3);
                using (CustomPathDialog cpd = new CustomPathDialog(null, null)) {
                    if (cpd.ShowDialog() == DialogResult.OK) {
                        TF2CustomPath = cpd.Custom;
                        settings.Set("CustomPath", cpd.Custom);

                        TF2UninstalledPath = cpd.Disabled;
                        settings.Set("UninstalledPath", cpd.Disabled);
                    }
                    else Environment.Exit(0);
                }
            }
            else {
                // Trimming then appending gives exactly one trailing separator: "C:\game\custom\\"
                // and "C:\game\custom" both become "C:\game\custom\".
                TF2CustomPath = settings.GetString("CustomPath").TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                TF2UninstalledPath = settings.GetString("UninstalledPath").TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            }

            Console.WriteLine();
            Console.WriteLine("TF2CustomPath");
            Console.WriteLine(settings.GetString("CustomPath").TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
            Console.WriteLine("TF2UninstalledPath");
            Console.WriteLine(settings.GetString("UninstalledPath").TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
            Console.WriteLine("-----------------");

            #endregion

            watchContructor.Stop();
        }


        private void Form1_Load(object sender, EventArgs e)
        {
            // A file named "dontupdate.txt" in the program folder turns off the online version
            // check.
            if (!File.Exists("dontupdate.txt")) {
                CheckUpdateWorker = new BackgroundWorker();

                CheckUpdateWorker.DoWork += CheckUpdateWorker_DoWork;

                CheckUpdateWorker.RunWorkerAsync();
            }

            // Must run before the two loops below, which look for their targets among the controls
            // Reload puts into flowContainer.
            Reload();

            #region Install/Uninstall

            int i;
            // Only entries not yet installed match here; installing a HUD or hitsound through
            // Form1_Changing also uninstalls any other installed one of the same kind.
            foreach (string element in Program.InstallList) {
                for (i = 0; i < flowContainer.Controls.Count; i++) {
                    if (flowContainer.Controls[i] is HudBaseControl && ((HudBaseControl)flowContainer.Controls[i]).GetPluginName() == element && !((HudBaseControl)flowContainer.Controls[i]).Installed) {
                        Form1_Changing(flowContainer.Controls[i], new PluginEventArgs(PluginAction.Install, ((HudBaseControl)flowContainer.Controls[i]).Path));
                    }
                }
            }

            // Mirror of the loop above: only entries currently installed are uninstalled.
            foreach (string element in Program.UninstallList) {
                for (i = 0; i < flowContainer.Controls.Count; i++) {
                    if (flowContainer.Controls[i] is HudBaseControl && ((HudBaseControl)flowContainer.Controls[i]).GetPluginName() == element && ((HudBaseControl)flowContainer.Controls[i]).Installed) {
                        Form1_Changing(flowContainer.Controls[i], new PluginEventArgs(PluginAction.Uninstall, ((HudBaseControl)flowContainer.Controls[i]).Path));
                    }
                }
            }

            #endregion

            #region Events
            // Attaches the hover texts for the status bar after the list is built.
            CreateEvents();
            #endregion

            if (Program.CheckUpdates) {
                CheckUpdates();
            }

            watchOnShown.Stop();
            // Simulates a click, so launching goes through tsLaunchTf_Click like a user click
            // would.
            if (Program.LaunchTF2) {
                tsLaunchTf.PerformClick();
            }
        }

        /// <summary>
        /// Sends one request to port 5000 on localhost: a two-byte id in big-endian order followed
        /// by the ASCII message. A single Read takes at most 1024 bytes; the first is an error code
        /// and the rest is response text. Returns that text, or null when only the error byte
        /// arrived or when anything throws. Example: id 3 is sent as the bytes 00 03.
        /// </summary>
        private string TcpSend(plugServer.ID id, string msg) {
            try {
                var sendID_b = BitConverter.GetBytes((ushort)id);

                // BitConverter uses the machine's byte order, so on little-endian machines the two
                // bytes are swapped to put the high byte first.
                if (BitConverter.IsLittleEndian) {
                    Array.Reverse(sendID_b);
                }

                Console.WriteLine("- " + id);

                var client = new System.Net.Sockets.TcpClient();
                client.Connect("localhost", 5000);

                var stream = client.GetStream();

                var sendMsg_b = encoder.GetBytes(msg);

                stream.Write(sendID_b, 0, sendID_b.Length);
                stream.Write(sendMsg_b, 0, sendMsg_b.Length);


                var resp_b = new byte[1024];
                var num_read = stream.Read(resp_b, 0, 1024);

                // The error byte is printed only when it differs from Error.None; the text part is
                // returned either way.
                var err = (plugServer.Error)resp_b[0];

                string resp = null;

                if (err != plugServer.Error.None)
                    Console.WriteLine(err.ToString().Replace('_', ' '));

                if (num_read > 1)
                    Console.WriteLine(resp = encoder.GetString(resp_b, 1, num_read - 1));

                client.Close();
                return resp;
            }
            catch (Exception e) {
                Console.WriteLine(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Joins the arguments with "|" before sending: ("a", "b", "c") becomes "a|b|c", and no
        /// arguments send an empty message.
        /// </summary>
        private string TcpSend(plugServer.ID id, params string[] args) {
            string msg = "";
            for (int i = 0; i < args.Length; i++) {
                if (i != 0) msg += "|";
                msg += args[i];
            }

            return TcpSend(id, msg);
        }

        #region UpdateCheck

        /// <summary>
        /// ASCIIEncoding turns any character outside ASCII into '?', both in messages sent and in
        /// responses read.
        /// </summary>
        ASCIIEncoding encoder = new ASCIIEncoding();

        /// <summary>
        /// Runs on the BackgroundWorker thread started in Form1_Load. Setting Proxy to null makes
        /// WebClient connect directly; any download or parse failure ends the check silently.
        /// </summary>
        private void CheckUpdateWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            CheckUpdateClient = new WebClient();
            CheckUpdateClient.Proxy = null;
            try {
                var resp = CheckUpdateClient.DownloadString(new Uri(VersionUrl));
                Console.WriteLine(resp);

                VersionVar newVersion = new VersionVar();

                // The prompt appears only when the fetched text parses as a version and Version !=
                // newVersion holds; a Yes answer opens the TFTV address.
                if (newVersion.TryParse(resp) && Version != newVersion) {
                    if (DialogResult.Yes == MessageBox.Show("Unfortunally autoupdates are not implemented for linux/mac yet.\r\n\r\nDo you want to open the tf.tv page in a browser?", "An update is ready!", MessageBoxButtons.YesNo))
                        Process.Start(TFTV);
                }
            }
            catch {
            }
        }

        /// <summary>
        /// Close triggers OnClosing, so settings are saved on this path as well.
        /// </summary>
        private void c_Restart()
        {
            update = true;
            restart = true;
            Close();
        }

        #endregion

        /// <summary>
        /// Saving happens before base.OnClosing, so the settings file is written even if a Closing
        /// handler then cancels the close.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            settings.saveTo(Path.Combine(Application.StartupPath, "4Plug.Settings"));

            base.OnClosing(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // sexy debughelper ;)
            if (e.KeyData == (Keys.C | Keys.Shift | Keys.Control))
                Clipboard.SetText(tsStatus.Text);

            if (e.KeyData == Keys.F5) {
                try {
                    Process.Start("steam://run/440");
                }
                catch {
                }
            }
            base.OnKeyDown(e);
        }

        #endregion

        #region CHANGING HUDS

        /// <summary>
        /// Comparison used by the List.Sort calls in Reload; entries of each section are ordered by
        /// flderName with string.Compare's culture-aware rules.
        /// </summary>
        private int sortHudBase(HudBaseControl a, HudBaseControl b)
        {
            return string.Compare(a.flderName, b.flderName);
        }

        /// <summary>
        /// Rebuilds the whole list from disk. The custom path is scanned first with install true,
        /// then the uninstalled path with install false; each subfolder becomes exactly one entry,
        /// and top-level .vpk files of both folders become VPK entries. Old entries are disposed,
        /// and sections are added in the fixed order Huds, VPKs, Hitsounds, Addons, Something else,
        /// each with its header and only when non-empty.
        /// </summary>
        private void Reload()
        {
            #region CreateHudBaseControls

            List<HudBaseControl> huds = new List<HudBaseControl>();
            List<HudBaseControl> hitsounds = new List<HudBaseControl>();
            List<HudBaseControl> addons = new List<HudBaseControl>();
            List<HudBaseControl> vpks = new List<HudBaseControl>();
            List<HudBaseControl> smth = new List<HudBaseControl>();

            string path = TF2CustomPath;
            bool install = true;

            // Two passes: j = 0 reads TF2CustomPath as installed, j = 1 reads TF2UninstalledPath
            // as uninstalled; path and install are switched at the end of the first pass.
            for (int j = 0; j < 2; j++) {
                foreach (string dirs in Directory.GetDirectories(path)) {
                    #region hud

                    // Checks run in priority order: resource/clientscheme.res makes a HUD even if
                    // the folder also holds a hitsound or add-on DLLs.
                    if (File.Exists(Pth.Comb(dirs, "resource", "clientscheme.res"))) {
                        huds.Add(new HudControl(dirs + Path.DirectorySeparatorChar, install));
                    }

                    #endregion

                    #region hitsound
                    else if (File.Exists(Pth.Comb(dirs, "sound", "ui", "hitsound.wav"))) {
                        hitsounds.Add(new HitsoundControl(dirs + Path.DirectorySeparatorChar, install));
                    }

                    #endregion

                    #region addon
                    else {
                        bool updated = false;

                        if (Directory.Exists(Pth.Comb(dirs, "addons"))) {
                            // Any file ending in ".dll" anywhere below "addons" marks the folder
                            // as an add-on; the search stops at the first match.
                            foreach (string fileString in Directory.GetFiles(Pth.Comb(dirs, "addons"), "*", SearchOption.AllDirectories)) {
                                if (fileString.EndsWith(".dll")) {
                                    addons.Add(new AddonControl(dirs + Path.DirectorySeparatorChar, install));
                                    updated = true;
                                    break;
                                }
                            }
                        }

                        if (!updated)
                            smth.Add(new SmthControl(dirs + Path.DirectorySeparatorChar, install));
                    }

                    #endregion
                }

                path = TF2UninstalledPath;
                install = false;
            }

            // Only files directly inside each folder are seen, and EndsWith is case-sensitive, so
            // "PACK.VPK" is not listed.
            foreach (string str in Directory.GetFiles(TF2CustomPath))
                if (str.EndsWith(".vpk"))
                    vpks.Add(new VPKControl(str, true));

            foreach (string str in Directory.GetFiles(TF2UninstalledPath))
                if (str.EndsWith(".vpk"))
                    vpks.Add(new VPKControl(str, false));

            #endregion

            #region Sort and add in flowContainer.Controls

            int i;
            // FlowControl children are kept and everything else is disposed, which takes it out of
            // the list, counting down so removal does not shift the entries still to check.
            for (i = flowContainer.Controls.Count - 1; i > -1; i--)
                if (!(flowContainer.Controls[i] is FlowControl))
                    flowContainer.Controls[i].Dispose();

            #region Huds

            // Each block adds its header first and then its sorted entries, so the header always
            // sits right before its section.
            if (huds.Count != 0) {
                huds.Sort(sortHudBase);
                flowContainer.Controls.Add(GetHSep(typeof(HudControl)));
                for (i = 0; i < huds.Count; i++) {
                    huds[i].Changing += Form1_Changing;
                    huds[i].StatusChange += Hud_StatusChange;
                    flowContainer.Controls.Add(huds[i]);
                }
            }

            #endregion

            #region VPKs

            if (vpks.Count != 0) {
                vpks.Sort(sortHudBase);
                flowContainer.Controls.Add(GetHSep(typeof(VPKControl)));
                for (i = 0; i < vpks.Count; i++) {
                    vpks[i].Changing += Form1_Changing;
                    vpks[i].StatusChange += Hud_StatusChange;
                    flowContainer.Controls.Add(vpks[i]);
                }
            }

            #endregion

            #region Hitsounds

            if (hitsounds.Count != 0) {
                hitsounds.Sort(sortHudBase);
                flowContainer.Controls.Add(GetHSep(typeof(HitsoundControl)));
                for (i = 0; i < hitsounds.Count; i++) {
                    hitsounds[i].Changing += Form1_Changing;
                    hitsounds[i].StatusChange += Hud_StatusChange;
                    flowContainer.Controls.Add(hitsounds[i]);
                }
            }
            #endregion

            #region Addons

            if (addons.Count != 0) {
                addons.Sort(sortHudBase);
                flowContainer.Controls.Add(GetHSep(typeof(AddonControl)));
                for (i = 0; i < addons.Count; i++) {
                    addons[i].Changing += Form1_Changing;
                    addons[i].StatusChange += Hud_StatusChange;
                    flowContainer.Controls.Add(addons[i]);
                }
            }

            #endregion

            #region Smth

            if (smth.Count != 0) {
                smth.Sort(sortHudBase);
                flowContainer.Controls.Add(GetHSep(typeof(SmthControl)));
                for (i = 0; i < smth.Count; i++) {
                    smth[i].Changing += Form1_Changing;
                    smth[i].StatusChange += Hud_StatusChange;
                    flowContainer.Controls.Add(smth[i]);
                }
            }
            #endregion

            flowContainer.ResumeLayout();

            #endregion
        }

        /// <summary>
        /// Asks every plug-in entry to check for its own update; headers are skipped by the type
        /// test.
        /// </summary>
        public void CheckUpdates()
        {
            foreach (Control sortControl in flowContainer.Controls) {
                if (sortControl is HudBaseControl) {
                    ((HudBaseControl)sortControl).CheckUpdate();
                }
            }
        }
        #endregion

        #region Changing VPKs

        /// <summary>
        /// Handles every Changing event. The action is tested in separate blocks for
        /// install/uninstall, update, rename and delete, and it also calls itself to uninstall
        /// competitors before an install.
        /// </summary>
        private void Form1_Changing(object sender, PluginEventArgs e)
        {
            #region Set activated bool false

            // Installing a HUD or hitsound first uninstalls every other installed entry of that
            // same type, so installs made here leave one of each kind in the custom path.
            if (e.Action == PluginAction.Install) {
                if (sender is HudControl) {
                    foreach (Control control in flowContainer.Controls) {
                        // Comparing Path keeps the sender itself from being uninstalled.
                        if (control is HudControl && ((HudControl)control).Installed && ((HudControl)control).Path != e.Path) {
                            Form1_Changing(control, new PluginEventArgs(PluginAction.Uninstall, ((HudControl)control).Path));
                        }
                    }
                }
                else if (sender is HitsoundControl) {
                    foreach (Control control in flowContainer.Controls) {
                        if (control is HitsoundControl && ((HitsoundControl)control).Installed && ((HitsoundControl)control).Path != e.Path) {
                            Form1_Changing(control, new PluginEventArgs(PluginAction.Uninstall, ((HitsoundControl)control).Path));
                        }
                    }
                }
            }


            #endregion
            #region Changing VPKs

            // Uninstall moves into TF2UninstalledPath; Install and InstallAsWell move into
            // TF2CustomPath.
            if (e.Action == PluginAction.Install || e.Action == PluginAction.InstallAsWell || e.Action == PluginAction.Uninstall) {
                if (sender is VPKControl) {
                    // The destination is the target folder plus flderName; if File.Move throws,
                    // the error is shown and nothing else in this call runs.
                    string newVpkPath = ((e.Action == PluginAction.Uninstall) ? TF2UninstalledPath : TF2CustomPath) + ((VPKControl)sender).flderName;

                    try {
                        File.Move(e.Path, newVpkPath);
                        ((VPKControl)sender).SetPath(newVpkPath, !((VPKControl)sender).Installed);
                    }
                    catch (Exception ex) {
                        MessageBox.Show(ex.Message, "4Plug - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Companion files are then taken from the folder the .vpk just left. With
                    // FileNoExt "mypack", names starting "mypack_" or "mypack." move, such as
                    // "mypack_dir.vpk" or "mypack.txt", while "mypackage.vpk" does not.
                    foreach (string str in Directory.GetFiles((e.Action == PluginAction.Uninstall) ? TF2CustomPath : TF2UninstalledPath)) {
                        // Takes the last path segment and lowercases it so the prefix test ignores
                        // case.
                        var file = str.TrimEnd(Path.DirectorySeparatorChar).Substring(str.TrimEnd(Path.DirectorySeparatorChar).LastIndexOf(Path.DirectorySeparatorChar) + 1).ToLower();

                        if (file.StartsWith(((VPKControl)sender).FileNoExt.ToLower() + "_") || file.StartsWith(((VPKControl)sender).FileNoExt.ToLower() + ".") || file.StartsWith(((VPKControl)sender).FileNoExt.ToLower() + ".vpk")) {
                            try {
                                // file is lowercased for the comparison only; the move keeps the name's case.
                                File.Move(str, ((e.Action == PluginAction.Uninstall) ? TF2UninstalledPath : TF2CustomPath) + Path.GetFileName(str));
                            }
                            catch (Exception ex) {
                                MessageBox.Show(ex.Message, "4Plug - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                    }
                }
                #endregion
                #region Normal Hud/Hitsound/Addon/Smth
                else {
                    // Folder entries move under their own last name. Example: uninstalling
                    // "D:\custom\myhud\" gives TF2UninstalledPath + "myhud\".
                    string newPath = ((e.Action == PluginAction.Uninstall) ? TF2UninstalledPath : TF2CustomPath) + e.Path.TrimEnd(Path.DirectorySeparatorChar).Substring(e.Path.TrimEnd(Path.DirectorySeparatorChar).LastIndexOf(Path.DirectorySeparatorChar) + 1) + Path.DirectorySeparatorChar;

                    // Path and Installed change only when the move reports success, so a failed
                    // move leaves the entry as it was.
                    if (Pth.TryMoveDir(e.Path, newPath)) {
                        ((HudBaseControl)sender).SetPath(newPath, !((HudBaseControl)sender).Installed);
                    }
                }

                #endregion
            }

            #region Update Hud/Etc.

            // The old folder is copied to "<name>_deleted", and Win32.DeleteFileOperation then
            // removes that copy with its contents, so no second plug-in folder stays behind.
            if (e.Action == PluginAction.Update) {
                // Path.Remove(Length - 1) drops the trailing separator so "_deleted" is appended
                // to the folder name itself: "...\myhud\" gives "...\myhud_deleted".
                try {
                    // Backups with 2x Copy ;)
                    Pth.DirectoryCopy(((HudBaseControl)sender).Path, ((HudBaseControl)sender).Path.Remove(((HudBaseControl)sender).Path.Length - 1) + "_deleted", true);
                    Win32.DeleteFileOperation(((HudBaseControl)sender).Path.Remove(((HudBaseControl)sender).Path.Length - 1) + "_deleted");
                }
                catch {
                }

                // don't remove settings
                foreach (string file in Directory.GetFiles(((HudBaseControl)sender).Path)) {
                    // Only top-level files are deleted; subfolders stay and are overwritten by the
                    // extraction. "settings.settings" in any case is kept, and so is the update
                    // zip when e.Path lies in this folder.
                    if (file.Substring(((HudBaseControl)sender).Path.Length).ToUpper() != "SETTINGS.SETTINGS" && file != e.Path)
                        File.Delete(file);
                }

                // With exactly one destination, InstallZip extracts straight into the existing
                // folder and does not call InstallFolder.
                InstallZip(e.Path, ((HudBaseControl)sender).Path);

                try {
                    File.Delete(e.Path);
                }
                catch {
                }
                // The scroll position is saved and put back so that the relayout around
                // FinishUpdate does not jump the list.
                int scrollBarValue = flowContainer.VerticalScroll.Value;

                flowContainer.SuspendLayout();
                ((HudBaseControl)sender).FinishUpdate();
                flowContainer.ResumeLayout();

                flowContainer.VerticalScroll.Value = scrollBarValue;

                ((Control)sender).Text = "Updated";
            }

            #endregion

            #region ChangeVPKsName

            // For Rename, e.Path carries the new name only, without folder or extension.
            if (e.Action == PluginAction.Rename) {
                if (sender is VPKControl) {
                    // Example: Path "C:\custom\old.vpk" with e.Path "new" gives
                    // "C:\custom\new.vpk".
                    string str = ((VPKControl)sender).Path.Remove(((VPKControl)sender).Path.LastIndexOf(Path.DirectorySeparatorChar) + 1) + e.Path + ".vpk";
                    string file = ((VPKControl)sender).Path.Substring(((VPKControl)sender).Path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    // The old base name, lowercased for matching companion files: "old" in the
                    // example above.
                    file = file.Remove(file.LastIndexOf('.')).ToLower();

                    try {
                        File.Move(((VPKControl)sender).Path, str);
                        ((VPKControl)sender).SetPath(str, ((VPKControl)sender).Installed);
                    }
                    catch (Exception ex) {
                        MessageBox.Show(ex.Message, "4Plug - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }


                    // Companions are renamed in the folder the .vpk sits in, chosen by Installed.
                    // "old_dir.vpk" becomes "new_dir.vpk", because the first file.Length
                    // characters are replaced by e.Path and the rest is kept in its own case.
                    foreach (string fileString in Directory.GetFiles(((VPKControl)sender).Installed ? TF2CustomPath : TF2UninstalledPath)) {
                        var fileStr = fileString.TrimEnd(Path.DirectorySeparatorChar).Substring(fileString.TrimEnd(Path.DirectorySeparatorChar).LastIndexOf(Path.DirectorySeparatorChar) + 1).ToLower();

                        if (fileStr.StartsWith(file + "_") || fileStr.StartsWith(file + ".")) {
                            try {
                                File.Move(fileString, (((VPKControl)sender).Installed ? TF2CustomPath : TF2UninstalledPath) + e.Path + Path.GetFileName(fileString).Substring(file.Length));
                            }
                            catch (Exception ex) {
                                MessageBox.Show(ex.Message, "4Plug - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                    }
                }
                    #endregion

                #region ChangeHud/Hitsound/Addon/Smth

                else {
                    // The folder keeps its parent and takes the new name: "C:\custom\myhud\" with
                    // e.Path "newhud" gives "C:\custom\newhud\".
                    string newDir = Path.Combine(((HudBaseControl)sender).Path.TrimEnd(Path.DirectorySeparatorChar).Remove(((HudBaseControl)sender).Path.TrimEnd(Path.DirectorySeparatorChar).LastIndexOf(Path.DirectorySeparatorChar)), e.Path) + Path.DirectorySeparatorChar;

                    if (Pth.TryMoveDir(((HudBaseControl)sender).Path, newDir)) {
                        ((HudBaseControl)sender).SetPath(newDir, ((HudBaseControl)sender).Installed);
                    }
                }
                #endregion
            }

            #endregion

            #region Delete

            // The control is removed before RemoveHSep runs, so the header goes away when this was
            // the last entry of its type.
            if (e.Action == PluginAction.Delete) {
                Win32.DeleteFileOperation(e.Path);
                flowContainer.Controls.Remove((Control)sender);
                ((Control)sender).Dispose();
                RemoveHSep(sender.GetType());
            }

            #endregion
        }

        /// <summary>
        /// Moves a dropped folder into TF2UninstalledPath and lists it as uninstalled. Name clashes
        /// are avoided by trying "name", then "name - Copy", "name - Copy (1)", "name - Copy (2)"
        /// and so on. A folder with no HUD scheme, hitsound, add-on DLL or top-level .vpk is
        /// installed as an unknown plug-in only when the user agrees; otherwise it is passed to
        /// Pth.OpenInExplorer.
        /// </summary>
        public void InstallFolder(string path)
        {
            HudBaseControl newControl = null;
            bool installed = false;

            // Everything after the last separator is the folder name, so the path is expected to
            // have no trailing separator.
            string flderName = path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            if (Directory.Exists(TF2UninstalledPath + flderName)) {
                // The loop has no exit test of its own; it ends at the first free name.
                for (int i = 0; ; i++) {
                    if (!Directory.Exists(TF2UninstalledPath + flderName + " - Copy" + ((i == 0) ? "" : " (" + i + ")"))) {
                        flderName = flderName + " - Copy" + ((i == 0) ? "" : " (" + i + ")");
                        break;
                    }
                }
            }

            string newPath = Path.Combine(TF2UninstalledPath, flderName);

            bool hasDllOrVpk = false;

            if (Directory.Exists(Pth.Comb(path, "addons"))) {
                foreach (string fileString in Directory.GetFiles(Pth.Comb(path, "addons"), "*", SearchOption.AllDirectories)) {
                    if (fileString.EndsWith(".dll")) hasDllOrVpk = true;
                }
            }

            foreach (string fileString in Directory.GetFiles(path)) {
                if (fileString.EndsWith(".vpk")) hasDllOrVpk = true;
            }

            if (!File.Exists(Pth.Comb(path, "resource", "clientscheme.res")) && !File.Exists(Pth.Comb(path, "sound", "ui", "hitsound.wav")) && !hasDllOrVpk) {
                if (MessageBox.Show("The folder was not identified as a valid plugin!\r\nIt's possible that the plugin files are in a subfolder.\r\n\r\nDo you want to install it as an unknown plugin?", "Install plugin", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes) {
                    if (Pth.TryMoveDir(path, newPath)) {
                        newControl = new SmthControl(newPath + Path.DirectorySeparatorChar, installed);
                        AddHudControl(newControl, true);
                    }
                }
                else Pth.OpenInExplorer(path);
            }
            else {
                // Later assignments override earlier ones, so the type ends up as: VPK when any
                // top-level .vpk exists (the last one listed), else HUD, else hitsound, else
                // add-on.
                if (Pth.TryMoveDir(path, newPath)) {
                    if (hasDllOrVpk)
                        newControl = new AddonControl(newPath + Path.DirectorySeparatorChar, installed);

                    if (File.Exists(Pth.Comb(newPath, "resource", "clientscheme.res")))
                        newControl = new HudControl(newPath + Path.DirectorySeparatorChar, installed);
                    else if (File.Exists(Pth.Comb(newPath, "sound", "ui", "hitsound.wav")))
                        newControl = new HitsoundControl(newPath + Path.DirectorySeparatorChar, installed);
                    else if (Directory.Exists(Pth.Comb(newPath, "addons"))) {
                        foreach (string fileString in Directory.GetFiles(Pth.Comb(newPath, "addons"), "*", SearchOption.AllDirectories)) {
                            if (fileString.EndsWith(".dll")) newControl = new AddonControl(newPath + Path.DirectorySeparatorChar, installed);
                        }
                    }

                    foreach (string fileString in Directory.GetFiles(newPath)) {
                        if (fileString.EndsWith(".vpk")) newControl = new VPKControl(fileString, installed);
                    }

                    // Only a folder that was moved gets an entry; a failed move was reported above.
                    AddHudControl(newControl, true);
                }
            }
        }

        /// <summary>
        /// Extracts a zip. With exactly one destPath it writes into that folder; otherwise it
        /// writes into a fresh folder under "4tmp" named after the zip and hands that folder to
        /// InstallFolder. When all content sits inside one wrapping folder, that first path segment
        /// is stripped on extraction.
        /// </summary>
        public void InstallZip(string path, params string[] destPath)
        {
            ZipStorer zip = null;
            try {
                zip = ZipStorer.Open(path, FileAccess.Read);
                List<ZipStorer.ZipFileEntry> dir = zip.ReadCentralDir();

                #region Is TF2 Stuff Zipped?

                // istf2 stays true only when no entry starts with a known game folder such as
                // addons/ or materials/ (checked case-insensitively), and every top-level file has
                // README or INSTALL in its name. Example: "myhud/resource/clientscheme.res" plus
                // "readme.txt" keeps it true.
                bool istf2 = true;

                foreach (ZipStorer.ZipFileEntry entry in dir) {
                    if (entry.FilenameInZip.ToUpper().StartsWith("ADDONS/") || entry.FilenameInZip.ToUpper().StartsWith("MATERIALS/") || entry.FilenameInZip.ToUpper().StartsWith("SOUND/") || entry.FilenameInZip.ToUpper().StartsWith("CFG/") || entry.FilenameInZip.ToUpper().StartsWith("SCRIPTS/")) {
                        istf2 = false;
                        break;
                    }

                    if (!entry.FilenameInZip.Contains("/") && !entry.FilenameInZip.ToUpper().Contains("README") && !entry.FilenameInZip.ToUpper().Contains("INSTALL")) {
                        istf2 = false;
                        break;
                    }
                }

                foreach (ZipStorer.ZipFileEntry entry in dir) {
                    string fileName;
                    if (istf2) {
                        // Ignore folders
                        if (entry.FilenameInZip.EndsWith("/") || !entry.FilenameInZip.Contains("/"))
                            continue;

                        // The first segment is cut off: "myhud/resource/x.res" becomes
                        // "resource/x.res".
                        fileName = entry.FilenameInZip.Substring(entry.FilenameInZip.IndexOf('/') + 1);
                    }
                    else fileName = entry.FilenameInZip;


                    if (fileName.StartsWith("resource/") || fileName.StartsWith("materials/")
                        || fileName.StartsWith("scripts/") || fileName.StartsWith("sound/")
                        || fileName.StartsWith("cfg/") || fileName.StartsWith("addons/") || fileName == "data.txt" || (fileName.Contains(".vpk") && !fileName.Contains("/"))) {

                        break;
                    }
                }

                #endregion


                #region Extract

                // The "4tmp" folder is deleted by the constructor on the next start.
                string tmpDir = "";

                if (destPath.Length == 1)
                    tmpDir = destPath[0];
                else
                    tmpDir = getValidFolderName("4tmp", path);

                Directory.CreateDirectory(tmpDir);

                foreach (ZipStorer.ZipFileEntry entry in dir) {
                    string target;
                    if (entry.FilenameInZip.EndsWith("/")) {
                        if (istf2) {
                            // The wrapping folder's own entry, such as "myhud/", has nothing after
                            // its first slash and is skipped.
                            if (entry.FilenameInZip.Length != entry.FilenameInZip.IndexOf('/') + 1) {
                                target = GetExtractTarget(tmpDir, entry.FilenameInZip.Substring(entry.FilenameInZip.IndexOf('/') + 1).Replace('/', Path.DirectorySeparatorChar));
                                if (target != null)
                                    Directory.CreateDirectory(target);
                            }
                        }
                        else {
                            target = GetExtractTarget(tmpDir, entry.FilenameInZip.Replace('/', Path.DirectorySeparatorChar));
                            if (target != null)
                                Directory.CreateDirectory(target);
                        }
                    }
                    else {
                        if (istf2) {
                            // Top-level files like "readme.txt" have no slash and are not
                            // extracted when the wrapping folder is stripped.
                            if (entry.FilenameInZip.Contains("/")) {
                                target = GetExtractTarget(tmpDir, entry.FilenameInZip.Substring(entry.FilenameInZip.IndexOf('/') + 1).Replace('/', Path.DirectorySeparatorChar));
                                if (target != null)
                                    zip.ExtractFile(entry, target);
                            }
                        }
                        else {
                            target = GetExtractTarget(tmpDir, entry.FilenameInZip.Replace('/', Path.DirectorySeparatorChar));
                            if (target != null)
                                zip.ExtractFile(entry, target);
                        }
                    }
                }

                // The archive is closed before InstallFolder moves the extracted folder.
                zip.Close();
                if (destPath.Length != 1)
                    InstallFolder(tmpDir);

                #endregion
            }
            catch (Exception ex) {
                // Any failure closes the archive and shows the message; files already extracted
                // are left where they are.
                if (zip != null)
                    zip.Close();
                MessageBox.Show(ex.Message, "Error while installing");
            }
        }

        /// <summary>
        /// Returns the full target path when it lies inside root, otherwise null, and callers skip
        /// null targets. Example: root "4tmp\pack" with relative "..\x.txt" resolves to
        /// "...\4tmp\x.txt", which does not start with "...\4tmp\pack\", so the entry is skipped.
        /// </summary>
        private static string GetExtractTarget(string root, string relative)
        {
            // Appending one separator keeps a sibling such as "4tmp\pack2" from matching the
            // prefix "4tmp\pack".
            string rootFull = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(Path.Combine(root, relative));
            return full.StartsWith(rootFull, StringComparison.OrdinalIgnoreCase) ? full : null;
        }

        /// <summary>
        /// Builds a free folder under root from the zip's file name without extension.
        /// "D:\dl\cool.hud.zip" gives "cool.hud"; if that exists, "cool.hud1", "cool.hud2" and so
        /// on are tried. An empty name becomes "tmp".
        /// </summary>
        private string getValidFolderName(string root, string filename)
        {
            int count = 0;
            string name = "";

            do {
                name = filename.Substring(filename.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                name = name.Remove(name.LastIndexOf('.'));
                if (name == "")
                    name = "tmp";

                name = name + (count == 0 ? "" : count.ToString());
                count++;
            } while (Directory.Exists(Path.Combine(root, name)));

            return Path.Combine(root, name);
        }

        #region HSeps

        /// <summary>
        /// RemoveHSep finds headers by this text, so the two must keep matching.
        /// </summary>
        private string GetHSepText(Type T)
        {
            if (T == typeof(HudControl)) return "Huds";
            if (T == typeof(AddonControl)) return "Addons";
            if (T == typeof(SmthControl)) return "Something else";
            if (T == typeof(VPKControl)) return "VPKs";
            if (T == typeof(HitsoundControl)) return "Hitsounds";
            return "???";
        }

        private Color GetHSepColor(Type T)
        {
            if (T == typeof(HudControl)) return Color.DarkCyan;

            if (T == typeof(AddonControl)) return Color.DarkMagenta;

            if (T == typeof(SmthControl)) return Color.SlateGray;

            if (T == typeof(VPKControl)) return Color.DarkRed;

            if (T == typeof(HitsoundControl)) return Color.DarkGoldenrod;

            return Color.Black;
        }

        /// <summary>
        /// Builds a new header control on each call; Reload adds one per non-empty section.
        /// </summary>
        private hSeparator GetHSep(Type T)
        {
            return new hSeparator(GetHSepText(T), GetHSepColor(T));
        }

        /// <summary>
        /// Inserts the new header at the index of the first control whose type has the same Types
        /// position as T, that is, directly in front of the first entry of that kind.
        /// </summary>
        private void AddHSep(Type T)
        {
            for (int i = 0; i < flowContainer.Controls.Count; i++) {
                if (Types.IndexOf(T) == Types.IndexOf(flowContainer.Controls[i].GetType())) {
                    hSeparator newhSep = new hSeparator(GetHSepText(T), GetHSepColor(T));
                    flowContainer.Controls.Add(newhSep);
                    flowContainer.Controls.SetChildIndex(newhSep, i);
                    break;
                }
            }
        }

        /// <summary>
        /// Types gives the section order, and a new entry goes right after the first control of its
        /// own kind; when that section is missing it is put before the next section, or at the end
        /// when there is none, and a header is added.
        /// </summary>
        private void AddHudControl(HudBaseControl c, bool addEvents)
        {
            int index = Types.IndexOf(c.GetType());

            if (addEvents) {
                c.Changing += Form1_Changing;
                c.StatusChange += Hud_StatusChange;
            }

            for (int i = 0; i < flowContainer.Controls.Count; i++) {
                int tmpindex = Types.IndexOf(flowContainer.Controls[i].GetType());

                // Example: with [Huds header, Hud, VPKs header, VPK], a new VPK goes to index 4,
                // right after the first VPK.
                if (tmpindex == index) {
                    flowContainer.Controls.Add(c);
                    flowContainer.Controls.SetChildIndex(c, i + 1);
                    return;
                }
                else if (tmpindex > index) {
                    flowContainer.Controls.Add(c);
                    flowContainer.Controls.SetChildIndex(c, i - 1);
                    AddHSep(c.GetType());
                    return;
                }
            }

            // No entry of this kind or of a later kind: the header and the entry go at the end.
            flowContainer.Controls.Add(GetHSep(c.GetType()));
            flowContainer.Controls.Add(c);
        }

        /// <summary>
        /// The header is removed only when no control of exactly type T remains, and only the first
        /// header with the matching text goes.
        /// </summary>
        private void RemoveHSep(Type T)
        {
            string text = GetHSepText(T);
            bool remove = true;
            for (int i = 0; i < flowContainer.Controls.Count; i++) {
                if (flowContainer.Controls[i].GetType() == T)
                    remove = false;
            }

            if (remove) {
                for (int i = 0; i < flowContainer.Controls.Count; i++) {
                    if (flowContainer.Controls[i] is hSeparator && flowContainer.Controls[i].Text == text) {
                        flowContainer.Controls.RemoveAt(i);
                        return;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// color selects from StatusColors, so it must be 0 or 1.
        /// </summary>
        private void Hud_StatusChange(string s, byte color)
        {
            tsStatus.Text = "";
            tsStatus.ForeColor = StatusColors[color];
            tsStatus.Text = s;
        }

        #region Drag'n'Drop

        /// <summary>
        /// The copy cursor is shown only for a drag of exactly one file or folder; otherwise Effect
        /// stays at its default and the drop is refused.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop) && ((string[])e.Data.GetData(DataFormats.FileDrop)).Length == 1) {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// A single ".zip" (case-sensitive) goes to InstallZip with no destination, an existing
        /// directory goes to InstallFolder, and anything else is ignored.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);

            if (e.Data.GetDataPresent(DataFormats.FileDrop)) {
                List<string> DropList = new List<string>((string[])e.Data.GetData(DataFormats.FileDrop));

                if (DropList.Count == 1) {
                    if (DropList[0].EndsWith(".zip")) {
                        InstallZip(DropList[0]);
                    }
                    else if (Directory.Exists(DropList[0])) {
                        InstallFolder(DropList[0]);
                    }
                }
            }
        }

        #endregion

        #region LOG

        /// <summary>
        /// Same as normal console writeline
        /// </summary>
        [Conditional("DEBUG")]
        public void log(object format, params object[] args)
        {
            // format's text is the composite format string for args, as with Console.WriteLine.
            Console.WriteLine(format.ToString(), args);
        }

        #endregion

        #region TOOLSTRIP EVENTS

        private void tsRefresh_ButtonClick(object sender, EventArgs e)
        {
            Reload();
        }

        private void tsFolder_ButtonClick(object sender, EventArgs e)
        {
            try {
                Process.Start("file:///" + Application.ExecutablePath.Remove(Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar)));
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        private void tsCheckUpdates_Click(object sender, EventArgs e)
        {
            CheckUpdates();
        }

        private void tsMenu_ButtonClick(object sender, EventArgs e)
        {
            tsMenu.DropDown.Show(Cursor.Position);
        }

        /// <summary>
        /// Unlike the constructor's stored-settings branch, the chosen paths are stored as the
        /// dialog returns them, and Reload then rebuilds the list from the new folders.
        /// </summary>
        private void tsCustomSetup_Click(object sender, EventArgs e)
        {
            using (CustomPathDialog cpd = new CustomPathDialog(TF2CustomPath, TF2UninstalledPath)) {
                if (cpd.ShowDialog() == DialogResult.OK) {
                    TF2CustomPath = cpd.Custom;
                    settings.Set("CustomPath", cpd.Custom);


                    TF2UninstalledPath = cpd.Disabled;
                    settings.Set("UninstalledPath", cpd.Disabled);


                    Reload();
                }
            }
        }

        /// <summary>
        /// Wheel delta is subtracted and the result clamped to the scrollbar range. Example: Value
        /// 100 and Delta 120 give -20, which is raised to Minimum.
        /// </summary>
        private void focusKill1_MWheel(MouseEventArgs e)
        {
            if (flowContainer.VerticalScroll.Visible)
                flowContainer.VerticalScroll.Value = Math.Max(Math.Min(flowContainer.VerticalScroll.Maximum, flowContainer.VerticalScroll.Value - e.Delta), flowContainer.VerticalScroll.Minimum);
        }

        private void tsLaunchTf_Click(object sender, EventArgs e)
        {
            try {
                Process.Start("steam://run/440");
            }
            catch {
            }

        }

        private void tsSteamGroup_Click(object sender, EventArgs e)
        {
            try {
                Process.Start(SteamGroup);
            }
            catch {
            }
        }

        private void tsTFTV_Click(object sender, EventArgs e)
        {
            try {
                Process.Start(TFTV);
            }
            catch {
            }
        }

        #region TITEL LABEL TEXT

        /// <summary>
        /// Each item shows its hint in tsStatus on hover, and onMouseLeave clears it.
        /// </summary>
        private void CreateEvents()
        {
            tsRefresh.MouseLeave += onMouseLeave;
            tsRefresh.MouseEnter += tsRefresh_MouseEnter;

            tsFolder.MouseLeave += onMouseLeave;
            tsFolder.MouseEnter += tsFolder_MouseEnter;

            tsSteamGroup.MouseLeave += onMouseLeave;
            tsSteamGroup.MouseEnter += tsSteamGroup_MouseEnter;

            tsTFTV.MouseLeave += onMouseLeave;
            tsTFTV.MouseEnter += tsTFTV_MouseEnter;

            tsLaunchTf.MouseLeave += onMouseLeave;
            tsLaunchTf.MouseEnter += tsLaunchTf_MouseEnter;

        }

        private void tsLaunchTf_MouseEnter(object sender, EventArgs e)
        {
            tsStatus.Text = "Launch TF2 via the steam protocol";
        }

        private void tsTFTV_MouseEnter(object sender, EventArgs e)
        {
            tsStatus.Text = TFTV;
        }

        private void tsSteamGroup_MouseEnter(object sender, EventArgs e)
        {
            tsStatus.Text = SteamGroup;
        }

        private void tsFolder_MouseEnter(object sender, EventArgs e)
        {
            tsStatus.Text = "Open Executable Folder";
        }

        private void onMouseLeave(object sender, EventArgs e)
        {
            tsStatus.Text = "";
        }

        private void tsRefresh_MouseEnter(object sender, EventArgs e)
        {
            tsStatus.Text = "Reload files";
        }

        /// <summary>
        /// Collects the plug-in name of every listed entry for CreateLinkForm; headers are skipped
        /// by the type test.
        /// </summary>
        private void tsShortcut_Click(object sender, EventArgs e)
        {
            List<string> ctrls = new List<string>();
            for (int i = 0; i < flowContainer.Controls.Count; i++) {
                if (flowContainer.Controls[i] is HudBaseControl) {
                    ctrls.Add(((HudBaseControl)flowContainer.Controls[i]).GetPluginName());
                }
            }

            using (CreateLinkForm form = new CreateLinkForm(ctrls.ToArray(), false))
                form.ShowDialog();
        }

        private void tsAbout_Click(object sender, EventArgs e)
        {
            using (AboutForm form = new AboutForm())
                form.ShowDialog();
        }

        #endregion
        #endregion

        #region DESIGNER

        private IContainer components;
        private ToolStripSplitButton tsMenu;
        private ToolStripMenuItem tsCheckUpdates;
        private ToolStripMenuItem tsCustomSetup;
        private ToolStripSplitButton tsRefresh;
        private ToolStripStatusLabel tsStatus;
        private StatusStrip statusStrip;
        private ToolStripMenuItem tsLaunchTf;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsSteamGroup;
        private ToolStripMenuItem tsTFTV;
        private ToolStripSeparator toolStripSeparator2;
        /// <summary>
        /// Holds headers and entries in section order; Reload, AddHudControl, AddHSep and
        /// RemoveHSep all depend on that order.
        /// </summary>
        private TableFlowControl flowContainer;
        private ToolStripMenuItem tsShortcut;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem tsAbout;
        private ToolStripMenuItem tsFolder;

        /// <summary>
        /// components is disposed only when disposing is true and it was created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the status strip, its menu and flowContainer, and sets KeyPreview so OnKeyDown
        /// sees key presses before child controls do; Form1_Load is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            tsStatus = new ToolStripStatusLabel();
            statusStrip = new StatusStrip();
            tsMenu = new ToolStripSplitButton();
            tsLaunchTf = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            tsSteamGroup = new ToolStripMenuItem();
            tsTFTV = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            tsShortcut = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            tsCheckUpdates = new ToolStripMenuItem();
            tsCustomSetup = new ToolStripMenuItem();
            tsFolder = new ToolStripMenuItem();
            tsAbout = new ToolStripMenuItem();
            tsRefresh = new ToolStripSplitButton();
            flowContainer = new TableFlowControl();
            statusStrip.SuspendLayout();
            SuspendLayout();

            // tsStatus
            tsStatus.ForeColor = Color.FromArgb(48, 48, 48);
            tsStatus.Margin = new Padding(10, 3, 0, 2);
            tsStatus.Name = "tsStatus";
            tsStatus.Size = new Size(39, 17);
            tsStatus.Text = "Status";

            // statusStrip
            statusStrip.Items.AddRange(new ToolStripItem[] { tsMenu, tsRefresh, tsStatus });
            statusStrip.Location = new Point(0, 540);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new Size(934, 22);
            statusStrip.TabIndex = 2;
            statusStrip.Text = "statusStrip";

            // tsMenu
            tsMenu.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsMenu.DropDownItems.AddRange(new ToolStripItem[] {
                tsLaunchTf,
                toolStripSeparator2,
                tsSteamGroup,
                tsTFTV,
                toolStripSeparator1,
                tsShortcut,
                toolStripSeparator3,
                tsCheckUpdates,
                tsCustomSetup,
                tsFolder,
                tsAbout });
            tsMenu.Image = _4Plug.Properties.Resources.home;
            tsMenu.ImageTransparentColor = Color.Magenta;
            tsMenu.Name = "tsMenu";
            tsMenu.Size = new Size(32, 20);
            tsMenu.Text = "Reload";
            tsMenu.ButtonClick += tsMenu_ButtonClick;

            // tsLaunchTf
            tsLaunchTf.Image = _4Plug.Properties.Resources.play;
            tsLaunchTf.Name = "tsLaunchTf";
            tsLaunchTf.ShortcutKeyDisplayString = "F5";
            tsLaunchTf.Size = new Size(190, 22);
            tsLaunchTf.Text = "Launch TF2";
            tsLaunchTf.Click += tsLaunchTf_Click;

            // toolStripSeparator2
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(187, 6);

            // tsSteamGroup
            tsSteamGroup.Image = _4Plug.Properties.Resources.steam;
            tsSteamGroup.Name = "tsSteamGroup";
            tsSteamGroup.Size = new Size(190, 22);
            tsSteamGroup.Text = "Steam Group";
            tsSteamGroup.Click += tsSteamGroup_Click;

            // tsTFTV
            tsTFTV.Image = _4Plug.Properties.Resources.tftv;
            tsTFTV.Name = "tsTFTV";
            tsTFTV.Size = new Size(190, 22);
            tsTFTV.Text = "TF.tv Thread";
            tsTFTV.Click += tsTFTV_Click;

            // toolStripSeparator1
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(187, 6);

            // tsShortcut
            tsShortcut.Name = "tsShortcut";
            tsShortcut.Size = new Size(190, 22);
            tsShortcut.Text = "Create Shortcut";
            tsShortcut.Click += tsShortcut_Click;

            // toolStripSeparator3
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(187, 6);

            // tsCheckUpdates
            tsCheckUpdates.Name = "tsCheckUpdates";
            tsCheckUpdates.Size = new Size(190, 22);
            tsCheckUpdates.Text = "Check Plugin Updates";
            tsCheckUpdates.Click += tsCheckUpdates_Click;

            // tsCustomSetup
            tsCustomSetup.Name = "tsCustomSetup";
            tsCustomSetup.Size = new Size(190, 22);
            tsCustomSetup.Text = "Change Custom Path";
            tsCustomSetup.Click += tsCustomSetup_Click;

            // tsFolder
            tsFolder.Name = "tsFolder";
            tsFolder.Size = new Size(190, 22);
            tsFolder.Text = "Programm Folder";
            tsFolder.Click += tsFolder_ButtonClick;
            tsFolder.MouseEnter += tsFolder_MouseEnter;
            tsFolder.MouseLeave += onMouseLeave;

            // tsAbout
            tsAbout.Name = "tsAbout";
            tsAbout.Size = new Size(190, 22);
            tsAbout.Text = "About";
            tsAbout.Click += tsAbout_Click;

            // tsRefresh
            tsRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsRefresh.DropDownButtonWidth = 0;
            tsRefresh.Image = _4Plug.Properties.Resources.refresh;
            tsRefresh.ImageTransparentColor = Color.Magenta;
            tsRefresh.Margin = new Padding(10, 2, 0, 0);
            tsRefresh.Name = "tsRefresh";
            tsRefresh.Size = new Size(21, 20);
            tsRefresh.Text = "Reload";
            tsRefresh.ButtonClick += tsRefresh_ButtonClick;

            // flowContainer
            flowContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            flowContainer.AutoScroll = true;
            flowContainer.Location = new Point(12, 12);
            flowContainer.Name = "flowContainer";
            flowContainer.Size = new Size(910, 525);
            flowContainer.TabIndex = 3;

            // Form1
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(934, 562);
            Controls.Add(flowContainer);
            Controls.Add(statusStrip);
            KeyPreview = true;
            MinimumSize = new Size(510, 300);
            Name = "Form1";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "4Plug";
            Load += Form1_Load;
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
