/*
 * Loads battery definitions from one directory: battery types come from Battery.ini, then battery
 * blocks come from battery.dat and are turned into versioned battery objects. Load must run
 * LoadBatteryTypes before LoadFile, because ParseBatteryBlock looks up mBatteryTypes both to
 * choose a format and to set each battery's MaxTemperature. battery.dat is read as a run of
 * blocks, each a 5-byte marker, a 4-character length, a 13-byte name and the block bytes. The
 * public getters then search or filter mBatteries, which also holds the two fixed QMR batteries
 * appended after the file.
 */
using System;
using System.Text;
using System.Collections;
using System.IO;
using TordaVik.Utils;

namespace TordaVik.BatteryDataFileReader
{
    class clBatteryDataFile
    {
        #region Constructeurs
        public clBatteryDataFile()
        {
            mBatteries = new ArrayList();
            mBatteryTypes = new ArrayList();
        }
        #endregion

        #region Methodes Publiques
        /// <summary>
        /// Returns false if battery.dat is missing, if Battery.ini is missing or fails to parse, or
        /// if LoadFile fails; batteries added before a failure stay in mBatteries. Nothing here
        /// clears the lists, so a second call appends to what the first one loaded.
        /// </summary>
        public bool Load(string pPath)
        {
            mFileFullPath = Path.Combine(pPath, BATTERY_DATA_FILENAME);
            if (!File.Exists(mFileFullPath)) {
                mFileFullPath = string.Empty;
                return false;
            }
            //Charge les donnees de types de batteries
            if (!LoadBatteryTypes(pPath)) return false;

            if (!LoadFile(mFileFullPath)) return false;
            return true;
        }

        /// <summary>
        /// Linear search with an exact, case-sensitive string comparison; returns the first battery
        /// with that name or null when none matches.
        /// </summary>
        public clAbstractBattery GetBatteryFromName(string pName)
        {
            foreach (clAbstractBattery lBattery in mBatteries)
            {
                if (lBattery.Name == pName) return lBattery;
            }
            return null;
        }

        /// <summary>
        /// Returns the internal list itself, so changes made by a caller are seen by every later
        /// call.
        /// </summary>
        public ArrayList GetBatteries()
        {
            return mBatteries;
        }

        /// <summary>
        /// Builds a new list on each call holding only batteries whose runtime type is clBatteryV4
        /// or derives from it.
        /// </summary>
        public ArrayList GetV4Batteries()
        {
            ArrayList lBatteries = new ArrayList();
            foreach (clAbstractBattery lBattery in mBatteries)
            {
                if (lBattery is TordaVik.BatteryDataFileReader.Batteries.clBatteryV4)
                    lBatteries.Add(lBattery);
            }

            return lBatteries;
        }

        public ArrayList GetV5Batteries()
        {
            ArrayList lBatteries = new ArrayList();
            foreach (clAbstractBattery lBattery in mBatteries)
            {
                if (lBattery is TordaVik.BatteryDataFileReader.Batteries.clBatteryV5)
                    lBatteries.Add(lBattery);
            }
            return lBatteries;
        }

        /// <summary>
        /// Precondition: Battery.ini must hold a type whose name starts with the trimmed battery
        /// name, since the type found is used directly and its Format is narrowed to a byte.
        /// </summary>
        public byte GetBatteryType(string pBatteryName)
        {
            clBatteryType lType = GetTypeFromName(pBatteryName);
            return (byte)lType.Format;
        }
        #endregion

