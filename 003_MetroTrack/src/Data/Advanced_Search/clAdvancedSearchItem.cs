using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Windows.Forms;

using TordaVik.Managers;
using TordaVik.Utils;
using MetroTrack.Utils;
using MetroTrack.Config;

namespace MetroTrack.Data.Advanced_Search
{
    /// <summary>
    /// Class used to store the information of a filter
    /// </summary>
    internal class clAdvancedSearchItem : clAbstractAdvancedSearchItem
    {
        #region constructors

        /// <summary>
        /// Plain filter whose display text is its raw value.
        /// </summary>
        internal clAdvancedSearchItem(string pPropertyName, string pCriteriaName, SELECTION pDataType) :
            base(pPropertyName, pCriteriaName, pDataType)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="pItemToClone">The advanced search item to clone</param>
        /// <param name="pPropertyValue">The value that should replace the source value</param>
        internal clAdvancedSearchItem(clAdvancedSearchItem pItemToClone, string pPropertyValue) : base (pItemToClone, pPropertyValue)
        {
        }

        #endregion

        #region override methods

        /// <summary>
        /// Clone this instance of search item
        /// </summary>
        /// <returns>A clone of the instance</returns>
        internal override clAbstractAdvancedSearchItem Clone()
        {
            // The clone takes name, criteria and type but not the value, which resets to an empty
            // string.
            return new clAdvancedSearchItem(_associatedPropertyName, _criteriaName, _dataType);
        }

        /// <summary>
        /// Return the same value
        /// </summary>
        /// <returns>The value</returns>
        internal override string GetPropertyValueFriendlyName()
        {
            return _propertyValue.ToString();
        }

        #endregion
    }

    /// <summary>
    /// The search criteria is dependant of the unit defined in User.
    /// </summary>
    internal class clUnitsAdvancedSearch : clAbstractAdvancedSearchItem
    {
        /// <summary>
        /// Class used to compare two given parameter and give an answer depending on the unit defined in the user system.
        /// </summary>
        private class UnitComparer : IComparer
        {
            #region IComparer Members

            /// <summary>
            /// Double.Parse uses the current culture and throws on strings that are not numbers.
            /// </summary>
            public int Compare(object x, object y) //x and y are two string that we should, first convert to double / check if they are double and then return the comparision
            {
                double xValue = Double.Parse(x as string);
                double yValue = Double.Parse(y as string);
                return xValue.CompareTo(yValue);
            }

            #endregion
        }

        private clUnitRecord _unitRecord;
        private int _roundLevel;

        #region constructors

        internal clUnitsAdvancedSearch(string pPropertyName, string pCriteriaName, clUnitRecord pUnitRecord, SELECTION pDataType, int pRoundLevel) : 
            base(pPropertyName, pCriteriaName, pDataType)
        {
            _unitRecord = pUnitRecord;
            _roundLevel = pRoundLevel;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="pItemToClone">The advanced search item to clone</param>
        /// <param name="pPropertyValue">The value that should replace the source value</param>
        internal clUnitsAdvancedSearch(clUnitsAdvancedSearch pItemToClone, string pPropertyValue)
            : base(pItemToClone, pPropertyValue)
        {
            _unitRecord = pItemToClone._unitRecord;
            _roundLevel = pItemToClone._roundLevel;
        }

        #endregion

        #region override methods

        /// <summary>
        /// Clone this instance of search item
        /// </summary>
        /// <returns>A clone of the instance</returns>
        internal override clAbstractAdvancedSearchItem Clone()
        {
            return new clUnitsAdvancedSearch(_associatedPropertyName, _criteriaName, _unitRecord, _dataType, _roundLevel);
        }

        /// <summary>
        /// Return the value expressed in the good unit
        /// </summary>
        /// <returns>The value in the right unit</returns>
        internal override string GetPropertyValueFriendlyName()
        {
            double lValue;
            // Values are held in system units and shown in the user's unit. Numbers are converted,
            // rounded to the configured digits and given the unit name; text that does not parse
            // is shown as it stands with the unit name.
            if (Double.TryParse(_propertyValue.ToString(), out lValue))
            {
                // With a positive round level, AutoRoundUp is applied before the digit rounding.
                if (_roundLevel > 0)
                    return Math.Round(clMisc.AutoRoundUp(_unitRecord.SystemToUser(lValue), _roundLevel), clConfig.GetInstance().NbDigits) + " " + _unitRecord.Name;

                else
                    return Math.Round(_unitRecord.SystemToUser(lValue), clConfig.GetInstance().NbDigits) + " " + _unitRecord.Name;
            }
            else
            {
                long lVal;
                if(Int64.TryParse(_propertyValue.ToString(), out lVal))
                {
                    if (_roundLevel > 0)
                        return Math.Round(clMisc.AutoRoundUp(_unitRecord.SystemToUser(lVal), _roundLevel), clConfig.GetInstance().NbDigits) + " " + _unitRecord.Name;
                    else
                        return Math.Round(_unitRecord.SystemToUser(lVal), clConfig.GetInstance().NbDigits) + " " + _unitRecord.Name;
                }
                else
                    return _propertyValue + " " + _unitRecord.Name;
            }
        }

        #endregion
    }

