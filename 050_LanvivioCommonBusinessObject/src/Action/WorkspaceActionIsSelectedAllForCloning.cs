/*
 * Serializable action that passes an ObjectId to AbstractAction and carries a cloning option type
 * and an onlyAssigned flag.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionIsSelectedAllForCloning : AbstractAction
	{
		/// <summary>
		/// Holds the enum's zero value until set.
		/// </summary>
		private WorkspaceCloningOptionType cloningOptionType;
		/// <summary>
		/// False until set, and it is independent of cloningOptionType.
		/// </summary>
		private bool onlyAssigned;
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
		public bool OnlyAssigned 
		{
			get 
			{
				return onlyAssigned;
			}
			set 
			{
				onlyAssigned = value;
			}
		}

		public WorkspaceActionIsSelectedAllForCloning(ObjectId id)
			: base(id)
		{
		}
	}
}
