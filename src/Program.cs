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
            Start();
        }

        static void Start()
        {
            // Both calls must come before any window is created. SetCompatibleTextRenderingDefault
            // throws if called afterwards.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }

        /// <summary>
        /// Static, so the lists and flags live for the whole run and are shared by every form.
        /// </summary>
        public static List<string> InstallList = new List<string>();
        public static List<string> UninstallList = new List<string>();

        public static bool LaunchTF2 = false;
        public static bool CheckUpdates = false;
    }
}
