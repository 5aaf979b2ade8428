/*
 * Declares the folder and document permissions view and the PermissionsContext values that select
 * its mode. The caller sets content, groups, existing permissions and context. The view raises a
 * cancellable ProcessAction whose handler reads CurrentAction together with SelectedGroups or
 * SelectedPermissions. Alert and warning prompts return bool, while plain messages return nothing.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBClientV2.Common;
using System.ComponentModel;

namespace Lanvivio.Client.WSBClientV2.PermissionsView
{
    public enum PermissionsContext
    {
        FolderPermissions,
        DocumentPermissions,
        FPDocumentPermissions,
        FolderPermissionsLP,
        LimtedPublisherOnly
    }



    public interface IPermissionsView : IView
    {
        bool ShowPermissions();
        WorkspaceTree.UIContentList FlatContentUIList { set; }
        ICollection<GroupUIObject> GroupsList { set; }
        ICollection<GroupPermissionUIObject> GroupPermissionsList { set; }
        event EventHandler<CancelEventArgs> ProcessAction;
        PermissionAction CurrentAction { get; }
        ICollection<GroupUIObject> SelectedGroups { get; }
        ICollection<GroupPermissionUIObject> SelectedPermissions { get; }
        bool ShowPermissionsAlert(string message);
        void ShowPermissionsMessage(string message);
        bool ShowPermissionsWarningMessage(string message);
        bool ShowProtection { set; }
        /// <summary>
        /// Read-only, so the caller can query this choice but cannot preset it.
        /// </summary>
        bool DonotShowWarningMessage { get;}
        bool ShowFolderPermissionsWarningMessage();
        PermissionsContext CurrentPermissionsContext { set; }
    }
}
