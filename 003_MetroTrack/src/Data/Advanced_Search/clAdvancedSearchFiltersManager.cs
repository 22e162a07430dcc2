/*
 * Keeps one shared set of advanced search filters, grouped by the property name each item targets.
 * Callers get the single instance from GetInstance and then add or remove items. Each property
 * name maps to a list, so one property can hold several filter values. Queries return the names
 * whose lists are not empty, the list for a name, or the item whose value text matches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MetroTrack.Data.Advanced_Search
{
    internal class clAdvancedSearchFiltersManager
    {
        private static clAdvancedSearchFiltersManager _uniqueInstance;
        /// <summary>
        /// Keys are property name strings and values are List&lt;clAbstractAdvancedSearchItem&gt;;
        /// every cast below relies on this.
        /// </summary>
        private Hashtable _filters;

        private clAdvancedSearchFiltersManager()
        {
            _filters = new Hashtable();
        }

        internal static clAdvancedSearchFiltersManager GetInstance()
        {
            // The instance is created on the first call and reused afterwards.
            if (_uniqueInstance == null)
                _uniqueInstance = new clAdvancedSearchFiltersManager();
            return _uniqueInstance;
        }

        internal void ClearFilters()
        {
            _filters.Clear();
        }

        internal void AddFilter(clAbstractAdvancedSearchItem pItemToAdd)
        {
            // Items are not checked for duplicates, so adding the same item twice puts it in the
            // list twice.
            if (_filters.ContainsKey(pItemToAdd.PropertyName))
            {
                List<clAbstractAdvancedSearchItem> mFilter = (List<clAbstractAdvancedSearchItem>)_filters[pItemToAdd.PropertyName];
                mFilter.Add(pItemToAdd);
            }

            else
            {
                List<clAbstractAdvancedSearchItem> mFilter = new List<clAbstractAdvancedSearchItem>();
                mFilter.Add(pItemToAdd);
                _filters.Add(pItemToAdd.PropertyName, mFilter);
            }
        }

        internal void RemoveFilter(clAbstractAdvancedSearchItem pItemToRemove)
        {
            if (_filters.ContainsKey(pItemToRemove.PropertyName))
            {
                List<clAbstractAdvancedSearchItem> mFilter = (List<clAbstractAdvancedSearchItem>)_filters[pItemToRemove.PropertyName];
                // An emptied list stays in the table, so callers must check its Count.
                mFilter.Remove(pItemToRemove);
            }
        }

        internal List<string> GetDefinedFilterCategory()
        {
            // A key whose only item was removed is left out here.
            return _filters.Keys.Cast<string>().Where(mKey => ((List<clAbstractAdvancedSearchItem>)_filters[mKey]).Count > 0).ToList();
        }

        internal List<clAbstractAdvancedSearchItem> GetDefinedFilterFromKey(string pPropertyName)
        {
            // The stored list itself is returned, so changes to it change the filters.
            if (_filters.ContainsKey(pPropertyName))
                return (List<clAbstractAdvancedSearchItem>)_filters[pPropertyName];

            else
                return new List<clAbstractAdvancedSearchItem>();
        }

        internal clAbstractAdvancedSearchItem GetFilterFromKeyAndValue(string pPropertyName, string pPropertyValue)
        {
            if (_filters.ContainsKey(pPropertyName))
            {
                foreach (clAbstractAdvancedSearchItem mItem in ((List<clAbstractAdvancedSearchItem>)_filters[pPropertyName]))
                {
                    // Uses culture-sensitive string comparison and returns the first match; null
                    // means no match or an unknown property.
                    if (mItem.PropertyValue.ToString().CompareTo(pPropertyValue) == 0)
                        return mItem;
                }
            }

            return null;
        }

    }
}
