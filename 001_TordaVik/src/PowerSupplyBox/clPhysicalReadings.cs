/*
 * Decodes a fixed block of 63 scaled Single measures from a binary stream and regroups them into
 * chunks of four for graph display. Read and GenerateTestValues both allocate the full 63-entry
 * array and then call ComputeMeasures, which rebuilds OrganizedMeasures from it. The grouping is
 * only current after one of them has run.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

namespace TordaVik.PowerSupplyBox
{
    public class clPhysicalReadings
    {
        #region Constants
        private const int NB_DECIMAL = 3;
        private const int NB_MEASURES = 63; // 8 Inputs + 8 Outputs + 47 Channels
        private const int NB_SUB_ARRAY_DISPLAY = 4;
        #endregion

        #region Fields
        private Single[] _measures;
        private List<Single[]> _organizedMeasures; // Used for display graph
        #endregion

        #region Properties
        public Single[] Measures
        {
            get
            {
                return _measures;
            }
        }

        public List<Single[]> OrganizedMeasures
        {
            get
            {
                return _organizedMeasures;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Until Read or GenerateTestValues runs, Measures is empty and OrganizedMeasures holds no
        /// chunks.
        /// </summary>
        public clPhysicalReadings()
        {
            _measures = new Single[0];
            _organizedMeasures = new List<Single[]>();
        }
        #endregion

        #region Methods
        internal bool Read(BinaryReader mBr)
        {
            Boolean OK = true;
            try
            {
                _measures = new Single[NB_MEASURES];
                for (int i = 0; i < NB_MEASURES; i++)
                {
                    // Each value is multiplied by 1000 and rounded to three decimals. An exception
                    // mid-loop leaves a partly filled array, ComputeMeasures is not run, and the
                    // old grouping remains.
                    _measures[i] = (Single)Math.Round(mBr.ReadSingle() * 1000, NB_DECIMAL);
                }
                
                ComputeMeasures();
            }
            catch (Exception)
            {
                OK = false;// On affiche l'erreur en dehors de cette fonction
            }
            return OK;
        }

        public override string ToString()
        {
            string str = string.Empty;

            foreach (float value in _measures)
            {
                str += value.ToString() + "\r\n";
            }

            return str;
        }

        public void GenerateTestValues()
        {
            _measures = new Single[NB_MEASURES];
            for (int i=0;i< NB_MEASURES; i++)
            {
                _measures[i] = i * 10;
            }
            ComputeMeasures();
        }

        /// <summary>
        /// Clears the list first so repeated calls do not append. With 63 measures and chunks of 4,
        /// ceil(63/4) = 16 chunks are built. The last chunk starts at index 60 and copies min(4, 63
        /// - 60) = 3 values, so its fourth slot stays 0.
        /// </summary>
        private void ComputeMeasures()
        {
            int offset = 0;
            _organizedMeasures.Clear();

            double sizeArray = Math.Ceiling((double)(NB_MEASURES) / NB_SUB_ARRAY_DISPLAY);
            for (int i = 0; i < Math.Ceiling(sizeArray); i++)
            {
                Single[] subArray = new Single[NB_SUB_ARRAY_DISPLAY];
                Array.Copy(_measures, NB_SUB_ARRAY_DISPLAY * i, subArray, 0, Math.Min(subArray.Length, (NB_MEASURES-offset)));
                offset += NB_SUB_ARRAY_DISPLAY;
                _organizedMeasures.Add(subArray);
            }
        }
        #endregion
    }
}
