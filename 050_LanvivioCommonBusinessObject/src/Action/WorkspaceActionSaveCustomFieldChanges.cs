/*
 * Serializable action that passes an ObjectId to AbstractAction and carries one CustomFieldStatus.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionSaveCustomFieldChanges : AbstractAction
	{
		/// <summary>
		/// Holds the enum's zero value until a caller assigns one.
		/// </summary>
		private CustomFieldStatus fieldStatus;
		public WorkspaceActionSaveCustomFieldChanges(ObjectId id) : base(id)
		{
		}
		public CustomFieldStatus FieldStatus 
		{
			get 
			{
				return fieldStatus;
			}
			set 
			{
				fieldStatus = value;
			}
		}
	}
}
