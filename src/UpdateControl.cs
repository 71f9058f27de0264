/*
 * Shows the state of a downloading update with a header and a disabled progress button. SetRestart
 * switches it to either an error state or an enabled Apply now button that raises Restart when
 * clicked.
 */
using System;
using System.Drawing.Text;
using System.Windows.Forms;

namespace _4Plug
{
    public partial class UpdateControl : UserControl, FlowControl
    {
        public delegate void OnRestart();
        public event OnRestart Restart;
        private string version = "";

        public UpdateControl()
        {
            InitializeComponent();
        }

        public UpdateControl(string version)
        {
            InitializeComponent();
            this.version = version;
            lblHeader.Text = string.Format("Update v{0} is downloading!", version);
        }

        /// <summary>
        /// On error the button stops animating but stays disabled, so Restart cannot be raised;
        /// otherwise the click handler is attached here rather than in the constructor.
        /// </summary>
        public void SetRestart(bool error)
        {
            if (error)
            {
                btnProgress.Progressing = false;
                btnProgress.Text = "Error";
                lblHeader.Text = "Error while trying to update";
                lblHeader.Invalidate();
                return;
            }
            lblHeader.Text = string.Format("Update v{0} is ready!", version);
            btnProgress.Progressing = false;
            btnProgress.Enabled = true;
            btnProgress.Text = "Apply now";
            btnProgress.Click += new EventHandler(btnProgress_Click);
        }

        void btnProgress_Click(object sender, EventArgs e)
        {
            // Raised only when at least one handler is subscribed.
            if (Restart != null)
                Restart();
        }
    }
}