    /// <summary>
    /// Class used to filter the value with respect to their Date
    /// </summary>
    internal class clDateAdvancedSearchItem : clAbstractAdvancedSearchItem
    {
        /// <summary>
        /// Class used to compare two given parameter and give an answer depending on the date format defined in the user's system.
        /// </summary>
        private class DateComparer : IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y) //x and y are two string that we should first convert to dates and then return the comparision
            {
                DateTime xValue = DateTime.Parse(x as string);
                DateTime yValue = DateTime.Parse(y as string);
                return xValue.CompareTo(yValue);
            }

            #endregion
        }

        private string _dateTimeFormat;

        #region constructors

        internal clDateAdvancedSearchItem(string pPropertyName, string pCriteriaName, string pDateTimeFormat, SELECTION pDataType) :
            base(pPropertyName, pCriteriaName, pDataType)
        {
            _dateTimeFormat = pDateTimeFormat;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="pItemToClone">The advanced search item to clone</param>
        /// <param name="pPropertyValue">The value that should replace the source value</param>
        internal clDateAdvancedSearchItem(clDateAdvancedSearchItem pItemToClone, string pPropertyValue) :
            base(pItemToClone, pPropertyValue)
        {
            _dateTimeFormat = pItemToClone._dateTimeFormat;
        }

        #endregion

        #region override methods

        /// <summary>
        /// Clone this instance of search item
        /// </summary>
        /// <returns>A clone of the instance</returns>
        internal override clAbstractAdvancedSearchItem Clone()
        {
            return new clDateAdvancedSearchItem(_associatedPropertyName, _criteriaName, _dateTimeFormat, _dataType);
        }

        /// <summary>
        /// Return the date expressed in the good format
        /// </summary>
        /// <returns>The value formated to the good format</returns>
        internal override string GetPropertyValueFriendlyName()
        {
            // Throws if the stored value cannot be parsed as a date under the current culture.
            return DateTime.Parse(_propertyValue.ToString()).ToString(_dateTimeFormat);
        }

        #endregion
    }

    /// <summary>
    /// Class used to filter with respect to the Gauge status
    /// </summary>
    internal class clGaugeStatusAdvancedSearchItem : clAbstractAdvancedSearchItem
    {
        #region constructors

        internal clGaugeStatusAdvancedSearchItem(string pPropertyName, string pCriteriaName, SELECTION pDataType) :
            base(pPropertyName, pCriteriaName, pDataType)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="pItemToClone">The advanced search item to clone</param>
        /// <param name="pPropertyValue">The value that should replace the source value</param>
        internal clGaugeStatusAdvancedSearchItem(clAdvancedSearchItem pItemToClone, string pPropertyValue) :
            base(pItemToClone, pPropertyValue)
        {
        }

        #endregion

        #region override methods

        /// <summary>
        /// Clone this instance of search item
        /// </summary>
        /// <returns>A clone of the instance</returns>
        internal override clAbstractAdvancedSearchItem Clone()
        {
            return new clGaugeStatusAdvancedSearchItem(_associatedPropertyName, _criteriaName, _dataType);
        }

        /// <summary>
        /// Return the status expressed in the user language
        /// </summary>
        /// <returns>Get the status in the user language</returns>
        internal override string GetPropertyValueFriendlyName()
        {
            // The value must be a GAUGE_STATUS name or number, or Enum.Parse throws.
            return clMetroTrackUtils.ConvertGaugeStatusToString((GAUGE_STATUS)Enum.Parse(typeof(GAUGE_STATUS), _propertyValue.ToString()));
        }

        #endregion
    }

    /// <summary>
    /// Class used to filter with respect to the Sensor type
    /// </summary>
    internal class clSensorTypeAdvancedSearchItem : clAbstractAdvancedSearchItem
    {
        #region contructors

