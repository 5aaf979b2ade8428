/*
 * Event data for editing a distribution item, pairing the item with its distribution.
 * Fecilitator.RequestEditDistributionItem builds it from both of its arguments and raises
 * EditDistributionItem with it. Both setters skip reference-equal values, and neither checks for
 * null.
 */
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;

namespace Lanvivio.Client.FileSplit.UI.Common.EventArgClasses
{
    public class EditDistributionItemEventArgs : System.EventArgs
    {
        private DistributionItemUIObject editItem;
        private DistributionUIObject currentDistribution;

        public DistributionItemUIObject EditItem
        {
            get
            {
                return editItem;

            }
            set
            {
                if (editItem == value) return;
                editItem = value;
            }
        }

        public DistributionUIObject CurrentDistribution
        {
            get { return currentDistribution; }
            set
            {
                if (currentDistribution == value) return;
                currentDistribution = value;
            }
        }
        /// <summary>
        /// Stores both references as given, null accepted, without the equality guard the setters
        /// use.
        /// </summary>
        public EditDistributionItemEventArgs(DistributionItemUIObject editItem, DistributionUIObject currentDistribution)
        {
            this.editItem = editItem;
            this.currentDistribution = currentDistribution;
        }
    }
}
