using System;
using System.Linq;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.CustomFields;

namespace Lanvivio.Common.BusinessObject.Interface.CustomFields
{
    /// <summary>
    /// This interface specifies the properties and methods to be implemented by CustomField business object.
    /// </summary>
    public interface ICustomField : IBusinessObject
    {        
        /// <summary>
        /// CustomField Id unique per workspace.        
        /// </summary>
        string FieldId  {get;}
        /// <summary>
        /// The display name of the CustomField.        
        /// </summary>
        string Label {get; set;}     
        /// <summary>
        /// Specify, data type for which this field is associated.        
        /// </summary>
        DataTypes DataType { get;}
        /// <summary>
        /// Specify, if this CustomField is required.        
        /// </summary>
        bool IsRequired { get; set;}
        /// <summary>
        /// Specifies, if this CustomField is read only or not.        
        /// </summary>
        bool  IsReadOnly {get;}
        /// <summary>
        /// Determines, if this CustomField is active or not.        
        /// </summary>
        bool IsActive{ get; set;}

        /// <summary>
        /// Gets whether this CF is configured to be displayed for the user.        
        /// </summary>
        bool IsUserSelected { get; set; }
        /// <summary>
        /// Gets the display order of the custom field. 
        /// </summary>
        int DisplayOrder { get; set; }
        /// <summary>
        /// Gets the display width of the custom field. 
        /// </summary>
        int DisplayWidth { get; set; }
        /// <summary>
        /// Specifies, the default value for the CustomField        
        /// </summary>
        string DefaultValue { get;}
        /// <summary>
        /// Specifies, the values for the fields in the form : {1^abc},{2^xyz},... to be used while getting option values(range values in case Range CF) or adding new option values.        
        /// </summary>
        string FieldValue { get;}
        /// <summary>
        /// Error code returned to the UI        
        /// </summary>
        string ErrorCode { get;}
        /// <summary>
        /// Error code for read only        
        /// </summary>
        string ErrorCodeReadOnly { get;}
        /// <summary>
        /// Gets the error code for enabling the current custom field.        
        /// </summary>
        string ErrorCodeEnable { get;}
        /// <summary>
        /// Gets the error code for applying required permission on the current custom field.        
        /// </summary>
        string ErrorCodeRequired { get;}
        /// <summary>
        /// Gets the maximum length of the string data type CustomField.        
        /// </summary>
        int MaxStringLength { get;}
        /// <summary>
        /// Gets the user role for the current CustomField.        
        /// </summary>
        PermissionType Permission { get;}
        /// <summary>
        /// Gets the collection of custom field permission information.
        /// </summary>
        ICustomFieldPermission[] CustomFieldPermissions { get; }
        /// <summary>
        /// Specifies, the max value for the CustomField        
        /// </summary>
        string MaxValue { get;}
        /// <summary>
        /// Specifies, the min value for the CustomField        
        /// </summary>
        string MinValue { get;}
        /// <summary>
        /// Gets the custom field type of the current CustomField.        
        /// </summary>
        CustomFieldType FieldType { get;}
        /// <summary>
        /// Gets whether the CustomField is editable or not.        
        /// </summary>
        bool IsEditable { get;}
        /// <summary>
        /// Gets whether the permission can be applied on custom field or not.        
        /// </summary>
        bool CanApplyPermissions { get;}
        /// <summary>
        /// Gets, whether the CustomField is selected for edit i.e. users can edit this from edit screen.        
        /// </summary>
        bool IsSelectedForValueEdit { get;}

        /// <summary>
        /// Gets the default value date type. Applicable only for the dates CF.        
        /// </summary>
        CustomFieldDefaultValueDateType DefaultValueDateType { get;}

        /// <summary>
        /// Validates the name of the field.        
        /// </summary>
        WSBResponse ValidateFieldName(string fieldName);

        /// <summary>
        /// Updates the DataType of the CustomField.        
        /// </summary>
        WSBResponse UpdateCustomFieldDataType(DataTypes fieldDataType);
        /// <summary>
        /// Updates the default value type. Applicable only for the dates CF.        
        /// </summary>
        WSBResponse UpdateCustomFieldDefaultValueDateType(CustomFieldDefaultValueDateType defaultValueDateType);
        /// <summary>
        /// Updates the FieldValue of the CustomField.        
        /// </summary>
        WSBResponse UpdateCustomFieldValue(string fieldValue);
        /// <summary>
        /// Updates the Label of the CustomField.        
        /// </summary>
        WSBResponse UpdateCustomFieldLabel(string fieldLabel);
        /// <summary>
        /// Updates the IsUserSelected flag of the CustomField.        
        /// </summary>
        WSBResponse UpdateCustomFieldUserSelected(bool isActive);
        /// <summary>
        /// Updates the IsAvtive flag of the CustomField.        
        /// </summary>
        WSBResponse UpdateCustomFieldActive(bool isActive);
        /// <summary>
        /// Updates the DisplayOrder of the CustomField.        
        /// </summary>
        WSBResponse UpdateCustomFieldDisplayOrder(int displayOrder);

