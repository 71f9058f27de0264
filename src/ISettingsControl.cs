/*
 * A contract for settings editors that read and write their settings as one string, reset to
 * defaults and process.
 */
using System;
using System.Windows.Forms;

namespace _4Plug
{
    public interface ISettingsControl
    {
        void Process();
        String GetSettings();
        void SetSettings(String s);
        void Default();
        String SettingsName { get; set; }
        Boolean SupportTaldaVan { get; set; }
    }
}
