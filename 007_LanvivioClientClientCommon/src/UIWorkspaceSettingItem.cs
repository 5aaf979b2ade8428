/*
 * Bindable model of one workspace setting: its name, description, current string value, value
 * type, option lists, enabled state, group and maximum length. Only SettingValue raises
 * PropertyChanged, so bound views refresh when the value changes but not when other properties are
 * replaced. Items can be linked into a tree through DependencySettings and ParentSettingItem. The
 * constructor leaves both links null, and setting one side does not set the other.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Lanvivio.Client.BaseUI;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Workspace setting item
    /// </summary>
    public class UIWorkspaceSettingItem : IUIObject, INotifyPropertyChanged
    {
        #region Event Handlers

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Fields
      
        string settingName;
        string settingDescription;
        string settingValue;
        PropertyType settingType;
        string[] optionValues;
        string[] optionText;
        bool enable;
        string groupSettingDescription;
        long groupSettingId;
        string maxLength;
      
        /// <summary>
        /// Null until assigned. Adding a child here does not set that child's ParentSettingItem.
        /// </summary>
        List<UIWorkspaceSettingItem> dependencySettings;
       
        UIWorkspaceSettingItem parentSettingItem;

        #endregion Fields

        /// <summary>
        /// Raises PropertyChanged only when a handler is attached. Within this class, only the
        /// SettingValue setter calls it.
        /// </summary>
        protected void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Instance Properties

        /// <summary>
        /// Kept as a string exactly as passed in; nothing here parses it or checks its range.
        /// </summary>
        public string MaxLength
        {
            get
            {
                return maxLength;
            }

            set
            {
                maxLength = value;
            }
        }

        public string SettingName
        {
            get
            {
                return settingName;
            }

            set
            {
                settingName = value;
            }
        }

        public string SettingDescription
        {
            get
            {
                return settingDescription;
            }

            set
            {
                settingDescription = value;
            }
        }

        /// <summary>
        /// The only property that notifies, and it fires even when the new value equals the old
        /// one.
        /// </summary>
        public string SettingValue
        {
            get
            {
                return settingValue;
            }

            set
            {
                 settingValue = value;
                 FirePropertyChanged("SettingValue");
            }
        }

        

        /// <summary>
        /// Stored as given; nothing in this class checks SettingValue against this type.
        /// </summary>
        public PropertyType SettingType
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

        /// <summary>
        /// OptionValues and OptionText are stored separately, with no check that their lengths
        /// match.
        /// </summary>
        public string[] OptionValues
        {
            get
            {
                return optionValues;
            }

            set
            {
                optionValues = value;
            }
        }

        public string[] OptionText
        {
            get
            {
                return optionText;
            }

            set
            {
                optionText = value;
            }
        }

        /// <summary>
        /// A plain flag, so changing it raises no notification.
        /// </summary>
        public bool Enable
        {
            get
            {
                return enable;
            }

            set
            {
                enable = value;
            }
        }

        public string GroupSettingDescription
        {
            get
            {
                return groupSettingDescription;
            }

            set
            {
                groupSettingDescription = value;
            }
        }

        /// <summary>
        /// A grouping key stored as given alongside GroupSettingDescription; no lookup of the group
        /// happens here.
        /// </summary>
        public long GroupSettingId
        {
            get
            {
                return groupSettingId;
            }

            set
            {
                groupSettingId = value;
            }
        }

        public List<UIWorkspaceSettingItem> DependencySettings
        {
            get
            {
                return dependencySettings;
            }

            set
            {
                dependencySettings = value;
            }
        }

        public UIWorkspaceSettingItem ParentSettingItem
        {
            get
            {
                return parentSettingItem;
            }

            set
            {
                parentSettingItem = value;
            }
        }
        #endregion Instance Properties

        #region Constructor
        /// <summary>
        /// constructor
        /// </summary>
        public UIWorkspaceSettingItem(
            string settingName,
            string settingDescription,
            string settingValue,
            PropertyType settingType,
            string[] optionValues,
            string[] optionText,
            bool enable,
            string groupSettingDescription,
            long groupSettingId,
            string maxLength
            )
        {
            // Assigns each argument straight to its field, without validation and without raising
            // PropertyChanged.
            this.settingName = settingName;
            this.settingDescription = settingDescription;
            this.settingValue = settingValue;
            this.settingType = settingType;

            this.optionValues = optionValues;
            this.optionText = optionText;
            this.enable = enable;

            this.groupSettingDescription = groupSettingDescription;
            this.groupSettingId = groupSettingId;
            this.maxLength = maxLength;
        }


        #endregion Constructor
    }
}
