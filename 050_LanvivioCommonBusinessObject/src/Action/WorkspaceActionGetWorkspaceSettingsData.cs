/*
 * Serializable action that passes an ObjectId to AbstractAction and carries one
 * WorkspaceSettingType.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]    
	public class WorkspaceActionGetWorkspaceSettingsData : AbstractAction
	{
		/// <summary>
		/// Holds the enum's zero value until a caller assigns one.
		/// </summary>
		private WorkspaceSettingType settingType;
		public WorkspaceSettingType SettingType
		{
			get
			{
				return settingType;
			}
			set
			{
				settingType = value;
			}
		}
		public WorkspaceActionGetWorkspaceSettingsData(ObjectId id)
			: base(id)
		{
		}
	}
}
