/*
 * Wraps a count of seconds with text built once by SecondsToTimeString, so the display uses the
 * text while ordering uses the number.
 */
using System;
using MetroTrack.Utils;

namespace MetroTrack.Data
{
    public class clExtendedSecondsString : IComparable
    {
        double _seconds;
        string _representation;
        string _formatter;

        public clExtendedSecondsString(double pSeconds, string pFormatter)
        {
            _formatter = pFormatter;

            _seconds = pSeconds;
            _representation = clMetroTrackUtils.GetUniqueInstance().SecondsToTimeString(_seconds, _formatter);
        }

        // Overridden so that the list can be sorted
        public override string ToString()
        {
            return _representation;
        }

        public int CompareTo(object obj)
        {
            // Numeric order: 90 sorts before 600 whatever the text shows; a null or other-type
            // argument throws.
            return _seconds.CompareTo((obj as clExtendedSecondsString)._seconds);
        }
    }
}
