namespace MetroTrack
{
    /// <summary>
    /// This class contain all the constant needed in order to generate a good looking user interface
    /// </summary>
    internal static class clAppearance
    {
        /// <summary>
        /// Color used for title second level background
        /// </summary>
        internal static System.Drawing.Color BackColorLevel1 = System.Drawing.Color.FromArgb(255, 136, 187, 255);

        /// <summary>
        /// Color used for title third level background
        /// </summary>
        internal static System.Drawing.Color BackColorLevel2 = System.Drawing.Color.FromArgb(255, 191, 212, 255);

        /// <summary>
        /// Color used for title fourth level background
        /// </summary>
        internal static System.Drawing.Color BackColorLevel3 = System.Drawing.Color.FromArgb(255, 229, 238, 255);

        /// <summary>
        /// Highlighted variant of BackColorLevel3, a grey. These fields are static but not
        /// readonly, so any assignment anywhere changes the colour for every screen drawn
        /// afterwards.
        /// </summary>
        internal static System.Drawing.Color BackColorLevel3HighLighted = System.Drawing.Color.FromArgb(255, 172, 180, 183);

        /// <summary>
        /// Color used for border
        /// </summary>
        internal static System.Drawing.Color BorderColor = System.Drawing.Color.FromArgb(255, 0, 102, 142);

        /// <summary>
        /// Color used for title
        /// </summary>
        internal static System.Drawing.Color TitleColor = System.Drawing.Color.FromArgb(255, 0, 54, 76);

        /// <summary>
        /// Constant used for large border
        /// </summary>
        internal static int BORDER_LARGE = 5;

        /// <summary>
        /// Constant used for thin border
        /// </summary>
        internal static int BORDER_SMALL = 3;

        /// <summary>
        /// Constant used for title font
        /// </summary>
        internal static System.Drawing.Font FontTitle = new System.Drawing.Font("Verdana", 10, System.Drawing.FontStyle.Bold);

        /// <summary>
        /// Constant used for vertical spacing
        /// </summary>
        internal static int VERTICAL_SPACE = 5;

        /// <summary>
        /// Constant used for vertical big spacing
        /// </summary>
        internal static int VERTICAL_BIG_SPACE = 10;

        /// <summary>
        /// Constant used for horizontal spacing
        /// </summary>
        internal static int HORIZONTAL_SPACE = 5;

        /// <summary>
        /// Constant used for horizontal big spacing
        /// </summary>
        internal static int HORIZONTAL_BIG_SPACE = 10;

        /// <summary>
        /// Constant used for OK color
        /// </summary>
        internal static System.Drawing.Color OK_COLOR = System.Drawing.Color.Green;

        /// <summary>
        /// Constant used for warning color
        /// </summary>
        internal static System.Drawing.Color WARNING_COLOR = System.Drawing.Color.FromArgb(255, 222, 143, 0);

        /// <summary>
        /// Constant used for error color
        /// </summary>
        internal static System.Drawing.Color ERROR_COLOR = System.Drawing.Color.FromArgb(255, 255, 61, 61);

        /// <summary>
        /// Constant used for the back color of a textbox/datetimepicker/combobox
        /// </summary>
        internal static System.Drawing.Color CELL_BACKCOLOR = System.Drawing.Color.White;

        /// <summary>
        /// Constant used for the back color of a button
        /// </summary>
        internal static System.Drawing.Color BUTTON_COLOR = System.Drawing.Color.FromArgb(255, 234, 239, 255);

        /// <summary>
        /// Color used for drowing the line in the GroupPanel
        /// </summary>
        internal static System.Drawing.Color PANEL_SEPARATOR_COLOR = System.Drawing.SystemColors.ControlDark;
    }
}
