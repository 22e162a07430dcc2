/*
 * Generic helpers over plain and jagged arrays. They test equality element by element through
 * IComparable.CompareTo, check elements against the first, find the maximum and minimum,
 * concatenate along either dimension, and extract rows, columns or chosen columns. The methods
 * share no state. GetMaxValue also serves to validate index lists, and the column operations treat
 * row 0 as giving the width of every row.
 */
using System;
using System.Collections;

namespace TordaVik.Utils
{
    /// <summary>
    /// Classe d'utilitaires sur les tableaux
    /// </summary>
    public static class clArray
    {
        #region Évaluation de l'égalité entre deux ou plusieurs tableaux

        /// <summary>
        /// Unequal lengths return false instead of throwing, unlike the overloads below. The loop
        /// stops at the first nonzero CompareTo, and two empty arrays compare equal.
        /// </summary>
        public static bool IsArrayEqualsByVal<K>(K[] pArray1, K[] pArray2) where K : IComparable
        {
            bool ret = true;

            if (pArray1.Length != pArray2.Length)
            { return false; }

            for (int i = 0; i < pArray1.Length; i++)
            {
                if (pArray1[i].CompareTo(pArray2[i])!=0)
                {ret = false; break;}
            }


            return ret;
        }

        /// <summary>
        /// The loop does not stop at a mismatch, so every differing position is collected: [1,2,3]
        /// against [1,5,4] returns false with pBadIndexes {1,2}, and equal arrays give an empty
        /// array. Differing lengths throw ArgumentException.
        /// </summary>
        public static bool IsArrayEqualsByVal<K>(K[] pArray1, K[] pArray2, out int[] pBadIndexes) where K : IComparable
        {
            bool ret = true;
            int[] retval;
            ArrayList badIndexes = new ArrayList();

            if (pArray1.Length != pArray2.Length)
            { throw new ArgumentException(); }

            for (int i = 0; i < pArray1.Length; i++)
            {
                if (pArray1[i].CompareTo(pArray2[i])!=0)
                {ret = false; badIndexes.Add(i);}
            }

            retval = new int[badIndexes.Count];
            
            for (int i = 0; i < retval.Length; i++)
            {
                retval[i] = (int)badIndexes[i];
            }

            pBadIndexes = retval;

            return ret;
        }

        /// <summary>
        /// Both arrays are copied into ArrayLists so that the excepted positions can be removed
        /// before the remaining elements are compared position by position.
        /// </summary>
        public static bool IsArrayEqualsByVal<K>(K[] pArray1, K[] pArray2, int[] pExceptedIndexes) where K : IComparable
        {
            bool ret = true;
            ArrayList array1 = new ArrayList();
            ArrayList array2 = new ArrayList();
            int idxNotAdd = 0;

            if (pArray1.Length != pArray2.Length)
            { throw new ArgumentException(); }

            for (int i = 0; i < pArray1.Length; i++)
            {
                array1.Add(pArray1[i]);
                array2.Add(pArray2[i]);
            }

            // The length test stops GetMaxValue from reading element 0 of an empty exception list.
            // An empty list skips removal and compares the whole arrays.
            if ((pExceptedIndexes.Length != 0) && (GetMaxValue<int>(pExceptedIndexes) > pArray1.Length))
            { throw new ArgumentException(); }

            // Each earlier removal shifts later elements down by one, so subtracting the removal
            // count maps an original index onto the shrunk list. This needs pExceptedIndexes
            // ascending without duplicates: excepting {1,3} from [a,b,c,d] removes position 1,
            // giving [a,c,d], then position 3-1=2, giving [a,c].
            foreach (int index in pExceptedIndexes)
            {
                array1.RemoveAt(index - idxNotAdd);
                array2.RemoveAt(index - idxNotAdd);
                idxNotAdd++;
            }

            for (int i = 0; i < array1.Count; i++)
            {
                K tmp1 = ((K)array1[i]);
                if (tmp1.CompareTo((K)array2[i])!=0)
                {ret = false; break;}
            }

            return ret;
        }

        #endregion
        #region Évaluation de l'égalité d'un tableau

        /// <summary>
        /// Every element, including element 0 itself, is compared with the first. An empty array
        /// returns true because the loop never runs.
        /// </summary>
        public static bool IsArrayContainingSameValue<K>(K[] pArray) where K : IComparable
        {
            bool ret = true;

            for (int i = 0; i < pArray.Length; i++)
            {
                if (pArray[i].CompareTo(pArray[0])!=0)
                {ret = false; break;}
            }

            return ret;
        }

