/*
 * Serializable action that passes an ObjectId to AbstractAction and carries a workspace id string.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionCloneBusinessProcesses : AbstractAction
	{
		/// <summary>
		/// A separate string from the ObjectId given to the constructor; null until set.
		/// </summary>
		private string workspaceId;
		public string WorkspaceId 
		{
			get 
			{
				return workspaceId;
			}
			set 
			{
				workspaceId = value;
			}
		}
		public WorkspaceActionCloneBusinessProcesses(ObjectId id)
			: base(id)
		{
		}
	}
}
