/*
 * Role exclusion view contract: all roles and excluded roles are set as whole collections, and add
 * and remove requests arrive as WorkspaceRoleEventArgs events.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using System;
	using System.Collections.Generic;

	using Lanvivio.Client.BaseUI;
	using Lanvivio.Common;

	public interface IRoleExclusionListView : IBaseOptionsView, IView
	{
		ICollection<WorkspaceUserRoleType> AllRoles
		{
			set;
		}

		ICollection<WorkspaceUserRoleType> ExcludedRoles
		{
			set;
		}

		event EventHandler<WorkspaceRoleEventArgs> RemoveRoleRequest;
		event EventHandler<WorkspaceRoleEventArgs> AddRoleRequest;
	}
}
