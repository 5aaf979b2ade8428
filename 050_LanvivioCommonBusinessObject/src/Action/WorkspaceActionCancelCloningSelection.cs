/*
 * Serializable action that passes an ObjectId to AbstractAction and carries one
 * WorkspaceCloningOptionType.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionCancelCloningSelection : AbstractAction
	{
		/// <summary>
		/// Holds the enum's zero value until a caller assigns one.
		/// </summary>
		private WorkspaceCloningOptionType cloningOptionType;
		public WorkspaceCloningOptionType CloningOptionType
		{
			get
			{
				return cloningOptionType;
			}
			set
			{
				cloningOptionType = value;
			}
		}
		public WorkspaceActionCancelCloningSelection(ObjectId id)
			: base(id)
		{
		}
	}
}
