/*
 * Event data for an action on a custom field's list options. It holds the action kind, a file path
 * and the selected option items. The constructor fixes all three, and they are exposed only
 * through getters.
 */
using Lanvivio.Client.ClientCommon;
using System;
using System.Collections.Generic;

namespace Lanvivio.Client.WSBClientV2.CustomFields
{
    public class CustomFieldOptionArgs : EventArgs
    {
        private CustomFieldOptionActions currentOptionAction;
        private ICollection<UICustomFieldListValueItem> selectedOptions;
        private string optionFilePath;

        public CustomFieldOptionActions CurrentOptionAction { get => currentOptionAction; }

        public ICollection<UICustomFieldListValueItem> SelectedOptions { get => selectedOptions; }

        public string OptionFilePath { get => optionFilePath; }

        public CustomFieldOptionArgs(CustomFieldOptionActions currentOptionAction, string optionFilePath, ICollection<UICustomFieldListValueItem> selectedOptions)
        {
            this.currentOptionAction = currentOptionAction;
            this.optionFilePath = optionFilePath;
            this.selectedOptions = selectedOptions;
        }
    }
}
