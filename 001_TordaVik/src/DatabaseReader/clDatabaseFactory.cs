/*
 * Hands out the database objects for the three record kinds from a single lazily created instance.
 * Each call builds a new, empty database. The well and PLC log databases get a trailer signature
 * and so frame every record with a block trailer, while the calibration database gets an empty one
 * and stores its records back to back.
 */
using TordaVik.DatabaseReader.Calibration;
using TordaVik.DatabaseReader.Well;
using TordaVik.DatabaseReader.PlcLog;

namespace TordaVik.DatabaseReader
{
    public class clDatabaseFactory
    {
        private static clDatabaseFactory _uniqueInstance;

        #region === constructor ===

        private clDatabaseFactory()
        {

        }

        public static clDatabaseFactory GetInstance()
        {
            if (_uniqueInstance == null)
                _uniqueInstance = new clDatabaseFactory();

            return _uniqueInstance;
        }

        #endregion

        public clDatabase<clCalDbRecord> GetCalibrationDatabase()
        {
            return new clDatabase<clCalDbRecord>(string.Empty);
        }

        public clDatabase<clwellDbRecord> GetWellDatabase()
        {
            return new clDatabase<clwellDbRecord>("WELL0");
        }

        public clDatabase<clPlcLogDbRecord> GetPlcLogDatabase()
        {
            return new clDatabase<clPlcLogDbRecord>("PlcLog0");
        }

    }
}
