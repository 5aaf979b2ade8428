/*
 * View contract for a list of distribution setting sets. The list arrives through Data and errors
 * through ErrorMessage or ShowErrorMessage. The view raises ProcessAction and exposes the chosen
 * action, the load-default option, the selected object and a new name to be read back.
 */
using System;
using System.ComponentModel;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    public interface IValueSetListView : IView
    {
        event EventHandler<EventArgs> ProcessAction;

        ValueSetsListViewAction CurrentAction { get; }

        SettingOption LoadDefault { get; }

        BindingList<DistributionSettingsUIObject> Data { set; }

        DistributionSettingsUIObject distributionSettingsUIObject { get; }

        string NewName { get; }

        string ErrorMessage { set; }

        void SetNewObject(DistributionSettingsUIObject newObject);

        void ShowErrorMessage(string errorMessage);
    }
}
