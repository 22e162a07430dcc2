/*
 * Holds the settings of one report column as a serializable object: its name, ID, position,
 * measure type, bound property name and visibility. Clone copies all six fields into a new
 * instance through the full constructor. LongName builds the header text by adding a unit label in
 * parentheses that depends on the measure type. The label is either localized text or the unit
 * name that is configured when the call is made.
 */
using TordaVik.Managers;
using MetroTrack.Config;
using System;
using System.Text;

namespace MetroTrack.Reports
{
    /// <summary>
    /// The attribute lets the runtime serialize every private field below along with the object.
    /// </summary>
    [Serializable()]
    public class clColumn
    {
        private String _name;
        private int _ID;
        private int _position;
        private REPORT_COLUMN_MEASURE_TYPE _MeasureType;
        private String _propertyName;
        private bool _displayed;

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public REPORT_COLUMN_MEASURE_TYPE MeasureType
        {
            get { return _MeasureType; }
            set { _MeasureType = value; }
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public int Position
        {
            get { return _position; }
            set { _position = value; }
        }

        public Boolean Displayed
        {
            get { return _displayed; }
            set { _displayed = value; }
        }

        public String PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }


        /// <summary>
        /// Leaves _name and _propertyName null and _displayed false, unlike the other constructors.
        /// </summary>
        public clColumn()
        {

        }

        /// <summary>
        /// Columns built this way start out visible and have an empty property name.
        /// </summary>
        public clColumn(int pID, String pName, int pPosition, REPORT_COLUMN_MEASURE_TYPE pMeasureType)
        {
            _name = pName;
            _ID = pID;
            _position = pPosition;
            _MeasureType = pMeasureType;
            _displayed = true;
            _propertyName = String.Empty;
        }

        public clColumn(int pID, String pName, int pPosition, REPORT_COLUMN_MEASURE_TYPE pMeasureType, String pPropertyName, bool pVisible)
        {
            _name = pName;
            _ID = pID;
            _position = pPosition;
            _MeasureType = pMeasureType;
            _propertyName = pPropertyName;
            _displayed = pVisible;
        }

        /// <summary>
        /// The strings are immutable and the other fields are values, so changing the copy never
        /// changes the original.
        /// </summary>
        public clColumn Clone()
        {
            return new clColumn(_ID, _name, _position, _MeasureType, _propertyName, _displayed);
        }

        /// <summary>
        /// For example, a LENGTH column named "Depth" with length units named "m" gives "Depth
        /// (m)".
        /// </summary>
        internal String LongName()
        {
            switch (_MeasureType)
            {
                // NONE, LINK and any value not listed here return Name with no unit suffix.
                case REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_NONE:
                case REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_LINK:
                    return Name;
                case REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_DAYS:
                    return Name + " (" + clLanguageManager.GetInstance().GetString("DAYS_TEXT") + ")";
                case REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_PRESSURE:
                    return Name + " (" + clConfig.GetInstance().GetPressureUnits().Name + ")";
                case REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_TEMPERATURE:
                    return Name + " (" + clConfig.GetInstance().GetTemperatureUnits().Name + ")";
                case REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_LENGTH:
                    return Name + " (" + clConfig.GetInstance().GetLengthUnits().Name + ")";
                case REPORT_COLUMN_MEASURE_TYPE.REPORT_COLUMN_MEASURE_TYPE_KPOINTS:
                    return Name + " (" + clLanguageManager.GetInstance().GetString("MEMORY_CAPCITY_KPOINTS") + ")";
                default:
                    return Name;
            }
        }
    }
}
