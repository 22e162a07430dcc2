/*
 * Lists the error kinds for gauge structures, numbered consecutively from zero, where zero means
 * no error.
 */
using System;

namespace TordaVik.GaugeStructure
{
    #region Enum ERROR_TYPE
	public enum ERROR_TYPE
	{
		ERROR_TYPE_NO_ERROR = 0x00,
		ERROR_TYPE_REDUNDANCY_DISABLED = 0x01,
		ERROR_TYPE_UNKNOWN = 0x02,
		ERROR_TYPE_FILE_MISSING = 0x03,
		ERROR_TYPE_INVALID_FILE = 0x04,
        ERROR_TYPE_UNKNOWN_TOOL = 0x05,
	}
    #endregion
} /* End of namespace TordaVik.GaugeStructure */
