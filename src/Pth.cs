/*
 * Static helpers for plugin folders: moving a directory with retries, revealing a path in
 * Explorer, combining and normalising paths, and copying a directory tree. Errors from a move are
 * shown in a message box and reported as false, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

namespace _4Plug
{
    public static class Pth
    {
        /// <summary>
        /// A move gets the first attempt plus up to three retries, 60 ms apart, so four tries in
        /// all.
        /// </summary>
        public const int Retries = 3, RetryWait = 60;
        public static bool TryMoveDir(string from, string to)
        {
            try
            {
                int retry = 0;
                while (true)
                {
                    // Only IOException is retried; any other exception, and an IOException on the
                    // last try, goes to the outer handler, which shows the message and returns
                    // false.
                    try { Directory.Move(from, to); return true; } catch (IOException) { if (retry == Retries) throw; } catch (Exception) { throw; }
                    Thread.Sleep(RetryWait); retry++;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "4Plug - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }
        public static void OpenInExplorer(string path)
        {
            try
            {
                // The "/select," argument makes Explorer open the parent folder with this item
                // highlighted; failures to start are ignored.
                Process.Start("Explorer.exe", "/select,\"" + path + "\"");
            }
            catch { }
        }

        public static string Comb(params string[] args)
        {
            // The buffer starts empty so Path.Combine takes the first part as it is; a rooted
            // later part discards everything before it.
            string buffer = "";
            for (int i = 0; i < args.Length; i++)
                buffer = Path.Combine(buffer, args[i]);
            return buffer;
        }
        public static string ParsePath(string path)
        {
            // Both slash kinds become the platform's separator, for example a/b\c turns into a\b\c
            // on Windows.
            return path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();

            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: "
                    + sourceDirName);
            }

            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                // Overwrite is off, so a file that already exists in the destination throws an
                // IOException and stops the copy.
                file.CopyTo(temppath, false);
            }

            if (copySubDirs)
            {
                // Each subfolder is copied by a recursive call with the same flag, so the whole
                // tree is copied.
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                }
            }
        }
    }
}
