/*
 * Declares the group permissions view contract. The caller supplies content and group lists, and
 * the view raises ProcessAction with plain EventArgs, so the handler reads CurrentAction and
 * SelectedGroup to decide what to do. Column visibility and the Arc workspace flag are write-only
 * settings.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBClientV2.Common;

namespace Lanvivio.Client.WSBClientV2.GroupPermissions
{
    public interface IGroupPermissionsView : IView
    {
        bool ShowGroupPermissions();

        UIPermissionContentList FlatContentUIList { set; }

        List<GroupUIObject> GroupsList { set; }

        event EventHandler<EventArgs> ProcessAction;

        GroupPermissionAction CurrentAction { get; }

        GroupUIObject SelectedGroup { get; set; }

        bool ShowPermissionsAlert(string message);

        void ShowPermissionsMessage(string message);

        bool ShowControlColumn { set; }

        bool ShowProtectColumn { set; }

        bool ShowPreventPrintColumn { set; }

        bool ShowCreateColumn { set; }

        bool IsArcWorkspace { set; }
        void RefreshData();
        void LoadInitialGroupData();
    }
}
