/*
 * Defines fixed-layout "beep" records read from a tool's byte stream: an abstract base holding the
 * header bytes and the reception time, and four device-specific subclasses. Each subclass reads
 * its own fields from a BinaryReader in exact wire order in ParseFromReader, then GetString
 * renders the same values as one tab-separated line that starts with the reception time.
 * dtReceived is not in the stream, so the caller sets it before parsing
 * (clDataParser.ParseToolBeep does so after choosing the subclass by tool type through
 * clStructureFactory). The layouts share a three-byte header, serial number and two floats, then
 * differ. Adding or reordering a field shifts every later field. Any exception while reading is
 * swallowed and reported as false, and fields read before the failure keep their values.
 */
using System;
using TordaVik.Utils;

namespace TordaVik.GaugeStructure
{
    /// <summary>
    /// Could be parent class for : clBeepSpec, clBeepStat, clBeepSyst... 
    /// </summary>
	internal abstract class clBeepBlock
	{
		internal byte		uLength;
		/// <summary>
		/// First byte consumed by every shown ParseFromReader, ahead of uToolType and uBeepType;
		/// those three bytes form the common header of all the layouts below.
		/// </summary>
		internal byte		uCheckSum;
		internal byte	    uToolType;
		internal byte		uBeepType;
		
		internal byte[]		filler;

		// Beep block receiption date
		internal DateTime	dtReceived;

		/// <summary>
		/// Piloted by sub 'factory' class
		/// </summary>
		/// <returns>Returns True if value parsing is successful</returns>
		internal abstract bool ParseFromReader(System.IO.BinaryReader pReader);
        /// <summary>
        /// Produces one tab-separated line of the parsed values; column order follows the field
        /// order of the subclass.
        /// </summary>
        internal abstract string GetString();
		internal clBeepBlock()
		{
			filler = new byte[124];
		}
	}

	/// <summary>
	/// Special for XTA
	/// </summary>
	internal class clXTABeepSpecialBlock :
		clBeepBlock
	{
		/// <summary>
		/// BinaryReader reads multi-byte integers and floats little-endian, so these values must be
		/// stored that way in the stream.
		/// </summary>
		internal uint		lSerialNumber;
		internal float		fPressure;
		internal float		fCompTemperature;
		// Battery info
		internal char		cBatterySignature;
		internal byte		uBatteryVersion;
		internal byte		uBatteryType;			// 0: Unknown, 1: LTC, 2: LiCoO2
		/// <summary>
		/// Its length set in the constructor decides how many characters ParseFromReader requests.
		/// </summary>
		internal char[]		acBatteryDisplay;
		internal int		lBatteryAutonomySec;
		internal int		lMemoryRemainingSec;
		internal int		lScanningPeriodToSend;
        internal DateTime   dtToolProgrammingDate;

		/// <summary>
		/// The 13-element array only fixes the character count to read; ParseFromReader replaces it
		/// with the array returned by ReadChars.
		/// </summary>
		internal clXTABeepSpecialBlock()
		{
			acBatteryDisplay = new char[13];
		}

        /// <summary>
        /// Columns: time, serial, pressure, compensated temperature, battery type, battery display
        /// text, autonomy, memory remaining, scanning period, programming date.
        /// </summary>
        internal override string GetString()
        {
            string szString = dtReceived.ToString("hh:mm:ss:fff")        + '\t';
            szString += lSerialNumber.ToString()                         + '\t';
            szString += fPressure.ToString()                             + '\t';
            szString += fCompTemperature.ToString()                      + '\t';
            szString += uBatteryType.ToString()                          + '\t';
            szString += new string(acBatteryDisplay)                     + '\t';
            szString += lBatteryAutonomySec.ToString()                   + '\t';
            szString += lMemoryRemainingSec.ToString()                   + '\t';
            szString += lScanningPeriodToSend.ToString()                 + '\t';
            szString += dtToolProgrammingDate.ToString();

            return szString;
        }

		/// <summary>
		/// Layout after the three header bytes: uint serial, two floats, one char, two bytes, 13
		/// chars, three int32 values, then a uint32 second count converted to a date.
		/// </summary>
		internal override bool ParseFromReader(System.IO.BinaryReader pReader)
		{
			bool rbSuccess = true;

			try
			{
				uCheckSum						= pReader.ReadByte();
				uToolType						= pReader.ReadByte();
				uBeepType						= pReader.ReadByte();
				lSerialNumber					= pReader.ReadUInt32();
				fPressure						= pReader.ReadSingle();
				fCompTemperature				= pReader.ReadSingle();
				// ReadChar and ReadChars consume a number of bytes that depends on the reader's
				// encoding (UTF-8 for a reader built without one, as in clDataParser), so the byte
				// offsets of later fields rely on that encoding.
				cBatterySignature				= pReader.ReadChar();
				uBatteryVersion					= pReader.ReadByte();
				uBatteryType					= pReader.ReadByte();
				// At end of stream ReadChars can return fewer than 13 characters, and GetString
				// then prints a shorter display string.
				acBatteryDisplay				= pReader.ReadChars(acBatteryDisplay.Length);
				lBatteryAutonomySec				= pReader.ReadInt32();
				lMemoryRemainingSec				= pReader.ReadInt32();
				lScanningPeriodToSend			= pReader.ReadInt32();
				// The seconds value is turned into a DateTime by clDate.GetDateTimeFromSeconds;
				// its reference point is defined there.
				dtToolProgrammingDate			= clDate.GetDateTimeFromSeconds(pReader.ReadUInt32());
			}
			catch (Exception)
			{
				rbSuccess = false;
			}

			return rbSuccess;
		}
	}

