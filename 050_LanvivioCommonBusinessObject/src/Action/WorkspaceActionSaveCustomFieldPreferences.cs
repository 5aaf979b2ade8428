/*
 * Serializable action that passes an ObjectId to AbstractAction and carries one column width.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionSaveCustomFieldPreferences : AbstractAction
	{
		/// <summary>
		/// Stays 0 when never set, and no range check is applied.
		/// </summary>
		private int selectedColumnWidth;
		public WorkspaceActionSaveCustomFieldPreferences(ObjectId id) : base(id)
		{
		}

		public int SelectedColumnWidth
		{
			get
			{
				return selectedColumnWidth;
			}
			set
			{
				selectedColumnWidth = value;
			}
		}
	}
}
