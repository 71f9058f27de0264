/*
 * A control for a VPK plugin, which is one file rather than a folder, with its thumbnail, info and
 * changelog stored beside it as sibling files named after its base name. SetPath shows the file
 * name without its last four characters and keeps the name without its extension in FileNoExt.
 * OInitDefault then uses FileNoExt to look up name.png, name_data.txt and name_changelog.rtf or
 * .txt in the parent folder. Updates are reported as unsupported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;

namespace _4Plug
{
    public class VPKControl : HudBaseControl
    {
        public override bool SupportsUpdates { get { return false; } }
        public String FileNoExt = "";
        public VPKControl(string path, bool Installed)
            : base(path, Installed)
        {
        }
        public override void OInitDefault(string path, bool Installed)
        {
            // Parent folder with a trailing separator, so that sibling file names can be appended.
            string parent = Directory.GetParent(path).FullName + System.IO.Path.DirectorySeparatorChar;

            init();
            // SetPath has to run before the lookups below, because they depend on FileNoExt.
            SetPath(path, Installed);

            if (File.Exists(parent + FileNoExt + ".png"))
                using (Stream s = new FileStream(parent + FileNoExt + ".png", FileMode.Open))
                using (Image loaded = Image.FromStream(s))
                {
                    // A copy, since an image from FromStream needs its stream kept open.
                    this.picThumbnail.Image = new Bitmap(loaded);
                }
            if (File.Exists(parent + FileNoExt + "_data.txt")) ProcessInfo(File.ReadAllText(parent + FileNoExt + "_data.txt"));
            if (File.Exists(parent + FileNoExt + "_changelog.rtf")) lblVersion.Url = parent + FileNoExt + "_changelog.rtf";
            else if (File.Exists(parent + FileNoExt + "_changelog.txt")) lblVersion.Url = parent + FileNoExt + "_changelog.txt";
        }
        public override void SetPath(String path, Boolean Installed)
        {
            flderName = path.TrimEnd(System.IO.Path.DirectorySeparatorChar).Substring(path.TrimEnd(System.IO.Path.DirectorySeparatorChar).LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
            // Drops four characters, a dot plus a three-letter extension, so ui.vpk is shown as
            // ui.
            lblName.Text = flderName.Remove(flderName.Length - 4);
            FileNoExt = path.TrimEnd(System.IO.Path.DirectorySeparatorChar).Substring(path.TrimEnd(System.IO.Path.DirectorySeparatorChar).LastIndexOf(System.IO.Path.DirectorySeparatorChar) + 1);
            // Cuts at the last dot, so my.hud.vpk gives my.hud; a name without a dot makes
            // LastIndexOf return -1 and Remove throw.
            FileNoExt = FileNoExt.Remove(FileNoExt.LastIndexOf('.')); //No directoryseperatorchar
            // The changelog link keeps its "_changelog" ending on the new folder and base name.
            if (!string.IsNullOrEmpty(lblVersion.Url)) lblVersion.Url = Directory.GetParent(path).FullName + System.IO.Path.DirectorySeparatorChar + FileNoExt + lblVersion.Url.Substring(lblVersion.Url.LastIndexOf("_changelog"));
            Path = path;
            this.Installed = Installed;
        }
    }
}
