/*
 * Serializable action that passes an ObjectId to AbstractAction and carries one setting value
 * string.
 */
using System;
namespace Lanvivio.Common.BusinessObject.Action
{
	[Serializable]
	public class WorkspaceSettingActionSetSettingValue : AbstractAction
	{
		/// <summary>
		/// Null until set, and stored without any parsing.
		/// </summary>
		private string settingValue;
		public string SettingValue
		{
			get
			{
				return settingValue;
			}
			set
			{
				settingValue = value;
			}
		}
		public WorkspaceSettingActionSetSettingValue(ObjectId id)
			: base(id)
		{
		}
	}
}
