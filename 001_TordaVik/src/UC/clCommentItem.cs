using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace TordaVik.UC
{
    /// <summary>
    /// Class with the element to create a custom comment panel.
    /// </summary>
    internal class clCommentItem
    {
        #region Attributes
        /// <summary>
        /// Stored comments take the form "&lt;date&gt;|*|&lt;comment&gt;". The separator is looked
        /// up at its first occurrence, so the comment text itself may contain it.
        /// </summary>
        const string COMMENT_SEPARATOR = "|*|";
        private string _dtateTimeFormat;
        #endregion
        #region Properties
        /// <summary>
        /// Properties for DateTimeStamp.
        /// </summary>
        internal DateTime DateTimeStamp { get; set; }
        /// <summary>
        /// Properties for Comment.
        /// </summary>
        internal string Comment { get; set; }
        #endregion
        #region Constructor & Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="pDateTimeFormat"></param>
        internal clCommentItem(string pDateTimeFormat)
        {
            _dtateTimeFormat = pDateTimeFormat;
            DateTimeStamp = DateTime.Now;
            Comment = string.Empty;
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Methode to fill the comment item object from a string.
        /// </summary>
        /// <param name="pItem"></param>
        internal void ConvertFromString(string pItem)
        {
            int index = pItem.IndexOf(COMMENT_SEPARATOR);
            // A string without the separator gives index −1, and Substring then throws.
            string date = pItem.Substring(0, index);
            Comment = pItem.Substring(index + COMMENT_SEPARATOR.Length, pItem.Length - index - COMMENT_SEPARATOR.Length);
            // The date is parsed with the current culture, so the format given to the constructor
            // must round-trip through DateTime.Parse on the same machine.
            DateTimeStamp = DateTime.Parse(date);
        }

        /// <summary>
        /// Methode to create the string.
        /// </summary>
        /// <returns></returns>
        internal string ConvertToString()
        {
            // The timestamp is written in the format given to the constructor. Precision that the
            // format drops is lost when the string is read back.
            return DateTimeStamp.ToString(_dtateTimeFormat) + COMMENT_SEPARATOR + Comment;
        }
        #endregion
    }
}
