/*
 * Defines two code sets for the ASIC target, one for answer statuses and one for functionality
 * selectors. Every value fits in a single byte, but both enums keep the default int backing.
 */
using TordaVik.GaugeCommunication;
namespace TordaVik.ASIC
{
    #region Enums
    public enum ANSWER_STATUS
    {
        ANSWER_STATUS_ACK = 0,
        // COMMON ERRORS
        ANSWER_STATUS_TEST_KO = 0x55,
        /// <summary>
        /// The test results 0x55 (01010101) and 0xAA (10101010) are bitwise complements, so they
        /// differ in all eight bits.
        /// </summary>
        ANSWER_STATUS_TEST_OK = 0xAA,
        ANSWER_STATUS_TIMEOUT = 0xBB,
        // DEBUG ERRORS
        ANSWER_STATUS_ERROR_BAD_FUNCTIONALITY = 0xF0,
        ANSWER_STATUS_ERROR_BAD_TEST = 0xF1,
        ANSWER_STATUS_ERROR_BAD_CONFIGURATION = 0xF2,
    };
    #endregion

    #region Enums
    public enum COMMAND_FUNCTIONALITY
    {
        /// <summary>
        /// The sixteen selectors run without gaps from 0xA0 to 0xAF, so the low four bits index the
        /// functionality.
        /// </summary>
        COMMAND_FUNCTIONALITY_EEPROM                = 0xA0,
        COMMAND_FUNCTIONALITY_SRAM                  = 0xA1,
        COMMAND_FUNCTIONALITY_PREG                  = 0xA2,
        COMMAND_FUNCTIONALITY_TIMER1S               = 0xA3,
        COMMAND_FUNCTIONALITY_CIF                   = 0xA4,
        COMMAND_FUNCTIONALITY_TIMERS                = 0xA5,
        COMMAND_FUNCTIONALITY_I2C_M1                = 0xA6,
        COMMAND_FUNCTIONALITY_I2C_M2                = 0xA7,
        COMMAND_FUNCTIONALITY_SPI                   = 0xA8,
        COMMAND_FUNCTIONALITY_UART                  = 0xA9,
        COMMAND_FUNCTIONALITY_ADC                   = 0xAA,
        COMMAND_FUNCTIONALITY_GPIO                  = 0xAB,
        COMMAND_FUNCTIONALITY_CREG                  = 0xAC,
        COMMAND_FUNCTIONALITY_POWER                 = 0xAD,
        COMMAND_FUNCTIONALITY_ABORT                 = 0xAE,
        COMMAND_FUNCTIONALITY_SWID                  = 0xAF,
	};
    #endregion
} /* End of namespace TordaVik.ASIC */
