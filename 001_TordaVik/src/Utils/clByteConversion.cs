namespace TordaVik.Utils
{
    using System;
    using System.Linq;
    using System.Globalization;

    /// <summary>
    /// classe statique de conversion de nombres.
    /// </summary>
    public static class clByteConversion
    {

    #region Methods (25) 

        // Public Methods (25) 

        /// <summary>
        /// convertit un type Ad3 en long.
        /// </summary>
        /// <param name="AAd3">adress to convert.</param>
        /// <param name="pBlockSize">dimension d'un bloc memoire.</param>
        /// <returns>valeur du type long correspondant à l'adresse.</returns>
        public static long Ad3ToLongint(Ad3 AAd3, ushort pBlockSize)
        {
            // The segment is swapped back, as LongintToAd3 stores it swapped, then scaled by the
            // block size before adding the offset, e.g. segment 0x0300, block 256, offset 16
            // gives 784.
            return (swap16(AAd3.segment) * pBlockSize) + AAd3.offset;
        }

        /// <summary>
        /// convertit une valeur du type long en type Ad3.
        /// </summary>
        /// <param name="pValue">long value to convert.</param>
        /// <param name="pBlockSize">dimension d'un bloc memoire.</param>
        /// <returns>valeur du type Ad3 correspondant à la valeur du long.</returns>
        public static Ad3 LongintToAd3(long pValue, ushort pBlockSize)
        {
            Ad3 lResult;

            // The block index is byte-swapped before it is stored, so a value of 0x0102 is stored
            // as 0x0201. Ad3ToLongint undoes this swap.
            lResult.segment = swap16((uint)(pValue / pBlockSize));
            // The remainder is truncated to a byte, so block sizes above 256 lose the high bits of
            // the offset.
            lResult.offset = (byte)(pValue % pBlockSize);

            return lResult;
        }
        /// <summary>
        /// converts little endian to big endian and vice versa.
        /// </summary>
        /// <param name="w">value to convert.</param>
        /// <returns>corresponding converted value.</returns>
        public static ushort swap16(uint w)
        {
            // Only the low 16 bits of w are used; anything above is discarded. Example: 0x1234
            // becomes 0x3412.
            return (ushort)((w & 0x00FF) << 8 | (w & 0xFF00) >> 8);
        }

        /// <summary>
        /// converts little endian to big endian and vice versa.
        /// </summary>
        /// <param name="w">value to convert.</param>
        /// <returns>corresponding converted value.</returns>
        public static uint swap32(uint w)
        {
            // Reverses all four bytes, e.g. 0x11223344 becomes 0x44332211. Applying it twice
            // returns the input.
            return ((w & 0xFF) << 24) | ((w & 0xFF00) << 8) | ((w & 0xFF0000) >> 8) | ((w & 0xFF000000) >> 24);
        }

        /// <summary>
        /// swap all values in the array.
        /// </summary>
        /// <param name="pArrayToTransform">array to transform.</param>
        /// <returns>corresponding swapped array.</returns>
        public static byte[] swapUIntBytes(byte[] pArrayToTransform)
        {
            // Always a 4-byte result. The input must have at least 4 elements, and only the first
            // 4 are reversed.
            byte[] lSwappedArray = new byte[4];

            for (int i = 0; i < 4; i++)
            {
                lSwappedArray[i] = pArrayToTransform[3 - i];
            }

            return lSwappedArray;
        }

        /// <summary>
        /// convertit une valeur du type Int3 en long.
        /// </summary>
        /// <param name="i3">valeur à convertir.</param>
        /// <param name="AbSigned">true if the Int3 number is signed.</param>
        /// <returns>valeur du type long résultant de la conversion.</returns>
        public static long Int3ToLongInt(Int3 i3, Boolean AbSigned)
        {
            long LResult = 0;

            // data[0] is the least significant byte; reading from index 2 down builds the value
            // most significant first. Example: {0x01,0x02,0x03} gives 0x030201.
            for (int i = 0; i < 3; i++)
            {
                LResult <<= 8;
                LResult |= i3.data[2 - i];
            }
            if (AbSigned)
            {
                // Bit 23 is the sign bit of the 24-bit value. When set, every bit above it is
                // filled in, giving -1 for {FF,FF,FF}.
                if ((LResult & 0x00800000) != 0)
                    LResult |= unchecked((long)0xFFFFFFFFFF000000);
            }
            return LResult;
        }

        /// <summary>
        /// convertit une valeur du type long en Int3.
        /// </summary>
        /// <param name="pValueToConvert">valeur à convertir.</param>
        /// <returns>valeur du type Int3 résultant de la conversion.</returns>
        public static Int3 LongintToInt3(long pValueToConvert)
        {
            Int3 lResult;

            // The fixed length of 3 is what Int3ToLongInt expects. Bits above 23 of the input are
            // dropped.
            lResult.data = new byte[3];

            for (int i = 0; i < 3; i++)
                lResult.data[i] = 0;

            // This is little-endian layout, with data[0] as the low byte, matching Int3ToLongInt.
            lResult.data[2] = (byte)((pValueToConvert & 0x00FF0000) >> 16);
            lResult.data[1] = (byte)((pValueToConvert & 0xFF00) >> 8);
            lResult.data[0] = (byte)(pValueToConvert & 0x00FF);

            return lResult;
        }

        /// <summary>
        /// Permet de connaitre le nombre d'octets correspondant à la chaine hexadécimale pour une conversion.
        /// </summary>
        /// <param name="hexString">chaine dont on désire le nombre d'octets.</param>
        /// <returns>nombre d'octets.</returns>
        public static int GetByteCount(string hexString)
        {
            int numHexChars = 0;
            char c;
            // remove all none A-F, 0-9, characters
            for (int i = 0; i < hexString.Length; i++)
            {
                c = hexString[i];
                // Non-hex characters such as spaces or dashes are skipped rather than rejected, so
                // "0A-1B" counts as 2 bytes.
                if (IsHexDigit(c))
                    numHexChars++;
            }
            // if odd number of characters, discard last character
            if (numHexChars % 2 != 0)
            {
                // A leftover nibble is dropped here, whereas GetBytes pads it. For "ABC",
                // GetByteCount gives 1 but GetBytes returns 2 bytes.
                numHexChars--;
            }

            return numHexChars / 2; // 2 characters per byte
        }

        /// <summary>
        /// Permet de convertir une chaine (format hexa) en tableau d'octets. Les octets non valides sont ignorés.
        /// </summary>
        /// <param name="hexString">chaine à convertir.</param>
        /// <param name="discarded">nombre d'octets ignorés lors de la conversion.</param>
        /// <returns>tableau d'octets.</returns>
        public static byte[] GetBytes(string hexString, out int discarded)
        {
            discarded = 0;
            string newString = "";
            char c;
            int dataLength;
            byte[] data;
            string byteString;
            int index;

            // remove all none A-F, 0-9, characters
            for (int i = 0; i < hexString.Length; i++)
            {
                c = hexString[i];
                // Each rejected character increments discarded, so callers can detect noisy input.
                if (IsHexDigit(c))
                    newString += c.ToString();
                else
                    discarded++;
            }
            // if odd number of characters, pad with a leading zero
            if (newString.Length % 2 != 0)
            {
                // Padding on the left keeps the numeric value: "ABC" becomes "0ABC", which gives
                // {0x0A,0xBC}. An empty or all-invalid input yields an empty array.
                newString = "0" + newString;
            }

            dataLength = newString.Length / 2;
            data = new byte[dataLength];
            index = 0;
            for (int i = 0; i < data.Length; i++)
            {
                byteString = new string(new char[] { newString[index], newString[index + 1] });
                data[i] = HexToByte(byteString);
                index += 2;
            }

            return data;
        }

        /// <summary>
        /// Permet de vérifier si une chaine est bien au format hexadécimal.
        /// </summary>
        /// <param name="hexString">chaine à vérifier.</param>
        /// <returns>true si le format est bon, false sinon.</returns>
        public static bool InHexFormat(string hexString)
        {
            bool hexFormat = true;

            // An empty string returns true because there is nothing to fail the check.
            foreach (char digit in hexString)
            {
                if (!IsHexDigit(digit))
                {
                    hexFormat = false;
                    break;
                }
            }
            return hexFormat;
        }

        /// <summary>
        /// Permet de vérifier si le caractère donné est bien au format hexadécimal.
        /// </summary>
        /// <param name="c">caractère à vérifier.</param>
        /// <returns>true si le format est bon, false sinon.</returns>
        public static bool IsHexDigit(char c)
        {
            // Accepts 0-9, a-f and A-F only.
            return Uri.IsHexDigit(c);
        }

        /// <summary>
        /// Converts 1 or 2 character string into equivalant byte value.
        /// </summary>
        /// <param name="hex">1 or 2 character string</param>
        /// <returns>byte</returns>
        public static byte HexToByte(string hex)
        {
            // One character is accepted ("F" gives 15); byte.Parse throws FormatException for
            // non-hex characters.
            if (hex.Length > 2 || hex.Length <= 0)
                throw new ArgumentException("hex must be 1 or 2 characters in length");
            return byte.Parse(hex, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Permet de convertir un tableau d'octets en chaine au format hexadécimal.
        /// </summary>
        /// <param name="bytes">tableau à convertir.</param>
        /// <param name="pReverse">convertit les valeurs dans le sens inverse.</param>
        /// <returns>chaine au format hexadécimal.</returns>
        public static string ToHexString(byte[] bytes, bool pReverse)
        {
            char[] hexDigits = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
            char[] chars = new char[bytes.Length * 2];

            // When pReverse is true the last byte is printed first, e.g. {0x01,0x02} gives "0201"
            // instead of "0102".
            if (!pReverse)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    int b = bytes[i];
                    // The high nibble comes first, so each byte gives exactly 2 uppercase
                    // characters. An empty array gives an empty string.
                    chars[i * 2] = hexDigits[b >> 4];
                    chars[i * 2 + 1] = hexDigits[b & 0xF];
                }
            }
            else
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    int b = bytes[bytes.Length - i - 1];
                    chars[i * 2] = hexDigits[b >> 4];
                    chars[i * 2 + 1] = hexDigits[b & 0xF];
                }
            }

            return new string(chars);
        }

        /// <summary>
        /// Permet de convertir une chaine hexadécimale en valeur numérique(UInt16)
        /// </summary>
        /// <param name="HexString">chaine à convertir.</param>
        /// <param name="discarded">caractères non hexadécimaux.</param>
        /// <returns>valeur convertie.</returns>
        public static ushort HexStringToUShort(string HexString, out int discarded)
        {
            byte[] destination = null;
            ushort lResult = 0;

            // A single digit is padded here even though GetBytes would pad it anyway.
            if (HexString.Length == 1)
            {
                HexString = "0" + HexString;
            }
            destination = GetBytes(HexString, out discarded);
            // At most 2 bytes are accepted, i.e. 1 to 4 hex digits after filtering. Anything
            // longer, or no digits at all, throws.
            if (destination.Length == 0 || destination.Length > 2)
            {
                throw new InvalidOperationException();
            }

            if (destination.Length == 2)
            {
                // The first byte is the most significant: "1234" gives 0x1234.
                lResult = (ushort)(destination[0] << 8);
                lResult |= destination[1];
            }
            else
            {
                lResult = destination[0];
            }

            return lResult;
        }

        /// <summary>
        /// Permet de convertir une chaine hexadécimale en valeur numérique (Int).
        /// </summary>
        /// <param name="HexString">chaine à convertir.</param>
        /// <param name="discarded">caractères non hexadécimaux.</param>
        /// <returns>valeur convertie.</returns>
        public static int HexStringToInteger(string HexString, out int discarded)
        {
            byte[] destination = null;
            Int32 lResult = 0;

            destination = GetBytes(HexString, out discarded);
            // Up to 8 hex digits are allowed. Shorter input is left-padded to 4 bytes below, so
            // "1FF" gives 0x000001FF.
            if (destination.Length == 0 || destination.Length > 4)
            {
                throw new InvalidOperationException();
            }

            if (destination.Length != 4)
            {
                string lMessage = ToHexString(destination, false);
                lMessage = lMessage.PadLeft(8, '0');
                // This re-parse overwrites discarded with 0, so the value reported to the caller
                // is lost for inputs shorter than 4 bytes.
                destination = GetBytes(lMessage, out discarded);
            }

            lResult = destination[0];

            for (int i = 1; i < destination.Length; i++)
            {
                lResult <<= 8;
                // Shifting into bit 31 can produce a negative int, e.g. "FFFFFFFF" gives -1.
                lResult |= destination[i];
            }

            return lResult;
        }

        /// <summary>
        /// Permet de convertir un tableau d'octets pour retourner la valeur numérique (Int) qui y est rattachée.
        /// </summary>
        /// <param name="pBytes">octets à convertir.</param>
        /// <param name="pSwapped">le tabeleau doit-il etre swappé ?</param>
        /// <returns>valeur convertie.</returns>
        public static int BytesToInteger(byte[] pBytes, bool pSwapped)
        {
            Int32 lResult = 0;
            int discarded;

            if (pBytes.Length == 0 || pBytes.Length > 4)
            {
                throw new InvalidOperationException();
            }

            // Short input is padded to 4 bytes through a hex round trip. Unswapped input gets
            // zeros in front, which are the high bytes; swapped input gets zeros behind, which are
            // also the high bytes in little-endian. For example {0x01,0x02} swapped gives
            // 0x00000201.
            if (pBytes.Length != 4)
            {
                String lRetour = ToHexString(pBytes, false);
                if (!pSwapped)
                    lRetour = lRetour.PadLeft(8, '0');
                else 
                    lRetour = lRetour.PadRight(8, '0');
                pBytes = GetBytes(lRetour, out discarded);
            }

            if (!pSwapped)
            {
                lResult = pBytes[0];

                for (int i = 1; i < pBytes.Length; i++)
                {
                    lResult <<= 8;
                    lResult |= pBytes[i];
                }
            }
            else
            {
                // In swapped mode the array is little-endian: index 3 is the most significant byte
                // and the loop folds indices 2 down to 0.
                lResult = pBytes[3];

                for (int i = pBytes.Length-2; i >= 0; i--)
                {
                    lResult <<= 8;
                    lResult |= pBytes[i];
                }
            }
            
            return lResult;
        }

        /// <summary>
        /// Permet de convertir un tableau d'octets pour retourner la valeur numérique (UInt) qui y est rattachée.
        /// </summary>
        /// <param name="pBytes">octets à convertir.</param>
        /// <param name="pSwapped">le tabeleau doit-il etre swappé ?</param>
        /// <returns>valeur convertie.</returns>
        public static uint BytesToUInteger(byte[] pBytes, bool pSwapped)
        {
            UInt32 lResult = 0;
            int discarded;

            if (pBytes.Length == 0 || pBytes.Length > 4)
            {
                throw new InvalidOperationException();
            }

            // The padding rules are the same as in BytesToInteger; the result is unsigned, so
            // {FF,FF,FF,FF} gives 4294967295.
            if (pBytes.Length != 4)
            {
                String lRetour = ToHexString(pBytes, false);
                if (!pSwapped)
                    lRetour = lRetour.PadLeft(8, '0');
                else
                    lRetour = lRetour.PadRight(8, '0');
                pBytes = GetBytes(lRetour, out discarded);
            }

            if (!pSwapped)
            {
                lResult = pBytes[0];

                for (int i = 1; i < pBytes.Length; i++)
                {
                    lResult <<= 8;
                    lResult |= pBytes[i];
                }
            }
            else
            {
                lResult = pBytes[3];

                for (int i = pBytes.Length - 2; i >= 0; i--)
                {
                    lResult <<= 8;
                    lResult |= pBytes[i];
                }
            }

            return lResult;
        }

        /// <summary>
        /// Permet de convertir deux octets en ushort.
        /// </summary>
        /// <param name="pMSBData">MSB byte.</param>
        /// <param name="pLSBData">LSB byte.</param>
        /// <returns>corresponding converted values.</returns>
        public static ushort BytesToUshort(byte pMSBData, byte pLSBData)
        {
            ushort lResult = 0;

            lResult = pMSBData;
            lResult <<= 8;
            lResult |= pLSBData;

            return lResult;
        }

        /// <summary>
        /// Converts four bytes (swapped format) into its numeric equivalent.
        /// </summary>
        /// <param name="pData">array of bytes in swapped format</param>
        /// <returns>numeric equivalent</returns>
        public static ulong ConvertSwappedBytesToULong(byte[] pData)
        {
            UInt32 lResult = 0;

            // Any length other than 4 returns 0, which cannot be told apart from a real zero.
            if (pData.Length != 4)
                return 0;

            // Little-endian: pData[0] is the low byte, e.g. {0x01,0,0,0} gives 1.
            lResult |= pData[3];
            lResult <<= 8;
            lResult |= pData[2];
            lResult <<= 8;
            lResult |= pData[1];
            lResult <<= 8;
            lResult |= pData[0];

            return lResult;
        }

        /// <summary>
        /// Converts four bytes into its numeric equivalent.
        /// </summary>
        /// <param name="pData">array of bytes</param>
        /// <returns>numeric equivalent</returns>
        public static Int64 ConvertBytesToLong(byte[] pData)
        {
            Int64 lResult = 0;

            // Any length other than 4 returns 0.
            if (pData.Length != 4)
                return 0;

            // Despite the name, this reads little-endian, identical to ConvertSwappedBytesToULong.
            // The result is always non-negative, with a range of 0 to 0xFFFFFFFF.
            lResult |= pData[3];
            lResult <<= 8;
            lResult |= pData[2];
            lResult <<= 8;
            lResult |= pData[1];
            lResult <<= 8;
            lResult |= pData[0];

            return lResult;
        }

        /// <summary>
        /// Converts four bytes (swapped format) into its numeric equivalent.
        /// </summary>
        /// <param name="pData">array of bytes in swapped format</param>
        /// <returns>numeric equivalent</returns>
        public static Int64 ConvertSwappedBytesToLong(byte[] pData)
        {
            Int64 lResult = 0;

            // Any length other than 4 returns 0.
            if (pData.Length != 4)
                return 0;

            // Despite the name, this reads big-endian: {0,0,0,0x01} gives 1.
            lResult |= pData[0];
            lResult <<= 8;
            lResult |= pData[1];
            lResult <<= 8;
            lResult |= pData[2];
            lResult <<= 8;
            lResult |= pData[3];

            return lResult;
        }
        
        /// <summary>
        /// Permet de convertir un ushort en deux octets.
        /// </summary>
        /// <param name="pValue">valeur à convertir.</param>
        /// <param name="pSwapp">les octets doivent-ils être swappés ?</param>
        /// <returns>tableau d'octets.</returns>
        public static byte[] UshortToBytes(ushort pValue, bool pSwapp)
        {
            byte[] lResult = new byte[2];

            // Swapped means little-endian: 0x1234 gives {0x34,0x12}. Otherwise the result is
            // {0x12,0x34}.
            if (pSwapp)
            {
                lResult[0] = (byte)(pValue & 0x00FF);
                lResult[1] = (byte)((pValue & 0xFF00) >> 8);
            }
            else
            {
                lResult[1] = (byte)(pValue & 0x00FF);
                lResult[0] = (byte)((pValue & 0xFF00) >> 8);
            }

            return lResult;
        }

        /// <summary>
        /// Permet de convertir un ulong en quatre octets.
        /// </summary>
        /// <param name="pValue">valeur à convertir.</param>
        /// <param name="pSwapp">les octets doivent-ils être swappés ?</param>
        /// <returns>quatre octets</returns>
        public static byte[] UlongToBytes(ulong pValue, bool pSwapp)
        {
            byte[] lResult = new byte[4];

            // Only the low 32 bits are written; higher bits are dropped. When swapped, the low
            // byte comes first.
            if (pSwapp)
            {
                lResult[0] = (byte)(pValue & 0x000000FF);
                lResult[1] = (byte)((pValue & 0x0000FF00) >> 8);
                lResult[2] = (byte)((pValue & 0x00FF0000) >> 16);
                lResult[3] = (byte)((pValue & 0xFF000000) >> 24);
            }
            else
            {
                lResult[3] = (byte)(pValue & 0x000000FF);
                lResult[2] = (byte)((pValue & 0x0000FF00) >> 8);
                lResult[1] = (byte)((pValue & 0x00FF0000) >> 16);
                lResult[0] = (byte)((pValue & 0xFF000000) >> 24);
            }

            return lResult;
        }

        /// <summary>
        /// Permet de convertir un long en quatre octets.
        /// </summary>
        /// <param name="pValue">valeur à convertir.</param>
        /// <param name="pSwapp">les octets doivent-ils être swappés ?</param>
        /// <returns>quatre octets</returns>
        public static byte[] LongToBytes(long pValue, bool pSwapp)
        {
            byte[] lResult = new byte[4];

            // Only the low 32 bits are written, so a negative value gives its two's-complement low
            // 4 bytes, e.g. -1 gives FF FF FF FF.
            if (pSwapp)
            {
                lResult[0] = (byte)(pValue & 0x000000FF);
                lResult[1] = (byte)((pValue & 0x0000FF00) >> 8);
                lResult[2] = (byte)((pValue & 0x00FF0000) >> 16);
                lResult[3] = (byte)((pValue & 0xFF000000) >> 24);
            }
            else
            {
                lResult[3] = (byte)(pValue & 0x000000FF);
                lResult[2] = (byte)((pValue & 0x0000FF00) >> 8);
                lResult[1] = (byte)((pValue & 0x00FF0000) >> 16);
                lResult[0] = (byte)((pValue & 0xFF000000) >> 24);
            }

            return lResult;
        }

        /// <summary>
        /// Get a byte from a little endian boolean array.
        /// </summary>
        /// <param name="pArray">boolean array to get from.</param>
        /// <param name="pStartIndex">start index to get value.</param>
        /// <param name="pLength">how many bits to retrieve.</param>
        /// <returns>extracted byte.</returns>
	    public static byte   ByteFromBoolArray(bool[] pArray,int pStartIndex, int pLength)
	    {
            byte lResult = 0;

            // A negative pLength passes this check and simply returns 0. Up to 8 bits are allowed,
            // so the result always fits in a byte.
            if ((pStartIndex < 0) ||
                ((pStartIndex + pLength) > pArray.Length ) ||
                (pLength > 8))
            {
                throw new ArgumentOutOfRangeException();
            }
            for (int i = 0; i < pLength; i++)
            {
                // The first bool becomes bit 0: {true,false,true} gives 0x05.
                lResult |= (byte)(Convert.ToByte(pArray[i + pStartIndex]) << i);
            }
            return lResult;
	    }
#endregion Methods 
    }
}
