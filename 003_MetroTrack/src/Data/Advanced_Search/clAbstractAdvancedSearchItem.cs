namespace MetroTrack.Data.Advanced_Search
{
    /// <summary>
    /// Abstract class used for all type of search item.
    /// </summary>
    internal abstract class clAbstractAdvancedSearchItem
    {
        protected string _associatedPropertyName;
        protected string _criteriaName;
        protected SELECTION _dataType;
        protected object _propertyValue;

        #region constructors

        /// <summary>
        /// Constructor of an Item
        /// </summary>
        /// <param name="pPropertyName">The property name</param>
        /// <param name="pCriteriaName">The name of the criteria</param>
        /// <param name="pDataType">The selection type</param>
        internal clAbstractAdvancedSearchItem(string pPropertyName, string pCriteriaName, SELECTION pDataType)
        {
            _associatedPropertyName = pPropertyName;
            _criteriaName = pCriteriaName;
            _dataType = pDataType;
            // A new item starts with an empty-string value, not null.
            _propertyValue = string.Empty;
        }

        /// <summary>
        /// Copy constructor. This constructor should be called when we have the clone method
        /// </summary>
        /// <param name="pItemToClone">The item to clone</param>
        /// <param name="pPropertyValue">The value that should replace the source value</param>
        internal clAbstractAdvancedSearchItem(clAbstractAdvancedSearchItem pItemToClone, object pPropertyValue)
        {
            _associatedPropertyName = pItemToClone._associatedPropertyName;
            _criteriaName = pItemToClone._criteriaName;
            _dataType = pItemToClone._dataType;
            // The value is taken as given, so the copy shares any reference-type value with the
            // caller.
            _propertyValue = pPropertyValue;
        }
        #endregion

        #region override methods

        /// <summary>
        /// Implement this method in inherited class, in order to clone this class
        /// </summary>
        /// <returns>A clone of this class</returns>
        internal abstract clAbstractAdvancedSearchItem Clone();

        internal abstract string GetPropertyValueFriendlyName();

        #endregion

        #region properties

        internal SELECTION DataType
        {
            get { return _dataType; }
        }

        internal object PropertyValue
        {
            get { return _propertyValue; }
            set { _propertyValue = value; }
        }

        /// <summary>
        /// The user friendly name : this is used to display the filter criteria name in the Advanced Search interface in MetroTrack
        /// </summary>
        internal string Name
        {
            get { return _criteriaName; }
        }

        /// <summary>
        /// The corresponding entity to SQL name
        /// </summary>
        internal string PropertyName
        {
            get { return _associatedPropertyName; }
        }

        #endregion
    }
}
