/*
 * A plugin control that passes its path and installed flag unchanged to the base control.
 */
namespace _4Plug
{
    public class AddonControl : HudBaseControl
    {
        public AddonControl(string path, bool Installed)
            : base(path, Installed)
        {

        }
    }
}
