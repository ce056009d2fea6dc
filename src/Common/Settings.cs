/*
 * Holds process-wide text defaults: a font file path, size 12, and colors for normal, selected,
 * mouse-over and glow text. The static constructor sets them before first access, and the public
 * setters change them for all callers.
 */
using System.Drawing;

namespace Darklands.Common
{
    public static class Settings
    {
        static Settings()
        {
            DefaultFont = "Data\\Fonts\\LCALLIG.TTF";
            DefaultFontSize = 12;
            DefaultFontColor = Color.Yellow;
            DefaultSelectedFontColor = Color.LimeGreen;
            DefaultFontMouseOverColor = Color.Goldenrod;
            DefaultFontGlowColor = Color.FromArgb(255, 50, 50, 50);
        }
        public static string DefaultFont { get; set; }
        public static int DefaultFontSize { get; set; }
        public static Color DefaultFontColor { get; set; }
        public static Color DefaultSelectedFontColor { get; set; }
        public static Color DefaultFontGlowColor { get; set; }
        public static Color DefaultFontMouseOverColor { get; set; }
    }
}
