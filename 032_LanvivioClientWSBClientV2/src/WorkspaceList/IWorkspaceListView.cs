/*
 * Workspace grid view. The workspace collection can be read and written. Click events carry the
 * selected workspace, and CommandItemClick reports command items. The caller can clear the
 * selection, enable menu items by command type, toggle context-menu items per action, set a
 * filter, and show the CUSIP column.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Client.WSBClientV2.Menu;
namespace Lanvivio.Client.WSBClientV2.WorkspaceList
{
    public interface IWorkspaceListView : IView
    {
        WorkspaceListViewPresenter workspaceListViewPresenter { get; }

        ICollection<UIWorkspaceItem> Workspaces
        {
            get;
            set;
        }

        ICollection<int> DisabledWorkspaces { get; }
        
        void ShowException(Exception ex);
        /// <summary>
        /// DoubleClick carries plain EventArgs, while OnDoubleClick carries the selected workspace.
        /// </summary>
        event EventHandler<EventArgs> DoubleClick;

        event EventHandler<SelectedWorkspaceEventArg> OnDoubleClick;
        event EventHandler<SelectedWorkspaceEventArg> OnMouseClick;

        void ClearGridSelection();

        void EnableMenuItem(CommandTypes menuID,bool value);
        void ShowContextMenuItem(Lanvivio.Common.AvailableActions action,bool value);

        event EventHandler<CommandItemClickEventArgs> CommandItemClick;

        /// <summary>
        /// Used to set the appropriate filter for the workspace list to display
        /// </summary>
        FilterTypes UserItemsFilter { set; }
        
        bool ShowCusipColumn { set;}
    }
}
