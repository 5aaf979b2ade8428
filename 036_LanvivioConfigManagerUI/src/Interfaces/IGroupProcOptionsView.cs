/*
 * Group processing view contract. It holds read-write flags for creating groups and for removing
 * empty, workspace, buyer and collab groups, a reconciliation settings object, a write-only switch
 * that shows those options, and a DeleteGroupChanged event.
 */
namespace Lanvivio.ConfigManagerUI.Interfaces
{
	using Lanvivio.Client.BaseUI;
	using System;

	using Lanvivio.Common.BusinessObject;

	public interface IGroupProcOptionsView : IBaseOptionsView, IView
	{
		event EventHandler<EventArgs> DeleteGroupChanged;

		bool CreateGroups
		{
			get;
			set;
		}

		bool RemoveEmptyGroups
		{
			get;
			set;
		}

		bool RemoveWorkspaceGroups
		{
			get;
			set;
		}

		bool RemoveBuyerGroups
		{
			get;
			set;
		}

		bool RemoveCollabGroups
		{
			get;
			set;
		}

			GroupReconciliationSettings GroupReconcileSettings
		{
			get;
			set;
		}

		bool ShowGroupReconciliationOptions
		{
			set;
		}
	}
}
