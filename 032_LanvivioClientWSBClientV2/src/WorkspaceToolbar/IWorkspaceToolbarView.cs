/*
 * Workspace toolbar. The caller loads an untyped ArrayList of workspaces, sets the selected index
 * and name, and enables items by command type. The view raises command, selection and filter
 * events and keeps a PreviousIndex that can be read and written. CheckSetPermissionRequired takes
 * a message, a title and a folder-permissions flag and returns a bool.
 */
using System;
using Lanvivio.Client.BaseUI;
using System.Collections;
using Lanvivio.Client.WSBClientV2.Menu;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.WorkspaceList;

namespace Lanvivio.Client.WSBClientV2.WorkspaceToolbar
{
    public interface IWorkspaceToolbarView:IView
    {
        WorkspaceToolbarViewPresenter Presenter
        {
            get;
        }

        int PreviousIndex { get; set; }

        event EventHandler<CommandItemClickEventArgs> CommandItemClick;
        event EventHandler<SelectedWorkspaceEventArg> SelectionChanged;
        event EventHandler<UserItemsFilterArgs> FilterSelectionChanged;
        

        void LoadWorkspaceList(ArrayList workspaces);
        void UpdateSelectedWorkspaceName(string selectedWorkspace, ExchangeItemTypes exchangeType);
        void SetSelectedIndex(int selecedIndex);
        void EnableToolbarItem(CommandTypes menuID, bool value);

        bool CheckSetPermissionRequired(string message,string messageTitle, bool folderPermissions);
    }
}
