/*
 * Exposes one shared clBatteryDataFile through a lazily created singleton: GetInstance builds the
 * reader on first use and every method forwards to the loaded file. Initialize must be called with
 * the directory holding battery.dat and Battery.ini before the getters return data; until then the
 * lists are empty and GetBattery returns null.
 */
using System.Collections;

namespace TordaVik.BatteryDataFileReader
{
    public class clBatteryDataFileReader
    {
        #region Constructeurs
        private clBatteryDataFileReader()
        {
            mBatteryDataFile = new clBatteryDataFile();
        }

        public static clBatteryDataFileReader GetInstance()
        {
            if (mUniqueInstance == null) {
                mUniqueInstance = new clBatteryDataFileReader();
            }
            return mUniqueInstance;
        }
        #endregion

        #region Methodes Publiques
        public bool Initialize(string pApplicationPath)
        {
            //Lit le fichier a partir d'un path...
            return mBatteryDataFile.Load(pApplicationPath);
        }

        public clAbstractBattery GetBattery(string pBatteryName)
        {
            return mBatteryDataFile.GetBatteryFromName(pBatteryName);
        }

        public ArrayList GetBatteries()
        {
            return mBatteryDataFile.GetBatteries();
        }

        public ArrayList GetV4Batteries()
        {
            return mBatteryDataFile.GetV4Batteries();
        }

        public ArrayList GetV5Batteries()
        {
            return mBatteryDataFile.GetV5Batteries();
        }

        public byte GetBatteryType(string pBatteryName)
        {
            return mBatteryDataFile.GetBatteryType(pBatteryName);
        }        
        #endregion

        #region Membres
        private static clBatteryDataFileReader mUniqueInstance;
        
        /// <summary>
        /// Static, yet assigned in the private constructor, which runs once through GetInstance.
        /// </summary>
        private static clBatteryDataFile mBatteryDataFile;
        #endregion
    }
}
