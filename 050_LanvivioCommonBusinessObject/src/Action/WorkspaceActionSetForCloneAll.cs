/*
 * Serializable action that passes an ObjectId to AbstractAction and carries a cloning option type
 * with two independent flags.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionSetForCloneAll : AbstractAction
	{
		/// <summary>
		/// Holds the enum's zero value until set.
		/// </summary>
		private WorkspaceCloningOptionType cloningOptionType;
		/// <summary>
		/// Both flags start false, so an unset action has selected and onlyAssigned off.
		/// </summary>
		private bool selected;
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
		public bool Selected
		{
			get
			{
				return selected;
			}
			set
			{
				selected = value;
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

		public WorkspaceActionSetForCloneAll(ObjectId id)
			: base(id)
		{
		}
	}
}
