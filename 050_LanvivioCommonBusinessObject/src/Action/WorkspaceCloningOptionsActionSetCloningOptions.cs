/*
 * Serializable action that passes an ObjectId to AbstractAction and pairs a cloning option type
 * with a selection value.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceCloningOptionsActionSetCloningOptions : AbstractAction
	{
		/// <summary>
		/// Both enum fields hold their zero values until set, and they are assigned independently.
		/// </summary>
		private WorkspaceCloningOptionType cloningOptionType;
		private WorkspaceCloningOptionSelectionType selection;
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
		public WorkspaceCloningOptionSelectionType Selection
		{
			get
			{
				return selection;
			}
			set
			{
				selection = value;
			}
		}
		public WorkspaceCloningOptionsActionSetCloningOptions(ObjectId id)
			: base(id)
		{
		}
	}
}
