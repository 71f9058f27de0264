/*
 * Defines the event data and action list used to report plugin operations, an interface for
 * applying shared settings, and a button that paints progress. PluginEventArgs carries an action
 * plus either a path or a flag, depending on which constructor is used. ProgressButton paints a
 * translucent green fill in proportion to Progress. While Progressing is on, a timer moves a
 * gradient band across the button about thirty times a second.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Threading;

namespace _4Plug
{
    public class PluginEventArgs : EventArgs
    {
        public PluginAction Action;
        public String Path;
        public Boolean Bool;
        /// <summary>
        /// Leaves Bool at false; the other constructor leaves Path null instead.
        /// </summary>
        public PluginEventArgs(PluginAction Action, String Path)
        {
            this.Action = Action;
            this.Path = Path;
        }
        public PluginEventArgs(PluginAction Action, Boolean Bool)
        {
            this.Action = Action;
            this.Bool = Bool;
        }
    }
    public enum PluginAction
    {
        Install, InstallAsWell, Uninstall, Delete, DeletePrompt, Rename, KillFocus, Update
    }
    public enum ConditionType { If, ElseIf, Else }
    public interface IGlobalSettings
    {
        TaldaVan.Settings ApplySettings(TaldaVan.Settings s);
    }
    public class ProgressButton : UnfocuseableButton
    {
        /// <summary>
        /// Fill percentage, expected from 0 to 100; larger values paint past the button's inner
        /// width.
        /// </summary>
        int percent = 0;
        [DefaultValue(0)]
        public int Progress { get { return percent; } set { percent = value; Invalidate(); } }
        // Animation:
        int progress = -40;
        bool progressing;
        [DefaultValue(false)]
        public bool Progressing { get { return progressing; } set { progressing = value; if (progressing) { progress = -40; animTimer.Start(); } else { animTimer.Stop(); } Invalidate(); } }
        System.Windows.Forms.Timer animTimer = new System.Windows.Forms.Timer();
        [DefaultValue(false)]
        public bool DrawBoth { get; set; }
        public ProgressButton()
        {
            animTimer.Interval = 33;
            animTimer.Tick += new EventHandler(animTimer_Tick);
        }
        protected override void Dispose(bool disposing)
        {
            // The timer would go on ticking on a disposed button.
            if (disposing)
                animTimer.Dispose();
            base.Dispose(disposing);
        }
        void animTimer_Tick(object sender, EventArgs e)
        {
            // Each tick moves the band 2 percent; past 130 it has left the right edge and restarts
            // at -30, so one sweep takes 80 ticks, about 2.6 seconds at 33 ms.
            progress += 2;
            if (progress > 130)
                progress = -30;
            Invalidate();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The solid fill shows when not animating, or together with the band when DrawBoth is
            // set.
            if (!progressing || DrawBoth)
                using (SolidBrush bar = new SolidBrush(Color.FromArgb(63, 32, 255, 32)))
                    e.Graphics.FillRectangle(bar, 2, 2, (Size.Width - 4) * percent / 100, Size.Height - 4);
            if (progressing || DrawBoth)
            {
                // Example: width 104 and progress 50 put the band's left edge at 100*50/100-20 =
                // 30; the brush rectangle starts one pixel earlier and fades from transparent at
                // the left to the fill colour at the right.
                System.Drawing.Drawing2D.LinearGradientBrush lgb = new System.Drawing.Drawing2D.LinearGradientBrush(new System.Drawing.Rectangle((Size.Width - 4) * progress / 100 - 21, 2, 40, Size.Height - 4), Color.FromArgb(0, 32, 255, 32), Color.FromArgb(63, 32, 255, 32), 0f);
                e.Graphics.FillRectangle(lgb, (Size.Width - 4) * progress / 100 - 20, 2, 40, Size.Height - 4);
                lgb.Dispose();
            }
        }
    }
}
