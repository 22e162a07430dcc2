/*
 * Builds the catalogue of ASIC tests offered for each hardware functionality. One lazily created
 * factory instance serves all callers. GetTest switches on the functionality and calls a private
 * builder, which creates brand-new test objects, each given a display name, its functionality and
 * a test number within that functionality. Where a test needs them, it also gets a Parameter
 * object for user choices and a Result object naming the reported values. GetFunctionalities
 * produces display names by running every enum value through clTools. The factory keeps no state
 * beyond its own instance reference.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TordaVik.ASIC
{
    /// <summary>
    /// TEST factory singleton
    /// </summary>
    public class clTestFactory
    {
        #region Members
        /// <summary>
        /// Null until the first GetInstance call, then holds the one factory for the rest of the
        /// program.
        /// </summary>
        private static clTestFactory _uniqueInstance;
        #endregion

        #region Constructor
        /// <summary>
        /// Private, so instances can only come from GetInstance.
        /// </summary>
        private clTestFactory()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// TEST factory singleton
        /// </summary>
        public static clTestFactory GetInstance()
        {
            // The first call creates the factory and every later call returns that same object.
            // Since the factory holds no per-test data, sharing it carries no test state between
            // callers.
            if (_uniqueInstance == null)
                _uniqueInstance = new clTestFactory();

            return _uniqueInstance;
        }

        /// <summary>
        /// Returns tests functionality
        /// </summary>
        public List<clASICTest> GetTest(COMMAND_FUNCTIONALITY pFunctionality)
        {
            // Every builder creates new lists and new Parameter and Result objects on each call.
            // Values a caller selects on one list therefore never show up in a list from a later
            // call.
            switch (pFunctionality)
            {
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_EEPROM:
                    return GetTestForEEPROM();
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_SRAM:
                    return GetTestForSRAM();
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_PREG:
                    return GetTestForPREG();
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_TIMER1S:
                    return GetTestForTIMER1S();
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_CIF:
                    return GetTestForCIF();
                // TIMERS has a display name in clTools, so it appears in GetFunctionalities, but
                // it has no builder and always yields an empty list.
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_TIMERS:
                    return new List<clASICTest>();
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M1:
                    return GetTestForI2CM1();
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M2:
                    return GetTestForI2CM2();
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_SPI:
                    return GetTestForSPI();
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_UART:
                    return GetTestForUART();
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_ADC:
                    return GetTestForADC();
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_GPIO:
                    return GetTestForGPIO();
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_CREG:
                    return GetTestForCREG();
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_POWER:
                    return GetTestForPOWER();
                case COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_ABORT:
                    return GetTestForABORT();
                // Any value without a case, such as a value added to the enum later, gets an empty
                // list rather than an exception.
                default:
                    return new List<clASICTest>();
            }
        }

        /// <summary>
        /// Returns functionalities available
        /// </summary>
        public List<string> GetFunctionalities()
        {
            // Built fresh on each call, so the caller may modify the returned list freely.
            List<string> lNames = new List<string>();

            // Enum.GetValues returns the values sorted by their underlying numbers. The names
            // therefore come out in the enum's numeric order, not in the order of the switch cases
            // above.
            foreach (COMMAND_FUNCTIONALITY lFunct in Enum.GetValues(typeof(COMMAND_FUNCTIONALITY)))
            {
                // A value that ConvertTestIDToString has no case for comes back as an empty string
                // but still takes its slot in the list.
                lNames.Add(clTools.GetInstance().ConvertTestIDToString(lFunct));
            }

            // This drops the last two enum values, ABORT and SWID (the standard commands), while
            // they stay declared last; adding a value after them would hide that one instead.
            lNames.RemoveRange(lNames.Count - 2, 2);//Remove Abort and Software ID : not display to the List of testingFunction
            return lNames;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns tests functionality for EEPROM
        /// </summary>
        private List<clASICTest> GetTestForEEPROM()
        {
            List<clASICTest> lTNT = new List<clASICTest>();	// Creation d une liste de test test
            clASICTest lTtest;								// creation d un test

            lTtest = new clASICTest();						// Instancie le test
            lTtest.Name = "Writting Protection Test";		// Initialisation du nom
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_EEPROM));// Init numero de fonctionalité
            // Test numbers are set per functionality, so the numbers 0, 1 and 2 used here recur
            // under other functionalities. A number alone does not identify a test.
            lTtest.SetTestNumber(0);						// initialisation le numero de test
            lTNT.Add(lTtest);								// Ajoute le test

            lTtest = new clASICTest();
            lTtest.Name = "EEPROM Writting Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_EEPROM));
            lTtest.SetTestNumber(1);
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "EEPROM Reading Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_EEPROM));
            lTtest.SetTestNumber(2);
            lTNT.Add(lTtest);

            return lTNT;
        }

        /// <summary>
        /// Returns tests functionality for SRAM
        /// </summary>
        private List<clASICTest> GetTestForSRAM()
        {
            // SRAM offers a single test, number 0, with neither a Parameter nor a Result.
            List<clASICTest> lTNT = new List<clASICTest>();
            clASICTest lTtest;

            lTtest = new clASICTest();
            lTtest.Name = "RAM Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_SRAM));
            lTtest.SetTestNumber(0);
            lTNT.Add(lTtest);

            return lTNT;
        }

        /// <summary>
        /// Returns tests functionality for PREG
        /// </summary>
        private List<clASICTest> GetTestForPREG()
        {
            List<clASICTest> lTNT = new List<clASICTest>();
            clASICTest lTtest;

            // PREG holds eleven tests, numbered 0 to 10 in list order. Tests 1, 6, 7 and 9 carry a
            // Parameter, tests 3 and 4 carry a Result, and the rest carry neither.
            lTtest = new clASICTest();
            lTtest.Name = "Copy EEPROM/PREG Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_PREG));
            lTtest.SetTestNumber(0);
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Reset Command Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_PREG));
            lTtest.SetTestNumber(1);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterPREG_Reset();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Reset SW Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_PREG));
            lTtest.SetTestNumber(2);
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Reset Source Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_PREG));
            lTtest.SetTestNumber(3);
            // A Result object here names the values the test reports, while tests without one
            // report no named values.
            lTtest.Result = new Parameters.clResultPREG_ResetSource();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Read ASIC Configuration Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_PREG));
            lTtest.SetTestNumber(4);
            // Test 4 reads the configuration through a Result, while test 7 below changes it
            // through a Parameter. The two use separate types.
            lTtest.Result = new Parameters.clResultPREG_ConfigASIC();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Non Volatile Memory Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_PREG));
            lTtest.SetTestNumber(5);
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "SWD wake-up configuration";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_PREG));
            lTtest.SetTestNumber(6);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterPREG_SWD();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "ASIC Configuration Modification Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_PREG));
            lTtest.SetTestNumber(7);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterPREG_ConfigASIC();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Peripheric Clock Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_PREG));
            lTtest.SetTestNumber(8);
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Commande sortie NRST";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_PREG));
            lTtest.SetTestNumber(9);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterPREG_NRST();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Peripheral Reset Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_PREG));
            lTtest.SetTestNumber(10);
            lTNT.Add(lTtest);

            return lTNT;
        }

        /// <summary>
        /// Returns tests functionality for TIMER1S
        /// </summary>
        private List<clASICTest> GetTestForTIMER1S()
        {
            List<clASICTest> lTNT = new List<clASICTest>();
            clASICTest lTtest;

            // Three TIMER1S tests, 0 to 2. Only test 1, the startup test, takes a Parameter.
            lTtest = new clASICTest();
            lTtest.Name = "Interruption Timer 1s Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_TIMER1S));
            lTtest.SetTestNumber(0);
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Startup Timer 1s Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_TIMER1S));
            lTtest.SetTestNumber(1);
            lTtest.Parameter = new Parameters.clParameterTIMER1S_Startup();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Wakeup Timer 1s Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_TIMER1S));
            lTtest.SetTestNumber(2);
            lTNT.Add(lTtest);

            return lTNT;
        }

        /// <summary>
        /// Returns tests functionality for CIF
        /// </summary>
        private List<clASICTest> GetTestForCIF()
        {
            List<clASICTest> lTNT = new List<clASICTest>();
            clASICTest lTtest;

            // The CIF tests run from 0 to 4. Test 0 only reports a result, and tests 2 to 4 carry
            // neither object.
            lTtest = new clASICTest();
            lTtest.Name = "Oscillator/mixer Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_CIF));
            lTtest.SetTestNumber(0);
            lTtest.Result = new Parameters.clResultCIF_Mixer();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "CIF Measure Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_CIF));
            lTtest.SetTestNumber(1);
            // Test 1 is the only CIF test with both a Parameter and a Result. Its result type
            // names two values, Pressure and Temperature.
            lTtest.Parameter = new Parameters.clParameterCIF_Measure();
            lTtest.Result = new Parameters.clResultCIF_Measure();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "CIF Interruption Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_CIF));
            lTtest.SetTestNumber(2);
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "CIF Power Supply Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_CIF));
            lTtest.SetTestNumber(3);
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "CIF Wake up Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_CIF));
            lTtest.SetTestNumber(4);
            lTNT.Add(lTtest);

            return lTNT;
        }

        /// <summary>
        /// Returns tests functionality for I2CM1
        /// </summary>
        private List<clASICTest> GetTestForI2CM1()
        {
            List<clASICTest> lTNT = new List<clASICTest>();
            clASICTest lTtest;

            // Both I2C M1 tests take a Parameter and neither reports a Result.
            lTtest = new clASICTest();
            lTtest.Name = "I2C Configuration Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M1));
            lTtest.SetTestNumber(0);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterI2C_Configuration();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "I2C Memory Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M1));
            lTtest.SetTestNumber(1);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterI2C_Memory();
            lTNT.Add(lTtest);

            return lTNT;
        }

        /// <summary>
        /// Returns tests functionality for I2CM2
        /// </summary>
        private List<clASICTest> GetTestForI2CM2()
        {
            List<clASICTest> lTNT = new List<clASICTest>();
            clASICTest lTtest;

            // The display name matches the I2C M1 configuration test, but this test uses its own
            // I2CM2 parameter type and the I2C_M2 functionality. Only the functionality tells the
            // two apart.
            lTtest = new clASICTest();
            lTtest.Name = "I2C Configuration Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M2));
            lTtest.SetTestNumber(0);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterI2CM2_Configuration();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Numeric Sensor Measure Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M2));
            lTtest.SetTestNumber(1);
            lTtest.Result = new Parameters.clResultI2CM2_Measure();
            lTNT.Add(lTtest);

            // The two EEPROM erase and write tests, numbers 2 and 3, both use the write-protect
            // parameter type, yet each receives its own instance.
            lTtest = new clASICTest();
            lTtest.Name = "Numeric Sensor EEPROM ERASE Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M2));
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterI2CM2_WriteProtect();
            lTtest.SetTestNumber(2);
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Numeric Sensor EEPROM Write Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M2));
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterI2CM2_WriteProtect();
            lTtest.SetTestNumber(3);
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Numeric Sensor EEPROM Read Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M2));
            lTtest.SetTestNumber(4);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterI2CM2_EEPROM_Sensor();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Chip ID Read Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M2));
            lTtest.SetTestNumber(5);
            // Tests 5 and 6 only report values, a chip ID and the C/S register respectively, and
            // take no Parameter.
            lTtest.Result = new Parameters.clResultI2CM2_ID();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Read C/S Register Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M2));
            lTtest.SetTestNumber(6);
            lTtest.Result = new Parameters.clResultI2CM2_Register_CS();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Write C/S Register Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M2));
            lTtest.SetTestNumber(7);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterI2CM2_CSRegister();
            lTNT.Add(lTtest);

            // Test 8 combines the C/S register parameter type of test 7 with the measure result
            // type of test 1.
            lTtest = new clASICTest();
            lTtest.Name = "Test counters enable";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_I2C_M2));
            lTtest.SetTestNumber(8);
            lTtest.Parameter = new Parameters.clParameterI2CM2_CSRegister();
            lTtest.Result = new Parameters.clResultI2CM2_Measure();
            lTNT.Add(lTtest);

            return lTNT;
        }

        /// <summary>
        /// Returns tests functionality for SPI
        /// </summary>
        private List<clASICTest> GetTestForSPI()
        {
            List<clASICTest> lTNT = new List<clASICTest>();
            clASICTest lTtest;

            // All four SPI tests take a Parameter and none reports a Result.
            lTtest = new clASICTest();
            lTtest.Name = "SPI Configuration Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_SPI));
            lTtest.SetTestNumber(0);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterSPI_Configuration();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "SPI Memory Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_SPI));
            lTtest.SetTestNumber(1);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterSPI_MemoryTest();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "SPI Desactivation Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_SPI));
            lTtest.SetTestNumber(2);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterSPI_Desactivation();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "SPI Memory Reset Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_SPI));
            // This fourth entry carries test number 5, so the SPI numbers are 0, 1, 2 and 5. Its
            // list position, 3, differs from its number.
            lTtest.SetTestNumber(5);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterSPI_MemoryReset();
            lTNT.Add(lTtest);

            return lTNT;
        }

        /// <summary>
        /// Returns tests functionality for UART
        /// </summary>
        private List<clASICTest> GetTestForUART()
        {
            List<clASICTest> lTNT = new List<clASICTest>();
            clASICTest lTtest;

            // Four UART tests, 0 to 3. The first two take a Parameter and the last two take
            // nothing.
            lTtest = new clASICTest();
            lTtest.Name = "UART Configuration Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_UART));
            lTtest.SetTestNumber(0);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterUART_ConfigurationTest();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "UART Wakeup Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_UART));
            lTtest.SetTestNumber(1);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterUART_WakeupTest();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "UART Wakeup Command Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_UART));
            lTtest.SetTestNumber(2);
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "UART Communication Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_UART));
            lTtest.SetTestNumber(3);
            lTNT.Add(lTtest);

            return lTNT;
        }

        /// <summary>
        /// Returns tests functionality for ADC
        /// </summary>
        private List<clASICTest> GetTestForADC()
        {
            List<clASICTest> lTNT = new List<clASICTest>();
            clASICTest lTtest;

            // Tests 0 and 1 both use the four-setting ADC measure parameter: gain, input, Ibias
            // and sensor. They differ only in the result. Test 0 reports a value named ADC_DATA,
            // and test 1 reports one named "Conversion Time (µs)".
            lTtest = new clASICTest();
            lTtest.Name = "ADC Measure Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_ADC));
            lTtest.SetTestNumber(0);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterADC_MeasureTest();
            lTtest.Result = new Parameters.clResultADC_Measure();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "ADC conversion time Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_ADC));
            lTtest.SetTestNumber(1);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterADC_MeasureTest();
            //Setting result
            lTtest.Result = new Parameters.clResultADC_ConversionTime();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "DEM Activation/Desactivation";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_ADC));
            lTtest.SetTestNumber(2);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterADC_DEMTest();
            lTNT.Add(lTtest);

            return lTNT;
        }

        /// <summary>
        /// Returns tests functionality for GPIO
        /// </summary>
        private List<clASICTest> GetTestForGPIO()
        {
            List<clASICTest> lTNT = new List<clASICTest>();
            clASICTest lTtest;

            // Five GPIO tests, 0 to 4. Test 2 only reports a read state, and every other test
            // takes its own parameter type.
            lTtest = new clASICTest();
            lTtest.Name = "GPIO Configuration Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_GPIO));
            lTtest.SetTestNumber(0);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterGPIO_ConfigurationTest();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "GPIO Output Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_GPIO));
            lTtest.SetTestNumber(1);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterGPIO_StateChangeTest();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "GPIO Read Input Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_GPIO));
            lTtest.SetTestNumber(2);
            lTtest.Result = new Parameters.clResultGPIO_ReadState();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "GPIO Interrupt Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_GPIO));
            lTtest.SetTestNumber(3);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterGPIO_InterruptTest();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "GPIO Repeat Input Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_GPIO));
            lTtest.SetTestNumber(4);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterGPIO_InputOutputTest();
            lTNT.Add(lTtest);

            return lTNT;
        }

        /// <summary>
        /// Returns tests functionality for CREG
        /// </summary>
        private List<clASICTest> GetTestForCREG()
        {
            List<clASICTest> lTNT = new List<clASICTest>();
            clASICTest lTtest;

            // CREG has one test, number 0, which only reports a result.
            lTtest = new clASICTest();
            lTtest.Name = "lecture ASIC chip ID";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_CREG));
            lTtest.SetTestNumber(0);
            //Setting result
            lTtest.Result = new Parameters.clResultCREGLectureASICChipID();
            lTNT.Add(lTtest);

            return lTNT;
        }

        /// <summary>
        /// Returns tests functionality for Power Manager
        /// </summary>
        private List<clASICTest> GetTestForPOWER()
        {
            List<clASICTest> lTNT = new List<clASICTest>();
            clASICTest lTtest;

            // The POWER tests run from 0 to 5. Tests 0 to 3 each take their own command parameter
            // type, test 4 writes a configuration through a Parameter, and test 5 reads it back
            // through a Result.
            lTtest = new clASICTest();
            lTtest.Name = "XTAL_SUPPLY Command Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_POWER));
            lTtest.SetTestNumber(0);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterPower_XTAL_SUPPLYTest();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "VCCOUT2 Command Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_POWER));
            lTtest.SetTestNumber(1);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterPower_VCCOUT2Test();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "XTAL_SUPPLY GPIO Command Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_POWER));
            lTtest.SetTestNumber(2);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterPower_GPIO_XTAL_SUPPLYTest();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "VCCOUT2 GPIO Command Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_POWER));
            lTtest.SetTestNumber(3);
            //Setting argument
            lTtest.Parameter = new Parameters.clParameterPower_GPIO_VCCOUT2Test();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Write Power Configuration Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_POWER));
            lTtest.SetTestNumber(4);
            lTtest.Parameter = new Parameters.clParameterPower_ConfigurationTest();
            lTNT.Add(lTtest);

            lTtest = new clASICTest();
            lTtest.Name = "Read Power Configuration Test";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_POWER));
            lTtest.SetTestNumber(5);
            lTtest.Result = new Parameters.clResultPowerReadConfiguration();

            lTNT.Add(lTtest);

            return lTNT;
        }

        /// <summary>
        /// Returns tests functionality for Job Manager
        /// </summary>
        private List<clASICTest> GetTestForABORT()
        {
            List<clASICTest> lTNT = new List<clASICTest>();
            clASICTest lTtest;

            // One test, number 0, with no Parameter or Result. GetTest serves it for ABORT even
            // though that name is dropped from the display list.
            lTtest = new clASICTest();
            lTtest.Name = "Abort";
            lTtest.SetFunctionality((COMMAND_FUNCTIONALITY.COMMAND_FUNCTIONALITY_ABORT));
            lTtest.SetTestNumber(0);
            lTNT.Add(lTtest);

            return lTNT;
        }
        #endregion
    }
}
