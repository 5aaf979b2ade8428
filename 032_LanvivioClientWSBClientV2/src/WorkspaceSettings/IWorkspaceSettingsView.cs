/*
 * Workspace settings dialog that also reports progress. It shows workspace data and setting items,
 * refreshes a single setting item, and shows errors and yes-or-no confirmations. ProcessAction
 * carries no data, so CurrentAction tells which section, save or cancel was chosen.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings
{
    public interface IWorkspaceSettingsView : IView, IProgressNotificationView
    {    
        bool ShowWorkspaceSettingsView();

        WorkspaceSettingAction CurrentAction
        {
            get;
        }

        void ShowWorkspaceDataForView(ICollection<WorkspaceData> workspaceDataList);

        void ShowWorkspaceSettings(ICollection<Lanvivio.Client.ClientCommon.UIWorkspaceSettingItem> workspaceSettings);
        void ShowErrorMessage(string message);
        Boolean ShowConfirmationMessage(String message);

        event EventHandler<EventArgs> ProcessAction;

        void RefreshData(Lanvivio.Client.ClientCommon.UIWorkspaceSettingItem wsSettingItem);

        int ExchangeDescriptionMaxLength
        {
            set;
        }

    }

    /// <summary>
    /// None is declared last with the value 6, so a default WorkspaceSettingAction is
    /// WorkspaceData, which is 0.
    /// </summary>
    public enum WorkspaceSettingAction
    {
        WorkspaceData,
        DocAndFolSettings,
        UserAndGroupSettings,
        AdvancedSettings,
        Save,
        Cancel,
        None
    }

}
