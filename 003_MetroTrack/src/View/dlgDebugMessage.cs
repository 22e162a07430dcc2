using TordaVik.Managers;
using TordaVik.Utils;

namespace MetroTrack.View
{
    /// <summary>
    /// Window opened when maintenance mode turns on the extended log: the library's log window,
    /// under MetroTrack's title.
    /// </summary>
    public class dlgDebugMessage : dlgLog
    {
        #region Constructor
        public dlgDebugMessage()
        {
            Text = clLanguageManager.GetInstance().GetString("DLG_DEBUG_MESSAGE_TEXT");
        }
        #endregion
    }
}
