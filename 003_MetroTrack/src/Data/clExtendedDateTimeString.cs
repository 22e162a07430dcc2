/*
 * Pairs a DateTime with text formatted once at construction, so a grid can show the text while
 * ordering by the instant; DateTime.MaxValue shows as empty.
 */
using System;

namespace MetroTrack.Data
{
    public class clExtendedDateTimeString : IComparable
    {
        DateTime _dateTime;
        string _representation;
        string _formatter;

        public clExtendedDateTimeString(DateTime pDateTime, string pFormatter)
        {
            _formatter = pFormatter;

            _dateTime = pDateTime;

            if (pDateTime == DateTime.MaxValue)
                _representation = string.Empty;
            else
                _representation = pDateTime.ToString(_formatter);
        }

        // Overridden so that the list can be sorted
        public override string ToString()
        {
            return _representation;
        }

        public int CompareTo(object obj)
        {
            // A null or different-type argument throws; a blank MaxValue entry sorts after every
            // real date.
            return _dateTime.CompareTo((obj as clExtendedDateTimeString)._dateTime);
        }
    }
}
