/*
 * Serializable action that passes an ObjectId to AbstractAction, implements IUndoIgnoreAction, and
 * carries two independent boolean filters.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionGetWorkspaceActiveGroups : AbstractAction,IUndoIgnoreAction
	{
		/// <summary>
		/// Both flags start false, so an unset action has excludeDeletedGroups and
		/// includeSystemGroups off.
		/// </summary>
		private bool excludeDeletedGroups;
		private bool includeSystemGroups;
		public bool ExcludeDeletedGroups 
		{
			get 
			{
				return excludeDeletedGroups;
			}
			set 
			{
				excludeDeletedGroups = value;
			}
		}
		public WorkspaceActionGetWorkspaceActiveGroups(ObjectId id) : base(id)
		{
		}

		public bool IncludeSystemGroups
		{
			get
			{
				return includeSystemGroups;
			}
			set
			{
				includeSystemGroups = value;
			}
		}
	}
}
