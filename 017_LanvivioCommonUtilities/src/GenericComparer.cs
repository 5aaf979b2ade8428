using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// Orders items by the value of one public property, read by reflection. "DESC" in any letter
    /// case reverses the order; any other direction sorts ascending. Null values sort first.
    /// </summary>
    public class GenericComparer<T> : IComparer<T>
    {
        private PropertyInfo propertyInfo;
        private bool descending;
        private IComparer propertyComparer;

        /// <summary>
        /// The property values are compared with propertyComparer, or through IComparable when it
        /// is null.
        /// </summary>
        public GenericComparer(string propertyName, string sortDirection, IComparer propertyComparer)
        {
            this.propertyInfo = typeof(T).GetProperty(propertyName);
            if (this.propertyInfo == null)
            {
                throw new ArgumentException("No public property named " + propertyName, "propertyName");
            }
            this.descending = string.Compare(sortDirection, "DESC", StringComparison.OrdinalIgnoreCase) == 0;
            this.propertyComparer = propertyComparer;
        }

        public int Compare(T x, T y)
        {
            object xValue = x == null ? null : propertyInfo.GetValue(x, null);
            object yValue = y == null ? null : propertyInfo.GetValue(y, null);
            int result;
            if (propertyComparer != null)
            {
                result = propertyComparer.Compare(xValue, yValue);
            }
            else if (xValue == null || yValue == null)
            {
                result = (xValue == null ? 0 : 1) - (yValue == null ? 0 : 1);
            }
            else
            {
                result = ((IComparable)xValue).CompareTo(yValue);
            }
            return descending ? -result : result;
        }
    }
}
