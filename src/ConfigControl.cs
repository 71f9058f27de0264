/*
 * Builds a control for a config plugin folder from optional files inside it: thumbnail40.png as
 * the picture, data.txt for info, and a changelog that prefers RTF over plain text.
 */
using System;
using System.IO;
using System.Drawing;

namespace _4Plug
{
    public class ConfigControl : HudBaseControl
    {
        public ConfigControl(string path, bool Installed)
            : base(path, Installed)
        {

        }
        /// <summary>
        /// The path must end with a directory separator, because file names are appended to it
        /// directly.
        /// </summary>
        public override void OInitDefault(String path, Boolean Installed)
        {
            SetPath(path, Installed);

            if (File.Exists(path + "thumbnail40.png"))
                using (Stream s = new FileStream(path + "thumbnail40.png", FileMode.Open))
                using (Image loaded = Image.FromStream(s))
                {
                    // A copy, since an image from FromStream needs its stream kept open.
                    this.picThumbnail.Image = new Bitmap(loaded);
                }
            if (File.Exists(path + "data.txt")) ProcessInfo(File.ReadAllText(path + "data.txt"));
            if (File.Exists(path + "changelog.rtf")) lblVersion.Url = path + "changelog.rtf";
            else if (File.Exists(path + "changelog.txt")) lblVersion.Url = path + "changelog.txt";
        }
    }
}
