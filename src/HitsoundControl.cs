/*
 * A hitsound plugin control that passes its path and installed flag unchanged to the base.
 */
using System.Windows.Forms;
namespace _4Plug
{
    public class HitsoundControl : HudBaseControl
    {
        public HitsoundControl(string path, bool Installed)
            : base(path, Installed)
        {
        }
    }
}
