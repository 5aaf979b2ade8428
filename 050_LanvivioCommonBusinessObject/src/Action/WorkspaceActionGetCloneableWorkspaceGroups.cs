/*
 * Serializable action that passes an ObjectId to AbstractAction and carries a clone template and a
 * withoutTypeAssigned flag.
 */
using System;

using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionGetCloneableWorkspaceGroups : AbstractAction
	{

		/// <summary>
		/// Serializing this needs the runtime IWorkspaceTemplate object to be serializable.
		/// </summary>
		private IWorkspaceTemplate cloneTemplate;
		/// <summary>
		/// False until set, and it is independent of CloneTemplate.
		/// </summary>
		private bool withoutTypeAssigned;
		public WorkspaceActionGetCloneableWorkspaceGroups(ObjectId id) : base(id)
		{
		}
		public IWorkspaceTemplate CloneTemplate
		{
			get
			{
				return cloneTemplate;
			}
			set
			{
				cloneTemplate = value;
			}
		}
		public bool WithoutTypeAssigned 
		{
			get 
			{
				return withoutTypeAssigned;
			}
			set 
			{
				withoutTypeAssigned = value;
			}
		}
	}
}
