/*
 * Serializable action that passes an ObjectId to AbstractAction, implements IUndoIgnoreAction, and
 * carries an includeSystemGroups flag.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionGetWorkspaceGroups : AbstractAction,IUndoIgnoreAction    
	{
		/// <summary>
		/// False until set.
		/// </summary>
		private bool includeSystemGroups;
		public WorkspaceActionGetWorkspaceGroups(ObjectId id) : base(id)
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
