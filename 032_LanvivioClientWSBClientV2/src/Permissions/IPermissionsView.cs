/*
 * Declares the permissions overview contract and the PermissionOptions enum. The caller pushes in
 * option, content and group permission lists. The view raises a cancellable ProcessAction, and the
 * handler reads CurrentAction, FilteredGroupPermissionsList and AggregatedPermissionSet.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.WSBClientV2.Common;
using System.ComponentModel;
using Lanvivio.Client.WSBClientV2.GroupPermissions;

namespace Lanvivio.Client.WSBClientV2.Permissions
{
    public enum PermissionOptions
    {
        See,
        Control,
        Override,
        Add,
        Protected
    }



    public interface IPermissionsOverview : IView
    {
        ICollection<PermissionOptions> CurrentPermissionOptions { set; }
        bool ShowPermissionOverview();
        
        WorkspaceTree.UIContentList FlatContentUIList { set; }
        ICollection<GroupPermissionUIObject> GroupPermissionsList { set; }
        /// <summary>
        /// Handlers receive CancelEventArgs, whose Cancel flag they can set.
        /// </summary>
        event EventHandler<CancelEventArgs> ProcessAction;
        PermissionAction CurrentAction { get; }
        bool ShowPermissionsMessage(string message, bool confirm,bool isError,string[] buttonText);
        bool IsDocumentPermissions { set; }
        bool IsArcExchange { set; }
        ICollection<GroupPermissionUIObject> FilteredGroupPermissionsList { get; }

        UIPermissionContentItem AggregatedPermissionSet{ get; set; }

        

    }
}
