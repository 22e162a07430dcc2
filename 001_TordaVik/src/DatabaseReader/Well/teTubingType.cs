using TordaVik.GaugeCommunication;
using TordaVik.Debugger;

namespace TordaVik.DatabaseReader.Well
{
    #region enum : teTubingType
    /**
	 * eTubingType definition
     * The different tubing type
	 */
    public enum teTubingType
    {
        /// <summary>
        /// Zero, so a default or zeroed value means no tubing type.
        /// </summary>
        eNone = 0x00,
        eTubing = 0x01,
        eCasing = 0x02,
    };
    #endregion
} /* End of namespace TordaVik.DatabaseReader.Well */
