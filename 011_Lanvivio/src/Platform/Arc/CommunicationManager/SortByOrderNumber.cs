/*
 * Orders workspace settings ascending by OrderNumber, for sorting through any API that accepts an
 * IComparer.
 */
using System.Collections.Generic;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
    public class SortByOrderNumber : IComparer<WorkspaceSetting>
    {
        public int Compare(WorkspaceSetting x, WorkspaceSetting y)
        {
            // Equal order numbers compare as zero, so List.Sort may leave those settings in any
            // relative order.
            return x.OrderNumber.CompareTo(y.OrderNumber);
        }
    }
}