	/// <summary>
	/// Special for CGM4
	/// </summary>
	internal class clCGM4BeepSpecialBlock :
		clBeepBlock
	{
		/// <summary>
		/// Same leading layout as the XTA block up to the battery display; only the two trailing
		/// capacity values differ.
		/// </summary>
		internal uint		lSerialNumber;
		internal float		fPressure;
		internal float		fCompTemperature;
		// Battery info
		internal char		cBatterySignature;
		internal byte		uBatteryVersion;
		internal byte		uBatteryType;			// 0: Unknown, 1: LTC, 2: LiCoO2
		internal char[]		acBatteryDisplay;
		internal int		lBatteryCapacityRemaining;
		internal int		lBatteryCapacityInitial;

		internal clCGM4BeepSpecialBlock()
		{
			acBatteryDisplay = new char[13];
		}

        /// <summary>
        /// Columns: time, serial, pressure, compensated temperature, battery type, battery display
        /// text, remaining capacity, initial capacity.
        /// </summary>
        internal override string GetString()
        {
            string szString = dtReceived.ToString("hh:mm:ss:fff")        + '\t';
            szString += lSerialNumber.ToString()                         + '\t';
            szString += fPressure.ToString()                             + '\t';
            szString += fCompTemperature.ToString()                      + '\t';
            szString += uBatteryType.ToString()                          + '\t';
            szString += new string(acBatteryDisplay)                     + '\t';
            szString += lBatteryCapacityRemaining.ToString()             + '\t';
            szString += lBatteryCapacityInitial.ToString();

            return szString;
        }

		/// <summary>
		/// Reads the XTA layout up to the 13 display characters, then two int32 capacity values in
		/// place of the XTA's autonomy, memory, period and date fields.
		/// </summary>
		internal override bool ParseFromReader(System.IO.BinaryReader pReader)
		{
			bool rbSuccess = true;

			try
			{
				uCheckSum						= pReader.ReadByte();
				uToolType						= pReader.ReadByte();
				uBeepType						= pReader.ReadByte();
				lSerialNumber					= pReader.ReadUInt32();
				fPressure						= pReader.ReadSingle();
				fCompTemperature				= pReader.ReadSingle();
				cBatterySignature				= pReader.ReadChar();
				uBatteryVersion					= pReader.ReadByte();
				uBatteryType					= pReader.ReadByte();
				acBatteryDisplay				= pReader.ReadChars(acBatteryDisplay.Length);
				lBatteryCapacityRemaining		= pReader.ReadInt32();
				lBatteryCapacityInitial			= pReader.ReadInt32();
			}
			catch (Exception)
			{
				rbSuccess = false;
			}

			return rbSuccess;
		}
	}

