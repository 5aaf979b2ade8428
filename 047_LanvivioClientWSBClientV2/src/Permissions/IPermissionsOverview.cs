/*
 * Declares the permissions overview dialog. The presenter sets the content, the group permissions
 * and the permission options shown, and opens the dialog with ShowPermissionOverview. It handles
 * ProcessAction by reading CurrentAction, the filtered groups and the aggregated permission set.
 */
namespace Lanvivio.Client.WSBClientV2.Permissions
{
    using System;
    using System.Collections.Generic;
    using BaseUI;
    using ClientCommon;
    using Common;
    using DevExpress.Utils;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraLayout;
    using Lanvivio.Common.ILResources;

    public interface IPermissionsOverview : IView
    {
        ICollection<PermissionOptions> CurrentPermissionOptions { set; }

        bool ShowPermissionOverview();

        WorkspaceTree.UIContentList FlatContentUIList { set; }

        ICollection<GroupPermissionUIObject> GroupPermissionsList { set; }

        /// <summary>
        /// CancelEventArgs lets a handler set Cancel to veto the current action.
        /// </summary>
        event EventHandler<System.ComponentModel.CancelEventArgs> ProcessAction;

        PermissionAction CurrentAction { get; }

        bool ShowPermissionsMessage(string message, bool confirm, bool isError, string[] buttonText);

        bool IsDocumentPermissions { set; }

        bool IsArcExchange { set; }

        ICollection<GroupPermissionUIObject> FilteredGroupPermissionsList { get; }

        GroupPermissions.UIPermissionContentItem AggregatedPermissionSet { get; set; }
    }

    /// <summary>
    /// Numbered 0 to 4, so See is the default value.
    /// </summary>
    public enum PermissionOptions
    {
        See = 0,
        Control = 1,
        Override = 2,
        Add = 3,
        Protected = 4
    }
}
