/*
 * Serializable action that passes an ObjectId to AbstractAction and carries a clone template.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;


namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionGetCloneableGroupTypes : AbstractAction
	{

		/// <summary>
		/// Serializing this needs the runtime IWorkspaceTemplate object to be serializable; null
		/// until set.
		/// </summary>
		private IWorkspaceTemplate cloneTemplate;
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
		public WorkspaceActionGetCloneableGroupTypes(ObjectId id)
			: base(id)
		{
		}
	}

}
