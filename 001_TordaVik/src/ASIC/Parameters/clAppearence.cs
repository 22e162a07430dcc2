/*
 * Holds the colours, border widths and fonts shared across the program's windows as static fields.
 * They are not readonly, so assigning any of them changes it for every later reader. Most colours
 * set alpha 255 explicitly. ForeColor uses the three-argument FromArgb, which is also fully
 * opaque.
 */
using System.Drawing;

namespace TordaVik.ASIC.Parameters
{
    class clAppearence 
    {
        // COULEURS DES BOUTONS & ERREURS
        internal static Color BUTTON_COLOR = Color.FromArgb(255, 234, 239, 255);
        internal static Color BorderColor = Color.FromArgb(255, 0, 102, 142);
        internal static Color ForeColor = Color.FromArgb(17, 96, 134);
        internal static Color ERROR_COLOR = Color.FromArgb(255, 255, 61, 61);
        internal static Color CELL_BACKCOLOR = Color.White;
        internal static Color BackColorLevel1 = Color.FromArgb(255, 136, 187, 255);
        internal static Color BackColorLevel2 = Color.FromArgb(255, 191, 212, 255);
        internal static Color BackColorLevel3 = Color.FromArgb(255, 229, 238, 255);
        internal static Color TitleColor = Color.FromArgb(255, 0, 54, 76);
        internal static int BORDER_LARGE = 5;
        internal static int BORDER_SMALL = 3;
        /// <summary>
        /// Each Font is created once, when the class is first used, and every user shares that one
        /// instance. A caller that disposes one would leave it unusable everywhere.
        /// </summary>
        internal static Font FontLittle = new Font("Verdana", 8, FontStyle.Bold);
        internal static Font FontText = new Font("Verdana", 9, FontStyle.Bold);
        internal static Font FontTitle = new Font("Verdana", 10, FontStyle.Bold);
        internal static Font FontVeryLittle = new Font("Verdana", 7, FontStyle.Bold);

        /// <summary>
        /// The three test-state colours are kept apart from the general palette.
        /// </summary>
        internal static Color ColorRunning = Color.FromArgb(255, 255, 141, 2);
        internal static Color ColorTestOK = Color.FromArgb(255, 44, 174, 25);
        internal static Color ColorTestNOK = Color.FromArgb(255, 255, 7, 24);


    }
}