        internal clSensorTypeAdvancedSearchItem(string pPropertyName, string pCriteriaName, SELECTION pDataType) :
            base(pPropertyName, pCriteriaName, pDataType)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="pItemToClone">The advanced search item to clone</param>
        /// <param name="pPropertyValue">The value that should replace the source value</param>
        internal clSensorTypeAdvancedSearchItem(clAdvancedSearchItem pItemToClone, string pPropertyValue) :
            base(pItemToClone, pPropertyValue)
        {
        }

        #endregion

        #region override methods

        /// <summary>
        /// Clone this instance of search item
        /// </summary>
        /// <returns>A clone of the instance</returns>
        internal override clAbstractAdvancedSearchItem Clone()
        {
            return new clSensorTypeAdvancedSearchItem(_associatedPropertyName, _criteriaName, _dataType);
        }

        /// <summary>
        /// Return the sensor name expressed in the user's language
        /// </summary>
        /// <returns>Sensor name in the user language</returns>
        internal override string GetPropertyValueFriendlyName()
        {
            return clMetroTrackUtils.ConvertSensorTypeToString((SENSOR_TYPE)Enum.Parse(typeof(SENSOR_TYPE), _propertyValue.ToString()));
        }

        #endregion
    }

    /// <summary>
    /// Class used to filter wrt yes/no data
    /// </summary>
    internal class clBooleanAdvancedSearchItem : clAbstractAdvancedSearchItem
    {
        #region constructors

        internal clBooleanAdvancedSearchItem(string pPropertyName, string pCriteriaName, SELECTION pDataType) :
            base(pPropertyName, pCriteriaName, pDataType)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="pItemToClone">The advanced search item to clone</param>
        /// <param name="pPropertyValue">The value that should replace the source value</param>
        internal clBooleanAdvancedSearchItem(clAdvancedSearchItem pItemToClone, string pPropertyValue) :
            base(pItemToClone, pPropertyValue)
        {
        }

        #endregion

        #region override methods

        /// <summary>
        /// Clone this instance of search item
        /// </summary>
        /// <returns>A clone of the instance</returns>
        internal override clAbstractAdvancedSearchItem Clone()
        {
            return new clBooleanAdvancedSearchItem(_associatedPropertyName, _criteriaName, _dataType);
        }

        /// <summary>
        /// Return the status expressed in the user language
        /// </summary>
        /// <returns>Get the status in the user language</returns>
        internal override string GetPropertyValueFriendlyName()
        {
            // bool.Parse accepts only "True" or "False", in any case; other text throws.
            return (bool.Parse(_propertyValue.ToString())==true) ? clLanguageManager.GetInstance().GetString("YES_TEXT"):clLanguageManager.GetInstance().GetString("NO_TEXT");
        }
        #endregion
    }

    /// <summary>
    /// Class used to filter with respect to the tool type
    /// </summary>
    internal class clToolTypeAdvancedSearchItem : clAbstractAdvancedSearchItem
    {
        #region constructors

        internal clToolTypeAdvancedSearchItem(string pPropertyName, string pCriteriaName, SELECTION pDataType) :
            base(pPropertyName, pCriteriaName, pDataType)
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="pItemToClone">The advanced search item to clone</param>
        /// <param name="pPropertyValue">The value that should replace the source value</param>
        internal clToolTypeAdvancedSearchItem(clAdvancedSearchItem pItemToClone, string pPropertyValue) :
            base(pItemToClone, pPropertyValue)
        {
        }

        #endregion

        #region override methods

        /// <summary>
        /// Clone this instance of search item
        /// </summary>
        /// <returns>A clone of the instance</returns>
        internal override clAbstractAdvancedSearchItem Clone()
        {
            return new clToolTypeAdvancedSearchItem(_associatedPropertyName, _criteriaName, _dataType);
        }

        /// <summary>
        /// Return the assembly name
        /// </summary>
        /// <returns>Assembly name</returns>
        internal override string GetPropertyValueFriendlyName()
        {
            string mTempStr;
            // The unboxing cast requires the value to be a boxed byte; any other type, including
            // the default empty string, throws InvalidCastException.
            bool mRetVal = TordaVik.ToolSettingsFileReader.clSettingsFileReader.GetInstance().GetToolNameFromID(System.IO.Path.GetDirectoryName(Application.ExecutablePath), (byte)_propertyValue, out mTempStr);

            // An empty name or a failed lookup both show the localized unknown-tool text.
            if (mTempStr == string.Empty || !mRetVal)
                return clLanguageManager.GetInstance().GetString("UNKNOWN_TOOL_TEXT");
            else
                return mTempStr;
        }
        #endregion
    }
}
