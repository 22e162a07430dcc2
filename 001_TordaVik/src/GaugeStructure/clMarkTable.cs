/*
 * Holds a fixed-size table of marker records whose length and concrete marker class both come from
 * the tool type given at construction. GetNumberOfMarkers and MarkerFactory cover the same set of
 * tool types, so a type missing from both yields an empty array rather than null entries, and
 * adding a tool type needs a case in each. The table is read and written as markers back to back
 * in array order. It can be reset as a whole, or rewritten so that only its first marker holds a
 * recorded count derived from a data pointer.
 */
using System;
using System.IO;

namespace TordaVik.GaugeStructure
{
    class clMarkTable
    {
        /// <summary>
        /// Holds one marker per slot, each created by MarkerFactory for _toolType, and the length
        /// is fixed at construction.
        /// </summary>
        internal clMarker[] mMarkers;
        internal teToolType _toolType;

        internal clMarkTable(teToolType pToolType)
        {
            _toolType = pToolType;
            // For a tool type unknown to GetNumberOfMarkers the length is zero, so MarkerFactory's
            // null result is never stored.
            mMarkers = new clMarker[GetNumberOfMarkers(_toolType)];
            for (int i = 0; i < mMarkers.Length; i++)
            {
                mMarkers[i] = MarkerFactory(_toolType);
            }
        }
        internal bool ParseFromReader(BinaryReader pReader)
        {
            bool succeed = true;
            try
            {
                for (int i = 0; i < mMarkers.Length; i++)
                {
                    // Each slot gets a fresh marker before parsing, so no values from the previous
                    // contents carry over into the new read.
                    mMarkers[i] = MarkerFactory(_toolType);
                    // The returned succeed becomes false only when an exception escapes a marker's
                    // parse.
                    mMarkers[i].ParseFromReader(pReader);
                }
            }
            catch (Exception)
            { succeed = false; }

            return succeed;
        }
        internal bool Write(BinaryWriter pWriter)
        {
            bool succeed = true;

            // Markers are written in array order, the same order ParseFromReader reads them.
            for (int i = 0; i < mMarkers.Length; i++)
            {
                mMarkers[i].Write(pWriter);
            }
            return succeed;
        }
        internal bool SetMarkTableToOneJob(BinaryWriter pBw, UInt32 pDataPointer)
        {
            // Marker 0 is set to type zero, data pointer zero and skipped count zero, with a
            // recorded count computed from pDataPointer for this tool type. This needs at least
            // one slot, and any other fields of the marker are left as they were.
            mMarkers[0].MarkType = 0;
            mMarkers[0].DataPointer = 0;
            mMarkers[0].CptrRecordedMeasure = clGaugeStructureUtils.ConvertDataPointerToNumberOfMeasures(pDataPointer, _toolType);
            mMarkers[0].CptrSkippedMeasure = 0;
            for (int i = 1; i < mMarkers.Length; i++)
            {
                // Every later marker is cleared through its own Reset before the table is written.
                mMarkers[i].Reset();
            }

            // The whole table, not only marker 0, is written to pBw at the writer's current
            // position.
            return Write(pBw);
        }
        internal bool Reset()
        {
            bool succeed = true;
            for (int i = 0; i < mMarkers.Length; i++)
            {
                // The &= operator does not short-circuit, so every marker is reset even after one
                // reports failure, and the result is false if any marker failed.
                succeed &= mMarkers[i].Reset();
            }
            return succeed;
        }
        private int GetNumberOfMarkers(teToolType pToolType)
        {
            // PRM4, CGM4B, the CGM4HT-style group and SAS all use xPrm4Mark slots, the Sterilog
            // variants use xStlgMark and the WOOS tools use xDadMark.
            switch (pToolType)
            {
                case teToolType.TL_PRM4:
                case teToolType.TL_CGM4B:
                    {
                        return clConst.xPrm4Mark;
                    }
                case teToolType.TL_CGM4HT:
                case teToolType.TL_CGM4N:
                case teToolType.TL_PRM5:
                case teToolType.TL_PRM5U:
                case teToolType.TL_IGAUGE2:
                case teToolType.TL_IQUARTZ5:
                case teToolType.TL_CGM5:
                case teToolType.TL_IQUARTZ5xHT:
                case teToolType.TL_HYBRID:
                case teToolType.TL_IGAUGE_HP_HT:
                case teToolType.TL_MULTILOG5_HP_HT:
                case teToolType.TL_AMETROLOG5_075:
                case teToolType.TL_XTA:
                    {
                        return clConst.xPrm4Mark;
                    }
               case teToolType.TL_SAS:
                    {
                        return clConst.xPrm4Mark;
                    }
                case teToolType.TL_STERILOG:
                case teToolType.TL_STERILOGb:
                    {
                        return clConst.xStlgMark;
                    }
                case teToolType.TL_WOOS_DAD:
                case teToolType.TL_WOOS_MUM:
                    {
                        return clConst.xDadMark;
                    }
            }
            // Unlisted tool types get zero markers, which makes every loop in this class do
            // nothing.
            return 0;
        }
        private clMarker MarkerFactory(teToolType pToolType)
        {
            // The cases must cover the same tool types as GetNumberOfMarkers, and the class
            // returned decides the byte layout each slot reads and writes.
            switch (pToolType)
            {
                case teToolType.TL_CGM4HT:
                case teToolType.TL_CGM4N:
                case teToolType.TL_PRM5:
                case teToolType.TL_PRM5U:
                case teToolType.TL_IGAUGE2:
                case teToolType.TL_IQUARTZ5:
                case teToolType.TL_CGM5:
                case teToolType.TL_IQUARTZ5xHT:
                case teToolType.TL_HYBRID:
                case teToolType.TL_IGAUGE_HP_HT:
                case teToolType.TL_MULTILOG5_HP_HT:
                case teToolType.TL_AMETROLOG5_075:
                case teToolType.TL_XTA:
                    {
                        return new clCGM4HTMarker();
                    }
                case teToolType.TL_PRM4:
                case teToolType.TL_CGM4B:
                    {
                        return new clPRM4Marker();
                    }
                case teToolType.TL_SAS:
                    {
                        return new clSASMarker();
                    }
                case teToolType.TL_STERILOGb:
                    {
                        return new clSterilogBMarker();
                    }
                case teToolType.TL_STERILOG:
                    {
                        return new clSterilogMarker();
                    }
                case teToolType.TL_WOOS_DAD:
                    {
                        return new clDADMarker();
                    }
                case teToolType.TL_WOOS_MUM:
                    {
                        return new clMUMMarker();
                    }
            }
            return null;
        }
    }
}
