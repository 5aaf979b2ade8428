using System;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Event Argument for Filter Type
    /// </summary>
    public class UserItemsFilterArgs : EventArgs
    {
        /// <summary>
        /// Set only in the constructor, so a handler cannot change the chosen filter.
        /// </summary>
        FilterTypes selectedFilterType;

        /// <summary>
        /// Gets the Filter Type selected
        /// </summary>
        public FilterTypes SelectedFilterType { get { return selectedFilterType; } }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="selectedFilterType">Filter Type selected</param>
        public UserItemsFilterArgs(FilterTypes selectedFilterType)
        {
            // Read-only afterwards, so every handler of the event sees the same filter.
            this.selectedFilterType = selectedFilterType;
        }

    } 
}
