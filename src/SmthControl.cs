using System.Windows.Forms;

namespace _4Plug
{
    /// <summary>
    /// Uses the shared base behaviour unchanged.
    /// </summary>
    public class SmthControl : HudBaseControl
    {
        public SmthControl(string path, bool Installed)
            : base(path, Installed)
        {

        }
    }
}
