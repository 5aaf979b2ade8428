/*
 * Wraps a custom field definition behind ICustomField, giving the client its label, type, flags,
 * limits, error codes, option lists, child fields and permissions, all read live from the wrapped
 * core. Changes take two paths: the plain property setters write the core's properties directly,
 * while the Update methods, option add and delete calls and validations hand the work to the core
 * and return its WSBResponse. Nothing is cached or checked here, so any rule on values, ordering
 * or permissions is enforced only by the core.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.CustomFields;

namespace Lanvivio.Client.Surrogate
{
    [Serializable]
    public class CustomFieldSurrogate : AbstractSurrogate,  ICustomField
    {
        #region Constructor
        public CustomFieldSurrogate() { }
        public CustomFieldSurrogate(ICustomField core)
            : base(core) { }
        /// <summary>
        /// As-cast: if core is null or of another type, this returns null and every member then
        /// throws NullReferenceException.
        /// </summary>
        private ICustomField getCore()
        {
            return core as ICustomField;
        }
        #endregion




        public string FieldId { get { return getCore().FieldId; } }
        /// <summary>
        /// Setting Label writes the core property directly, a separate path from
        /// UpdateCustomFieldLabel below, which returns a WSBResponse; the wrapper does not tie the
        /// two together.
        /// </summary>
        public string Label { get { return getCore().Label; } set { getCore().Label=value;} }
        public DataTypes DataType { get { return getCore().DataType; } }
        public CustomFieldDefaultValueDateType DefaultValueDateType { get { return getCore().DefaultValueDateType; } }
         public bool IsRequired { get { return getCore().IsRequired; } set { getCore().IsRequired=value; }}
         public bool IsReadOnly { get { return getCore().IsReadOnly; } }
         public bool IsActive { get { return getCore().IsActive; } set { getCore().IsActive=value; } }
        public bool IsUserSelected { get { return getCore().IsUserSelected; } set { getCore().IsUserSelected=value; } }
         public int DisplayOrder { get { return getCore().DisplayOrder; } set { getCore().DisplayOrder=value; }}
         public int DisplayWidth { get { return getCore().DisplayWidth; } set { getCore().DisplayWidth=value; }}
        public string DefaultValue { get { return getCore().DefaultValue; } }
        public bool IsEditable { get { return getCore().IsEditable; } }
        public bool CanApplyPermissions { get { return getCore().CanApplyPermissions; } }
        public string ErrorCode { get { return getCore().ErrorCode; } }
        public string ErrorCodeReadOnly { get { return getCore().ErrorCodeReadOnly; } }
        public string ErrorCodeRequired { get { return getCore().ErrorCodeRequired; } }
        public string ErrorCodeEnable { get { return getCore().ErrorCodeEnable; } }
        public CustomFieldType FieldType { get { return getCore().FieldType; } }
        /// <summary>
        /// Options and OptionsList are two distinct core properties returned as is; this wrapper
        /// does not derive one from the other.
        /// </summary>
        public ICFValueMapping[] Options { get { return getCore().Options; } }
        public ICFValueMapping[] OptionsList { get { return getCore().OptionsList; } }
        public ICustomField[] Childrens { get { return getCore().Childrens; } }

        /// <summary>
        /// GetAllChildrens, GetChildrens and GetMatchingChildren all forward their argument
        /// unchanged; any filtering of children by a parent option value or a cfVal string happens
        /// in the core.
        /// </summary>
        public ICustomField[] GetAllChildrens()
        {
          return  getCore().GetAllChildrens();
        }

        public ICustomField[] GetChildrens(string parentOptionValue)
        {
          return  getCore().GetChildrens(parentOptionValue);
        }

        public CFParentDetails CFParentDetails { get { return getCore().CFParentDetails; } }

        /// <summary>
        /// Takes a whole FieldDefinition in one call, unlike the single-attribute Update methods
        /// that follow; the core's response is returned unread.
        /// </summary>
        public WSBResponse UpdateCustomFieldDetails(FieldDefinition fieldDetails)
        {
            return getCore().UpdateCustomFieldDetails(fieldDetails);    
        }

        public string GetErrorCode()
        {
            return getCore().GetErrorCode();  
        }


        /// <summary>
        /// MaxStringLength is an int while MaxValue and MinValue are strings, so those bounds
        /// arrive as text for the caller to interpret.
        /// </summary>
        public int MaxStringLength
        {
            get
            {
                return getCore().MaxStringLength;
            }
        }

        public string MaxValue
        {
            get
            {
               return getCore().MaxValue;
            }
        }

        public string MinValue
        {
            get
            {
               return getCore().MinValue;
            }
        }
        public bool IsSelectedForValueEdit
        {
            get
            {
                return getCore().IsSelectedForValueEdit;
            }
        }
        public WSBResponse UpdateCustomFieldDataType(DataTypes fieldDataType)
        {
            return getCore().UpdateCustomFieldDataType(fieldDataType);
        }

        public WSBResponse UpdateCustomFieldDefaultValueDateType(CustomFieldDefaultValueDateType defaultValueDateType)
        {
            return getCore().UpdateCustomFieldDefaultValueDateType(defaultValueDateType);
        }

        public WSBResponse DeleteOptionValues(ICFValueMapping[] optionValues)  
        {
            return getCore().DeleteOptionValues(optionValues);
        }

        public WSBResponse UpdateCustomFieldUserSelected(bool isActive)  
        {
            return getCore().UpdateCustomFieldUserSelected(isActive);
        }

        public WSBResponse UpdateCustomFieldActive(bool isActive)  
        {
            return getCore().UpdateCustomFieldActive(isActive);
        }

        public WSBResponse UpdateCustomFieldReadOnly(bool isReadOnly)  
        {
            return getCore().UpdateCustomFieldReadOnly(isReadOnly);
        }

        public WSBResponse UpdateCustomFieldRequired(bool isRequired)  
        {
            return getCore().UpdateCustomFieldRequired(isRequired);
        }

        public WSBResponse UpdateCustomFieldDisplayOrder(int displayOrder)  
        {
            return getCore().UpdateCustomFieldDisplayOrder(displayOrder);
        }

        public string FieldValue { get { return getCore().FieldValue; } }
        public WSBResponse UpdateCustomFieldValue(string fieldValue)  
        {
            return getCore().UpdateCustomFieldValue(fieldValue);
        }

        /// <summary>
        /// Validation is a separate call from UpdateCustomFieldValue; this wrapper does not
        /// validate before updating, so a caller that wants both must call them in turn.
        /// </summary>
        public WSBResponse ValidateCustomFieldValue(string fieldValue)  
        {
            return getCore().ValidateCustomFieldValue(fieldValue);
        }

        public WSBResponse UpdateCustomFieldLabel(string fieldLabel)  
        {
            return getCore().UpdateCustomFieldLabel(fieldLabel);
        }

        /// <summary>
        /// Unlike the other option calls, this returns the new ICFValueMapping from the core rather
        /// than a WSBResponse; AddOptionValues below instead takes a file path, which it passes to
        /// the core.
        /// </summary>
        public ICFValueMapping AddOptionValue(string optionValue)
        {
            return getCore().AddOptionValue(optionValue);
        }

        public WSBResponse AddOptionValues(string filePath)
        {
            return getCore().AddOptionValues(filePath);
        }

        public WSBResponse ValidateFieldName(string fieldName)
        {
            return getCore().ValidateFieldName(fieldName);
        }

        public WSBResponse UpdateCustomFieldDisplayWidth(int displayWidth)
        {
            return getCore().UpdateCustomFieldDisplayWidth(displayWidth);
        }


        /// <summary>
        /// Permission is the field-level PermissionType, while CustomFieldPermissions holds
        /// ICustomFieldPermission entries that each carry a WorkspaceRole; both come from the core
        /// unchanged.
        /// </summary>
        public PermissionType Permission { get { return getCore().Permission; } }
        public ICustomFieldPermission[] CustomFieldPermissions { get { return getCore().CustomFieldPermissions; } }


        public WSBResponse UpdateCustomFieldDefaultValue(string defaultValue)  
        {
            return getCore().UpdateCustomFieldDefaultValue(defaultValue);
        }

        public ICustomField[] GetMatchingChildren(string cfVal)
        {
            return getCore().GetMatchingChildren(cfVal);
        }

        public WSBResponse UpdateCustomFieldSelectedForEdit(bool selectedForEdit)
        {
            return getCore().UpdateCustomFieldSelectedForEdit(selectedForEdit);
        }
    }
}
