/*
 * Serializable action that passes an ObjectId to AbstractAction and carries a list of
 * WorkspaceData entries.
 */
using System;
using System.Collections.Generic;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionSaveWorkspaceData : AbstractAction
	{		
		/// <summary>
		/// Stored by reference, so later edits to the caller's list show through.
		/// </summary>
		private List<WorkspaceData> workspacesData;
		public List<WorkspaceData> WorkspacesData
		{
			get
			{
				return workspacesData;
			}
			set
			{
				workspacesData = value;
			}
		}
		public WorkspaceActionSaveWorkspaceData(ObjectId id)
			: base(id)
		{
		}
	}
}
