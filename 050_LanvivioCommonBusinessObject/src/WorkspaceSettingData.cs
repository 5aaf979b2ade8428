/*
 * Describes one workspace setting for display or editing: its name, description, current and
 * original values, PropertyType, options and group. Most properties only store and return their
 * field. IsReadOnly is the exception, because it also sets Enable.
 */
using System;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class WorkspaceSettingData
    {
        private string settingName;
        private string settingDescription;
        private string settingOriginalValue;
        private string settingValue;
        private bool isReadOnly;
        /// <summary>
        /// Starts true, as does enable. isReadOnly starts false, so a new setting is editable by
        /// default.
        /// </summary>
        private bool isSyncable = true;
        private PropertyType settingType;
        /// <summary>
        /// The maximum length is held as a string and starts as "-1". This class never parses or
        /// enforces it.
        /// </summary>
        string maxLength = "-1";
        private string[] optionValues;
        /// <summary>
        /// Stored independently of optionValues. Nothing here keeps the two arrays the same length.
        /// </summary>
        private string[] optionText;
        private bool enable = true;
        string groupSettingDescription;
        long groupSettingId;

        public string SettingName
        {
            get { return settingName; }
            set { settingName = value; }
        }
        public string SettingDescription
        {
            get { return settingDescription; }
            set { settingDescription = value; }
        }
        public string SettingOriginalValue
        {
            get { return settingOriginalValue; }
            set { settingOriginalValue = value; }
        }
        public string SettingValue
        {
            get { return settingValue; }
            set { settingValue = value; }
        }

        public bool IsReadOnly
        {
            get { return isReadOnly; }
            // Writing IsReadOnly also sets Enable to its opposite, so order matters. Setting
            // IsReadOnly = true gives Enable false, and setting Enable = true afterwards leaves
            // both true.
            set { isReadOnly = value; enable = !isReadOnly; }
        }

        public bool IsSyncable
        {
            get { return isSyncable; }
            set { isSyncable = value; }
        }

        public PropertyType SettingType
        {
            get { return settingType; }
            set { settingType = value; }
        }
        public string MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }
        public string[] OptionValues
        {
            get { return optionValues; }
            set { optionValues = value; }
        }
        public string[] OptionText
        {
            get { return optionText; }
            set { optionText = value; }
        }
        /// <summary>
        /// Setting Enable directly does not change IsReadOnly, so the two can disagree after this
        /// setter runs.
        /// </summary>
        public bool Enable
        {
            get { return enable; }
            set { enable = value; }
        }
        public string GroupSettingDescription
        {
            get { return groupSettingDescription; }
            set { groupSettingDescription = value; }
        }

        /// <summary>
        /// A long that defaults to 0 until assigned.
        /// </summary>
        public long GroupSettingId
        {
            get { return groupSettingId; }
            set { groupSettingId = value; }
        }
    }
}
