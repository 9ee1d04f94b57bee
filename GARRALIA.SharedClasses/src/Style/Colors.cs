/*
 * Named RGB colours for shared use, built with Color.FromArgb from three channels, so each one is
 * fully opaque. The fields are static but not readonly, so any code can reassign one, and every
 * later reader sees the new colour. ORANGE and ORANGE_GENERAL differ only in the blue channel, 38
 * against 37.
 */
using System.Drawing;

namespace GARRALIA.SharedClasses.Style
{
    public static class Colors
    {
        public static Color BLUE_DARK = Color.FromArgb(2, 56, 89);
        public static Color BLUE_MEDIUM = Color.FromArgb(0, 75, 133);
        public static Color BLUE_LIGHT = Color.FromArgb(105, 206, 246);
        public static Color BLUE_LIGHT_30PCT = Color.FromArgb(210, 240, 252);
        public static Color ORANGE = Color.FromArgb(229, 119, 38);
        public static Color YELLOW = Color.FromArgb(255, 210, 0);
        public static Color WHITE = Color.FromArgb(255, 255, 255);

        public static Color ALT_BLUE_GREY1 = Color.FromArgb(102, 149, 181);
        public static Color ALT_BLUE_GREY2 = Color.FromArgb(93, 185, 228);
        public static Color ALT_BLUE_TURQUOISE = Color.FromArgb(0, 178, 247);
        public static Color ALT_RED = Color.FromArgb(181, 29, 24);



        // General color codes
        public static Color ORANGE_GENERAL = Color.FromArgb(229, 119, 37);
        public static Color BLUE_DARK_GENERAL = Color.FromArgb(0, 57, 100);
        public static Color BLUE_LIGHT_GENERAL = Color.FromArgb(0, 99, 176);
        public static Color ORANGE_LIGHT_GENERAL = Color.FromArgb(255, 192, 128);
        public static Color YELLOW_GENERAL = Color.FromArgb(254, 205, 11);
    }
}