        /// <summary>
        /// Updates the DisplayWidth of the CustomField, returning the outcome as a WSBResponse
        /// rather than throwing, like the other Update methods.
        /// </summary>
        WSBResponse UpdateCustomFieldDisplayWidth(int displayWidth);

        /// <summary>
        /// Updates the DefaultValue of the CustomField.        
        /// </summary>
        WSBResponse UpdateCustomFieldDefaultValue(string defaultValue);
        /// <summary>
        /// Updates the IsSelectedForEdit of the CustomField to specify if the CustomField is editable or not.       
        /// </summary>
        WSBResponse UpdateCustomFieldSelectedForEdit(bool selectedForEdit);

        /// <summary>
        ///  Adds the option value for the CustomField.       
        /// </summary>
        ICFValueMapping AddOptionValue(string optionValue);
        /// <summary>
        ///  Adds the multiple option values from the file specified by the path.       
        /// </summary>
        WSBResponse AddOptionValues(string filePath);
        /// <summary>
        ///  Deletes the option values for the CustomField.       
        /// </summary>
        WSBResponse DeleteOptionValues(ICFValueMapping[] optionValues);
        /// <summary>
        /// Updates the IsReadOnly of the CustomField.       
        /// </summary>
        WSBResponse UpdateCustomFieldReadOnly(bool isReadOnly);
        /// <summary>
        /// Updates the IsRequired of the CustomField.       
        /// </summary>
        WSBResponse UpdateCustomFieldRequired(bool isRequired);

        /// <summary>
        /// Gets the option values of the current CustomField.       
        /// </summary>
        ICFValueMapping[] Options { get; }

        /// <summary>
        /// Gets option values ordered by the order of display.       
        /// </summary>
        ICFValueMapping[] OptionsList { get; }

        /// <summary>
        /// Gets the list of children for the current custom field.        
        /// </summary>
        ICustomField[] Childrens { get; }

        /// <summary>
        /// Gets the list of children for the parent options.        
        /// </summary>
        ICustomField[] GetChildrens(string parentOptionValue);

        /// <summary>
        /// Gets the list of all children for the parent options.        
        /// </summary>
        /// <returns>Parent and its all nested children</returns>
        ICustomField[] GetAllChildrens();

        /// <summary>
        /// Gets the parent custom field object of the current field.        
        /// </summary>
        CFParentDetails CFParentDetails { get; }

        /// <summary>
        /// Updates the field details in a single call.        
        /// </summary>
        WSBResponse UpdateCustomFieldDetails(FieldDefinition fieldDetails);

        /// <summary>
        /// Gets valid error code, if any error is occurred. Error code similar to UI, used in external modules.        
        /// </summary>
        string GetErrorCode();

        /// <summary>
        /// Validates the field value as per the Custom Field data type.        
        /// </summary>
        WSBResponse ValidateCustomFieldValue(string fieldValue);
        /// <summary>
        /// Gets the children list to be shown depending on the input value of the field.        
        /// </summary>
        ICustomField[] GetMatchingChildren(string cfVal);
    }

    /// <summary>
    /// This interface specifies the properties and methods to be implemented by 
    /// CustomFieldPermission business object.
    /// </summary>
    public interface ICustomFieldPermission : IBusinessObject
    {
        /// <summary>
        /// Gets the permission type.
        /// </summary>
        CustomFieldPermissionType? Permission { get; }
        /// <summary>
        /// Gets the user role.
        /// </summary>
        WorkspaceUserRoleType WorkspaceRole { get; }

        /// <summary>
        /// Gets whether the object is readonly or not.
        /// </summary>
        bool IsReadOnly { get; }

        /// <summary>
        /// Updates the permission.
        /// </summary>
        /// <param name="permission">Specifies the permission to be set.</param>
        /// <returns></returns>
        WSBResponse UpdateCustomFieldPermission(CustomFieldPermissionType? permission);
    }


    /// <summary>
    /// This interface specifies the properties to be implemented by CustomFieldValue business object.
    /// </summary>
    public interface ICustomFieldValue : IBusinessObject
    {

        /// <summary>
        /// Specifies, the related custom field.        
        /// </summary>
        ICustomField CustomField { get;}
        /// <summary>
        /// Gets the field value.        
        /// </summary>
        string FieldValue { get; set;}
        
        /// <summary>
        /// Updates the field value, if it is valid.        
        /// </summary>
        WSBResponse UpdateFieldValue(string newValue);
        /// <summary>
        /// Gets the error code of the field value.        
        /// </summary>
        string ErrorCode { get; }
    }
}
