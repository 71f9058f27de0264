using System.IO;
using System.Resources;

namespace _4Plug
{
    public static class Win32
    {
        /// <summary>
        /// Tries a file delete, then a folder delete with its contents; every failure is swallowed.
        /// </summary>
        public static void DeleteFileOperation(string filePath)
        {
            try
            {
                File.Delete(filePath);
            }
            catch
            {
                try { Directory.Delete(filePath, true); }
                catch { }
            }
        }
    }
}
