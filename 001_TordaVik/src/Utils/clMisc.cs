using System;
using System.Windows.Forms;
using System.Globalization;
using System.Media;
using System.IO;


namespace TordaVik.Utils
{
    /// <summary>
    /// Classe Statique qui apporte des fonctionnalités essentielles pour tous les modeles de code.
    /// </summary>
    public static class clMisc
    {
        #region Constants
        /// <summary>
        /// This is centimetres per inch, not millimetres per inch. With it, 254 converts to 100 and
        /// 1 converts back to 3.
        /// </summary>
        static double INCHES_MULTIPLIER = 2.54;
        #endregion

        #region Public_methods
        /// <summary>
        /// This methods calculates the checksum of a given string of bytes.
        /// </summary>
        /// <param name="pCommand">The byte array containing the message/string.</param>
        /// <returns>The checksum of the command.</returns>
        /// <remarks>The checksum is the sum of all bytes in the string.</remarks>
        public static byte ComputeChecksum(Byte[] pCommand)
        {
            int lLen = pCommand.Length;
            // The sum is held in a byte, so it wraps modulo 256. For example, 0xFF + 0x02 gives
            // 0x01. An empty array gives 0, and a null array throws.
            byte lChecksum = 0x00;
            for (int i = 0; i < lLen; i++)
            {
                lChecksum += pCommand[i];
            }
            return lChecksum;
        }

        /// <summary>
        /// This method converts the decimal separator of the given string to the 
        /// current decimal separator (as set in OS).
        /// procedure needed to handle firmware reading of parameters.
        /// </summary>
        /// <param name="pStringToConvert">The string containing the value to convert.</param>
        /// <returns>The value converted to the current format.</returns>
        public static string ConvertDecimalSeparator(string pStringToConvert)
        {
            string lCurrentDecimalsep = ".";
            string lNewDecimalSep = ",";

            // Get the decimal separator.
            lCurrentDecimalsep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            // Set the new decimal separator.
            if (lCurrentDecimalsep == ".")
            {
                lNewDecimalSep = ",";
            }
            if (lCurrentDecimalsep == ",")
            {
                lNewDecimalSep = ".";
            }

            // Only the opposite separator is swapped. On a comma culture "1.5" becomes "1,5",
            // while text that already uses the culture's separator is unchanged.
            return pStringToConvert.Replace(lNewDecimalSep, lCurrentDecimalsep);
        }

        /// <summary>
        /// Method to convert millimeter in inch
        /// </summary>
        /// <param name="pMillimeterValue">millimeter value</param>
        /// <returns>the converted value in inch</returns>
        public static double ConvertMillimetersToInches(Int32 pMillimeterValue)
        {
            return (double)pMillimeterValue / INCHES_MULTIPLIER;
        }

        /// <summary>
        /// Method to convert inch in millimeter
        /// </summary>
        /// <param name="pInchesValue">inch value</param>
        /// <returns>the converted value in millimeter</returns>
        public static int ConvertInchesToMillimeters(double pInchesValue)
        {
            return ((int)Math.Round(pInchesValue * INCHES_MULTIPLIER));
        }

        /// <summary>
        /// Method to convert an array of chars into string, manage the '\0'
        /// </summary>
        /// <param name="pArrayOfChars">The array to convert</param>
        /// <returns>The converted array</returns>
        public static string ArrayOfCharToString(char[] pArrayOfChars)
        {
            string outStr = string.Empty;
            try
            {
                outStr = new string(pArrayOfChars);
                // The text is cut at the first null. A null array makes the constructor throw,
                // which is swallowed and gives an empty string.
                int i = outStr.IndexOf('\0');
                if (i >= 0 && i < outStr.Length)
                {
                    outStr = outStr.Substring(0, i);
                }
            }
            catch (Exception)
            {
            }
            return outStr;
        }