        #region Methodes Privees
        private bool LoadFile(string pFileFullPath)
        {
            // Marker that must open every battery block; it is compared byte by byte with the
            // first five bytes read for each block.
            byte[] lBatteryID = { 0x42, 0x61, 0x74, 0x49, 0x44 };

            if (!File.Exists(pFileFullPath)) return false;
            FileStream lFile = new FileStream(pFileFullPath, FileMode.Open, FileAccess.Read);
            BinaryReader lFileReader = new BinaryReader(lFile);

            byte[] lBytes;
            int lLength;
            bool lRes = true;
            try
            {
                // ReadBytes returns an empty array only at end of file, which ends the loop; a
                // trailing read of one to four bytes fails the comparison instead.
                while((lBytes = lFileReader.ReadBytes(lBatteryID.Length)).Length != 0) {
                    if (!clArray.IsArrayEqualsByVal<byte>(lBytes, lBatteryID))
                    {
                        // Breaking out still reaches the two QMR additions below, so LoadFile
                        // returns false with the earlier batteries and both QMR entries already in
                        // the list.
                        lRes = false;
                        break;
                    }

                    //Lecture du nombre de bytes pour la description de la batterie
                    lBytes = lFileReader.ReadBytes(4);
                    string lBatteryGroupLength = Encoding.ASCII.GetString(lBytes);
                    int lConversionResult;
                    // The block length is stored as four ASCII characters, which HexStringToUShort
                    // converts to a number.
                    lLength = clByteConversion.HexStringToUShort(lBatteryGroupLength, out lConversionResult);

                    // A zero length skips both the name and the block, so the next marker is
                    // expected right after the length field.
                    if (lLength != 0)
                    {
                        lBytes = lFileReader.ReadBytes(13);
                        // Code page 28591 maps each of the 13 name bytes to one character, so the
                        // name string is always 13 characters long; GetTypeFromName trims it
                        // before matching.
                        Encoding lEncoder = System.Text.Encoding.GetEncoding(28591);
                        string lBatteryName = lEncoder.GetString(lBytes);
                        mBatteries.Add(ParseBatteryBlock(lBatteryName, lFileReader.ReadBytes(lLength)));
                    }
                }

                //Utilisation temporaire de battreries V5 - table LUTS hard qui peuvent etre utilisées par Caliper -
                mBatteries.Add(new TordaVik.BatteryDataFileReader.Batteries.clBatteryQMR150());
                mBatteries.Add(new TordaVik.BatteryDataFileReader.Batteries.clBatteryQMR200());
                
            }
            catch
            {
                // Any read, parse or lookup exception makes LoadFile return false; the finally
                // block closes the reader and the stream either way.
                lRes = false;
            }
            finally
            {
                if (lFileReader != null) lFileReader.Close();
                if (lFile != null) lFile.Close();
            }

            return lRes;
        }

        //Permet de determiner le bon batterV5
        private clAbstractBattery ParseBatteryBlock(string pBatteryName, byte[] pBatteryBlock){
            clAbstractBattery lBattery;
            int lBatteryFormat = 0;
            //Si ca fini par 0 c'est deja le numero de format en hex
            if (pBatteryBlock[0] == 0){
                lBatteryFormat = (mBatteryTypes[pBatteryBlock[2] - 1] as clBatteryType).Format;
            } else {
                //Dans le cas des anciennes version il faut identifier le bon en se basant sur le display
                byte[] display = new byte[3];
                Array.Copy(pBatteryBlock, 0, display, 0, 3);
                // GetBatteryFormatFromDisplay returns 0 when no display matches, and the default
                // case below turns 0 into a clBatteryV5.
                lBatteryFormat = GetBatteryFormatFromDisplay(display);
            }
                #region switch
                switch (lBatteryFormat) {
                    case 1:
                        lBattery = new TordaVik.BatteryDataFileReader.Batteries.clBatteryV1();
                        break;
                    case 2:
                        lBattery = new TordaVik.BatteryDataFileReader.Batteries.clBatteryV2();
                        break;
                    case 3:
                        lBattery = new TordaVik.BatteryDataFileReader.Batteries.clBatteryV3();
                        break;
                    case 4:
                        lBattery = new TordaVik.BatteryDataFileReader.Batteries.clBatteryV4();
                        break;
                    case 5:
                        lBattery = new TordaVik.BatteryDataFileReader.Batteries.clBatteryV5();
                        break;
                    default:
                        lBattery = new TordaVik.BatteryDataFileReader.Batteries.clBatteryV5();
                        break;
                }
                #endregion
                //Affecte la temperature maximale a la batterie
                clBatteryType lType = GetTypeFromName(pBatteryName);
                // Without a matching type the battery keeps whatever MaxTemperature its
                // constructor set.
                if (lType != null) lBattery.MaxTemperature = lType.MaxTemperature;

            if (lBattery != null) lBattery.SetData(pBatteryName, pBatteryBlock);

            return lBattery;
        }

