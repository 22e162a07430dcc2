/*
 * Internal enum with three consecutive values, check, read and overwrite, numbered zero to two.
 */
using System;

using TordaVik.DatabaseReader.Well;

namespace TordaVik.GaugeStructure
{
    #region Enum eDefValFlag
	enum eDefValFlag
	{
		eDefValCheck = 0x00,
		eDefValRead = 0x01,
		eDefValOverwrite = 0x02,
	}
    #endregion
} /* End of namespace TordaVik.GaugeStructure */
