/*
 * Declares the group permissions dialog. The presenter supplies groups and content, toggles which
 * permission columns show, and handles ProcessAction using CurrentAction and SelectedGroup.
 */
namespace Lanvivio.Client.WSBClientV2.GroupPermissions
{
    using System;
    using System.Collections.Generic;
    using BaseUI;
    using ClientCommon;
    using Lanvivio.Common.ILResources;
    using Common;

    public interface IGroupPermissionsView : IView
    {
        bool ShowGroupPermissions();

        UIPermissionContentList FlatContentUIList { set; }

        List<GroupUIObject> GroupsList { set; }
            
        /// <summary>
        /// A single event serves every GroupPermissionAction; CurrentAction carries which one was
        /// raised.
        /// </summary>
        event EventHandler<EventArgs> ProcessAction;

        GroupPermissionAction CurrentAction { get; }

        GroupUIObject SelectedGroup { get; set; }

        bool ShowPermissionsAlert(string message);

        void ShowPermissionsMessage(string message);

        bool ShowControlColumn { set; }

        bool ShowProtectColumn { set; }

        bool ShowPreventPrintColumn { set; }

        bool IsArcWorkspace { set; }

        void RefreshData();

        void LoadInitialGroupData();

        bool ShowCreateColumn { set; }
    }
}