        /// <summary>
        /// Method to convert a string into an array of char 
        /// </summary>
        /// <param name="pDestinationArray">the array to fillin</param>
        /// <param name="pString">the string to use to fill the destination array</param>
        public static void StringToArrayOfChar(ref char[] pDestinationArray, string pString)
        {
            try
            {
                // The copy is limited to the shorter length, so extra text is dropped and the rest
                // of the destination is left as it was. A null string or array is silently
                // ignored.
                int ln = Math.Min(pString.Length, pDestinationArray.Length);
                Array.Copy(pString.ToCharArray(), 0, pDestinationArray, 0, ln);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Method to read Unicode chars from memory file
        /// </summary>
        /// <param name="pBufferLength"></param>
        /// <param name="pBr"></param>
        /// <returns></returns>
        public static char[] GetChars(UInt16 pBufferLength, BinaryReader pBr)
        {
            char[] destArray;
            // The record is a 16-bit length followed by one byte per character. Each byte maps to
            // a char 0–255, so only Latin-1 text survives.
            UInt16 lStoredLength = pBr.ReadUInt16();
            UInt16 ln = lStoredLength;
            // The count is capped at the caller's buffer length. When the stored length is larger,
            // the extra bytes are read and discarded so the stream stays in step with the
            // following fields.
            ln = Math.Min(pBufferLength, ln);
            destArray = new char[ln];
            byte[] srcArray = new byte[ln];
            srcArray = pBr.ReadBytes(ln);
            pBr.ReadBytes(lStoredLength - ln);
            for (int i = 0; i < ln; i++)
            {
                destArray[i] = (char)srcArray[i];
            }
            return destArray;
        }

        public static byte[] GetBytes(UInt16 pBufferLength, BinaryReader pBr)
        {
            byte[] destArray;
            char[] theArray = GetChars(pBufferLength, pBr);
            destArray = new byte[theArray.Length];
            for (int i = 0; i < destArray.Length; i++)
            {
                // BitConverter gives the char's bytes in little-endian order on the usual
                // platforms, so index 0 is the low byte, which is the original byte value.
                destArray[i] = BitConverter.GetBytes(theArray[i])[0];
            }
            return destArray;
        }

        public static void WriteChars(char[] pCharsToWrite, BinaryWriter pBw)
        {
            // The length is cast to UInt16, so an array over 65535 entries writes a wrapped length
            // followed by fewer characters than the array holds. Each char also keeps only its low
            // byte.
            UInt16 ln = (UInt16)pCharsToWrite.Length;
            byte[] _temp = new byte[ln];
            for (int i = 0; i < ln; i++)
            {
                _temp[i] = (byte)pCharsToWrite[i];
            }
            pBw.Write(ln);
            pBw.Write(_temp);
        }

        public static void WriteBytes(byte[] pBytesToWrite, BinaryWriter pBw)
        {
            char[] temp = new char[pBytesToWrite.Length];
            for (int i = 0; i < temp.Length; i++)
            {
                temp[i] = (char)pBytesToWrite[i];
            }
            WriteChars(temp, pBw);
        }

        public static int GetCharsLengthOnDisk(char[] pCharsToMeasure)
        {
            // This is the on-disk size: one byte per character plus the 2-byte length prefix
            // written by WriteChars.
            return pCharsToMeasure.Length + 2;            //the length of the arrary + the length of the word
        }

        /// <summary>
        /// Method to read UInt32 from memory file
        /// </summary>
        /// <param name="pBufferLength"></param>
        /// <param name="pBr"></param>
        /// <returns></returns>
        public static UInt32[] GetUInt32(UInt16 pBufferLength, BinaryReader pBr)
        {
            UInt32[] destArray;
            UInt16 lStoredLength = pBr.ReadUInt16();
            UInt16 arrayLength = lStoredLength;
            // The same cap as in GetChars applies. Stored entries beyond the cap are read and
            // discarded, each being 4 bytes.
            arrayLength = Math.Min(pBufferLength, arrayLength);
            destArray = new UInt32[arrayLength];

            for (int i = 0; i < arrayLength; i++)
            {
                destArray[i] = pBr.ReadUInt32();
            }
            pBr.ReadBytes((lStoredLength - arrayLength) * 4);
            return destArray;
        }

        public static void WriteUInt32(UInt32[] pData, BinaryWriter pBw)
        {
            UInt16 ln = (UInt16)pData.Length;
            pBw.Write(ln);
            for (int i = 0; i < ln; i++)
            {
                pBw.Write(pData[i]);
            }
        }

        /// <summary>
        /// Method to round up param by rounding digit
        /// </summary>
        /// <param name="Af">value to round</param>
        /// <param name="AiLevel">level of rounding</param>
        /// <returns>a rounded value</returns>
        public static double AutoRoundUp(double Af, int AiLevel)
        {
            // The digit position comes from the magnitude. For 1234 with level 2, Log10 truncates
            // to 3, so the value is rounded to 10^1 and gives 1230. Values at or near 0 are
            // returned unchanged.
            if (Math.Abs(Af) > 0.00000001) Af = RoundUp(Af, (int)Math.Log10(Math.Abs(Af)) - AiLevel);
            return Af;
        }

        /// <summary>
        /// Method to round up the param
        /// </summary>
        /// <param name="Af">value to round</param>
        /// <param name="AiLevel">level of rounding</param>
        /// <returns>a rounded value</returns>
        public static double RoundUp(double Af, int AiLevel)
        {
            if (Math.Abs(Af) > 0.00000001)
            {
                double lPow = Math.Pow(10, AiLevel);
                // Adding 0.5 and truncating to long rounds half up only for positive values;
                // negative values move toward zero. For example, 1234 with level 1 gives 1230.
                Af = ((long)(Af / lPow + 0.5)) * lPow;
            }
            return Af;
        }

        #endregion

    }
}
