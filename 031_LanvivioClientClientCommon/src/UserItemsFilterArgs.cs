/*
 * Event data carrying the filter type chosen at construction; it has no setter, so handlers can
 * only read it.
 */
using System;

namespace Lanvivio.Client.ClientCommon
{
    public class UserItemsFilterArgs : EventArgs
    {
        private FilterTypes selectedFilterType;

        public FilterTypes SelectedFilterType
        {
            get { return selectedFilterType; }
        }

        public UserItemsFilterArgs(FilterTypes selectedFilterType)
        {
            this.selectedFilterType = selectedFilterType;
        }
    }


}
