using MetroTrack.Data;

namespace MetroTrack.Model
{
    /// <summary>
    /// Object containing the records pushed by metrowin
    /// </summary>
    public class clRecord
    {
        #region Properties

        internal clJobRecord JobRecord { get; set; }

        internal clToolRecord ToolRecord { get; set; }

        #endregion Properties
    }
}
