/*
 * Event data wrapping one IDistributionSetting given at construction; the property also has a
 * public setter and accepts null.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.FileSplit.UI.Common.EventArgClasses
{
    public class DistributionSettingsViewEventArgs : EventArgs
    {
        private IDistributionSetting distributionSetting;

        public DistributionSettingsViewEventArgs(IDistributionSetting distributionSetting)
        {
            this.distributionSetting = distributionSetting;
        }

        public IDistributionSetting DistributionSetting
        {
            get { return distributionSetting; }
            set { distributionSetting = value; }
        }

    }
}
