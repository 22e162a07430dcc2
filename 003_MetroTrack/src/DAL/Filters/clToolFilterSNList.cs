/*
 * Keeps tool records whose serial number appears in a given list and that also pass the shared
 * deleted-item check with the chosen flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MetroTrack.Data;
using MetroTrack.Utils;

namespace MetroTrack.DAL.Filters
{
    public class clToolFilterSNList : clFilter<clToolRecord>
    {
        #region Private variables

        private ArrayList _listOfSn;
        private bool _showDeletedItems;

        #endregion

        #region Constructor

        public clToolFilterSNList(ArrayList pSerialNumbers , bool pShowDeletedItems)
        {
            _listOfSn = pSerialNumbers;
            _showDeletedItems = pShowDeletedItems;
        }

        #endregion

    

        #region Public methods

        public override List<clToolRecord> ApplyFilter(clDatabase<clToolRecord> pDatabase)
        {
          // ArrayList.IndexOf compares with Equals, so the list must hold strings: serial 1001
          // matches the entry "1001" but not a boxed number 1001.
          return (from record in pDatabase.Cast<clToolRecord>()
                           where _listOfSn.IndexOf(record.SerialNumber.ToString()) >= 0 && (clMetroTrackUtils.CheckDeletedItems(record , _showDeletedItems))
                           select record).ToList();
        }
        #endregion
    }
}
