/*
 * Represents one custom field definition on the client side and has two kinds of members.
 * Field-backed properties such as Label, DataType or DisplayOrder only hold values assigned to
 * this serializable instance. The Update, Validate, Add, Delete and Get methods, and a few
 * computed properties, work differently. Each one builds an action object keyed by the inherited
 * Id, fills in its payload, passes it to the inherited send and casts whatever comes back. No
 * Update method writes to the matching local field, so a local value reflects only what was last
 * assigned to it directly.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.CustomFields
{
	/// <summary>
	/// Serializable, so every backing field is carried along when the proxy is serialized,
	/// including the Options array and CFParentDetails.
	/// </summary>
	[Serializable] 
	public class CustomFieldProxy : AbstractProxy, ICustomField
	{
		public CustomFieldProxy(ObjectId id) : base(id) {}

		private String fieldId;
		public String FieldId 
		{
			get { return fieldId; }
			set { fieldId = value; }
		}
		
		private String label;

		public String Label
		{
			get { return label; }
			set { label = value; }
		}

		private DataTypes dataType;
		public DataTypes DataType
		{
			get { return dataType; }
			set { dataType = value; }
		}

		private CustomFieldDefaultValueDateType defaultValueDateType;
		public CustomFieldDefaultValueDateType DefaultValueDateType 
		{
			get { return defaultValueDateType; }
			set { defaultValueDateType = value; }
		}

		private bool isRequired;
		public bool IsRequired
		{
			get { return isRequired; }
			set { isRequired = value; }
		}

		
		private bool isReadOnly;
		public bool IsReadOnly
		{
			get { return isReadOnly; }
			set { isReadOnly = value; }
		}

		private bool isActive;
		public bool IsActive
		{
			get { return isActive; }
			set { isActive = value; }
		}
		
		/// <summary>
		/// Builds an action bound to this field's Id, sets the new flag on it and returns send's
		/// result cast to WSBResponse. Every Update method below follows the same three steps. A
		/// result of any other type throws InvalidCastException at the cast.
		/// </summary>
		public WSBResponse UpdateCustomFieldActive(bool isActive)
		{
			UpdateCustomFieldActiveAction action = new UpdateCustomFieldActiveAction(Id);
			action.IsActive = isActive;
			return (WSBResponse) send(action);
		}

		public WSBResponse UpdateCustomFieldReadOnly(bool isReadOnly)
		{
			CustomFieldActionUpdateCustomFieldReadOnly action = new CustomFieldActionUpdateCustomFieldReadOnly (Id);
			action .IsReadOnly = isReadOnly;
			return (WSBResponse) send(action );
		}

		public WSBResponse UpdateCustomFieldRequired(bool isRequired)
		{
			CustomFieldActionUpdateCustomFieldRequired action = new CustomFieldActionUpdateCustomFieldRequired (Id);
			action .IsRequired = isRequired;
			return (WSBResponse) send(action );
		}

		private int displayOrder;
		public int DisplayOrder
		{
			get { return displayOrder; }
			set { displayOrder = value; }
		}

		public WSBResponse UpdateCustomFieldDisplayOrder(int displayOrder)
		{
			UpdateCustomFieldDisplayOrderAction action = new UpdateCustomFieldDisplayOrderAction(Id);
			action.DisplayOrder = displayOrder;
			return (WSBResponse) send(action);
		}

		private int displayWidth;
		public int DisplayWidth
		{
			get { return displayWidth; }
			set { displayWidth = value; }
		}

		public WSBResponse UpdateCustomFieldDisplayWidth(int displayWidth)
		{
			UpdateCustomFieldDisplayWidthAction action = new UpdateCustomFieldDisplayWidthAction(Id);
			action.DisplayWidth = displayWidth;
			return (WSBResponse) send(action);
		}


		private bool isUserSelected;
		public bool IsUserSelected
		{
			get { return isUserSelected; }
			set { isUserSelected = value; }
		}
			
		/// <summary>
		/// The parameter named isActive supplies the action's IsUserSelected value; it does not
		/// touch the IsActive property.
		/// </summary>
		public WSBResponse UpdateCustomFieldUserSelected(bool isActive)
		{
			UpdateCustomFieldUserSelectedAction action = new UpdateCustomFieldUserSelectedAction(Id);
			action.IsUserSelected = isActive;
			return (WSBResponse) send(action);
		}

		private String defaultValue;
		public String DefaultValue
		{
			get { return defaultValue; }
			set { defaultValue = value; }
		}

		/// <summary>
		/// errorCode starts as null, while the three specific error codes below start as empty
		/// strings. A caller testing for "no error" must therefore handle null or empty depending
		/// on which property it reads.
		/// </summary>
		private string errorCode;

	    private string errorCodeReadOnly = string.Empty; 

	    private string errorCodeRequired = string.Empty;

	    private string errorCodeEnable = string.Empty;
	    
		public String ErrorCode
		{
			get { return errorCode; }
			set { errorCode = value; }
		}

		public string ErrorCodeReadOnly
		{
			get { return errorCodeReadOnly; }

			set { errorCodeReadOnly = value; }
		}

		public string ErrorCodeRequired
		{
			get { return errorCodeRequired; }

			set { errorCodeRequired = value; }
		}

		public string ErrorCodeEnable
		{
			get { return errorCodeEnable; }

			set { errorCodeEnable = value; }
		}

		private CustomFieldType fieldType;
		public CustomFieldType FieldType
		{
			get { return fieldType; }
			set { fieldType = value; }
		}

		public WSBResponse UpdateCustomFieldDataType(DataTypes fieldDataType)
		{
			UpdateCustomFieldDataTypeAction action = new UpdateCustomFieldDataTypeAction(Id);
			action.FieldDataType = fieldDataType;
			return (WSBResponse) send(action);
		}

		public WSBResponse UpdateCustomFieldDefaultValueDateType(CustomFieldDefaultValueDateType defaultValueDateType)
		{
			UpdateCustomFieldDefaultValueDateTypeAction action = new UpdateCustomFieldDefaultValueDateTypeAction(Id);
			action.DefaultValueDateType = defaultValueDateType;
			return (WSBResponse) send(action);
		}

		/// <summary>
		/// The given array is placed on the action as it is, so null or an empty array is passed to
		/// send without any check here.
		/// </summary>
		public WSBResponse DeleteOptionValues(ICFValueMapping[] optionValues)
		{
			CustomFieldActionDeleteOptionValues action = new CustomFieldActionDeleteOptionValues (Id);
			action .OptionValues = optionValues;
			return (WSBResponse) send(action );
		}

		/// <summary>
		/// Options returns only the locally assigned array; OptionsList below goes through send
		/// instead.
		/// </summary>
		private ICFValueMapping[] options;
		public ICFValueMapping[] Options
		{
			get 
			{ 
				return options; 
			}

			set 
			{
				options = value;
			}
		}
		
		/// <summary>
		/// Each read builds a new action and calls send, so reading this property repeatedly
		/// repeats the request. The direct cast throws if the result is not an ICFValueMapping
		/// array.
		/// </summary>
		public ICFValueMapping[] OptionsList
		{
			get
			{
				CustomFieldActionOptionsList action = new CustomFieldActionOptionsList(Id);
				return (ICFValueMapping[]) send(action);
			}
		}

		/// <summary>
		/// Each read of Childrens sends a GetFieldDefinitionChildrensAction and returns its result
		/// instead of the childrens field; the setter only stores into that field.
		/// </summary>
		private ICustomField [] childrens;
		public ICustomField [] Childrens
		{
			get 
			{ 
				GetFieldDefinitionChildrensAction action = new GetFieldDefinitionChildrensAction(Id);
				return (ICustomField[]) send(action);
			}

			set
			{
				childrens = value;
			}
		}

		/// <summary>
		/// Sends a different action type from the Childrens getter,
		/// GetFieldDefinitionAllChildrensAction, with no payload beyond the Id.
		/// </summary>
		public ICustomField [] GetAllChildrens()
		{
			GetFieldDefinitionAllChildrensAction action = new GetFieldDefinitionAllChildrensAction(Id);
			return (ICustomField[]) send(action);
		}

		/// <summary>
		/// parentOptionValue is the action's only payload besides the Id; a null value is passed
		/// along unchanged.
		/// </summary>
		public ICustomField [] GetChildrens(string parentOptionValue)
		{
			CustomFieldActionGetChildrens childrenAction = new CustomFieldActionGetChildrens(Id);
			childrenAction.ParentOptionValue = parentOptionValue;
			return (ICustomField[]) send(childrenAction);
		}

		private CFParentDetails cfParentDetails;
		public CFParentDetails CFParentDetails
		{
			get { return cfParentDetails; }
			set { cfParentDetails = value; }
		}

		public WSBResponse UpdateCustomFieldDetails(FieldDefinition fieldDetails)
		{
			UpdateCustomFieldDetailsAction action = new UpdateCustomFieldDetailsAction(Id);
			action.FieldDefinition = fieldDetails;
			return (WSBResponse) send(action);
		}

		private int maxStringLength;
		public  int MaxStringLength
		{
			get { return maxStringLength; }
			set { maxStringLength = value; }
		}

		private String maxValue;
		public  String MaxValue
		{
			get { return maxValue; }
			set { maxValue = value; }
		}

		private String minValue;
		public string MinValue
		{
			get { return minValue; }
		}

		private String fieldValue;

		public String FieldValue
		{
			get { return fieldValue; }
			set { fieldValue = value; }
		}

		private bool isEditable;
		public bool IsEditable
		{
			get { return isEditable; }
			set { isEditable = value; }
		}

		private bool canApplyPermissions;
		public bool CanApplyPermissions 
		{
			get { return canApplyPermissions; }
			set { canApplyPermissions = value; }
		}

		private PermissionType permission;		
		public PermissionType Permission
		{
			get { return permission; }
		}

		public WSBResponse UpdateCustomFieldValue(String fieldValue)
		{
			UpdateCustomFieldValueAction action = new UpdateCustomFieldValueAction(Id);
			action.FieldValue = fieldValue;
			return (WSBResponse) send(action);
		}
		
		/// <summary>
		/// Builds the validate action with the candidate value. Nothing local changes, and the
		/// WSBResponse from send is the only result.
		/// </summary>
		public WSBResponse ValidateCustomFieldValue(String fieldValue)
		{
			CustomFieldActionValidateCFValue action = new CustomFieldActionValidateCFValue(Id);
			action.FieldValue = fieldValue;
			return (WSBResponse) send(action);
		}

		public WSBResponse ValidateFieldName(String fieldName)
		{
			ValidateCustomFieldLabelAction action = new ValidateCustomFieldLabelAction(Id);
			action.FieldLabel = fieldName;
			return (WSBResponse) send(action);
		}

		/// <summary>
		/// Fetched through send on every read and cast to ICustomFieldPermission[]; no copy is kept
		/// in this proxy.
		/// </summary>
		public ICustomFieldPermission[] CustomFieldPermissions
		{
			get
			{
				CustomFieldActionGetPermissions action = new CustomFieldActionGetPermissions(Id);
				return (ICustomFieldPermission[]) send(action);
			}
		}

		/// <summary>
		/// Unlike the Update methods, returns send's result cast to ICFValueMapping instead of a
		/// WSBResponse.
		/// </summary>
		public ICFValueMapping AddOptionValue(String optionValue)
		{
			CustomFieldActionAddOptionValue action = new CustomFieldActionAddOptionValue(Id);
			action.OptionValue = optionValue;
			return (ICFValueMapping) send(action);
		}

		/// <summary>
		/// Only the path string travels on the action; this method neither opens nor reads the
		/// file.
		/// </summary>
		public WSBResponse AddOptionValues(string filePath)
		{
			CustomFieldActionAddOptionValues action = new CustomFieldActionAddOptionValues (Id);
			action .FilePath = filePath;
			return (WSBResponse) send(action );
		}

		public WSBResponse UpdateCustomFieldLabel(String fieldLabel)
		{
			UpdateCustomFieldLabelAction action = new UpdateCustomFieldLabelAction(Id);
			action.FieldLabel = fieldLabel;
			return (WSBResponse) send(action);
		}

		public WSBResponse UpdateCustomFieldDefaultValue(String defaultValue)
		{
			UpdateCustomFieldDefaultValueAction action = new UpdateCustomFieldDefaultValueAction(Id);
			action.DefaultValue = defaultValue;
			return (WSBResponse) send(action);
		}
 
		public ICustomField [] GetMatchingChildren(string cfVal)
		{
			CustomFieldActionGetMatchingChildren childrenAction = new CustomFieldActionGetMatchingChildren(Id);
			childrenAction.CFVal = cfVal;
			return (ICustomField[]) send(childrenAction);
		}

		/// <summary>
		/// IsSet = true together with the new value sets this use apart from the
		/// IsSelectedForValueEdit getter below. That getter sends the same action type with IsSet =
		/// false and no value.
		/// </summary>
		public WSBResponse UpdateCustomFieldSelectedForEdit(bool selectedForEdit)
		{
			CustomFieldActionIsSelectedForValueEdit action = new CustomFieldActionIsSelectedForValueEdit(Id);
			action.IsSet = true;
			action.IsSelectedForValueEdit = selectedForEdit;
			return (WSBResponse) send(action);
		}

		/// <summary>
		/// Each read sends the action with IsSet = false and unboxes the result to bool. A null
		/// result throws NullReferenceException, and a non-bool result throws InvalidCastException.
		/// </summary>
		public bool IsSelectedForValueEdit
		{
			get
			{
				CustomFieldActionIsSelectedForValueEdit action = new CustomFieldActionIsSelectedForValueEdit(Id);
				action.IsSet = false;
				return (bool)send(action);
			}
		}


		/// <summary>
		/// The error code carried by this proxy, if any error occurred.
		/// </summary>
		public string GetErrorCode()
		{
			// Returns ErrorCode as it is, so the result is null when nothing assigned it, not
			// empty like ErrorCodeReadOnly.
			return ErrorCode;
		}
	}
}
