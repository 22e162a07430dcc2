/*
 * Gives each command the PC can send to the gauge a byte code, taken from its TOOL_CMD
 * counterpart. An extension method turns a command into the byte to transmit. The PC-side names
 * need not match the TOOL_CMD ones; for example, PC_BURN_FLASH takes the code of CMD_RAZ_GTI.
 */
namespace TordaVik.GaugeCommunication
{
    #region enum : COMMAND
    /// <summary>
    /// Commands sent by the PC to the gauge; each takes its wire code from TOOL_CMD.
    /// </summary>
    internal enum COMMAND : byte
    {
        /// <summary>
        /// The code of each member is the value of the TOOL_CMD member it is assigned from, so
        /// changing that TOOL_CMD value changes what is sent for this command.
        /// </summary>
        PC_GET_TOOL_SPEC1 = TOOL_CMD.CMD_GETTOOL,
        PC_GET_EEPROM_BLOCK = TOOL_CMD.CMD_GETBLOCK,
        PC_BURN_BLOCK = TOOL_CMD.CMD_SETBLOCK,
        PC_BURN_FLASH = TOOL_CMD.CMD_RAZ_GTI,
        PC_SET_COMMUNICATION_BAUD_RATE = TOOL_CMD.CMD_BAUD,
        PC_SET_COM_MODE = TOOL_CMD.CMD_COMM_PRIORITY,
        PC_GET = TOOL_CMD.CMD_GET,
        PC_STOP_TOOL = TOOL_CMD.CMD_STOP,
        PC_GET_BATTERY_BLOCK = TOOL_CMD.CMD_GETBATTERY,
        PC_BURN_BATTERY_BLOCK = TOOL_CMD.CMD_SETBATTERY,
        PC_START_TOOL = TOOL_CMD.CMD_START,
        PC_GET_BLOCK = TOOL_CMD.CMD_READ_BLOCK_DATA,
        PC_REQUEST_BEEP = TOOL_CMD.CMD_SET_BEEP,
        PC_REQUEST_STATUS = TOOL_CMD.CMD_GET_STATUS,
        PC_GET_BLOCK_ERASE_TIME = TOOL_CMD.CMD_GET_RAZ_TIMEOUT,
        PC_SELECT_CHANNEL_COMMAND = TOOL_CMD.CMD_TOOLSELECTION,
        PC_READ_NAME_AND_SERIAL = TOOL_CMD.CMD_GETIDENTIFIERBLOCK,
        PC_WRITE_NAME_AND_SERIAL = TOOL_CMD.CMD_SETIDENTIFIERBLOCK,
        PC_PHYSICAL_READING = TOOL_CMD.CMD_GETPHYSICALREADING,
        PC_BURN_FLASH_WARMER = TOOL_CMD.CMD_WRITE_FLASH_WAMER,
        PC_ERASE_EEPROM = TOOL_CMD.CMD_RAZ_EEPROM,
        PC_SET_UPLOAD_STATE = TOOL_CMD.CMD_UPLOAD,
        PC_REAL_TIME_MEASURES = TOOL_CMD.CMD_REAL_TIME,
        PC_CHANGE_AUDIT_TIME = TOOL_CMD.CMD_CHANGE_SAMPLING,
        PC_SET_TIME = TOOL_CMD.CMD_SET_REAL_TIME_DATETIME,
        PC_RS232_SWITCH_SLOT = TOOL_CMD.CMD_SWITCH_RS232_SLOT,
        PC_BOOT_OK = TOOL_CMD.CMD_BOOT_OK,
        PC_SET_COMMUNICATION_REALTIME_BAUD_RATE = TOOL_CMD.CMD_BAUD_RATE_REAL_TIME,
        PC_OMAP_SPECIAL_CMD = TOOL_CMD.CMD_MATS_3G,
        PC_MODELCO_SPECIFIC = TOOL_CMD.CMD_TEST_MODE,
        PC_ERASE_SECTOR = TOOL_CMD.CMD_ERASE_SECTOR,
        PC_BURN_SECTOR = TOOL_CMD.CMD_WRITE_SECTOR,
        PC_GET_SECTOR = TOOL_CMD.CMD_READ_SECTOR,
        PC_GET_FLASH_WARMER_DATA = TOOL_CMD.CMD_GETFASTBLOCKXTA
    }
    #endregion

    /// <summary>
    /// Gives the byte sent on the wire for a COMMAND.
    /// </summary>
    internal static class clCommandExtension
    {
        /// <summary>
        /// Returns the command code.
        /// </summary>
        /// <param name="pCommand">the command</param>
        /// <returns>the byte to send</returns>
        internal static byte GetValue(this COMMAND pCommand)
        {
            // The cast returns the enum's underlying byte, which is exactly the assigned TOOL_CMD
            // code, with no lookup or check. A COMMAND cast from an undefined byte passes through
            // unchanged.
            return (byte)pCommand;
        }
    }
}
