/*
 * Places a control's children in rows from left to right, wrapping when the next child would reach
 * the right edge. Each hSeparator starts its own line at the left. TableFlowControl hands WinForms
 * this engine through its LayoutEngine override, so every layout pass of that control runs Layout.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace _4Plug
{
    public class TableFlowControl : UserControl
    {
        private TableFlowLayoutEngine tableFlowLayoutEngine = new TableFlowLayoutEngine();

        public TableFlowControl()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        public override LayoutEngine LayoutEngine
        {
            get
            {
                return tableFlowLayoutEngine;
            }
        }
    }

    // The LayoutEngine
    public class TableFlowLayoutEngine : LayoutEngine
    {
        public override bool Layout(Object container, LayoutEventArgs layoutEventArgs)
        {
            // container must be a Control; otherwise parent is null and the next line throws.
            Control parent = container as Control;

            Rectangle bounds = parent.ClientRectangle;
            int x = bounds.X;
            int y = bounds.Y;
            int maxX = bounds.X + bounds.Width;
            int RowHeight = 0;

            foreach (Control Child in parent.Controls)
            {
                if (Child.Visible)
                {
                    if (Child is hSeparator)
                    {
                        y = y + RowHeight;
                        Child.Location = new Point(bounds.X + Child.Margin.Left, y + Child.Margin.Top);
                        y = y + Child.Margin.Top + Child.Height + Child.Margin.Bottom;
                        x = bounds.X;
                    }
                    else if (x + Child.Margin.Left + Child.Width < maxX)
                    {
                        Child.Location = new Point(x + Child.Margin.Left, y + Child.Margin.Top);
                        x = x + Child.Margin.Left + Child.Width + Child.Margin.Right;
                    }
                    else
                    {
                        // y moves down by the outer height of the child placed just before. x is
                        // then set past this child, which now starts the new row.
                        y = y + RowHeight;
                        x = bounds.X + Child.Margin.Left + Child.Width + Child.Margin.Right;
                        Child.Location = new Point(bounds.X + Child.Margin.Left, y + Child.Margin.Top);
                    }

                    // A separator has already moved y past itself.
                    RowHeight = (Child is hSeparator) ? 0 : Child.Margin.Top + Child.Height + Child.Margin.Bottom;
                }
            }
            // Returning false tells WinForms that the parent container does not need to lay itself
            // out again.
            return false;
        }
    }
}
