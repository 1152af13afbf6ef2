/*
 * Embedded text files are served as byte arrays read through File, and images are made in code.
 * The skin entries are transparent 8x8 bitmaps, and the arrows are a small filled triangle.
 * Nothing is cached, so each access costs a fresh resource read or a new bitmap, and the caller
 * owns the object it gets.
 */
using System.Drawing;
using System.IO;
using System.Reflection;

namespace ValviLix.Properties
{
    /// <summary>
    /// The program's embedded resources. The text files (settings, option lists, themes,
    /// languages, profile templates) are embedded from src/Resources. The skin images are blank
    /// placeholders made here; the splitter arrows are drawn here. Every getter returns a new
    /// object, because callers tint or rotate what they get.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The resource name is "ValviLix.Resources." plus the file name, so "ValviLix.ini" is
        /// looked up as ValviLix.Resources.ValviLix.ini. For an unknown name
        /// GetManifestResourceStream returns null, and CopyTo then throws a NullReferenceException.
        /// </summary>
        private static byte[] File(string name)
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("ValviLix.Resources." + name))
            using (var copy = new MemoryStream())
            {
                // Copying into a MemoryStream yields the whole resource whatever its length,
                // without relying on a single Read returning everything.
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }

        /// <summary>
        /// A new Bitmap is 32-bit ARGB with every pixel fully transparent, so these entries draw as
        /// nothing.
        /// </summary>
        private static Bitmap Blank(int width, int height)
        {
            return new Bitmap(width, height);
        }

        /// <summary>A triangle pointing right, as the splitters show it when docked right.</summary>
        private static Bitmap DrawArrow(Color color)
        {
            // On the 8x12 bitmap, the triangle's left side runs down column 1 from row 1 to row
            // 11. Its tip is at (7,6), in the last column and the middle row.
            var bitmap = new Bitmap(8, 12);
            // The graphics and the brush are disposed before the bitmap is returned, so all
            // drawing is finished. Only the bitmap goes to the caller.
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(color))
                g.FillPolygon(brush, new[] { new Point(1, 1), new Point(7, 6), new Point(1, 11) });
            return bitmap;
        }

        /// <summary>
        /// The enabled and disabled arrows differ only in fill colour: dim grey against light
        /// silver.
        /// </summary>
        internal static Bitmap Arrow { get { return DrawArrow(Color.DimGray); } }
        internal static Bitmap Arrow_Disabled { get { return DrawArrow(Color.Silver); } }
        internal static Bitmap Border { get { return Blank(8, 8); } }
        internal static Bitmap fader { get { return Blank(8, 8); } }

        /// <summary>
        /// The vista and vienna sets below differ only in their names, and vienna adds Progress.
        /// Each entry gives a new blank 8x8 bitmap.
        /// </summary>
        internal static Bitmap vista_ScrollHorzShaft { get { return Blank(8, 8); } }
        internal static Bitmap vista_ScrollHorzArrow { get { return Blank(8, 8); } }
        internal static Bitmap vista_ScrollHorzThumb { get { return Blank(8, 8); } }
        internal static Bitmap vista_ScrollVertShaft { get { return Blank(8, 8); } }
        internal static Bitmap vista_ScrollVertArrow { get { return Blank(8, 8); } }
        internal static Bitmap vista_ScrollVertThumb { get { return Blank(8, 8); } }
        internal static Bitmap vista_combo { get { return Blank(8, 8); } }
        internal static Bitmap vista_command { get { return Blank(8, 8); } }
        internal static Bitmap vista_checkbox { get { return Blank(8, 8); } }
        internal static Bitmap vista_header { get { return Blank(8, 8); } }
        internal static Bitmap vista_spin { get { return Blank(8, 8); } }
        internal static Bitmap vista_radiobutton { get { return Blank(8, 8); } }
        internal static Bitmap vista_Tab { get { return Blank(8, 8); } }
        internal static Bitmap vista_thumb { get { return Blank(8, 8); } }
        internal static Bitmap vista_Track { get { return Blank(8, 8); } }
        internal static Bitmap vista_FrameLeft { get { return Blank(8, 8); } }
        internal static Bitmap vista_FrameRight { get { return Blank(8, 8); } }
        internal static Bitmap vista_FrameTop { get { return Blank(8, 8); } }
        internal static Bitmap vista_FrameBottom { get { return Blank(8, 8); } }

        internal static Bitmap vienna_ScrollHorzShaft { get { return Blank(8, 8); } }
        internal static Bitmap vienna_ScrollHorzArrow { get { return Blank(8, 8); } }
        internal static Bitmap vienna_ScrollHorzThumb { get { return Blank(8, 8); } }
        internal static Bitmap vienna_ScrollVertShaft { get { return Blank(8, 8); } }
        internal static Bitmap vienna_ScrollVertArrow { get { return Blank(8, 8); } }
        internal static Bitmap vienna_ScrollVertThumb { get { return Blank(8, 8); } }
        internal static Bitmap vienna_combo { get { return Blank(8, 8); } }
        internal static Bitmap vienna_command { get { return Blank(8, 8); } }
        internal static Bitmap vienna_checkbox { get { return Blank(8, 8); } }
        internal static Bitmap vienna_header { get { return Blank(8, 8); } }
        internal static Bitmap vienna_Progress { get { return Blank(8, 8); } }
        internal static Bitmap vienna_spin { get { return Blank(8, 8); } }
        internal static Bitmap vienna_radiobutton { get { return Blank(8, 8); } }
        internal static Bitmap vienna_Tab { get { return Blank(8, 8); } }
        internal static Bitmap vienna_thumb { get { return Blank(8, 8); } }
        internal static Bitmap vienna_Track { get { return Blank(8, 8); } }
        internal static Bitmap vienna_FrameLeft { get { return Blank(8, 8); } }
        internal static Bitmap vienna_FrameRight { get { return Blank(8, 8); } }
        internal static Bitmap vienna_FrameTop { get { return Blank(8, 8); } }
        internal static Bitmap vienna_FrameBottom { get { return Blank(8, 8); } }

        /// <summary>The default profile icon.</summary>
        internal static Icon Profile11_a { get { return new Icon(new MemoryStream(File("Profile11_a.ico"))); } }

        /// <summary>
        /// Each text resource is read from the assembly again on every access. The Settings page's
        /// Default button takes ValviLix_ini and writes these bytes to disk unchanged.
        /// </summary>
        internal static byte[] ValviLix_ini { get { return File("ValviLix.ini"); } }
        internal static byte[] Default_ini { get { return File("default.ini"); } }
        internal static byte[] Information_ini { get { return File("Information.ini"); } }
        internal static byte[] English_ini { get { return File("English.ini"); } }
        internal static byte[] Slovak_ini { get { return File("Slovak.ini"); } }
        internal static byte[] German_ini { get { return File("German.ini"); } }
        internal static byte[] Colors { get { return File("Colors.txt"); } }

        /// <summary>
        /// Each theme property is named after its embedded ini file without the extension.
        /// </summary>
        internal static byte[] Blue { get { return File("Blue.ini"); } }
        internal static byte[] Classic { get { return File("Classic.ini"); } }
        internal static byte[] Dark { get { return File("Dark.ini"); } }
        internal static byte[] Dark2 { get { return File("Dark2.ini"); } }
        internal static byte[] DarkBlue { get { return File("DarkBlue.ini"); } }
        internal static byte[] DarkBlue2 { get { return File("DarkBlue2.ini"); } }
        internal static byte[] DarkBlue3 { get { return File("DarkBlue3.ini"); } }
        internal static byte[] OldPaper { get { return File("OldPaper.ini"); } }
        internal static byte[] Olive { get { return File("Olive.ini"); } }
        internal static byte[] Steel { get { return File("Steel.ini"); } }
        internal static byte[] Steel2 { get { return File("Steel2.ini"); } }
        /// <summary>
        /// Inside this class, the property System hides the System namespace. Code added here must
        /// write global::System to reach the namespace.
        /// </summary>
        internal static byte[] System { get { return File("System.ini"); } }
        internal static byte[] Red { get { return File("Red.ini"); } }

        /// <summary>
        /// The DOS templates use the .dte extension and the Windows one uses .wte. RenameTemplate
        /// keeps a template's extension when it renames the file.
        /// </summary>
        internal static byte[] dosbox_conf { get { return File("dosbox_conf.dte"); } }
        internal static byte[] DOS_DEFAULT_TEMPLATE_LOW_CPU { get { return File("DOS_DEFAULT_TEMPLATE_LOW_CPU.dte"); } }
        internal static byte[] DOS_DEFAULT_TEMPLATE_NORMAL_CPU { get { return File("DOS_DEFAULT_TEMPLATE_NORMAL_CPU.dte"); } }
        internal static byte[] DOS_DEFAULT_TEMPLATE_HIGHER_CPU { get { return File("DOS_DEFAULT_TEMPLATE_HIGHER_CPU.dte"); } }
        internal static byte[] DOS_DEFAULT_TEMPLATE_MAX_CPU { get { return File("DOS_DEFAULT_TEMPLATE_MAX_CPU.dte"); } }
        internal static byte[] WindowsDefault { get { return File("WindowsDefault.wte"); } }

        /// <summary>The byte order mark that starts a UTF-8 file.</summary>
        internal static byte[] Sample_UTF8 { get { return new byte[] { 0xEF, 0xBB, 0xBF }; } }

        /// <summary>The signature that starts a DOS executable.</summary>
        internal static byte[] Dos4GW_TemplateShort { get { return new byte[] { (byte)'M', (byte)'Z' }; } }
    }
}
