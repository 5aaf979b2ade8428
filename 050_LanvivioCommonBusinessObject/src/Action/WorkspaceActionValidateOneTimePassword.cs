/*
 * Serializable action that passes an ObjectId to AbstractAction and carries one password string.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionValidateOneTimePassword : AbstractAction
	{
		/// <summary>
		/// Kept as a plain string field, so it is serialized along with the action.
		/// </summary>
		private string oneTimePassword;
		public WorkspaceActionValidateOneTimePassword(ObjectId id) : base(id)
		{
		}
		public string OneTimePassword 
		{
			get 
			{
				return oneTimePassword;
			}
			set 
			{
				oneTimePassword = value;
			}
		}
	}
}