        private clBatteryType GetTypeFromName(string pName)
        {
            foreach (Object lObj in mBatteryTypes) {
                // Prefix match on the type name: battery name "AB" matches a type named "ABC", and
                // the first match in Battery.ini order wins.
                if ((lObj as clBatteryType).Name.IndexOf(pName.Trim()) == 0) return (lObj as clBatteryType);
            }
            return null;
        }

        /// <summary>
        /// Reads Count from the BatteryTypeDatabase section, then sections Batterty-1 to
        /// Batterty-Count, adding one clBatteryType per section in that order, which is the order
        /// the 1-based index in ParseBatteryBlock refers to. A count of 0 loads no types and
        /// returns true; a missing file or negative count returns false; a missing or non-numeric
        /// value throws inside the try and returns false, keeping the types already added.
        /// </summary>
        private bool LoadBatteryTypes(string pReferencePath)
        {
            bool lResult = true;
            string iniPath = Path.Combine(pReferencePath, "Battery.ini");
            try {
                if (!File.Exists(iniPath)) return false;

                clIniFile.GetInstance().Initialize(iniPath);

                int lCount = int.Parse(clIniFile.GetInstance().IniReadValue("BatteryTypeDatabase", "Count"));
                if (lCount < 0) return false;

                for (int i = 1; i <= lCount; i++) {
                    string lSection = "Batterty-" + i.ToString();
                    clBatteryType lType = new clBatteryType();
                    lType.Name = clIniFile.GetInstance().IniReadValue(lSection, "Name");
                    lType.Format = int.Parse(clIniFile.GetInstance().IniReadValue(lSection, "Format"));
                    lType.MaxTemperature = int.Parse(clIniFile.GetInstance().IniReadValue(lSection, "MaxTemp"));
                    int lLenght = 0;
                    string lDisplay = clIniFile.GetInstance().IniReadValue(lSection, "Display");
                    // When the text contains 0x, its first two characters are dropped before the
                    // hex conversion.
                    if (lDisplay.IndexOf("0x") >= 0 && lDisplay.Length > 2) lDisplay = lDisplay.Substring(2, lDisplay.Length - 2);
                    int lDisplayVal = clByteConversion.HexStringToInteger(lDisplay, out lLenght);
                    lType.Display = new byte[3];
                    // The three low bytes are stored least significant first: 0x123456 gives
                    // Display {0x56, 0x34, 0x12}, the order compared with the first three block
                    // bytes.
                    lType.Display[0] = (byte)(lDisplayVal & 0xFF);
                    lType.Display[1] = (byte)((lDisplayVal & 0xFF00) >> 8);
                    lType.Display[2] = (byte)((lDisplayVal & 0xFF0000) >> 16);
                    mBatteryTypes.Add(lType);
                }
            } catch (Exception e) {
                lResult = false;
            }

            return lResult;
        }

        /// <summary>
        /// Scans types in Battery.ini order and returns the Format of the first whose Display
        /// equals the three given bytes, or 0 when none matches.
        /// </summary>
        private int GetBatteryFormatFromDisplay(byte[] pDisplay)
        {
            int i = 0;
            while (i < mBatteryTypes.Count) {
                if ((mBatteryTypes[i] as clBatteryType).Display.Length == 1 && (mBatteryTypes[i] as clBatteryType).Display[0] == 0x00)
                {
                    i++;
                    continue;
                }
                if (clArray.IsArrayEqualsByVal(pDisplay, (mBatteryTypes[i] as clBatteryType).Display)) return (mBatteryTypes[i] as clBatteryType).Format;
                i++;
            }
            return 0;
        }
        #endregion

        #region Membres
        private const string BATTERY_DATA_FILENAME = @"battery.dat";
        private string mFileFullPath;

        //Liste de batteries
        private ArrayList mBatteries;

        //Liste de types de batteries
        private ArrayList mBatteryTypes;
        #endregion
    }
}
