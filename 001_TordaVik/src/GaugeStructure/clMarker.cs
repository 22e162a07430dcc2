/*
 * Defines the state shared by marker types: a mark type byte, a data pointer, recorded and skipped
 * measure counters and a start time. These are exposed both as plain internal fields and as
 * pass-through properties. Concrete subclasses supply the binary layout through the two abstract
 * methods, and each layout picks which of these fields it stores.
 */
using System;
using System.IO;

namespace TordaVik.GaugeStructure
{
    internal abstract class clMarker
    {
        internal byte MarkType
        {
            get { return uMarkType; }
            set { uMarkType = value; }
        }

        internal uint DataPointer
        {
            get { return mDataPointer; }
            set { mDataPointer = value; }
        }

        internal uint CptrRecordedMeasure
        {
            get { return mCptrRecordedMeasure; }
            set { mCptrRecordedMeasure = value; }
        }

        internal uint CptrSkippedMeasure
        {
            get { return mCptrSkippedMeasure; }
            set { mCptrSkippedMeasure = value; }
        }

        internal uint StartTime
        {
            get { return mStartTime; }
            set { mStartTime = value; }
        }

        internal byte uMarkType;
        internal uint mDataPointer;
        internal uint mCptrRecordedMeasure;
        internal uint mCptrSkippedMeasure;
        internal uint mStartTime;

        internal abstract bool ParseFromReader(BinaryReader pReader);
        internal abstract bool Write(BinaryWriter pWriter);

        /// <summary>
        /// Clears only the five base fields. Fields that subclasses add, such as a job elapsed time
        /// or a rank, keep their values.
        /// </summary>
        internal bool Reset()
        {
            bool lRslt = true;
            try
            {
                uMarkType = 0;
                mDataPointer = 0;
                mCptrRecordedMeasure = 0;
                mCptrSkippedMeasure = 0;
                mStartTime = 0;
            }
            catch (Exception)
            {
                lRslt = false;
            }
            return lRslt;
        }
    }
}
