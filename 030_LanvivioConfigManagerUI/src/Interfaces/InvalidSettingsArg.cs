/*
 * Event data holding a setting name, a message and a validity flag, all settable after
 * construction. Fields start as valid with empty strings.
 */
using System;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public class InvalidSettingsArg : EventArgs
    {
        private bool isValid = true;
        private string settingName = string.Empty;
        private string message = string.Empty;

        public InvalidSettingsArg()
        {
        }

        /// <summary>
        /// IsValid keeps its default of true here, so a caller reporting a failure must use the
        /// three-argument form or set IsValid.
        /// </summary>
        public InvalidSettingsArg(string settingName, string message)
        {
            this.settingName = settingName;
            this.message = message;
        }

        public InvalidSettingsArg(bool isvalid, string settingName, string message)
        {
            isValid = isvalid;
            this.settingName = settingName;
            this.message = message;
        }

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
    }
}
