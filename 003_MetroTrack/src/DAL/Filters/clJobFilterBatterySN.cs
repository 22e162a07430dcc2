using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;

namespace MetroTrack.DAL.Filters
{
    /// <summary>
    /// Gathers battery records from jobs whose start or stop battery has the given serial number.
    /// </summary>
    public class clJobFilterBatterySN : clGenericFilter<clJobRecord>
    {
        #region Private Variables

        int _SN;

        #endregion

        #region Constructor

        public clJobFilterBatterySN(int pSN)
        {
            _SN = pSN;
        }

        #endregion

        
        #region Public methods

        /// <summary>
        /// Returns the start and stop battery records of the battery selected
        /// </summary>
        /// <param name="pDatabase"></param>
        /// <returns></returns>
        public override ArrayList ApplyFilter(clDatabase<clJobRecord> pDatabase)
        {
            // Battery records at job start whose serial number matches
            List<clBatteryRecord> mListStart = (
                                                //From
                                                from mRecord in pDatabase.Cast<clJobRecord>()
                                                //Where battery SN matches
                                                where mRecord.BatteryRecordStart.SN == _SN
                                                //Select battery record
                                                select mRecord.BatteryRecordStart
                                               ).ToList();

            
            // Battery records at job stop whose serial number matches

            List<clBatteryRecord> mListStop = (
                                               //From
                                               from mRecord in pDatabase.Cast<clJobRecord>()
                                               //Where battery SN matches
                                               where mRecord.BatteryRecordStop.SN == _SN
                                               //Select battery record
                                               select mRecord.BatteryRecordStop
                                              ).ToList();

            // The result is an untyped ArrayList of clBatteryRecord items, so callers must cast
            // each element.
            ArrayList mFinal = new ArrayList();

            foreach (var item in mListStart)
            {
                mFinal.Add(item);
            }

           

            foreach (var item in mListStop)
            {
                mFinal.Add(item);
            }
          
            return mFinal;
                     
            
            
        }

        #endregion

    }
}
