/*
 * Draws an image button that brightens its image on hover and, on a left click, starts ClickUrl
 * through the shell. mOver holds the hover state: entering sets it, pressing the left button
 * clears it so the pressed look is the plain image, and releasing restores it. Each change calls
 * Invalidate so that OnPaint redraws. When disabled, the button is washed over with a mostly
 * opaque control-coloured layer.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace _4Plug
{
    public class ImageButton : UserControl
    {
        public Image Image { get; set; }
        public string ClickUrl { get; set; }

        private bool mOver;

        public ImageButton()
        {
            // Double buffering keeps the per-pixel hover redraw from flickering.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            mOver = true;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            base.OnMouseEnter(e);
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            mOver = false;
            this.Cursor = System.Windows.Forms.Cursors.Default;
            base.OnMouseLeave(e);
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                mOver = false;
                this.Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (e.Button == MouseButtons.Left)
            {
                mOver = true;
                this.Invalidate();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left)
            {
                if (ClickUrl != null)
                    try
                    {
                        // Any failure to start the target is ignored; the click still repaints.
                        System.Diagnostics.Process.Start(ClickUrl);
                    }
                    catch { }
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (Image != null)
            {
                if (!mOver)
                    e.Graphics.DrawImageUnscaled(Image, 0, 0);
                else
                {
                    // Image must be a Bitmap or this cast throws. The hover version is rebuilt
                    // from a clone on every paint, so the source image is never changed, and the
                    // clone is disposed once drawn.
                    Bitmap bitmap = (Bitmap)Image.Clone();
                    Color pixel;
                    // Red is lifted with 1.4, more than green and blue with 1.3. All three tables
                    // are rebuilt on every hover paint.
                    byte[] brightness = CreateGammaArray(1.4);
                    byte[] brightness2 = CreateGammaArray(1.3);
                    byte[] brightness3 = CreateGammaArray(1.3);

                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        for (int y = 0; y < bitmap.Height; y++)
                        {
                            pixel = bitmap.GetPixel(x, y);
                            bitmap.SetPixel(x, y, Color.FromArgb(pixel.A, brightness[pixel.R], brightness2[pixel.G], brightness3[pixel.B]));
                        }
                    }
                    e.Graphics.DrawImageUnscaled(bitmap, 0, 0);
                    bitmap.Dispose();
                }
            }

            // An alpha of 210 out of 255 leaves the image faintly visible through the wash.
            if (!this.Enabled)
                using (SolidBrush wash = new SolidBrush(Color.FromArgb(210, SystemColors.Control)))
                    e.Graphics.FillRectangle(wash, this.ClientRectangle);
        }

        private byte[] CreateGammaArray(double color)
        {
            byte[] gammaArray = new byte[256];
            for (int i = 0; i < 256; ++i)
                gammaArray[i] = (byte)Math.Min(255, (int)((255.0 * Math.Pow(i / 255.0, 1.0 / color)) + 0.5));
            return gammaArray;
        }
    }
}
