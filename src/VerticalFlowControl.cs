using System.Windows.Forms;

namespace _4Plug
{
    /// <summary>
    /// Marks a control of the main list that Form1.Reload keeps when it rebuilds the entries.
    /// </summary>
    public interface FlowControl
    {
    }

    /// <summary>
    /// Panel that stacks its children top to bottom, one to a row.
    /// </summary>
    public class VerticalFlowControl : FlowLayoutPanel
    {
        public VerticalFlowControl()
        {
            this.FlowDirection = FlowDirection.TopDown;
            this.WrapContents = false;
        }
    }
}
