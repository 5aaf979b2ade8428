/*
 * Event data for a settings choice: the selected IDistributionSetting and a SettingOption value.
 * It has no constructor, so callers fill both properties.
 * Fecilitator.RequestDefaultValueSetsSelectChanged forwards the instance unchanged to
 * ValueSetsSelectChanged.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;

namespace Lanvivio.Client.FileSplit.UI.Common.EventArgClasses
{
    public class LocalSettingsEventsArgs : EventArgs
    {
        private IDistributionSetting selectedDistributionSetting;
        private SettingOption settingType;
        

        public IDistributionSetting SelectedDistributionSetting
        {
            get { return selectedDistributionSetting; }
            set { selectedDistributionSetting = value; }
        }

        public SettingOption SettingType
        {
            get { return settingType; }
            set { settingType = value; }
        }
    }
}
