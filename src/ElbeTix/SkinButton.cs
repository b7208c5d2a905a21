/*
 * Paints a button from a shared skin image when one is loaded, and falls back to standard button
 * drawing otherwise. Mouse events update a private visual state and invalidate the control.
 * OnPaint maps that state, focus and enablement to a frame index, draws the skin, then draws the
 * button's image and text inside a 4-pixel inset.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
namespace ElbeTix
{
    public class BribeliaTabButton : Button
    {
        /// <summary>
        /// Current visual state; OnPaint uses its integer value as the skin frame index.
        /// </summary>
        private State state = State.Normal;

        public BribeliaTabButton()
        {
            try
            {
                // These styles make OnPaint draw the whole button into a double buffer; any
                // failure while setting them is ignored.
                SetStyle(ControlStyles.DoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                SetStyle(ControlStyles.StandardDoubleClick, false);
                SetStyle(ControlStyles.Selectable, true);
                ResizeRedraw = true;
            }
            catch { }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            state = State.MouseOver;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            state = State.Normal;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the left button shows the pressed frame; other buttons go straight to the base
            // handler.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                base.OnMouseDown(e);
                return;
            }
            state = State.MouseDown;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // Releasing the left button returns to Normal, not MouseOver, even while the
                // pointer is still over the button.
                state = State.Normal;
            }
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (SkinImage.button.img == null)
            {
                base.OnPaint(e);
                return;
            }
            // Frame choice: the state's value, replaced by 5 when the button is focused and not
            // pressed, and by 4 when it is disabled, which wins over focus.
            int n = (int)state;
            if (Focused && state != State.MouseDown)
            {
                n = 5;
            }
            if (!Enabled)
            {
                n = 4;
            }

            Rectangle r = ClientRectangle;
            Graphics g = e.Graphics;

            InvokePaintBackground(this, new PaintEventArgs(e.Graphics, ClientRectangle));

            SkinDraw.DrawRect2(g, SkinImage.button, r, n);

            //draw img
            Image img = null;
            Size sText = Size.Empty;
            Size sImage = Size.Empty;
            // An explicit Image takes precedence over an ImageList entry; with neither, sImage
            // stays empty and no image is drawn.
            if (Image != null)
            {
                img = Image;
            }
            else if (ImageList != null && ImageIndex != -1)
            {
                img = ImageList.Images[ImageIndex];
            }
            if (img != null)
            {
                sImage.Width = img.Width;
                sImage.Height = img.Height;
            }

            using (StringFormat f = new StringFormat())
            {
                // Measuring uses the same hotkey setting as drawing, so an ampersand is treated
                // alike in both. Size.Ceiling rounds up, so 37.2 x 13.6 becomes 38 x 14.
                f.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show; ;

                // Measure the text
                SizeF ta = g.MeasureString(Text, Font,
                                           new SizeF(r.Width, r.Height), f);
                // Store result
                sText = Size.Ceiling(ta);
            }


            // Shrinks the area by 4 pixels on each side, so an 80 x 24 client area becomes 72 x 16
            // at (4, 4). The image and the text are each aligned within this same rectangle.
            r.Inflate(-4, -4);

            //draw image
            if (sImage.Width * sImage.Height != 0)
            {
                Rectangle rImage = r;
                rImage = SkinDraw.HAlignWithin(sImage, rImage, ImageAlign);
                rImage = SkinDraw.VAlignWithin(sImage, rImage, ImageAlign);
                if (!Enabled)
                {
                    // Disabled buttons draw a greyed copy of the image against BackColor.
                    ControlPaint.DrawImageDisabled(g, img, rImage.Left, rImage.Top, BackColor);
                }
                else
                {
                    g.DrawImage(img, rImage.Left, rImage.Top, img.Width, img.Height);
                }
            }
            //draw text
            Rectangle rText = r;
            rText = SkinDraw.HAlignWithin(sText, rText, TextAlign);
            rText = SkinDraw.VAlignWithin(sText, rText, TextAlign);

            StringFormat stringFormat = new StringFormat();
            stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                
            if (RightToLeft == RightToLeft.Yes)
            {
                stringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            }
            Brush b = new SolidBrush(ForeColor);            
            g.DrawString(Text, Font, b, rText, stringFormat);
            b.Dispose();
            stringFormat.Dispose();
        }
    }
}
