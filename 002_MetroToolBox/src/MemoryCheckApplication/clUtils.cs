using System;

namespace MetroToolBox.MemoryCheckApplication
{
    /// <summary>
    /// Byte-comparison helpers used by the redundancy check.
    /// </summary>
    public class clUtils
    {
        /// <summary>
        /// Checks the bytes.
        /// </summary>
        /// <param name="pArrayToCheck">The p array to check.</param>
        /// <param name="pCheckStatus">The p check status.</param>
        public static bool CheckBytes(byte[] pArrayToCheck, BYTE_REDUNDANCY_STATUS[] pCheckStatus, MEMORY_TYPE pType)
        {
            // The return value is false only when every byte differs from every other. The caller
            // ignores it and reads the statuses instead.
            bool lIsAllRedundantBytesEqual = true;

            // except for parameters - if all bytes are set to 255 than "not applicable"
            if (pType != MEMORY_TYPE.MEMORY_TYPE_PARAMETERS && IsArrayContainingSameValue(pArrayToCheck) && pArrayToCheck[0] == 255)
            {
                for (int i = 0; i < pCheckStatus.Length; i++)
                {
                    pCheckStatus[i] = BYTE_REDUNDANCY_STATUS.NOT_APPLICABLE;
                }
            }

            // except for parameters - if first byte is not 255 and next are 255 than first byte is accepted
            else if (pType != MEMORY_TYPE.MEMORY_TYPE_PARAMETERS && pArrayToCheck.Length == 3 && pArrayToCheck[1] == 255 && pArrayToCheck[2] == 255)
            {
                pCheckStatus[0] = BYTE_REDUNDANCY_STATUS.OK;
                pCheckStatus[1] = BYTE_REDUNDANCY_STATUS.NOT_APPLICABLE;
                pCheckStatus[2] = BYTE_REDUNDANCY_STATUS.NOT_APPLICABLE;
            }
            else
            {
                // par defaut chaque byte est correct, change si detection

                bool lFoundAValueMoreThanOnce = false;

                // init
                int lIndexToCheck = 0;
                byte lCurrentByteValue = 0;

                // The first value that occurs at least twice becomes the reference, so copies
                // holding it are OK and the rest NOK. With 4 copies split 2 and 2, the lower-index
                // value wins.
                while (!lFoundAValueMoreThanOnce && lIndexToCheck < pArrayToCheck.Length)
                {
                    lCurrentByteValue = pArrayToCheck[lIndexToCheck];

                    for (int i = 0; i < pArrayToCheck.Length; ++i)
                    {
                        if (i == lIndexToCheck)
                            continue;

                        if (lCurrentByteValue == pArrayToCheck[i])
                        {
                            lFoundAValueMoreThanOnce = true;
                            break;
                        }
                    }

                    lIndexToCheck++;
                }


                if (lFoundAValueMoreThanOnce)
                {
                    for (int i = 0; i < pCheckStatus.Length; ++i)
                    {
                        pCheckStatus[i] = pArrayToCheck[i] == lCurrentByteValue ? BYTE_REDUNDANCY_STATUS.OK : BYTE_REDUNDANCY_STATUS.NOK;

                    }
                }
                else
                {
                    // When all values differ, no majority exists and every copy is NOK.
                    for (int i = 0; i < pCheckStatus.Length; ++i)
                    {
                        pCheckStatus[i] = BYTE_REDUNDANCY_STATUS.NOK ;
                    }
                    lIsAllRedundantBytesEqual = false;
                }
            }

            return lIsAllRedundantBytesEqual;
        }

        /// <summary>
        /// Creates a new sub array based on original array
        /// </summary>
        /// <param name="pArray">The p array.</param>
        /// <param name="pOffset">The p offset.</param>
        /// <param name="pLength">Length of the p.</param>
        public static BYTE_REDUNDANCY_STATUS[] GetSubArray(BYTE_REDUNDANCY_STATUS[] pArray, int pOffset, int pLength)
        {
            BYTE_REDUNDANCY_STATUS[] lSubArray = new BYTE_REDUNDANCY_STATUS[pLength];
            Array.Copy(pArray, pOffset, lSubArray, 0, pLength);

            return lSubArray;
        }

        /// <summary>
        /// Determines whether [is array containing same value] [the specified p array to check].
        /// </summary>
        /// <param name="pInputArray">The p array to check.</param>
        /// <returns>
        /// 	<c>true</c> if [is array containing same value] [the specified p array to check]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsArrayContainingSameValue<K>(K[] pInputArray)
            where K : IComparable
        {
            if (pInputArray == null || pInputArray.Length == 0)
                return false;

            // Every element is compared with the first. Null or empty input returns false.
            for ( int i = 1 ; i < pInputArray.Length ; ++ i)
            {
                if (pInputArray[i].CompareTo(pInputArray[0] ) != 0)
                    return false ;

            }

            return true;
        }
    }
}
