/*
 * Serializable action that passes an ObjectId to AbstractAction and carries one
 * PublicPrivateContent value.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceActionSetMyPVPPreferences : AbstractAction
	{
		/// <summary>
		/// Holds the enum's zero value until a caller assigns one.
		/// </summary>
		private PublicPrivateContent publicPrivateContent;
		public PublicPrivateContent PublicPrivateContent 
		{
			get 
			{
				return publicPrivateContent;
			}
			set 
			{
				publicPrivateContent = value;
			}
		}
		public WorkspaceActionSetMyPVPPreferences(ObjectId id) : base(id)
		{
		}
	}
}
