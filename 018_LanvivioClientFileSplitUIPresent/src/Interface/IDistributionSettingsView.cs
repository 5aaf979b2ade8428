/*
 * View contract for editing distribution settings. The view raises ProcessAction and the presenter
 * reads CurrentAction, then reads the user's selections and new name. It pushes lists, error state
 * and the many Show... visibility flags back through write-only properties.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    public interface IDistributionSettingsView : IView
    {
        event EventHandler<EventArgs> ProcessAction;

        DistributionSettingsAction CurrentAction { get; }

        ShowDistributionSettings SettingsContext { get; }

        List<DistributionSettingsUIObject> DistributionSettingsUI { set; }

        /// <summary>
        /// Readable and writable, so the presenter can also move the selection itself, while
        /// NewlySelectedDistributionSetting below is read-only.
        /// </summary>
        DistributionSettingsUIObject SelectedDistributionSetting { get; set; }

        DistributionSettingsUIObject NewlySelectedDistributionSetting { get; }

        List<ExchangeUIObject> WorkspaceList { get; set; }

        ExchangeUIObject SelectedExchange { get; }

        string[] DataSourceColumns { set; }

        string NewName { get; }

        string ErrorMessage { set; }

        bool HasError { set; }

        bool EnableSave { set; }

        bool PostingExistingFiles { set; }

        bool ShowAlertSection { set; }

        bool ShowCreateFolders { set; }

        bool ShowCreateGroups { set; }

        bool ShowCustomFields { set; }

        bool ShowExactMatch { set; }

        bool ShowGroupSection { set; }

        bool ShowPermissions { set; }

        bool ShowProtection { set; }

        void ClearSelections();

        void RefreshData();

        void ShowItemsForCustomFields(ICollection<UICustomFieldItem> columnsList);

        void ShowErrorMessage(string errorMessage);

        void ShowWarningMessage(string errorMessage);

        /// <summary>
        /// Unlike the two void message methods, this one returns a bool for the presenter to act
        /// on.
        /// </summary>
        bool ShowMessageSettingModified(string errorMessage);
    }
}
