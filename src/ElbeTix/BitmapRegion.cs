/*
 * Reshapes a form's window into one of two fixed outlines with trimmed top corners.
 * CreateControlRegion builds the outline through CalculateControlGraphicsPath and assigns it as
 * the form's Region, which clips drawing and mouse hits to that shape.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ElbeTix
{
    public class BitmapRegion
    {
        public BitmapRegion()
        {
        }

        /// <summary>
        /// A null control or any control that is not a Form is left unchanged.
        /// </summary>
        public static void CreateControlRegion(Control control, bool isMainForm)
        {
            if (control == null)
            {
                return;

            }            

            if (control is Form)
            {
                Form frm = (Form)control;
                GraphicsPath objpath = CalculateControlGraphicsPath(isMainForm);
                frm.Region = new Region(objpath);
            }
        }

        private static GraphicsPath CalculateControlGraphicsPath(bool isMainForm)
        {
            GraphicsPath path = new GraphicsPath();
            // Each 1-pixel top row starts further in than the row below it, so the corners are
            // cut. For example, row 0 spans x 5 to 615 of the 621-pixel width. The rows never
            // overlap, so the default alternate fill leaves no holes.
            if (isMainForm)
            { 
                path.AddRectangle(new Rectangle(5, 0, 611, 1));
                path.AddRectangle(new Rectangle(3, 1, 615, 1));
                path.AddRectangle(new Rectangle(2, 2, 617, 1));
                path.AddRectangle(new Rectangle(1, 3, 619, 1));
                path.AddRectangle(new Rectangle(1, 4, 619, 1));
                path.AddRectangle(new Rectangle(0, 5, 621, 525));
            }
            else
            {
                path.AddRectangle(new Rectangle(5, 0, 502, 1));
                path.AddRectangle(new Rectangle(2, 1, 508, 1));
                path.AddRectangle(new Rectangle(1, 2, 510, 1));
                path.AddRectangle(new Rectangle(1, 3, 510, 1));
                path.AddRectangle(new Rectangle(0, 4, 512, 165));
            }
            return path;
        }
    }
}