        /// <summary>
        /// Collects the indexes of all elements that differ from element 0: [4,4,7,4,9] gives false
        /// with pIndexes {2,4}.
        /// </summary>
        public static bool IsArrayContainingSameValue<K>(K[] pArray, out int[] pIndexes) where K : IComparable
        {
            bool ret = true;
            int[] retval;
            ArrayList indexes = new ArrayList();

            for (int i = 0; i < pArray.Length; i++)
            {
                if (pArray[i].CompareTo(pArray[0])!=0)
                {ret = false; indexes.Add(i);}
            }

            retval = new int[indexes.Count];

            for (int i = 0; i < retval.Length; i++)
            {
                retval[i] = (int)indexes[i];
            }

            pIndexes = retval;

            return ret;
        }

        public static bool IsArrayContainingSameValue<K>(K[] pArray, int[] pExceptedIndexes, out K pValue)  where K : IComparable
        {
            bool ret = true;
            ArrayList array = new ArrayList();
            int idxNotAdd = 0;

            for (int i = 0; i < pArray.Length; i++)
            {
                array.Add(pArray[i]);
            }

            // Uses the same shifting removal and relies on ascending indexes too, but an index at
            // or past the array length is skipped without error and does not count toward the
            // shift.
            foreach (int index in pExceptedIndexes)
            {
                if (index < pArray.Length)
                {
                    array.RemoveAt(index - idxNotAdd);
                    idxNotAdd++;
                }
            }

            for (int i = 0; i < array.Count; i++)
            {
                K tmp = ((K)array[i]);
                if (tmp.CompareTo((K)array[0]) != 0)
                { ret = false; break;}
            }

            // pValue is the first element left after removal, whether or not the rest match it. If
            // every element was excepted, reading element 0 of the empty list throws
            // ArgumentOutOfRangeException.
            pValue = (K)array[0];

            return ret;
        }

        #endregion

        /// <summary>
        /// Keeps the first of several equal maxima, because only a strictly greater value replaces
        /// the candidate. An empty array throws on the first read.
        /// </summary>
        public static K GetMaxValue<K>(K[] pArray) where K:IComparable
        {
            K retval = pArray[0];

            for (int i = 0; i < pArray.Length; i++)
            {
                if (pArray[i].CompareTo(retval) > 0)
                {
                    retval = pArray[i];
                }
            }


            return retval;
        }

        public static K GetMinValue<K>(K[] pArray) where K : IComparable
        {
            K retval = pArray[0];

            for (int i = 0; i < pArray.Length; i++)
            {
                if (pArray[i].CompareTo(retval) < 0)
                {
                    retval = pArray[i];
                }
            }

            return retval;
        }

        /// <summary>
        /// Stacks the second array's rows after the first's, each row in a new array: 2 rows plus 3
        /// give 5, with the second's rows at 2 to 4. With one null argument the other is returned
        /// as the same instance. Two nulls throw ArgumentException.
        /// </summary>
        public static K[][] ConcatenateArrays<K>(K[][] pFirstArray, K[][] pSecondArray)
        {
            K[][] retarray = null;

            if (pFirstArray != null && pSecondArray != null)
            {
                retarray = new K[pFirstArray.Length + pSecondArray.Length][];

                for (int i = 0; i < pFirstArray.Length; i++)
                {
                    retarray[i] = new K[pFirstArray[i].Length];
                    Array.Copy(pFirstArray[i], retarray[i], pFirstArray[i].Length);
                }
                for (int j = 0; j < pSecondArray.Length; j++)
                {
                    retarray[j + pFirstArray.Length] = new K[pSecondArray[j].Length];
                    Array.Copy(pSecondArray[j], retarray[j + pFirstArray.Length], pSecondArray[j].Length);
                }
            }
            else if (pFirstArray == null && pSecondArray != null)
            { retarray = pSecondArray; }
            else if (pFirstArray != null && pSecondArray == null)
            { retarray = pFirstArray; }
            else { throw new ArgumentException(); }
            return retarray;
        }

