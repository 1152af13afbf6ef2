using System.Drawing;

namespace ValviLix
{
    /// <summary>
    /// The colours of the current theme. They hold the defaults of MainForm.applyTheme until a
    /// theme file is read, because the main form and the splitters read them while they are built.
    /// </summary>
    public static class ThemedColors
    {
        static ThemedColors()
        {
            BackColor = Color.FromArgb(250, 247, 240);
            ForeColor = Color.Black;
            SelectionColor = Color.DimGray;
            MenuColor = Color.Beige;
            MenuTextColor = Color.DarkSlateGray;
            DisabledMenuTextColor = Color.DarkGray;
            WindowColor = Color.LightGoldenrodYellow;
            SelectionForeColor = Color.LightGoldenrodYellow;
            WindowTextColor = Color.FromArgb(22, 22, 44);
            LabelColor = Color.FromArgb(22, 22, 44);
            TabPageBorderColor = Color.LightGray;
            GridColor = Color.LightGray;
            ControlsColor = Color.LightGray;
            WindowFrameColor = Color.Gray;
            SliderColor = Color.Gray;
        }

        public static Color BackColor { get; set; }
        public static Color ForeColor { get; set; }
        public static Color SelectionColor { get; set; }
        public static Color MenuColor { get; set; }
        public static Color MenuTextColor { get; set; }
        public static Color DisabledMenuTextColor { get; set; }
        public static Color WindowColor { get; set; }
        public static Color SelectionForeColor { get; set; }
        public static Color WindowTextColor { get; set; }
        public static Color LabelColor { get; set; }
        public static Color TabPageBorderColor { get; set; }
        public static Color GridColor { get; set; }
        public static Color ControlsColor { get; set; }
        public static Color WindowFrameColor { get; set; }
        public static Color SliderColor { get; set; }
    }

    public static class cColorBalance
    {
        /// <summary>
        /// Returns a copy of the image tinted towards the target colour: each pixel's brightness
        /// scales the target colour, and its alpha is kept, so the shape of the image stays.
        /// </summary>
        public static Bitmap colorBalance(Image source, Color target)
        {
            var result = new Bitmap(source);
            for (int y = 0; y < result.Height; y++)
            {
                for (int x = 0; x < result.Width; x++)
                {
                    Color c = result.GetPixel(x, y);
                    float brightness = (c.R + c.G + c.B) / (3f * 255f);
                    result.SetPixel(x, y, Color.FromArgb(c.A, (int)(target.R * brightness), (int)(target.G * brightness), (int)(target.B * brightness)));
                }
            }
            return result;
        }
    }

    /// <summary>A colour as a Win32 COLORREF (0x00BBGGRR).</summary>
    public class Rgb
    {
        private readonly Color color;

        public Rgb(Color color)
        {
            this.color = color;
        }

        public int ToInt32()
        {
            return color.R | (color.G << 8) | (color.B << 16);
        }
    }
}
