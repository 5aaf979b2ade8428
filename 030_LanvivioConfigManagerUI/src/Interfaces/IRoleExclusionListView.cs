using System;
using System.Collections;
using System.Collections.Generic;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;

using Lanvivio.ConfigManagerUI.Presenters;


namespace Lanvivio.ConfigManagerUI.Interfaces
{
    /// <summary>
    /// Roles excluded from processing; the presenter sets all roles and the current exclusions, and
    /// add or remove come back as events.
    /// </summary>
    public interface IRoleExclusionListView : IBaseOptionsView
    {
        event EventHandler<WorkspaceRoleEventArgs> RemoveRoleRequest;
        event EventHandler<WorkspaceRoleEventArgs> AddRoleRequest;

        //From the presenter
        ICollection<WorkspaceUserRoleType> AllRoles { set; }

        //From user selected in this view - but originally loaded by the presenter
        ICollection<WorkspaceUserRoleType> ExcludedRoles { set; }
    }
}
