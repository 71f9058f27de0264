/*
 * Custom Windows Forms controls and a comparer. FlowControlComparer orders controls by their text
 * with a special case for '?'. hLine and vLine draw a single line along the top or left edge in
 * their Color. LinkLabelEx looks like a link while hovered, but only when Url is set. hSeparator
 * draws a large heading with short rules on each side. PictureDoubleButton draws an image, tints
 * it on hover, and overlays an Install, Uninstall or Installed caption chosen from hover state and
 * Installed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace _4Plug
{
    public class FlowControlComparer : IComparer<Control>
    {
        public int Compare(Control a, Control b)
        {
            // Each text must have at least one character, and two when the first characters match,
            // or the indexing throws IndexOutOfRangeException.
            switch (a.Text[0] == b.Text[0])
            {
                case true:
                    {
                        // If the first characters match, a second character '?' sorts first: both
                        // '?' count as equal, only a's gives -1, only b's gives 1. For example,
                        // "Abc" vs "A?x" gives 1.
                        switch (a.Text[1])
                        {
                            case '?':
                                {
                                    return b.Text[1] == '?' ? 0 : -1;
                                }
                        }

                        switch (b.Text[1])
                        {
                            case '?':
                                {
                                    return 1;
                                }
                        }
                        break;
                    }
            }
            // Reached when the first characters differ or neither second character is '?'; the
            // result is a culture-aware comparison that ignores case.
            return string.Compare(a.Text, b.Text, true);
        }
    }

    public class hLine : Control
    {
        public Color Color { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The pen is 1 pixel wide, so only the top row at y = 0 is drawn across the full
            // width.
            using (Pen pen = new Pen(Color))
                e.Graphics.DrawLine(pen, 0, 0, Width, 0);
        }
    }

    public class vLine : Control
    {
        public Color Color { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color))
                e.Graphics.DrawLine(pen, 0, 0, 0, Height);
        }

    }

    public class LinkLabelEx : Label
    {
        public string Url { get; set; }

        Color tmpColor;
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // The current colour is saved on every enter and restored on leave, even when Url is
            // empty. Leaving also always resets the font to Regular.
            tmpColor = ForeColor;

            if (!string.IsNullOrEmpty(this.Url))
            {
                this.Font = new Font(this.Font, FontStyle.Underline);
                this.ForeColor = Color.Blue;
                this.Cursor = Cursors.Hand;
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.Font = new Font(this.Font, FontStyle.Regular);
            this.ForeColor = tmpColor;
            this.Cursor = Cursors.Default;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            this.Enabled = false;
            this.Enabled = true;
        }
    }

    public class hSeparator : Control
    {
        private Brush ForeBrush;
        private Color color;
        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                // The previous brush is disposed before it is replaced, so each control holds one
                // brush. The brush paints the text, while OnPaint builds its line pen from the
                // color field.
                color = value;
                if (ForeBrush != null)
                    ForeBrush.Dispose();
                ForeBrush = new SolidBrush(Color);
            }
        }
        public int RightOffset { get; set; }
        public hSeparator()
        {
            // Assigning through the property creates ForeBrush, which OnPaint's DrawString needs.
            Color = Color.Black;
            RightOffset = 0;
        }
        public hSeparator(string Text, System.Drawing.Color Color)
        {
            this.Text = Text;
            RightOffset = 0;
            SetStyle(ControlStyles.SupportsTransparentBackColor, false);
            this.Color = Color;
            Height = 27;
            if (Parent == null)
                Width = 400;
            else
                Width = Parent.Width - 150;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (FontFamily family = new FontFamily("Segoe UI"))
            using (Font font = new Font(family, 23, GraphicsUnit.Pixel))
            using (Pen pen = new System.Drawing.Pen(Color.FromArgb(255, color), 2))
            {
                // The text is measured in the same 23-pixel font that draws it, so the right rule
                // starts where the text ends. The left rule spans x 0 to 16 and the text starts at
                // 16. With measure 100 and RightOffset 0, the right rule spans x 116 to 132 at y
                // 17.
                int measure = (int)e.Graphics.MeasureString(this.Text, font).Width;
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                e.Graphics.DrawString(this.Text, font, ForeBrush, 16, 0);
                e.Graphics.SmoothingMode = SmoothingMode.None;
                e.Graphics.DrawLine(pen, 0, 17, 16, 17);
                e.Graphics.DrawLine(pen, 16 + measure + RightOffset, 17, 32 + measure + RightOffset, 17);
            }
        }
    }

    public class PictureDoubleButton : Control
    {
        private bool mOver = false;
        public Image Image { get; set; }
        public bool Installed = false;

        public PictureDoubleButton()
        {
            // OptimizedDoubleBuffer, together with Invalidate on enter and leave, repaints the
            // hover state without drawing straight to the screen.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        StringFormat format = new StringFormat();

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            mOver = true;
            this.Cursor = Cursors.Hand;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mOver = false;
            this.Cursor = Cursors.Default;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Image != null)
            {
                e.Graphics.DrawImage(Image, this.ClientRectangle);
                // The tint is white with alpha 0x70, drawn over the whole image so the image stays
                // visible beneath it.
                if (this.mOver)
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(0x70ffffff)), this.ClientRectangle);
            }

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // Four cases: hover and not installed shows "Install"; installed and hover shows
            // "Uninstall" with a pink outline; installed without hover shows "Installed" with a
            // green outline and a check mark; not installed without hover shows only the image.
            if (mOver && !Installed)
            {
                GraphicsPath path = new GraphicsPath();
                if (mOver)
                    path.AddString("Install", Font.FontFamily, 1, 12, new Point(20, Height / 2 - 9), format);

                e.Graphics.DrawPath(new Pen(Color.White, 2), path);
                e.Graphics.FillPath(SystemBrushes.ControlText, path);
            }
            if (Installed)
            {
                GraphicsPath path = new GraphicsPath();

                if (mOver)
                {
                    path.AddString("Uninstall", Font.FontFamily, 1, 12, new Point(12, Height / 2 - 9), format);
                    e.Graphics.DrawPath(new Pen(Color.FromArgb(255, 200, 200), 2), path);
                }
                else
                {
                    path.AddString("Installed", Font.FontFamily, 1, 12, new Point(13, Height / 2 - 9), format);
                    e.Graphics.DrawPath(new Pen(Color.FromArgb(200, 255, 200), 2), path);
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    // The check mark is drawn twice on the same three points near the top-right
                    // corner. The wide white stroke lies under the narrower green one and forms an
                    // outline around it.
                    e.Graphics.DrawLines(new Pen(Color.White, 5f),
                        new Point[] { new Point(Width - 16, 8), new Point(Width - 10, 16), new Point(Width, 0) });
                    e.Graphics.DrawLines(new Pen(Color.FromArgb(51, 153, 51), 3f),
                        new Point[] { new Point(Width - 16, 8), new Point(Width - 10, 16), new Point(Width, 0) });
                }
                // Filling happens after the outline, so the fill covers the inner half of the
                // 2-pixel outline stroke.
                e.Graphics.FillPath(SystemBrushes.ControlText, path);
            }
        }
    }

    public class UnfocuseableButton : Btn
    {
    }
}
