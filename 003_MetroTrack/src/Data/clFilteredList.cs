using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace MetroTrack.Data
{
    /// <summary>
    /// Bindable list of display rows (the data source of a grid's BindingSource) that a filter can
    /// narrow. The filter is a "PropertyName = value" expression, as BindingSource.Filter passes it;
    /// rows it hides are kept aside until RemoveFilter or Clear.
    /// </summary>
    public class clFilteredList<T> : BindingList<T>, IBindingListView
    {
        #region Variables
        private string _filter;
        private List<T> _hiddenItems = new List<T>();
        #endregion

        #region IBindingListView
        /// <summary>
        /// Setting a filter first restores every row, then hides the rows whose property text
        /// differs from the value (compared without case). Null or empty removes the filter.
        /// </summary>
        public string Filter
        {
            get { return _filter; }
            set
            {
                RemoveFilter();
                if (string.IsNullOrEmpty(value)) return;
                string[] lParts = value.Split(new char[] { '=' }, 2);
                PropertyDescriptor lProperty = TypeDescriptor.GetProperties(typeof(T)).Find(lParts[0].Trim(), true);
                if (lParts.Length != 2 || lProperty == null)
                    throw new ArgumentException(value);
                string lValue = lParts[1].Trim().Trim('\'');

                _filter = value;
                for (int i = Count - 1; i >= 0; i--)
                {
                    object lItemValue = lProperty.GetValue(this[i]);
                    if (string.Compare(lItemValue == null ? string.Empty : lItemValue.ToString(), lValue, true) != 0)
                    {
                        _hiddenItems.Insert(0, this[i]);
                        RemoveItem(i);
                    }
                }
            }
        }

        /// <summary>
        /// Puts back every row the filter hid, after the visible ones.
        /// </summary>
        public void RemoveFilter()
        {
            _filter = null;
            List<T> lHidden = new List<T>(_hiddenItems);
            _hiddenItems.Clear();
            foreach (T lItem in lHidden)
                Add(lItem);
        }

        public bool SupportsFiltering { get { return true; } }
        public bool SupportsAdvancedSorting { get { return false; } }
        public ListSortDescriptionCollection SortDescriptions { get { return null; } }
        public void ApplySort(ListSortDescriptionCollection pSorts) { throw new NotSupportedException(); }
        #endregion

        /// <summary>
        /// Clearing the list also drops the rows the filter hid.
        /// </summary>
        protected override void ClearItems()
        {
            _hiddenItems.Clear();
            _filter = null;
            base.ClearItems();
        }
    }
}
