/*
 * Defines the event data for a distribution selection, holding one IDistribution that
 * Fecilitator.RequestDistributionSelected passes to DistributionSelected. It also defines
 * WorkspaceChangeEventsArgs, an internal class with only an empty constructor that does not derive
 * from EventArgs.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;


namespace Lanvivio.Client.FileSplit.UI.Common.EventArgClasses
{
    public class DistributionSelectedEventArgs : EventArgs
    {
        private IDistribution selectedDistribution;

        public IDistribution SelectedDistribution
        {
            get { return selectedDistribution; }
            set { selectedDistribution = value; }
        }

        public DistributionSelectedEventArgs(IDistribution selectedDistribution)
        {
            this.selectedDistribution = selectedDistribution;
        }
    }

    class WorkspaceChangeEventsArgs
    {
        public WorkspaceChangeEventsArgs()
        {
        }
    }
}
