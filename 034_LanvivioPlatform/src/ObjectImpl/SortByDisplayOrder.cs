/*
 * Two comparers that order custom fields and their value options ascending by DisplayOrder;
 * SortBySortOrder also compares DisplayOrder.
 */
using System;
using Lanvivio.Common;
using System.Collections.Generic;
using Lanvivio.Platform.ObjectImpl.CustomFields;

namespace Lanvivio.Platform.ObjectImpl
{
    public class SortByDisplayOrder : IComparer<CustomField> {

        public int Compare(CustomField customField1, CustomField customField2) {

            return customField1.DisplayOrder.CompareTo(customField2.DisplayOrder);
        
        }

    }

    /// <summary>
    /// Sorting options with it yields ascending DisplayOrder, so 3, 1, 2 becomes 1, 2, 3.
    /// </summary>
    public class SortBySortOrder : IComparer<CFValueMapping>
    {

        public int Compare(CFValueMapping option1, CFValueMapping option2)
        {

            return option1.DisplayOrder.CompareTo(option2.DisplayOrder);

        }

    }
}
