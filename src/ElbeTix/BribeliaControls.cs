using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElbeTix
{
    #region Skin controls
    /// <summary>
    /// Skinned button: drawn as a plain Windows Forms button.
    /// </summary>
    public class BribeliaButton : Button
    {
        /// <summary>
        /// set while the window returns from the minimized state
        /// </summary>
        public static bool minimized = false;

        private Color baseColor = Color.Black;
        private Color buttonColor = Color.Black;
        private Color glowColor = Color.White;
        private Color highlightColor = Color.White;
        private int cornerRadius = 8;
        private Size imageSize = new Size(24, 24);

        public Color BaseColor
        {
            get { return baseColor; }
            set { baseColor = value; }
        }

        public Color ButtonColor
        {
            get { return buttonColor; }
            set { buttonColor = value; }
        }

        public Color GlowColor
        {
            get { return glowColor; }
            set { glowColor = value; }
        }

        public Color HighlightColor
        {
            get { return highlightColor; }
            set { highlightColor = value; }
        }

        public int CornerRadius
        {
            get { return cornerRadius; }
            set { cornerRadius = value; }
        }

        public Size ImageSize
        {
            get { return imageSize; }
            set { imageSize = value; }
        }

        public string ButtonText
        {
            get { return Text; }
            set { Text = value; }
        }
    }

    /// <summary>
    /// Skinned check box: drawn as a plain Windows Forms check box.
    /// </summary>
    public class BribeliaCheckBox : CheckBox
    {
    }

    /// <summary>
    /// Skinned radio button: drawn as a plain Windows Forms radio button.
    /// </summary>
    public class BribeliaRadioButton : RadioButton
    {
    }

    /// <summary>
    /// Skinned progress bar: drawn as a plain Windows Forms progress bar.
    /// </summary>
    public class BribeliaProgressBar : ProgressBar
    {
        private Color backgroundColor = Color.Transparent;

        public BribeliaProgressBar()
        {
            // Without this style, setting a transparent BackColor throws ArgumentException.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public Color BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }
    }

    /// <summary>
    /// Skinned scroll bar: drawn as a plain Windows Forms vertical scroll bar.
    /// </summary>
    public class BribeliaScrollbar : VScrollBar
    {
        private Color channelColor = Color.Empty;

        public Color ChannelColor
        {
            get { return channelColor; }
            set { channelColor = value; }
        }

        public Image UpArrowImage { get; set; }
        public Image DownArrowImage { get; set; }
        public Image ThumbTopImage { get; set; }
        public Image ThumbTopSpanImage { get; set; }
        public Image ThumbMiddleImage { get; set; }
        public Image ThumbBottomSpanImage { get; set; }
        public Image ThumbBottomImage { get; set; }
    }
    #endregion

    #region Skin images
    /// <summary>
    /// Xp is the only scheme and the default of SkinImage.Scheme.
    /// </summary>
    public enum Schemes
    {
        Xp
    }

    public enum State
    {
        Normal,
        MouseOver,
        MouseDown
    }

    /// <summary>
    /// The skin of the window: its scheme and the images of its parts.
    /// </summary>
    public class SkinImage : Component
    {
        /// <summary>
        /// the button image, frames side by side; null draws plain buttons
        /// </summary>
        public static SkinImage button = new SkinImage();

        /// <summary>
        /// Stays null until assigned, and DrawRect2 returns at once while it is null.
        /// </summary>
        public Image img;

        private Schemes scheme = Schemes.Xp;

        public Schemes Scheme
        {
            get { return scheme; }
            set { scheme = value; }
        }
    }

    public class SkinDraw
    {
        /// <summary>
        /// draw frame n of the skin image into the rectangle
        /// </summary>
        public static void DrawRect2(Graphics g, SkinImage skin, Rectangle r, int n)
        {
            if (skin == null || skin.img == null)
            {
                return;
            }
            // Frames are square, so their count is width / height, at least 1. A zero height
            // counts as 1 to avoid dividing by zero. A 96x24 image gives 4 frames of 24 px.
            int frames = Math.Max(1, skin.img.Width / Math.Max(1, skin.img.Height));
            // Integer division drops leftover columns: 100x24 gives 4 frames of 25 px.
            int width = skin.img.Width / frames;
            // n is clamped from above only: n = 7 with 4 frames draws the last frame, 3.
            Rectangle source = new Rectangle(Math.Min(n, frames - 1) * width, 0, width, skin.img.Height);
            // The frame is scaled to fill r.
            g.DrawImage(skin.img, r, source, GraphicsUnit.Pixel);
        }

        public static Rectangle HAlignWithin(Size size, Rectangle r, ContentAlignment align)
        {
            // Right alignment puts the right edges together. Centre splits the free space,
            // rounding toward zero: size 30 in width 100 gives X + 35. Left keeps X.
            if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
            {
                r.X += r.Width - size.Width;
            }
            else if ((align & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
            {
                r.X += (r.Width - size.Width) / 2;
            }
            // The width always becomes size.Width, even when it is wider than r; in that case
            // right and centre alignment move X left.
            r.Width = size.Width;
            return r;
        }

        public static Rectangle VAlignWithin(Size size, Rectangle r, ContentAlignment align)
        {
            // Same rule vertically: bottom lines up the bottom edges, middle moves Y by (r.Height
            // - size.Height) / 2, and top keeps Y. The height always becomes size.Height.
            if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
            {
                r.Y += r.Height - size.Height;
            }
            else if ((align & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
            {
                r.Y += (r.Height - size.Height) / 2;
            }
            r.Height = size.Height;
            return r;
        }
    }
    #endregion
}