	/// <summary>
	/// Special for PRM4
	/// </summary>
	internal class clPRM4BeepSpecialBlock :
		clBeepBlock
	{
		/// <summary>
		/// Differs from the CGM4 block only by the extra fCtrlTemperature float after
		/// fCompTemperature, which shifts every later field by four bytes.
		/// </summary>
		internal uint		lSerialNumber;
		internal float		fPressure;
		internal float		fCompTemperature;
		internal float		fCtrlTemperature;
		// Battery info
		internal char		cBatterySignature;
		internal byte		uBatteryVersion;
		internal byte		uBatteryType;			// 0: Unknown, 1: LTC, 2: LiCoO2
		internal char[]		acBatteryDisplay;
		internal int		lBatteryCapacityRemaining;
		internal int		lBatteryCapacityInitial;

		internal clPRM4BeepSpecialBlock()
		{
			acBatteryDisplay = new char[13];
		}

        internal override string GetString()
        {
            string szString = dtReceived.ToString("hh:mm:ss:fff")        + '\t';
            szString += lSerialNumber.ToString()                         + '\t';
            szString += fPressure.ToString()                             + '\t';
            szString += fCompTemperature.ToString()                      + '\t';
            szString += fCtrlTemperature.ToString()                      + '\t';
            szString += uBatteryType.ToString()                          + '\t';
            szString += new string(acBatteryDisplay)                     + '\t';
            szString += lBatteryCapacityRemaining.ToString()             + '\t';
            szString += lBatteryCapacityInitial.ToString();

            return szString;
        }

		/// <summary>
		/// Read order matches the field order: the extra fCtrlTemperature float is read right after
		/// fCompTemperature.
		/// </summary>
		internal override bool ParseFromReader(System.IO.BinaryReader pReader)
		{
			bool rbSuccess = true;

			try
			{
				uCheckSum				= pReader.ReadByte();
				uToolType				= pReader.ReadByte();
				uBeepType				= pReader.ReadByte();
				lSerialNumber			= pReader.ReadUInt32();
				fPressure				= pReader.ReadSingle();
				fCompTemperature		= pReader.ReadSingle();
				fCtrlTemperature		= pReader.ReadSingle();
				cBatterySignature		= pReader.ReadChar();
				uBatteryVersion			= pReader.ReadByte();
				uBatteryType			= pReader.ReadByte();
				acBatteryDisplay		= pReader.ReadChars(acBatteryDisplay.Length);
				lBatteryCapacityRemaining= pReader.ReadInt32();
				lBatteryCapacityInitial	= pReader.ReadInt32();
			}
			catch (Exception)
			{
				rbSuccess = false;
			}

			return rbSuccess;
		}
	}
    
    /// <summary>
    /// Shortest layout: the three header bytes, a uint serial and two floats, with no battery
    /// fields, so no constructor is needed to size a character array.
    /// </summary>
    internal class clSterilogBBeepSpecialBlock : clBeepBlock
    {
        internal uint lSerialNumber;
        internal float fPressure;
        internal float fCompTemperature;

        internal override string GetString()
        {
            string szString = dtReceived.ToString("hh:mm:ss:fff") + '\t';
            szString += lSerialNumber.ToString() + '\t';
            szString += fPressure.ToString() + '\t';
            szString += fCompTemperature.ToString() + '\t';
            return szString;
        }

        internal override bool ParseFromReader(System.IO.BinaryReader pReader)
        {
            bool rbSuccess = true;

            try
            {
                uCheckSum = pReader.ReadByte();
                uToolType = pReader.ReadByte();
                uBeepType = pReader.ReadByte();
                lSerialNumber = pReader.ReadUInt32();
                fPressure = pReader.ReadSingle();
                fCompTemperature = pReader.ReadSingle();
            }
            catch (Exception)
            {
                rbSuccess = false;
            }

            return rbSuccess;
        }
    }
	
}
