/*
 * Draws a custom push button with a two-band vertical gradient, a grey border with softened
 * corners, and either an image or a text caption. The mouse enter, leave, left-down and left-up
 * overrides keep two private flags, hover and pressed, and each one repaints so OnPaint picks the
 * matching colors. The base click path is silenced, and Click is raised on the left-button release
 * or from PerformClick instead. The border and inline pens and brushes are static and shared by
 * every instance.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace _4Plug
{
    [DefaultEvent("Click")]
    public class Btn : Control
    {
        public bool UseVisualStyleBackColor;   // Dummy for the form editing
        /// <summary>
        /// True between mouse enter and leave; selects the hover inline fill, hover gradient and
        /// hover border pen.
        /// </summary>
        private bool mOver;
        /// <summary>
        /// True only while the left button is held, and it takes priority over the hover state in
        /// OnPaint.
        /// </summary>
        private bool mDown;

        [DefaultValue(null)]
        public Image Image { get; set; }
        [DefaultValue(true)]
        public bool Centered { get; set; }


        public Btn() : base()
        {
            // Double buffering keeps the layered fills below from flickering on each Invalidate.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            Image = null;
            Centered = true;
        }

        public void PerformClick()
        {
            // Calls the base handler directly because the override below swallows OnClick, so this
            // is how code raises Click.
            base.OnClick(EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Brush bBackground = new SolidBrush(BackColor);

            e.Graphics.SmoothingMode = SmoothingMode.None;
            // Inner fill one pixel in from the edge; pressed beats hover, and hover beats the
            // plain fill.
            e.Graphics.FillRectangle(mDown ? bInlineDown : (mOver ? bInlineOver : bInline), 1, 1, Width - 2, Height - 2);

            if (Enabled)
            {
                // the gradient background
                LinearGradientBrush lgb = new LinearGradientBrush(new Rectangle(2, 2, Width - 4, Height - 4), Color.Gray, Color.LightGray, LinearGradientMode.Vertical);
                ColorBlend cblend = new ColorBlend();
                // The two stops at 0.5 give a hard color step at mid height, so each state shows a
                // lighter top band and a darker bottom band, each a short gradient of its own.
                cblend.Positions = new float[] { 0.0f, 0.5f, 0.5f, 1.0f };
                if (mDown) cblend.Colors = new Color[] { Color.FromArgb(226, 244, 255), Color.FromArgb(192, 230, 243), Color.FromArgb(157, 206, 238), Color.FromArgb(111, 176, 216) };
                else if (mOver) cblend.Colors = new Color[] { Color.FromArgb(239, 242, 255), Color.FromArgb(213, 240, 255), Color.FromArgb(196, 229, 248), Color.FromArgb(170, 215, 244) };
                else cblend.Colors = new Color[] { Color.FromArgb(242, 242, 242), Color.FromArgb(235, 235, 235), Color.FromArgb(221, 221, 221), Color.FromArgb(207, 207, 207) };

                lgb.InterpolationColors = cblend;
                e.Graphics.FillRectangle(lgb, 2, 2, Width - 4, Height - 4);
                lgb.Dispose();
            }

            // and the border
            e.Graphics.DrawRectangle(mOver ? pBorderOver : pBorder, 0, 0, Width - 1, Height - 1);

            // Each corner gets a 2x2 square in the edge grey, then its outermost pixel is
            // repainted in BackColor, so the border reads as slightly rounded.
            e.Graphics.FillRectangle(bBorderEdges, 0, 0, 2, 2);
            e.Graphics.FillRectangle(bBorderEdges, 0, Height - 2, 2, 2);
            e.Graphics.FillRectangle(bBorderEdges, Width - 2, 0, 2, 2);
            e.Graphics.FillRectangle(bBorderEdges, Width - 2, Height - 2, 2, 2);
            e.Graphics.FillRectangle(bBackground, 0, 0, 1, 1);
            e.Graphics.FillRectangle(bBackground, 0, Height - 1, 1, 1);
            e.Graphics.FillRectangle(bBackground, Width - 1, 0, 1, 1);
            e.Graphics.FillRectangle(bBackground, Width - 1, Height - 1, 1, 1);
            bBackground.Dispose();

            // draw the caption
            if (Image != null) e.Graphics.DrawImage(Image, 5, 4);
            else
            {
                // Example: Width 75 and a measured caption width of 40 give x = 37 - 20 = 17;
                // Height 23 with a 13-pixel font gives y = 11 - 6 = 5, both by integer division.
                // With Centered false the text starts at x = 2.
                int width =(int) e.Graphics.MeasureString(Text, Font).Width;
                // Center the captopn
                using (SolidBrush bText = new SolidBrush(ForeColor))
                    e.Graphics.DrawString(Text, Font, bText, Centered ? (Width /2) - (width / 2) : 2, (Height / 2) - (Font.Height / 2));
            }

            // Painted last so it dims everything drawn above, caption included, with BackColor at
            // alpha 180.
            if (!Enabled)
            {
                // Make the button transparent
                using (SolidBrush bFade = new SolidBrush(Color.FromArgb(180, BackColor)))
                    e.Graphics.FillRectangle(bFade, ClientRectangle);
            }
        }

        /// <summary>
        /// Left empty so clicks routed through the base Control do not raise Click; OnMouseUp and
        /// PerformClick call base.OnClick themselves.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            // We don't want the base object to fire the click event, this is done by this objects
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            mOver = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mOver = false;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button sets the pressed look, but any button still triggers a repaint.
            if (e.Button == MouseButtons.Left) mDown = true;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                mDown = false;
                // Clearing the pressed flag and raising Click happen together on the left release,
                // so the repaint below shows the unpressed look.
                base.OnClick(EventArgs.Empty);
            }
            Invalidate();
        }

        /// <summary>
        /// Static, so every Btn shares these; OnPaint reads the normal and hover border pens, the
        /// edge brush and the three inline brushes.
        /// </summary>
        static Brush bBorder = new SolidBrush(Color.FromArgb(112, 112, 112));
        static Pen pBorder = new Pen(bBorder);
        static Brush bBorderOver = new SolidBrush(Color.FromArgb(94, 119, 139));
        static Pen pBorderOver = new Pen(bBorderOver);
        static Brush bBorderDown = new SolidBrush(Color.FromArgb(69, 92, 106));
        static Pen pBorderDown = new Pen(bBorderDown);
        static Brush bBorderEdges = new SolidBrush(Color.FromArgb(145, 145, 145));
        static Brush bInline = new SolidBrush(Color.FromArgb(243, 243, 243));
        static Brush bInlineOver = new SolidBrush(Color.FromArgb(241, 255, 255));
        static Brush bInlineDown = new SolidBrush(Color.FromArgb(128, 170, 192));
    }
}
