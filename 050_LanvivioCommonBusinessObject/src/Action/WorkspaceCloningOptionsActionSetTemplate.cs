/*
 * Serializable action that passes an ObjectId to AbstractAction and carries a source workspace
 * template.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceCloningOptionsActionSetTemplate : AbstractAction
	{
		/// <summary>
		/// Null until set, and serializing it needs the runtime IWorkspaceTemplate object to be
		/// serializable.
		/// </summary>
		private IWorkspaceTemplate sourceWorkspaceTemplate;
		public WorkspaceCloningOptionsActionSetTemplate(ObjectId id)
			: base(id)
		{
		}
		public IWorkspaceTemplate SourceWorkspaceTemplate
		{
			get
			{
				return sourceWorkspaceTemplate;
			}
			set
			{
				sourceWorkspaceTemplate = value;
			}
		}
	}
}
