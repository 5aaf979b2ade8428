/*
 * Event data that describes one setting's validity with a name and a message. By default it is
 * valid, with empty strings.
 */
using System;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
	public class InvalidSettingsArg : EventArgs
	{
		bool isValid = true;
		string settingName = string.Empty;
		string message = string.Empty;

		#region properties
		public bool IsValid
		{
			get { return isValid; }
			set { isValid = value; }
		}

		public string SettingName
		{
			get { return settingName; }
			set { settingName = value; }
		}

		public string Message
		{
			get { return message; }
			set { message = value; }
		}
		#endregion
		public InvalidSettingsArg()
			: base()
		{ }

		/// <summary>
		/// Leaves IsValid at its default of true even though a name and message are given. Only the
		/// three-argument form can mark the setting invalid.
		/// </summary>
		public InvalidSettingsArg(string settingName, string message)
		{
			this.settingName = settingName;
			this.message = message;
		}

		public InvalidSettingsArg(bool isvalid, string settingName, string message)
		{
			this.isValid = isvalid;
			this.settingName = settingName;
			this.message = message;
		}
	}
}