        /// <summary>
        /// Appends columns, so row i becomes first[i] followed by second[i], and [1,2] plus [3]
        /// gives [1,2,3]. All rows are sized from the row-0 widths, and the second's values start
        /// at the first's row-0 width. Two nulls return null here.
        /// </summary>
        public static K[][] ConcatenateArraysSecondDimension<K>(K[][] pFirstArray, K[][] pSecondArray)
        {
            K[][] retarray = null;
            int size = 0;

            if (pFirstArray != null && pSecondArray != null)
            {
                if (pFirstArray.Length != pSecondArray.Length)
                { throw new ArgumentException("Arrays must have the same length!"); }

                retarray = new K[pFirstArray.Length][];
                size = pFirstArray[0].Length + pSecondArray[0].Length;

                for (int i = 0; i < pFirstArray.Length; i++)
                {
                    retarray[i] = new K[size];
                    Array.Copy(pFirstArray[i], retarray[i], pFirstArray[i].Length);
                }
                for (int i = 0; i < pSecondArray.Length; i++)
                {
                    Array.Copy(pSecondArray[i], 0, retarray[i], pFirstArray[0].Length, pSecondArray[i].Length);
                }
            }
            else if (pFirstArray == null && pSecondArray != null)
            { retarray = pSecondArray; }
            else if (pFirstArray != null && pSecondArray == null)
            { retarray = pFirstArray; }


            return retarray;
        }

        /// <summary>
        /// The second array is copied right after the first's last element. Null handling matches
        /// the jagged ConcatenateArrays.
        /// </summary>
        public static K[] ConcatenateArrays<K>(K[] pFirstArray, K[] pSecondArray)
        {
            K[] retarray;

            if (pFirstArray != null && pSecondArray != null)
            {
                retarray = new K[pFirstArray.Length + pSecondArray.Length];

                Array.Copy(pFirstArray, retarray, pFirstArray.Length);
                Array.Copy(pSecondArray, 0, retarray, pFirstArray.Length, pSecondArray.Length);
            }
            else if (pFirstArray == null && pSecondArray != null)
            { retarray = pSecondArray; }
            else if (pFirstArray != null && pSecondArray == null)
            { retarray = pFirstArray; }
            else { throw new ArgumentException(); }
            return retarray;
        }

        /// <summary>
        /// Keeps in each row only the columns listed in pIndexes, in that order and with repeats
        /// allowed, so {2,0} turns [a,b,c] into [c,a]. A null or empty list, or an index at or past
        /// row 0's width, throws.
        /// </summary>
        public static K[][] GetSubArray<K>(K[][] pArray, int[] pIndexes)
        {
            K[][] retarray;

            if (pIndexes == null || pIndexes.Length == 0 || GetMaxValue(pIndexes)>=pArray[0].Length)
            { throw new ArgumentException(); }

            retarray = new K[pArray.Length][];
            for (int i = 0; i < retarray.Length; i++)
            {
                retarray[i] = new K[pIndexes.Length];
                for (int j = 0; j < pIndexes.Length; j++)
                {
                    retarray[i][j] = pArray[i][pIndexes[j]];
                }
            }


            return retarray;
        }

        /// <summary>
        /// Returns rows pStartIndex through pStopIndex inclusive, so 1 and 3 give three rows,
        /// sharing the row arrays rather than copying them. The guard requires start below stop, so
        /// a one-row range is rejected.
        /// </summary>
        public static K[][] GetSubArrayFirstDimension<K>(K[][] pArray, int pStartIndex, int pStopIndex)
        {
            K[][] retarray;

            if (pStartIndex >= pStopIndex || pStopIndex > pArray.Length || pStartIndex<0)
            { throw new ArgumentException(); }

            retarray = new K[pStopIndex - pStartIndex + 1][];
            for (int i = pStartIndex; i <= pStopIndex; i++)
            {
                retarray[i - pStartIndex] = pArray[i];
            }


            return retarray;
        }

        /// <summary>
        /// Reads column pLevelIndex from every row and widens each int to double. Only a negative
        /// index is rejected.
        /// </summary>
        public static double[] GetSubArraySecondDimension(int[][] pArray, int pLevelIndex)
        {
            double[] retarray;

            if (pLevelIndex < 0)
            { throw new ArgumentException(); }

            int lenToExtract = pArray.Length;
            retarray = new double[lenToExtract];

            for (int i = 0; i < lenToExtract; i++)
            {
                retarray[i] = pArray[i][pLevelIndex];
            }

            return retarray;
        }

        public static K[] GetSubArraySecondDimension<K>(K[][] pArray, int pLevelIndex)
        {
            K[] retarray;

            if (pLevelIndex < 0)
            { throw new ArgumentException(); }

            int lenToExtract = pArray.Length;
            retarray = new K[lenToExtract];

            for (int i = 0; i < lenToExtract; i++)
            {
                retarray[i] = pArray[i][pLevelIndex];
            }

            return retarray;
        }
    }
}
