/*
 * Event data holding an array of IDistribution; Fecilitator.RequestSearchDistributions wraps its
 * argument in one and raises SearchDistributions. The array is kept by reference, not copied.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;


namespace Lanvivio.Client.FileSplit.UI.Common.EventArgClasses
{
    public class SearhEventsArgs : EventArgs
    {
        private IDistribution[] distributions;

        public SearhEventsArgs(IDistribution[] distributions)
        {
            this.distributions = distributions;
        }

        public IDistribution[] Distributions
        {
            get { return distributions; }
            set { distributions = value; }
        }
    }
}
