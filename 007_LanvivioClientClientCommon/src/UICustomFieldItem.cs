/*
 * Holds one custom field's data for display and editing. Constructors chain to one base
 * constructor, and each richer one sets one extra group of values: a column width, a maximum
 * length, or the locks on the active, read-only and required flags with their messages. Editable
 * properties raise PropertyChanged on every set, even when the value is unchanged. OptionsString,
 * the lock flags, the messages and Children change silently. FieldId, FieldType, AllowEdit,
 * AllowSetPermissions and MaxLength can only be given through a constructor.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Lanvivio.Client.BaseUI;
using Lanvivio.Common;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// One custom field as shown in the custom field lists and grids, with its value and its
    /// child fields. Setting a property that a presenter handles raises PropertyChanged with the
    /// property's name; the presenter writes the change through to the custom field.
    /// </summary>
    public class UICustomFieldItem : IUIObject, INotifyPropertyChanged
    {
        #region Event Handlers

        /// <summary>
        /// Raised through FirePropertyChanged; null while nobody has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Fields

        string fieldName;
        DataTypes dataType;
        string fieldId;
        CustomFieldType fieldType;
        int displayOrder;
        /// <summary>
        /// Set only by the list-column constructor or the DisplayWidth setter; zero otherwise.
        /// </summary>
        int displayWidth;
        bool active;
        bool readOnly;
        bool required;
        string[] optionsString;
        bool selected;
        string fieldValue;
        string defaultValue;
        /// <summary>
        /// Read through both AllowEdit and IsChangesAllowed; no setter exists, so it is fixed at
        /// construction.
        /// </summary>
        bool allowEdit;
        bool allowSetPermissions;
        /// <summary>
        /// Held as a string; empty when the field has no length limit.
        /// </summary>
        string maxLength;
        bool isModified;
        CustomFieldDefaultValueDateType defaultValueDateType;
        string validateFieldName;
        /// <summary>
        /// The three lock flags default to true, so objects built by any constructor except the
        /// lock one have none of their flags locked.
        /// </summary>
        bool activeEnabled = true;
        bool readOnlyEnabled = true;
        bool requiredEnabled = true;
        /// <summary>
        /// The three messages stay null unless the lock constructor or their setters supply them.
        /// </summary>
        string activeMessage;
        string readOnlyMessage;
        string requiredMessage;
        /// <summary>
        /// No constructor fills this; it stays null until Children is assigned.
        /// </summary>
        List<UICustomFieldItem> children;

        #endregion Fields

        /// <summary>
        /// Does nothing when no handler is attached. Setters pass their property name as a literal
        /// string, and listeners tell changes apart by that string, so a renamed property needs its
        /// literal updated too.
        /// </summary>
        protected void FirePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region Constructors

        /// <summary>
        /// Leaves everything at its default: strings and arrays null, numbers zero, bools false,
        /// except the three lock flags, which stay true.
        /// </summary>
        public UICustomFieldItem()
        {
        }

        /// <summary>
        /// Writes the fields directly, so building an object never raises PropertyChanged. The
        /// options array is stored as the same reference the caller passed.
        /// </summary>
        public UICustomFieldItem(string fieldName, DataTypes dataType, string fieldId, CustomFieldType fieldType, int displayOrder,
            bool active, bool readOnly, bool required, string[] optionsString, bool selected, string fieldValue,
            string defaultValue, bool allowEdit, bool allowSetPermissions, bool isModified,
            CustomFieldDefaultValueDateType defaultValueDateType)
        {
            this.fieldName = fieldName;
            this.dataType = dataType;
            this.fieldId = fieldId;
            this.fieldType = fieldType;
            this.displayOrder = displayOrder;
            this.active = active;
            this.readOnly = readOnly;
            this.required = required;
            this.optionsString = optionsString;
            this.selected = selected;
            this.fieldValue = fieldValue;
            this.defaultValue = defaultValue;
            this.allowEdit = allowEdit;
            this.allowSetPermissions = allowSetPermissions;
            this.isModified = isModified;
            this.defaultValueDateType = defaultValueDateType;
        }

        /// <summary>
        /// A field shown as a list column, with the width of its column.
        /// </summary>
        public UICustomFieldItem(string fieldName, DataTypes dataType, string fieldId, CustomFieldType fieldType, int displayOrder,
            bool active, bool readOnly, bool required, string[] optionsString, bool selected, string fieldValue,
            int displayWidth, string defaultValue, bool allowEdit, bool allowSetPermissions,
            CustomFieldDefaultValueDateType defaultValueDateType)
            : this(fieldName, dataType, fieldId, fieldType, displayOrder, active, readOnly, required, optionsString, selected,
                   fieldValue, defaultValue, allowEdit, allowSetPermissions, false, defaultValueDateType)
        {
            // This constructor always passes false for isModified to the base one.
            this.displayWidth = displayWidth;
        }

        /// <summary>
        /// A field whose value may hold at most maxLength characters.
        /// </summary>
        public UICustomFieldItem(string fieldName, DataTypes dataType, string fieldId, CustomFieldType fieldType, int displayOrder,
            bool active, bool readOnly, bool required, string[] optionsString, bool selected, string fieldValue,
            string defaultValue, bool allowEdit, bool allowSetPermissions, string maxLength, bool isModified,
            CustomFieldDefaultValueDateType defaultValueDateType)
            : this(fieldName, dataType, fieldId, fieldType, displayOrder, active, readOnly, required, optionsString, selected,
                   fieldValue, defaultValue, allowEdit, allowSetPermissions, isModified, defaultValueDateType)
        {
            this.maxLength = maxLength;
        }

        /// <summary>
        /// A field whose active, read-only and required flags may be locked; each message says why
        /// its flag cannot be changed.
        /// </summary>
        public UICustomFieldItem(string fieldName, DataTypes dataType, string fieldId, CustomFieldType fieldType, int displayOrder,
            bool active, bool readOnly, bool required, string[] optionsString, bool selected, string fieldValue,
            string defaultValue, bool allowEdit, bool allowSetPermissions, bool isModified,
            CustomFieldDefaultValueDateType defaultValueDateType, bool activeEnabled, bool readOnlyEnabled, bool requiredEnabled,
            string activeMessage, string readOnlyMessage, string requiredMessage)
            : this(fieldName, dataType, fieldId, fieldType, displayOrder, active, readOnly, required, optionsString, selected,
                   fieldValue, defaultValue, allowEdit, allowSetPermissions, isModified, defaultValueDateType)
        {
            this.activeEnabled = activeEnabled;
            this.readOnlyEnabled = readOnlyEnabled;
            this.requiredEnabled = requiredEnabled;
            this.activeMessage = activeMessage;
            this.readOnlyMessage = readOnlyMessage;
            this.requiredMessage = requiredMessage;
        }

        #endregion Constructors

        #region Instance Properties

        public string FieldName
        {
            get { return fieldName; }
            set
            {
                fieldName = value;
                FirePropertyChanged("FieldName");
            }
        }

        /// <summary>
        /// The field name under the name the details view binds to.
        /// </summary>
        public string Label
        {
            // Delegates to FieldName, so setting Label raises PropertyChanged with "FieldName",
            // not "Label".
            get { return FieldName; }
            set { FieldName = value; }
        }

        /// <summary>
        /// A name typed for the field that is only to be validated, not stored.
        /// </summary>
        public string ValidateFieldName
        {
            get { return validateFieldName; }
            set
            {
                validateFieldName = value;
                FirePropertyChanged("ValidateFieldName");
            }
        }

        public DataTypes DataType
        {
            get { return dataType; }
            set
            {
                dataType = value;
                FirePropertyChanged("DataType");
            }
        }

        public string FieldId
        {
            // FieldId and FieldType have no setters and keep their constructor values.
            get { return fieldId; }
        }

        public CustomFieldType FieldType
        {
            get { return fieldType; }
        }

        public int DisplayOrder
        {
            get { return displayOrder; }
            set
            {
                displayOrder = value;
                FirePropertyChanged("DisplayOrder");
            }
        }

        public int DisplayWidth
        {
            get { return displayWidth; }
            set
            {
                displayWidth = value;
                FirePropertyChanged("DisplayWidth");
            }
        }

        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                FirePropertyChanged("Active");
            }
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                FirePropertyChanged("ReadOnly");
            }
        }

        public bool Required
        {
            get { return required; }
            set
            {
                required = value;
                FirePropertyChanged("Required");
            }
        }

        /// <summary>
        /// The required mark shown in the grids: "*" for a required field, empty otherwise.
        /// </summary>
        public string RequiredString
        {
            // Computed on each read. Setting Required raises a change only for "Required", so
            // anything showing this mark must refresh when Required changes.
            get { return required ? "*" : string.Empty; }
        }

        /// <summary>
        /// The options of a list field.
        /// </summary>
        public string[] OptionsString
        {
            get { return optionsString; }
            // Unlike most setters, this one raises no PropertyChanged.
            set { optionsString = value; }
        }

        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                FirePropertyChanged("Selected");
            }
        }

        public string FieldValue
        {
            get { return fieldValue; }
            set
            {
                fieldValue = value;
                FirePropertyChanged("FieldValue");
            }
        }

        public string DefaultValue
        {
            get { return defaultValue; }
            set
            {
                defaultValue = value;
                FirePropertyChanged("DefaultValue");
            }
        }

        public CustomFieldDefaultValueDateType DefaultValueDateType
        {
            get { return defaultValueDateType; }
            set
            {
                defaultValueDateType = value;
                FirePropertyChanged("DefaultValueDateType");
            }
        }

        public bool AllowEdit
        {
            get { return allowEdit; }
        }

        /// <summary>
        /// The field may be changed; the details view enables its date value by this.
        /// </summary>
        public bool IsChangesAllowed
        {
            // Reads the same field as AllowEdit, so the two always agree.
            get { return allowEdit; }
        }

        public bool AllowSetPermissions
        {
            get { return allowSetPermissions; }
        }

        public string MaxLength
        {
            // Returned as the string given to the constructor; null when another constructor was
            // used.
            get { return maxLength; }
        }

        /// <summary>
        /// The field is selected for its value to be applied.
        /// </summary>
        public bool IsModified
        {
            get { return isModified; }
            set
            {
                isModified = value;
                FirePropertyChanged("IsModified");
            }
        }

        public bool ActiveEnabled
        {
            // The lock flags and their messages have plain setters that raise no PropertyChanged.
            get { return activeEnabled; }
            set { activeEnabled = value; }
        }

        public bool ReadOnlyEnabled
        {
            get { return readOnlyEnabled; }
            set { readOnlyEnabled = value; }
        }

        public bool RequiredEnabled
        {
            get { return requiredEnabled; }
            set { requiredEnabled = value; }
        }

        public string ActiveMessage
        {
            get { return activeMessage; }
            set { activeMessage = value; }
        }

        public string ReadOnlyMessage
        {
            get { return readOnlyMessage; }
            set { readOnlyMessage = value; }
        }

        public string RequiredMessage
        {
            get { return requiredMessage; }
            set { requiredMessage = value; }
        }

        public List<UICustomFieldItem> Children
        {
            get { return children; }
            set { children = value; }
        }

        #endregion Instance Properties
    }
}
