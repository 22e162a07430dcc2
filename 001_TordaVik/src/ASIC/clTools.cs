/*
 * Provides shared, stateless text conversions for the ASIC test code through a single lazily
 * created instance. One method turns an answer status into a display string, and the other turns a
 * functionality into the short name that clTestFactory.GetFunctionalities lists. Both return
 * string.Empty for any value without a case.
 */
using System.Windows.Forms;

namespace TordaVik.ASIC
{
    /// <summary>
    /// Hold global tools, help methods
    /// </summary>
    public class clTools
    {
        #region Members
        /// <summary>
        /// Null until the first GetInstance call, then reused for the rest of the program.
        /// </summary>
        private static clTools _uniqueInstance;
        #endregion

        #region Constructor
        private clTools()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Singleton
        /// </summary>
        public static clTools GetInstance()
        {
            // Created on the first call only; later calls return the same instance.
            if (_uniqueInstance == null)
                _uniqueInstance = new clTools();

            return _uniqueInstance;
        }

        /// <summary>
        /// Returns status result
        /// </summary>
        public string ConvertAnswerStatusToString(ANSWER_STATUS pStatus)
        {
            // Seven statuses have texts. Note that the bad-configuration status reads "ASIC
            // Configuration Error" rather than following the "Bad ..." pattern of the two before
            // it.
            switch (pStatus)
            {
                case ANSWER_STATUS.ANSWER_STATUS_ACK:
                    return "Acknoledge";
                case ANSWER_STATUS.ANSWER_STATUS_TEST_KO:
                    return "Test KO";
                case ANSWER_STATUS.ANSWER_STATUS_TEST_OK:
                    return "Test OK";
                case ANSWER_STATUS.ANSWER_STATUS_TIMEOUT:
                    return "TimeOut";
                case ANSWER_STATUS.ANSWER_STATUS_ERROR_BAD_FUNCTIONALITY:
                    return "Bad Functionality";
                case ANSWER_STATUS.ANSWER_STATUS_ERROR_BAD_TEST:
                    return "Bad Test";
                case ANSWER_STATUS.ANSWER_STATUS_ERROR_BAD_CONFIGURATION:
                    return "ASIC Configuration Error";
            }

            // Reached for any status without a case, so a new status shows as a blank text rather
            // than raising an error.
            return string.Empty;
        }

        /// <summary>
        /// Returns status result
        /// </summary>
        public string ConvertTestIDToString(COMMAND_FUNCTIONALITY pFunctionality)
        {
            // Fifteen functionalities have short names, including TIMERS, which clTestFactory
            // lists even though it offers no tests.
            switch (pFunctionality)
            {
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_EEPROM:
                    return "EEPROM";
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_SRAM:
                    return "SRAM";
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_PREG:
                    return "PREG";
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_TIMER1S:
                    return "TIMER 1S";
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_CIF:
                    return "CIF";
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_TIMERS:
                    return "TIMERS";
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M1:
                    return "I2C M1";
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M2:
                    return "I2C M2";
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_SPI:
                    return "SPI";
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_UART:
                    return "UART";
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_ADC:
                    return "ADC";
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_GPIO:
                    return "GPIO";
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_CREG:
                    return "CREG";
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_POWER:
                    return "POWER";
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_ABORT:
                    return "ABORT";
            }

            // An unmapped functionality yields an empty string. GetFunctionalities still adds it,
            // so it appears as a blank entry unless it falls among the two entries removed from
            // the end.
            return string.Empty;
        }
        #endregion
    }
}
