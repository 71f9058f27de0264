/*
 * Reads command-line switches into static fields, then runs Form1 on the Windows Forms message
 * loop. Start is called only after every argument has been parsed, so the fields are already
 * filled when Form1 is created.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace _4Plug
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // "/install,a|b" and "/uninstall,a|b" name the entries as the list shows them.
            foreach (string arg in args)
            {
                // Switch names match in any case, and unknown arguments are ignored. The list text
                // keeps its case, and Split keeps empty entries, so "/install,a||b" adds "a", ""
                // and "b".
                if (arg.ToLower() == "/checkupdates")
                    CheckUpdates = true;
                else if (arg.ToLower() == "/launchtf2")
                    LaunchTF2 = true;
                else if (arg.ToLower().StartsWith("/install,"))
                    InstallList.AddRange(arg.Substring("/install,".Length).Split('|'));
                else if (arg.ToLower().StartsWith("/uninstall,"))
                    UninstallList.AddRange(arg.Substring("/uninstall,".Length).Split('|'));
            }

            Start();
        }

        static void Start()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }

        public static List<string> InstallList = new List<string>();
        public static List<string> UninstallList = new List<string>();

        public static bool LaunchTF2 = false;
        public static bool CheckUpdates = false;
    }
}
