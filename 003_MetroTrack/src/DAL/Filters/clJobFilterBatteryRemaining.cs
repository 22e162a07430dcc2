using System;
using System.Collections;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    /// <summary>
    /// Finds the lowest Remaining value recorded for one battery serial number, across job starts
    /// and job stops.
    /// </summary>
    public class clJobFilterBatteryRemaining : clGenericFilter<clJobRecord>
    {
        #region Private Variables

        int _SN;

        #endregion

        #region Constructor

        public clJobFilterBatteryRemaining(int pSN)
        {
            _SN = pSN;
        }

        #endregion

        
        #region Public methods

        public override ArrayList ApplyFilter(clDatabase<clJobRecord> pDatabase)
        {
            long mStartBattery;
            
            try
            {
                // Min throws when no start record matches. The catch then substitutes long.MaxValue, as it
                // does for any other exception.
                mStartBattery = (from mRecord in pDatabase.Cast<clJobRecord>()
                                 where (mRecord.BatteryRecordStart.SN == _SN)
                                 select mRecord.BatteryRecordStart.Remaining).Min();
                
            }
            catch (Exception)
            {
                // A missing side becomes long.MaxValue, so the other side decides the minimum.
                // For example, starts of 40 and 25 with no stops give 25.
                mStartBattery = long.MaxValue;
            }

            long mStopBattery;
            try
            {
                mStopBattery = (from mRecord in pDatabase.Cast<clJobRecord>()
                                where (mRecord.BatteryRecordStop.SN == _SN)
                                select mRecord.BatteryRecordStop.Remaining).Min();
            }
            catch (Exception)
            {
                mStopBattery = long.MaxValue;
            }

            ArrayList mFinal = new ArrayList();
            // The single result is boxed as a long inside the ArrayList.
            mFinal.Add((mStartBattery == long.MaxValue && mStopBattery == long.MaxValue) ? 0L : Math.Min(mStartBattery, mStopBattery));
            return mFinal;
        }

        #endregion

    }
}
