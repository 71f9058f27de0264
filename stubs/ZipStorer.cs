// Stand-in for the ZipStorer library, which no package registry here serves. It holds only the
// members that Form1.InstallZip calls and hands the work to the framework's ZipArchive.
using System.Collections.Generic;

namespace System.IO.Compression
{
    public class ZipStorer
    {
        /// <summary>
        /// One entry of the archive; FilenameInZip keeps the '/' separators, and a folder entry
        /// ends in '/'.
        /// </summary>
        public struct ZipFileEntry
        {
            public string FilenameInZip;
            internal ZipArchiveEntry Entry;
        }

        private ZipArchive archive;

        public static ZipStorer Open(string filename, FileAccess access)
        {
            ZipStorer zip = new ZipStorer();
            zip.archive = new ZipArchive(new FileStream(filename, FileMode.Open, access), access == FileAccess.Read ? ZipArchiveMode.Read : ZipArchiveMode.Update);
            return zip;
        }

        public List<ZipFileEntry> ReadCentralDir()
        {
            List<ZipFileEntry> entries = new List<ZipFileEntry>();
            foreach (ZipArchiveEntry entry in this.archive.Entries)
                entries.Add(new ZipFileEntry { FilenameInZip = entry.FullName, Entry = entry });
            return entries;
        }

        /// <summary>
        /// Writes the entry to filename, creating its folder and replacing a file already there.
        /// </summary>
        public bool ExtractFile(ZipFileEntry entry, string filename)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filename));
            using (Stream input = entry.Entry.Open())
            using (Stream output = new FileStream(filename, FileMode.Create, FileAccess.Write))
                input.CopyTo(output);
            return true;
        }

        public void Close()
        {
            this.archive.Dispose();
        }
    }
}
