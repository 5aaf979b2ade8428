/*
 * Holds one custom field definition along with its current value, its child fields, its list
 * options, its per-role permissions and a bit-flag change status. Callers reach it mostly through
 * actions: addHandlers maps each action type to a private handler, and the handler calls a public
 * Update, Validate or Add method here. Those methods validate first, then write the field, add a
 * status flag through setStatus and call MarkDirty. Transactional handlers store the prior values
 * in the action's PropertyList before changing anything, and the reverse handlers put those values
 * back on undo. createProxy builds the client snapshot, and GetObjectData with the serialization
 * constructor saves and restores the state under fixed key names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Platform.ObjectImpl.CustomFields;
using Lanvivio.Common.Protocol.Remoting.Proxy.CustomFields;
using Lanvivio.Common.ILResources;
using ILResources = Lanvivio.Common.ILResources.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.Utilities.Exceptions;
using System.Security;
using ObjectId = Lanvivio.Common.BusinessObject.ObjectId;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Business object representing a custom field
    /// </summary>
    [Serializable]
    public partial class CustomField : AbstractBusinessObject, ICustomField, ISerializable
    {
        #region Local Variables

        /// <summary>
        /// Id of CustomField
        /// </summary>
        private string fieldId = null;

        /// <summary
        /// Source Field Id of the Custom Field.
        /// This is used to track the field for which the CF is created
        /// </summary
        private string sourceFieldId = null;

        /// <summary>
        /// CurrentId of CustomField
        /// </summary>
        private string currentId = null;
        
        /// <summary>
        /// Name of CustomField
        /// </summary>
        private string label = null;

        /// <summary>
        ///Clean Name of CustomField
        /// </summary>
        public string cleanLabel = null;
        
        /// <summary>
        /// Data type of CustomField
        /// Boolean, Date/Time, Value List, Yes/No
        /// </summary>
        private DataTypes dataType;

        /// <summary>
        /// Default ValueDate Type of CustomField
        /// We need to save the Default Value in Date Time format in the Table
        /// CURRENT_DATE
        /// PREVIOUS_DATE
        /// SELECT_SPECFIC_DATE
        /// </summary>
        private CustomFieldDefaultValueDateType defaultValueDateType = CustomFieldDefaultValueDateType.SELECT_SPECFIC_DATE;
        
        /// <summary>
        /// If CustomField is required
        /// </summary>
        private bool isRequired;

        /// <summary>
        /// Clean If CustomField is required
        /// </summary>
        public bool cleanIsRequired;

        /// <summary
        /// This flag represent atleast one event has been raised 
        /// by applying some permissions on this custom field.
        /// </summary
        private bool isPermissionApplied = false;

        /// <summary>
        /// If CustomField is readonly
        /// </summary>
        private bool isReadOnly = false;

        /// <summary>
        /// If CustomField is cleanreadonly
        /// </summary>
        public bool cleanIsReadOnly = false;

        /// <summary>
        /// Permission
        /// </summary>
        private PermissionType permission;

        /// <summary>
        /// Clean Permission 
        /// </summary>
        public PermissionType cleanPermission;

        /// <summary>
        /// If CustomField is active
        /// </summary>
        private bool isActive = false;

        /// <summary>
        /// clean If CustomField is active
        /// </summary>
        public bool cleanIsAcive = false;

        /// <summary>
        /// If Custom Field is in use
        /// </summary>
        private bool inUse = false;

        /// <summary>
        /// If CustomField is for workflow
        /// </summary>
        private bool workflowEnabled = false;

        /// <summary>
        /// If CustomField is added to the current user setting list
        /// </summary>
        private bool isUserSelected = false;

         /// <summary>
        /// Clean If CushisUserSelected

        /// </summary>
        public bool cleanIsUserSelected = false;

        /// <summary>
        /// If the CF is Disabled 
        /// </summary>
        private bool isDisabled = false;

        /// <summary>
        /// If the CF is cleanDisabled 
        /// </summary>
        public bool cleanIsDisabled = false;
        
        /// <summary>
        /// CF Display order
        /// </summary>
        private int displayOrder = 0;

        /// <summary>
        /// clean CF Display order
        /// </summary>
        public int cleanDisplayOrder = 0;

        /// <summary>
        /// CF Display width
        /// </summary>
        private int displayWidth = 0;

        /// <summary>
        /// CustomField defaultvalue
        /// </summary>
        private string defaultValue = null;

        /// <summary>
        /// Clean CustomField defaultvalue
        /// </summary>
        public string cleanDefaultValue = null;
        
        /// <summary>
        /// Error code
        /// </summary>
        private string errorCode = null;

        /// <summary>
        /// Error code for Readonly
        /// </summary>
        private string errorCodeReadOnly = null;

        /// <summary>
        /// Error code for required
        /// </summary>
        private string errorCodeRequired = null;

        /// <summary>
        /// Error code for enable field
        /// </summary>
        private string errorCodeEnable = null;

        /// <summary>
        /// FieldType of CustomField
        /// Company, Project, Folder, Document
        /// </summary>
        private  CustomFieldType fieldType;

        /// <summary>
        /// Options list
        /// </summary>
        private List<CFValueMapping> options;
        
        /// <summary>
        /// FieldPermissionTypeIdentifier
        /// </summary>
        private ICustomFieldPermission[] customFieldPermissions = null;

        /// <summary>
        /// Child fields
        /// </summary>
        private List<CustomField> childrens;

        /// <summary>
        /// All children fields
        /// </summary>
        private List<CustomField> allChildrens;

        /// <summary>
        /// Parent link
        /// </summary>
        private CFParentDetails cfParentDetails;

        /// <summary>
        /// Field parent reference
        /// </summary>
        private CustomField parentCustomField;

          /// <summary>
        /// Aggregate status of the custom field
        /// </summary>
        private ChangeStatus aggregateStatus = ChangeStatus.NotChanged;

        /// <summary>
        /// Maximum String Length of a custom field.
        /// </summary>
        private int maxStringLength = 0;

        /// <summary>
        /// Maximum value of a custom field. 
        /// </summary>
        private string maxValue = null;

        /// <summary>
        /// Minimum value of a custom field.
        /// </summary>
        private string minValue = null;

        /// <summary>
        /// Custom Field Value.
        /// </summary>
        private string fieldValue = null;

        /// <summary>
        /// This flag is used for edit custom field in document properties screen. 
        /// this is true only if user explicitly modify(update) the custom field value.
        /// </summary
        private bool isSelectedForValueEdit;

        #endregion Local Variables

        #region Properties

        /// <summary>
        /// Plain accessor. AddField copies a source field's FieldId into the copy's SourceFieldId.
        /// GetCustomFieldIdFromChildren returns a child's FieldId when that child's SourceFieldId
        /// matches, which maps an id on the source side to the id of the copy.
        /// </summary>
        public string FieldId
        {
            get
            {
                return this.fieldId;
            }
            set
            {
                this.fieldId = value;
                
            }

        }
        /// <summary
        /// Source Field Id of the Custom Field.
        /// This is used to track the field for which the CF is created
        /// </summary
        public string SourceFieldId
        {
            get { return this.sourceFieldId; }
            set { this.sourceFieldId = value; }
        }
        /// <summary
        /// Id of the Custom Field.
        /// This is used to track the field between the client and the service.
        /// </summary
        public string CurrentId
        {
            get { return this.currentId; }
            set { this.currentId = value; }
        }

        /// <summary>
        /// Field label
        /// </summary>
        public string Label
        {
            get
            {
                return this.label;
            }
            set
            {
                // The setter does no validation. UpdateCustomFieldLabel runs ValidateFieldName
                // before it reaches here. AddField, clone, the serialization constructor and the
                // label undo handler assign the label directly.
                this.label=value;
            }

        }

        /// <summary>
        /// Datetype of CustomField
        /// </summary>
        public DataTypes DataType
        {
            get
            {
                return this.dataType;
            }
            set
            {
                // Assigning the type here leaves options and MaxStringLength as they were.
                // UpdateCustomFieldDataType is the path that also clears options and sets the
                // length limit when the type changes.
                this.dataType=value;
            }
        }

        /// <summary>
        /// CustomFieldDefaultValueDateType as in CURRENT_DATE, PREVIOUS_DATE 
        /// and SELECT_SPECFIC_DATE
        /// </summary>
        public CustomFieldDefaultValueDateType DefaultValueDateType
        {
            get
            {
                return this.defaultValueDateType;
            }
            set
            {
                // Assigning here only stores the mode. UpdateCustomFieldDefaultValueDateType also
                // rewrites DefaultValue when it switches to a relative-date mode.
                this.defaultValueDateType = value;
            }
        }

        /// <summary>
        /// CustomField is IsRequired or not
        /// </summary>
        public bool IsRequired
        {
            get
            {
                return this.isRequired;
            }
            set
            {
                // Direct assignment bypasses ValidateCustomFieldRequired, and
                // UpdateCustomFieldRequired is the validated path. IsValid, HasDefaultValue-based
                // rules and CanApplyPermissions read the backing field.
                this.isRequired = value;
            }
        }

        /// <summary
        /// This flag represent atleast one event has been raised 
        /// by applying some permissions on this custom field.
        /// </summary
        public bool IsPermissionApplied
        {
            get { return isPermissionApplied; }
            // SaveCustomFieldPermissions sets this to true. No method in this class sets it back
            // to false.
            set { isPermissionApplied = value; }
        }

        /// <summary>
        /// CustomField is IsReadOnly or not
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return this.isReadOnly;
            }
            set
            {
                // Direct assignment bypasses ValidateCustomFieldReadOnly. When the flag is true,
                // ValidateFieldName refuses label changes, ValidateCustomFieldRequired refuses any
                // change to the required flag, and CanApplyPermissions returns false.
                this.isReadOnly=value;
            }
        }

        /// <summary>
        /// Permisions for the CutomField
        /// </summary>
        public PermissionType Permission
        {
            get { return this.permission; }
            // IsEditable treats EDIT and Control as editable. The serialization constructor falls
            // back to EDIT when no permission value was stored.
            set { this.permission = value; }
        }

        /// <summary>
        /// CustomField is IsActive or not
        /// </summary>
        public bool IsActive
        {
            get { return this.isActive; }
            // ValidateCustomfielActive forbids deactivating a read-only field. That rule applies
            // only through UpdateCustomFieldActive, not through this setter.
            set { this.isActive = value; }
        }
         /// <summary>
        /// custom field is in use by some rules.
        /// </summary>
        public bool InUse
        {
            get { return this.inUse; }
            // When this is true and the workspace reports IsCustomFieldStatusServerPublished,
            // ValidateCustomFieldRequired and ValidateCustomFieldReadOnly reject clearing the
            // corresponding flag with CF_InUse.
            set { this.inUse=value; }
        }

        /// <summary>
        /// custom field is enabled for workflow.
        /// </summary>
        public bool WorkflowEnabled
        {
            get { return this.workflowEnabled; }
            set { this.workflowEnabled=value; }
        }

        /// <summary>
        /// custom field is user selected or not
        /// </summary>
        public bool IsUserSelected
        {
            get { return this.isUserSelected; }
            // UpdateCustomFieldUserSelected sets this and also takes a one-time snapshot of the
            // workspace dirty state. Assigning here does neither.
            set { this.isUserSelected=value; }
        }

        /// <summary>
        /// custom field  is Disabled or not
        /// </summary>
        public bool IsDisabled
        {
            get { return this.isDisabled; }
            set { this.isDisabled=value; }
        }
              
        /// <summary>
        /// Display order
        /// </summary>
        public int DisplayOrder
        {
            get { return displayOrder; }
            // Plain setter with no status change. SetDisplayOrder and
            // UpdateCustomFieldDisplayOrder go through it and then add Updated and mark the field
            // dirty themselves.
            set { displayOrder = value; }
        }

        /// <summary>
        /// Display width
        /// </summary>
        public int DisplayWidth
        {
            get { return displayWidth; }
            // UpdateCustomFieldDisplayWidth writes the backing field and saves workspace
            // preferences instead of adding a change status.
            set { displayWidth = value; }
        }

        /// <summary>
        /// Default value
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return this.defaultValue;
            }
            set
            {
                // Stores the new default.
                this.defaultValue = value;
                // Reads back the value just stored, so the current value follows the default:
                // assigning "Open" leaves both DefaultValue and FieldValue as "Open".
                // UpdateCustomFieldDetails and UpdateCustomFieldDefaultValue write the backing
                // field instead and leave fieldValue unchanged.
                this.fieldValue = DefaultValue;
            }
        }
        
        /// <summary>
        /// Error Code
        /// </summary>
        public string ErrorCode
        {
            // UpdateCustomFieldValue and SetCustomFieldValue overwrite this on every call with
            // IsValid's result. It therefore holds null after a valid value and an error code
            // after an invalid one.
            get { return errorCode; }
            set { errorCode = value; }
        }

        /// <summary>
        /// Error Code for ReadOnly
        /// </summary>
        public string ErrorCodeReadOnly
        {
            // clone copies this code. createProxy does not read it; it computes the proxy's
            // read-only error code by calling ValidateCustomFieldReadOnly.
            get { return errorCodeReadOnly; }
            set { errorCodeReadOnly = value; }
        }

        /// <summary>
        /// Error Code for Required
        /// </summary>
        public string ErrorCodeRequired
        {
            get { return errorCodeRequired; }
            set { errorCodeRequired = value; }
        }

        /// <summary>
        /// Error Code for Enable
        /// </summary>
        public string ErrorCodeEnable
        {
            get { return errorCodeEnable; }
            set { errorCodeEnable = value; }
        }


        /// <summary>
        /// Parent type
        /// </summary>
        public CustomFieldType FieldType
        {
            get
            {
                // FieldType is the key passed to Workspace.GetFieldDefinitions when top-level
                // siblings are looked up for display-order shifts and duplicate-label checks.
                // CanApplyPermissions returns false for SYSTEM.
                return this.fieldType;
            }
            set
            {
                this.fieldType = value;
            }
        }

        /// <summary>
        /// List of Options
        /// </summary>
        public ICFValueMapping[] Options
        {
            get
            {
                // Returns null when no options list was ever set.
                if (options != null)
                {
                    // Builds a new array on each read, so callers cannot add to or remove from the
                    // list through it, though the CFValueMapping elements are the same instances.
                    // Denied options and any placeholder entry are included; OptionsList filters
                    // both out.
                    return options.ToArray();
                }
                return null;
            }
        }

        /// <summary>
        /// List of Options
        /// </summary>
        public ICFValueMapping[] OptionsList
        {
            get
            {
                // Goes through GetOptionsList(false), so DENIED options and the select placeholder
                // are excluded. Its length drives display order numbering in AddOptionValue and
                // GetNextDefaultOptionValue.
                List<CFValueMapping> optionsList = GetOptionsList(false);
                if (optionsList != null)
                {
                    return optionsList.ToArray();
                }
                return null;
            }
        }

        /// <summary>
        /// Returns null rather than an empty list when no options list has been set. When options
        /// exist but every one is filtered out, it returns an empty list instead.
        /// </summary>
        public List<CFValueMapping> GetOptionsList(bool includeDeleted)
        {
            List<CFValueMapping> tempOptionsList = null;
            if (options != null)
            {
                // Drops the entry whose value equals the localized select placeholder, compared
                // without case through ToUpper on both sides. DENIED options are also dropped
                // unless includeDeleted is true. The resource string is fetched again for each
                // option tested.
                tempOptionsList = options.FindAll(cfValueMapping => 
                    cfValueMapping.CFValue.ToUpper() != ILResources.GetString("CF_SelectOptionItem").ToUpper() 
                    && (includeDeleted || !cfValueMapping.hasStatus(ChangeStatus.DENIED)));

            }
            return tempOptionsList;
        }

        /// <summary>
        /// Set the value for Option
        /// </summary>
        /// <param name="optionList"></param>
        public void SetOptions(List<CFValueMapping> optionList)
        {
            // Keeps the caller's list instance rather than copying it, so later additions here
            // appear in the caller's list too.
            this.options = optionList;
            // Sorts in place, which also reorders the caller's list. A null argument makes this
            // Sort call throw NullReferenceException.
            options.Sort(new SortBySortOrder());
        }

        /// <summary>
        /// Sort the options
        /// </summary>
        public void SortOptions()
        {
            // Unlike SetOptions, this accepts a null or empty list and does nothing in that case.
            if ((options != null) && (options.Count > 0))
            {
                options.Sort(new SortBySortOrder());
            }
        }

        /// <summary>
        /// Get available actions for this custom field
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
        {
            // Ignores the passed array and asks the workspace about this field alone.
            return Workspace.getAvailableActions(new IBusinessObject[] { this });
        }

        /// <summary>
        /// List of field permissions
        /// </summary>
        public ICustomFieldPermission[] CustomFieldPermissions
        {
            get
            {
                return customFieldPermissions;
            }
            set
            {
                // UpdateCustomFieldPermission replaces the array with new objects owned by this
                // field. GetCustomFieldPermission, hasAnySeeOrHiddenPermission and
                // UpdateCustomFieldDefaultValue treat the elements as CustomFieldPermission.
                customFieldPermissions = value;
            }
        }

        public ICustomField[] Childrens
        {
            // Computed on each read through getChildren, which filters direct children by this
            // field's current FieldValue.
            get { return getChildren(); }
        }
        /// <summary>
        /// Replaces only the direct children list; allChildrens is left unchanged.
        /// </summary>
        public void SetChildrens(List<CustomField> childrens)
        {
            this.childrens = childrens;
        }

        /// <summary>
        /// Second child list, separate from childrens: AddField appends only to this one,
        /// AddFieldDefinition appends to both, and GetAllChildrens, GetMatchingChildren,
        /// GetChildrenPemission and ReWiredDisplayOrderForChildren read from here.
        /// </summary>
        public List<CustomField> AllChildrens
        {
            get { return this.allChildrens; }
            set { this.allChildrens = value; }
        }

        /// <summary>
        /// Registers a child in both lists and creates either list on first use. The Contains
        /// checks keep each list from holding the same field twice.
        /// </summary>
        public void AddFieldDefinition(CustomField customField)
        {
            if (childrens == null)
            {
                childrens = new List<CustomField>();
            }
            if (allChildrens == null)
            {
                allChildrens = new List<CustomField>();
            }
            if (!childrens.Contains(customField))
            {
                childrens.Add(customField); 
            }
            if (!allChildrens.Contains(customField))
            {
                allChildrens.Add(customField);
            }
        }

        /// <summary>
        /// Deletes the this custom field
        /// </summary>
        public void Delete()
        {
            // Marks the field DENIED instead of removing it from any list. GetChildrens,
            // GetAllChildrens, ReWiredDisplayOrderForChildren and ValidateFieldName skip DENIED
            // fields, while getChildren and GetMatchingChildren do not.
            this.setStatus(ChangeStatus.DENIED);   
        }

        /// <summary>
        /// Rewires the display order for children of the specific parent.
        /// </summary>
        /// <param name="parentOptionValue"></param>
        public void ReWiredDisplayOrderForChildren(string parentFieldValue)
        {
            // Renumbers the non-deleted children under one parent value as 1, 2, 3 and so on, in
            // their current list order, closing gaps left by deletions. For example, surviving
            // children at orders 1, 3 and 4 become 1, 2 and 3.
            if ((AllChildrens != null) && (AllChildrens.Count > 0))
            {
                // The parent value comparison is case-sensitive. The lambda dereferences
                // CFParentDetails and its ParentFieldValue, so every non-deleted entry in
                // AllChildrens needs both set.
                List<CustomField> matchingChildren = AllChildrens.FindAll(custField =>
                    (!custField.hasStatus(ChangeStatus.DENIED)
                    &&
                    (custField.CFParentDetails.ParentFieldValue.Equals(parentFieldValue))));
                if ((matchingChildren != null) && (matchingChildren.Count > 0))
                {
                    for (int viCount = 0; viCount < matchingChildren.Count; viCount++)
                    {
                        // viCount starts at zero, so the first match gets display order 1.
                        // SetDisplayOrder also flags each child as changed.
                        matchingChildren[viCount].SetDisplayOrder(viCount + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the DisplayOrder setter, this records the change.
        /// </summary>
        public void SetDisplayOrder(int displayOrder)
        {
            this.DisplayOrder = displayOrder;
            // Adds Updated only when hasStatus reports NotChanged. setStatus also drops Updated
            // for a field that is still Created, so a newly added field keeps just Created.
            if(hasStatus(ChangeStatus.NotChanged))
            {
                setStatus(ChangeStatus.Updated);
            }
            MarkDirty();
        }

        /// <summary>
        /// Gets next Display Order for children of the matching parent option value
        /// </summary>
        /// <param name="parentOptionValue"></param>
        /// <returns></returns>
        public int GetNextDisplyOrderForChildren(string parentOptionValue)
        {
            // Returns one more than the number of direct children under the given option value,
            // counting DENIED children too, and 1 when there are no children. For example, three
            // children under "Yes" give 4. The lambda requires each child to have CFParentDetails.
            int displayOrder = 1;
            if ((childrens != null) && (childrens.Count > 0))
            {
                List<CustomField> matchingField = childrens.FindAll(field => field.CFParentDetails.ParentFieldValue.Equals(parentOptionValue));
                if (matchingField != null)
                {
                    displayOrder = matchingField.Count + 1;
                }
            }
            return displayOrder;
        }

        /// <summary>
        /// Removes the field from the list of first level childrens
        /// </summary>
        /// <param name="customField"></param>
        /// <returns></returns>
        public bool RemoveFieldDefinition(CustomField customField)
        {
            // Matches by Id rather than by reference and removes only the first match from
            // childrens. allChildrens still holds the field afterwards. Returns false for a null
            // argument, a missing list or no match.
            bool isRemoved = false;
            if ((customField != null) && (childrens != null))
            {
                CustomField matchingField = childrens.Find((field) => field.Id.Equals(customField.Id));
                if (matchingField != null)
                {
                    isRemoved = childrens.Remove(matchingField);
                }
            }
            return isRemoved;
        }

        public ICustomField FindChildCustomField(string labelName, string parentOptionValue)
        {
            ICustomField retVal = null;          
            // Searches only the non-deleted children that GetChildrens returns for the option
            // value. Because GetChildrens returns null when nothing qualifies, the null check
            // below is needed.
            ICustomField[] fieldsUnderDir = this.GetChildrens(parentOptionValue);

            if (fieldsUnderDir != null && fieldsUnderDir.Length > 0)
            {
                // The foreach casts each ICustomField element to CustomField.
                foreach (CustomField childField in fieldsUnderDir)
                {
                    // Label comparison is case-sensitive, unlike the case-insensitive duplicate
                    // check in ValidateFieldName, and the first match wins.
                    if (childField.Label.Equals(labelName))
                    {
                        retVal = childField;
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Adds one entry per field in AllChildrens, including deleted ones. An entry is null when
        /// that child has no permission for the role, so the result can contain nulls.
        /// </summary>
        public List<CustomFieldPermission> GetChildrenPemission(WorkspaceUserRoleType wsRole)
        {
            List<CustomFieldPermission> tempCFPerms = new List<CustomFieldPermission>();
            if (AllChildrens != null)
            {
                foreach (CustomField custField in AllChildrens)
                {
                    // GetCustomFieldPermission returns the first permission whose WorkspaceRole
                    // equals wsRole, or null.
                    tempCFPerms.Add(custField.GetCustomFieldPermission(wsRole));
                }
            }
            return tempCFPerms;
        }

        /// <summary>
        /// Filters direct children by option value and returns null, not an empty array, when
        /// nothing qualifies.
        /// </summary>
        public ICustomField[] GetChildrens(string parentOptionValue)
        {
            List<CustomField> tempChildren = new List<CustomField>();
            if (childrens != null)
            {
                foreach (CustomField lvChildren in childrens)
                {
                    // DENIED children are skipped before any value test.
                    if (!lvChildren.hasStatus(ChangeStatus.DENIED))
                    {
                        // When either the requested value or the child's own parent value is
                        // empty, the child is kept without filtering. An empty parentOptionValue
                        // therefore returns every non-deleted child.
                        if ((!string.IsNullOrEmpty(parentOptionValue)) && (lvChildren.CFParentDetails != null)
                            && (!string.IsNullOrEmpty(lvChildren.CFParentDetails.ParentFieldValue)))
                        {
                            // The match ignores case through ToLower on both sides; for example, a
                            // child value "YES" matches the request "yes".
                            if (lvChildren.CFParentDetails.ParentFieldValue.ToLower().Equals(parentOptionValue.ToLower()))
                            {
                                tempChildren.Add(lvChildren);
                            }
                        }
                        else
                        {
                            tempChildren.Add(lvChildren);
                        }

                    }
                }
                if (tempChildren.Count > 0)
                {
                    return tempChildren.ToArray();
                }
            }


            return null;
        }

        /// <summary>
        /// Returns the non-deleted entries of allChildrens as an array. The array is empty, not
        /// null, when every entry is DENIED; null comes back only when allChildrens was never set.
        /// </summary>
        public ICustomField[] GetAllChildrens()
        {
            if (allChildrens != null)
            {
                List<CustomField> fields = allChildrens.FindAll(customField => !customField.hasStatus(ChangeStatus.DENIED));
                if (fields == null)
                {
                    return null;
                }
                return fields.ToArray();
            }
            return null;
        }

        /// <summary>
        /// In UpdateCustomFieldDisplayOrder, a ParentFieldId of 0 marks a top-level field.
        /// Otherwise ParentFieldId names the parent field and ParentFieldValue names the option
        /// under which this child appears.
        /// </summary>
        public CFParentDetails CFParentDetails
        {
            get
            {
                return cfParentDetails;
            }
            set
            {
                cfParentDetails = value;
            }
        }

        public CustomField ParentCustomField
        {
            // Set from outside this class. UpdateCustomFieldValue flags this parent as selected
            // for value edit, ValidateFieldName checks labels among the parent's children, and
            // UpdateCustomFieldDisplayOrder re-sorts the parent's children.
            get { return parentCustomField; }
            set { parentCustomField = value; }
        }

        /// <summary>
        /// Check if the custom field can be edited: the server grants it as CONTROL, a field kept
        /// locally as EDIT
        /// </summary>
        public bool IsEditable
        {
            get
            {
                // True for EDIT or Control and false for any other permission value.
                if (this.Permission == PermissionType.EDIT || this.Permission == PermissionType.Control)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Check if the custom field can have permissions applied
        /// </summary>
        public bool CanApplyPermissions
        {
            get
            {
                // SYSTEM fields never accept permissions, whatever their other flags.
                if (this.FieldType == CustomFieldType.SYSTEM)
                    return false;

                // Read-only fields are refused next, before any data-type rule runs.
                if (isReadOnly)
                    return false;

                // RULE:If the custom field is read-only and required, 
                // it must have a default value in order to allow users to apply permissions on the custom field.
                if ((dataType == DataTypes.STRING))
                {
                    // For text, a required field needs a non-empty default: required with default
                    // "" returns false, while the same field with no required flag returns true.
                    if ((this.isRequired) && (string.IsNullOrEmpty(this.defaultValue)))
                        return false;
                    return true;
                }
                else if ((dataType == DataTypes.NUMBER))
                {
                    // Numbers follow the same rule as text; the default is not parsed here.
                    if ((this.isRequired) && (string.IsNullOrEmpty(this.defaultValue)))
                        return false;
                    return true;
                }
                else if ((dataType == DataTypes.DATE))
                {                     
                    // A required date with no default is refused only in SELECT_SPECFIC_DATE mode.
                    // In the relative modes, UpdateCustomFieldDefaultValueDateType fills in the
                    // default, so an empty text does not block permissions.
                    if ((this.isRequired) && (string.IsNullOrEmpty(this.defaultValue)) 
                        && (this.DefaultValueDateType == CustomFieldDefaultValueDateType.SELECT_SPECFIC_DATE))
                        return false;
                    return true;
                }               
                else if ((dataType == DataTypes.LIST))
                {
                    // For lists, the select placeholder counts as no default. This comparison is
                    // exact, unlike the case-insensitive placeholder checks in HasDefaultValue and
                    // IsValid.
                    if ((this.isRequired) && ((string.IsNullOrEmpty(this.defaultValue))
                        || (this.defaultValue == ILResources.GetString("CF_SelectOptionItem"))))
                        return false;
                    return true;
                }
                // Any other data type allows permissions once the SYSTEM and read-only checks
                // pass.
                return true;
            }
        }

        /// <summary>
        /// Searches allChildrens, including DENIED entries, for children whose parent value equals
        /// cfVal without regard to case. It returns an empty array rather than null, unlike
        /// GetChildrens.
        /// </summary>
        public ICustomField[] GetMatchingChildren(string cfVal)
        {
            List<CustomField> tempChildren = new List<CustomField>();
            // An empty cfVal matches nothing here, whereas an empty value in GetChildrens matches
            // every child.
            if ((!string.IsNullOrEmpty(cfVal)) && (allChildrens != null) && (allChildrens.Count > 0))
            {
                foreach (CustomField lvChildren in allChildrens)
                {
                    if ((lvChildren.CFParentDetails != null) && (!string.IsNullOrEmpty(lvChildren.CFParentDetails.ParentFieldValue))
                       && (lvChildren.CFParentDetails.ParentFieldValue.ToLower().Equals(cfVal.ToLower())))
                    {
                        tempChildren.Add(lvChildren);
                    }
                }
            }
            return tempChildren.ToArray();
        }

        /// <summary>
        /// Applies the same value filter as GetChildrens but keys it on this field's current
        /// FieldValue and does not skip DENIED children. Returns null when nothing is kept.
        /// </summary>
        public ICustomField[] getChildren()
        {
            List<CustomField> tempChildren = new List<CustomField>();
            if (childrens != null)
            {
                foreach (CustomField childfield in childrens)
                {
                    // An empty FieldValue keeps every child, so a field with no value selected
                    // exposes all of its children whatever option they belong to.
                    if ((!string.IsNullOrEmpty(this.FieldValue)) && (childfield.CFParentDetails != null)
                        && (!string.IsNullOrEmpty(childfield.CFParentDetails.ParentFieldValue)))
                    {
                        // Case-insensitive match; for example, FieldValue "high" keeps children
                        // whose parent value is "High".
                        if (childfield.CFParentDetails.ParentFieldValue.ToLower().Equals(this.FieldValue.ToLower()))
                        {
                            tempChildren.Add(childfield);
                        }

                    }
                    else
                    {
                        tempChildren.Add(childfield);
                    }
                }
               
                if (tempChildren.Count > 0)
                {
                    return tempChildren.ToArray();
                }
            }

            return null;
        }

        #endregion Properties

        /// <summary>
        /// Adds the custom field
        /// </summary>
        /// <param name="sourceCustomField"></param>
        /// <returns></returns>
        public WSBResponse AddField(CustomField sourceCustomField)
        {
            // Builds a new CustomField that copies the source's definition, marks it Created, and
            // appends it to this field's AllChildrens. The source is only read from. The response
            // is a default WSBResponse with nothing set, whatever happens.
            WSBResponse retVal = new WSBResponse(); 
            if (sourceCustomField != null)
            {
                CustomField customField = new CustomField();
                // Attaches the copy to this field's workspace and registers it under this field's
                // workspace id before any property is set.
                customField.SetWorkspace(this.Workspace);
                customField.online();
                customField.register(Id.WorkspaceId);
                // Records the source's FieldId so that GetCustomFieldIdFromChildren can later map
                // the source id to the copy's id.
                customField.SourceFieldId = sourceCustomField.fieldId;
                customField.DataType = sourceCustomField.DataType;
                // A LIST default equal to the select placeholder, in any case, is copied as null.
                // ToUpper is called on the source default, so LIST sources need a non-null
                // DefaultValue.
                if ((sourceCustomField.DataType == DataTypes.LIST)
                    && (sourceCustomField.DefaultValue.ToUpper() == ILResources.GetString("CF_SelectOptionItem").ToUpper()))
                {
                    // Because the setter copies the default into FieldValue, the copy's current
                    // value starts equal to its default.
                    customField.DefaultValue = null;
                }
                else
                {
                    customField.DefaultValue = sourceCustomField.DefaultValue;
                }
                customField.DefaultValueDateType = sourceCustomField.DefaultValueDateType;
                customField.DisplayOrder = sourceCustomField.DisplayOrder;
            
                customField.FieldType = sourceCustomField.FieldType;
                customField.IsActive = sourceCustomField.IsActive;
                customField.IsUserSelected = sourceCustomField.IsUserSelected;
                customField.IsReadOnly = sourceCustomField.IsReadOnly;
                customField.IsRequired = sourceCustomField.IsRequired;
                customField.Label = sourceCustomField.Label;
                // Drops the placeholder option and sorts the rest through SetOptions. The
                // CFValueMapping instances are the source's own objects, added by reference.
                if ((sourceCustomField.Options != null) && (sourceCustomField.Options.Length > 0))
                {
                    List<CFValueMapping> temp = new List<CFValueMapping>();
                    foreach (ICFValueMapping tempOption in sourceCustomField.Options)
                    {
                        if (tempOption.CFValue.ToUpper() != ILResources.GetString("CF_SelectOptionItem").ToUpper())
                            temp.Add(tempOption as CFValueMapping);
                    }
                    customField.SetOptions(temp);
                }
                customField.Permission = sourceCustomField.Permission;
                if (sourceCustomField.CFParentDetails != null)
                {
                    // Shares the same CFParentDetails instance with the source, so
                    // ReWireChildrenToParent run on either side changes both.
                    customField.CFParentDetails = sourceCustomField.CFParentDetails;                   
                }

                // Created is set before permissions are copied. The Updated flag that
                // SaveCustomFieldPermissions adds afterwards is then discarded by setStatus, and
                // the copy stays purely Created.
                customField.setStatus(ChangeStatus.Created);
                // The as cast yields null unless the source array is a CustomFieldPermission[],
                // and then UpdateCustomFieldPermission leaves the permissions as they are.
                CustomFieldPermission[] wbcFieldPerms = sourceCustomField.CustomFieldPermissions as CustomFieldPermission[];

                customField.UpdateCustomFieldPermission(wbcFieldPerms);
                if (sourceCustomField.AllChildrens != null)
                {
                    // Recurses, so each source child becomes a Created copy under the new field.
                    // The copies go only into AllChildrens, not into childrens, so Childrens and
                    // GetChildrens on the copy do not list them.
                    foreach (CustomField customFieldChildren in sourceCustomField.AllChildrens)
                    {
                        customField.AddField(customFieldChildren);
                    }
                }
                if (this.AllChildrens == null)
                {
                    this.AllChildrens = new List<CustomField>();
                }
                // Appended without a duplicate check, so calling AddField twice with the same
                // source produces two copies.
                this.AllChildrens.Add(customField);
            }
            return retVal;
        }

        /// <summary>
        /// Updates custom field cutomfield permissions
        /// </summary>
        /// <param name="custFieldPerms"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldPermission(CustomFieldPermission[] custFieldPerms)
        {
            // Replaces the permission array with new CustomFieldPermission objects owned by this
            // field, copying role and permission from each given entry. It then records the change
            // through SaveCustomFieldPermissions. Null or empty input changes nothing.
            WSBResponse retVal = new WSBResponse();
            if ((custFieldPerms != null) && (custFieldPerms.Length > 0))
            {
                List<CustomFieldPermission> tempPerms = new List<CustomFieldPermission>();
                foreach (CustomFieldPermission tempPerFromServer in custFieldPerms)
                {
                    CustomFieldPermission tempPerm=new CustomFieldPermission();
                     // Each new permission points back to this field rather than to the entry it
                     // was copied from.
                     tempPerm.ParentCustomField = this;
                     tempPerm.Permission = tempPerFromServer.Permission;
                     tempPerm.WorkspaceRole = tempPerFromServer.WorkspaceRole;
                     if (tempPerm.WorkspaceRole == WorkspaceUserRoleType.DOCUMENT_VIEWER)
                     {
                         // DOCUMENT_VIEWER entries are always created read-only, whatever the
                         // source entry says.
                         tempPerm.IsReadOnly = true;
                     }
                     tempPerm.register(Id.WorkspaceId);
                     tempPerm.online();
                    tempPerms.Add(tempPerm);
                }
                this.CustomFieldPermissions = tempPerms.ToArray();
                // Adds Updated, sets isPermissionApplied and marks dirty.
                this.SaveCustomFieldPermissions();
            }
            return  retVal;
        }

        /// <summary>
        /// Updates custom field
        /// </summary>
        /// <param name="custFieldPerms"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldDetails(FieldDefinition fieldDetails)
        {
            // Copies the definition values straight from fieldDetails, bypassing the validators
            // used by the single-flag Update methods. It then adds Updated and marks dirty.
            // Writing defaultValue through the backing field leaves FieldValue unchanged.
            WSBResponse retVal = new WSBResponse();
            if (fieldDetails != null)
            {
                this.DataType = fieldDetails.DataType;
                this.defaultValue = fieldDetails.DefaultValue;
                this.DisplayOrder = fieldDetails.DisplayOrder;
                this.FieldType = fieldDetails.FieldType;
                this.IsActive = fieldDetails.IsActive;
                this.isUserSelected = fieldDetails.IsUserSelected;
                this.isReadOnly = fieldDetails.IsReadOnly;
                this.isRequired = fieldDetails.IsRequired;
                this.Label = fieldDetails.Label;
                this.SourceFieldId = fieldDetails.SourceFieldId;
                // setStatus drops Updated when the field is still Created.
                this.setStatus(ChangeStatus.Updated);
                MarkDirty();
            }
            // Success is returned even when fieldDetails is null and nothing changed.
            retVal.MainResponse = Response.Success;
            return retVal;
        }

          /// <summary>
        /// Returns friendly name for display
        /// </summary>
        public override string getDisplayName()
        {
            // Returns the raw label, which can be null for a field never given one.
            return this.label;
        }

        /// <summary>
        /// Gets or sets the aggregate status of the custom field.
        /// </summary>
        public override ValueType AggregateStatus
        {
            get
            {
                // Status is a bit set, so several flags such as Updated and DENIED can be held at
                // once.
                return this.aggregateStatus;
            }
            set
            {
                // The setter unboxes to ChangeStatus, so assigning a boxed value of another type
                // throws InvalidCastException. The undo handlers use this setter to put back a
                // recorded status wholesale.
                this.aggregateStatus = (ChangeStatus)value;
            }
        }

        /// <summary>
        /// Set status value
        /// </summary>
        /// <param name="status"></param>
        public override void setStatus(ValueType status)
        {
            // Don't add more local modification status if already has local status
            if (this.hasStatus(ChangeStatus.Created))
            {
                // A Created field already stands for a new definition, so later Updated or Renamed
                // flags are dropped. DENIED and other flags are still combined in. Both tests have
                // the same effect; one compares through long and the other as enum values.
                if ((long)((ChangeStatus)status)==(long)ChangeStatus.Updated|| (ChangeStatus)status == ChangeStatus.Renamed)
                {
                    return;
                }
            }

            // ORs the flag in. For example, a field holding Updated that receives DENIED ends with
            // Updated|DENIED.
            if (!this.hasStatus(status))
            {
                this.aggregateStatus |= (ChangeStatus)status;
            }
        }
        
        /// <summary>
        /// Removes status from the aggregate flag.
        /// </summary>
        /// <param name="status"></param>
        public override void removeStatus(ValueType status)
        {
            if (this.hasStatus(status))
            {
                // XOR clears the bits here only because hasStatus confirmed they are all set; XOR
                // on a flag that is absent would switch it on.
                this.aggregateStatus ^= (ChangeStatus)status;
            }
        }

        /// <summary>
        /// Checks if the aggregate status of the object has a particular status.
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>        
        public override bool hasStatus(ValueType status)
        {
            // True when every bit of status is present in the aggregate. A status value with no
            // bits set therefore always matches.
            if ((this.aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Build proxy from this object
        /// </summary>
        /// <returns></returns>
        protected override AbstractProxy createProxy()
        {
            // Takes a snapshot of the field for the client. Besides copying values, it runs the
            // three validators with each flag inverted, so the client knows ahead of time why
            // flipping a flag would fail.
            CustomFieldProxy proxy = new CustomFieldProxy(this.Id);

            proxy.CFParentDetails = this.CFParentDetails;
            proxy.DataType = this.DataType;
            proxy.DefaultValue = this.DefaultValue;
            proxy.DisplayOrder = this.DisplayOrder;
            proxy.DisplayWidth = this.DisplayWidth;
            proxy.DisplayStatus = this.DisplayStatus;
            proxy.ErrorCode = this.ErrorCode;
            proxy.FieldId = this.FieldId;
            proxy.FieldType = this.FieldType;
            proxy.IsActive = this.IsActive;
            proxy.IsReadOnly = this.IsReadOnly;
            proxy.IsUserSelected = this.IsUserSelected;
            proxy.IsRequired = this.IsRequired;
            proxy.Label = this.Label;
            // Options includes DENIED options and any placeholder entry.
            proxy.Options = this.Options;           
            // Sends the current value, which can differ from the default once a value has been
            // set.
            proxy.FieldValue = this.fieldValue;
            proxy.IsEditable = this.IsEditable;

            // Check if can apply permissions on custom field
            proxy.CanApplyPermissions = this.CanApplyPermissions;

            // Max and Min Values
            proxy.MaxValue = this.MaxValue;
            proxy.MaxStringLength = this.MaxStringLength;
            proxy.DefaultValueDateType = this.DefaultValueDateType;

            // Validates deactivation when the field is active and activation when it is inactive.
            // Only a failure sets ErrorCodeEnable; for example, an active read-only field reports
            // CF_CanNotDisableReadOnly.
            WSBResponse wbRes = ValidateCustomfielActive(!this.IsActive);
            if(wbRes.MainResponse == Response.Failure)
            {
                proxy.ErrorCodeEnable = wbRes.ErrorCode;
            }

            // For a field that is not read-only, this fails with CF_CanNotChangeReadOnly when
            // cleanIsReadOnly is set. For a read-only field, it fails with CF_InUse when the field
            // is in use and the workspace reports status as published.
            wbRes = ValidateCustomFieldReadOnly(!this.IsReadOnly);
            if (wbRes.MainResponse == Response.Failure)
            {
                proxy.ErrorCodeReadOnly = wbRes.ErrorCode;
            }

            // Reports why flipping required would fail. For example, any read-only field gets
            // CF_ReadOnlyCannotMarkRequired, since that rule applies in both directions.
            wbRes = ValidateCustomFieldRequired(!this.IsRequired);
            if (wbRes.MainResponse == Response.Failure)
            {
                proxy.ErrorCodeRequired = wbRes.ErrorCode;
            }
            return proxy;
        }

        /// <summary>
        /// Clone this object
        /// </summary>
        /// <returns></returns>
        public override AbstractBusinessObject clone()
        {            
            dl = true;
            // Produces a new CustomField that shares its reference-typed members with this one.
            // The options list, CFParentDetails, parent and Id are the same instances, so option
            // edits through either object show in both. Children, permissions, status and the
            // min/max limits are not copied, so the clone starts with the initial NotChanged
            // status.
            CustomField customField = new CustomField();
            customField.CFParentDetails = this.CFParentDetails;
            customField.ParentCustomField = this.ParentCustomField;
            customField.DataType = this.DataType;
            // DefaultValue is assigned before fieldValue because the DefaultValue setter
            // overwrites fieldValue. The later fieldValue assignment puts back this field's
            // current value.
            customField.DefaultValue = this.DefaultValue;
            customField.DisplayOrder = this.DisplayOrder;
            customField.DisplayWidth = this.DisplayWidth;
            customField.ErrorCode = this.ErrorCode;
            customField.ErrorCodeEnable = this.ErrorCodeEnable;
            customField.ErrorCodeReadOnly = this.ErrorCodeReadOnly;
            customField.ErrorCodeRequired = this.ErrorCodeRequired;
            customField.FieldId = this.FieldId;
            customField.FieldType = this.FieldType;
            customField.IsActive = this.IsActive;
            customField.IsReadOnly = this.IsReadOnly;
            customField.isUserSelected = this.isUserSelected;
            customField.IsRequired = this.IsRequired;
            customField.Label = this.Label;
            customField.options = this.options;
            customField.Id = this.Id;
            customField.fieldValue = this.fieldValue;
            customField.Permission = this.Permission;
            dl = false;
            
            return customField;
        }

        /// <summary>
        /// Get the User Defined Display Status
        /// </summary>
        public override ValueType DisplayStatus
        {
            get
            {
                // Always null, and createProxy passes this null to the proxy.
                return null;
            }
        }


        /// <summary>
        /// Zero means no length limit in IsValid. UpdateCustomFieldDataType sets it from the
        /// validation constants for STRING and NUMBER fields.
        /// </summary>
        public int MaxStringLength
        {
            get { return maxStringLength; }
            set { maxStringLength = value; }
        }

        public string MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        /// <summary>
        /// Lower bound, kept as text and parsed the same way as MaxValue. Null disables the bound,
        /// and the bound itself is allowed.
        /// </summary>
        public string MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        } 

        #region Field Methods

        /// <summary>
        /// Update custom field default value date time type.
        /// </summary>
        /// <param name="defaultValueDateType"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldDefaultValueDateType(CustomFieldDefaultValueDateType defaultValueDateType)
        {
            // Returns Failure without any change for fields that are not DATE. For the two
            // relative modes, it replaces DefaultValue with that mode's localized enum text, which
            // through the setter also replaces FieldValue. For SELECT_SPECFIC_DATE the existing
            // default is kept.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;

            if (this.DataType != DataTypes.DATE)
                return response;

            this.DefaultValueDateType = defaultValueDateType;
            // Any other enum value also just stores the mode and keeps the default.
            switch (defaultValueDateType)
            {
                // In this case, date type does not depend on the default value
                case CustomFieldDefaultValueDateType.ActualDate:
                    this.DefaultValue = ILResources.GetEnumString(CustomFieldDefaultValueDateType.ActualDate);
                    break;

                // In this case, date type does not depend on the default value
                case CustomFieldDefaultValueDateType.PREVIOUS_DATE:
                    this.DefaultValue = ILResources.GetEnumString(CustomFieldDefaultValueDateType.PREVIOUS_DATE);
                    break;
                
                // In this case, date type depends on the default value
                case CustomFieldDefaultValueDateType.SELECT_SPECFIC_DATE:
                    break;
            }

            // Adds Updated, which setStatus drops for Created fields, and marks dirty before
            // reporting Success.
            this.setStatus(ChangeStatus.Updated);
            MarkDirty();

            response.MainResponse = Response.Success;
            return response;
        }

        /// <summary>
        /// Update custom field data type
        /// </summary>
        /// <param name="fieldDataType"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldDataType(DataTypes fieldDataType)
        {
            // Only a field still flagged Created may change type; any other field gets Failure
            // with no error code. No Updated flag is added afterwards, since a Created field would
            // drop it anyway.
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Failure;

            if (!hasStatus(ChangeStatus.Created))
                return retVal;
            this.DataType = fieldDataType;
            if (this.DataType == DataTypes.STRING)
            {
                // STRING and NUMBER take their length limits from the validation constants, and
                // their options list is discarded.
                MaxStringLength = CustomFieldDefaultValueStringValidation.Length;
                options = null;
            }
            else if (this.DataType == DataTypes.NUMBER)
            {
                MaxStringLength = CustomFieldDefaultValueNumberValidation.Length;
                options = null;
            }
            else if (this.DataType == DataTypes.DATE)
            {
                // DATE fields lose their options list but keep the previous MaxStringLength.
                // Switching to LIST keeps any existing options and the length limit.
                options = null;
            }
            MarkDirty();
            retVal.MainResponse = Response.Success;
            return retVal;
        }

        /// <summary>
        /// Update custom field user selected flag.
        /// </summary>
        /// <param name="isUserSelected"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldUserSelected(bool isUserSelected)
        {
            // Records a per-user selection and adds no change status.
            WSBResponse retVal = new WSBResponse();
            this.IsUserSelected = isUserSelected;
            // Only the first such change in a cycle stores whether the workspace already held
            // changes; IsExchangeDirtyFlagSet then stops later calls from overwriting that
            // snapshot.
            if (Workspace != null && !Workspace.IsExchangeDirtyFlagSet)
            {
                Workspace.TempVarWasExchangeDirty = Workspace.IsContainChanged;
                Workspace.IsExchangeDirtyFlagSet = true;
            }
            MarkDirty();
            retVal.MainResponse = Response.Success;
            return retVal;
        }

        /// <summary>
        /// Update custom field active flag.
        /// </summary>
        /// <param name="isActive"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldActive(bool isActive)
        {
            // Validates and returns the validator's response unchanged on failure. On success it
            // writes the backing field, adds Updated and marks dirty. The WSBResponse created
            // first is replaced immediately.
            WSBResponse retVal = new WSBResponse();
            retVal = ValidateCustomfielActive(isActive);
            if(retVal.MainResponse == Response.Failure)
            {
                // Status not success
                return retVal;
            }
            this.isActive = isActive;
            setStatus(ChangeStatus.Updated);
            MarkDirty();
            retVal.MainResponse = Response.Success;
            return retVal;
        }

        public WSBResponse ValidateCustomfielActive(bool isActive)
        {
            WSBResponse retVal = new WSBResponse();
            // A read-only field cannot be deactivated. Activating always passes, and so does
            // deactivating a field that is not read-only.
            if (this.IsReadOnly && (!isActive))
            {
                retVal.MainResponse = Response.Failure;
                retVal.ErrorCode = "CF_CanNotDisableReadOnly";
                return retVal;
            }
            retVal.MainResponse = Response.Success;
            return retVal;
        }

        /// <summary>
        /// Update custom field is required flag.
        /// </summary>
        /// <param name="isRequired"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldRequired(bool isRequired)
        {
            // Validates first, then sets the flag, adds Updated and marks dirty. Failures return
            // the validator's response with nothing changed.
            WSBResponse retVal = new WSBResponse();
            retVal = ValidateCustomFieldRequired(isRequired);
            if(retVal.MainResponse == Response.Failure)
            {
                // validation failed
                return retVal;
            }

            this.IsRequired = isRequired;
            setStatus(ChangeStatus.Updated);
            MarkDirty();
            retVal.MainResponse = Response.Success;
            return retVal;
        }

        public WSBResponse ValidateCustomFieldRequired(bool isRequired)
        {
            WSBResponse response = new WSBResponse();

            // Checks run in order and the first failure is returned. Here, clearing required on an
            // in-use field fails once the workspace reports status as published; Workspace may be
            // null, which skips this rule.
            if(this.InUse && (Workspace!=null) && (Workspace.IsCustomFieldStatusServerPublished) && (!isRequired))
            {
                response.MainResponse = Response.Failure;
                response.ErrorCode = "CF_InUse";
                return response;
            }

            // Applies whether the request sets or clears the flag, so a read-only field's required
            // flag cannot change in either direction.
            if (this.IsReadOnly)
            {
                response.MainResponse = Response.Failure;
                response.ErrorCode = "CF_ReadOnlyCannotMarkRequired";
                return response;
            }
            // cannot enforce required when 
            // no default value and custom field is enabled for document permissions
            if (isRequired)
            {
                // Setting required needs a real default when some role has See or Hidden
                // permission. For example, a LIST field whose default is the placeholder, with one
                // Hidden role, fails with
                // CF_NoDefaultValueWithRestictedPemissionCannotMarkRequired.
                if(!HasDefaultValue())
                {
                    if(hasAnySeeOrHiddenPermission())
                    {
                        response.MainResponse = Response.Failure;
                        response.ErrorCode = "CF_NoDefaultValueWithRestictedPemissionCannotMarkRequired";
                        return response;
                    }
                }
            }

            response.MainResponse = Response.Success;
            return response;
        }

        /// <summary>
        /// Check the custom field has default value.
        /// </summary>
        /// <returns></returns>
        public bool HasDefaultValue()
        {
            bool hasDefaultValue = false;
            if (dataType == DataTypes.LIST)
            {
                // For LIST fields, the select placeholder in any case counts as no default; a
                // default equal to the placeholder returns false.
                hasDefaultValue = !string.IsNullOrEmpty(this.DefaultValue) && (this.DefaultValue.ToUpper() != ILResources.GetString("CF_SelectOptionItem").ToUpper());
            }
            else
            {
                // For every other type, any non-empty text counts, including text that is only
                // whitespace.
                hasDefaultValue = !string.IsNullOrEmpty(this.DefaultValue);
            }
            return hasDefaultValue;
        }

        /// <summary>
        /// Has permission see definition or hidden from users.
        /// </summary>
        /// <returns></returns>
        public bool hasAnySeeOrHiddenPermission()
        {
            bool hasPermission = false;
            if (this.CustomFieldPermissions != null)
            {
                // The foreach casts each entry to CustomFieldPermission, and the first See or
                // Hidden entry ends the scan with true.
                foreach (CustomFieldPermission eachPermission in CustomFieldPermissions)
                {
                    if ((eachPermission.Permission == CustomFieldPermissionType.See) ||
                        (eachPermission.Permission == CustomFieldPermissionType.Hidden))
                    {
                        hasPermission = true;
                        break;
                    }
                }
            }
            return hasPermission;
        }

        /// <summary>
        /// Update custom field readonly flag.
        /// </summary>
        /// <param name="isReadOnly"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldReadOnly(bool isReadOnly)
        {
            // Validates first, then writes the backing field, adds Updated and marks dirty. A
            // failure returns the validator's response with nothing changed.
            WSBResponse response = new WSBResponse();
            response = ValidateCustomFieldReadOnly(isReadOnly);
            if(response.MainResponse == Response.Failure)
            {
                // validation failed
                return response;
            }

            this.isReadOnly = isReadOnly;
            setStatus(ChangeStatus.Updated);
            MarkDirty();
            response.MainResponse = Response.Success;
            return response;
        }

        public WSBResponse ValidateCustomFieldReadOnly(bool isReadOnly)
        {
            WSBResponse response = new WSBResponse();

            // Clearing read-only fails with CF_InUse for an in-use field once the workspace
            // reports status as published. A null Workspace skips this rule.
            if (this.InUse && (Workspace != null) && (Workspace.IsCustomFieldStatusServerPublished) && (!isReadOnly))
            {
                response.MainResponse = Response.Failure;
                response.ErrorCode = "CF_InUse";
                return response;
            }

            // Setting read-only fails with CF_CanNotChangeReadOnly when cleanIsReadOnly is already
            // true.
            if (cleanIsReadOnly && isReadOnly)
            {
                response.MainResponse = Response.Failure;
                response.ErrorCode = "CF_CanNotChangeReadOnly";
                return response;
            }

            response.MainResponse = Response.Success;
            return response;
        }

        /// <summary>
        /// Update custom field display order.
        /// </summary>
        /// <param name="displayOrder"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldDisplayOrder(int parDisplayOrder)
        {
            // Moves this field to a new position among its siblings and shifts the others so the
            // numbers stay contiguous. Workspace must be set, because Workspace.FieldDefinitions
            // is read after this check without a null test.
            WSBResponse response = new WSBResponse();
            if (Workspace != null && !Workspace.IsExchangeDirtyFlagSet)
            {
                Workspace.TempVarWasExchangeDirty = Workspace.IsContainChanged;
                Workspace.IsExchangeDirtyFlagSet = true;
            }

            if (Workspace.FieldDefinitions != null)
            {
                ICustomField[] wbcFieldDefs = null;
                // Siblings are the top-level definitions of the same FieldType when there are no
                // parent details or ParentFieldId is 0. Otherwise they are the parent's children
                // under the same option value.
                if (CFParentDetails != null)
                {
                    if (this.CFParentDetails.ParentFieldId == 0)
                    {
                        wbcFieldDefs = Workspace.GetFieldDefinitions(FieldType);
                    }
                    else
                    {
                        // FindCustomField locates the parent among the workspace definitions by
                        // the text form of ParentFieldId. Its GetChildrens excludes DENIED
                        // siblings and returns null when none remain.
                        wbcFieldDefs = CustomFieldHelper.FindCustomField(Workspace.FieldDefinitions.ToArray(), this.CFParentDetails.ParentFieldId.ToString()).GetChildrens(this.CFParentDetails.ParentFieldValue);
                    }
                }
                else
                {
                    wbcFieldDefs = Workspace.GetFieldDefinitions(FieldType);
                }


                // Moving down: siblings between the old and new positions, inclusive, move up by
                // one. For example, moving from 2 to 5 turns siblings at 3, 4 and 5 into 2, 3 and
                // 4.
                if (parDisplayOrder > this.displayOrder)
                {
                    if (wbcFieldDefs != null)
                    {
                        foreach (CustomField wbCustField in wbcFieldDefs)
                        {
                            if (wbCustField.Id != this.Id)
                            {
                                if (wbCustField.displayOrder >= this.displayOrder && wbCustField.displayOrder <= parDisplayOrder)
                                {
                                    // Writes the sibling's backing field directly, then flags
                                    // Updated and marks each shifted sibling dirty.
                                    wbCustField.displayOrder = wbCustField.displayOrder - 1;
                                    wbCustField.setStatus(ChangeStatus.Updated);
                                    wbCustField.MarkDirty();
                                }
                            }
                        }
                    }
                    this.DisplayOrder = parDisplayOrder;
                }
                else if (parDisplayOrder < this.displayOrder)
                {
                    // Moving up: only positive targets are applied. Siblings from the new position
                    // up to the old one shift down by one; for example, moving from 5 to 2 turns
                    // siblings at 2, 3 and 4 into 3, 4 and 5.
                    if ((parDisplayOrder > 0))
                    {
                        if (wbcFieldDefs != null)
                        {
                            foreach (CustomField wbCustField in wbcFieldDefs)
                            {
                                if (wbCustField.Id != this.Id)
                                {
                                    if (wbCustField.displayOrder >= parDisplayOrder && wbCustField.displayOrder <= this.displayOrder)
                                    {
                                        wbCustField.displayOrder = wbCustField.displayOrder + 1;
                                        wbCustField.setStatus(ChangeStatus.Updated);
                                        wbCustField.MarkDirty();
                                    }
                                }
                            }
                        }
                        this.DisplayOrder = parDisplayOrder;
                    }
                }
                // Updated and dirty are applied even when the order was unchanged or a target of 0
                // or less was ignored, and the response below is always Success.
                this.setStatus(ChangeStatus.Updated);
                MarkDirty();
                // Top-level fields are re-sorted in the workspace list. A child field relies on
                // ParentCustomField, so when that is null the parent's children keep their old
                // order.
                if (CFParentDetails != null)
                {
                    if (this.CFParentDetails.ParentFieldId == 0)
                    {
                        if (Workspace.FieldDefinitions.Count > 0)
                        {
                            Workspace.FieldDefinitions.Sort(new SortByDisplayOrder());
                        }
                    }
                    else
                    {
                        if (ParentCustomField != null)
                        {
                            ParentCustomField.SortChildren();
                        }
                    }
                }
                else
                {
                    if (Workspace.FieldDefinitions.Count > 0)
                    {
                        Workspace.FieldDefinitions.Sort(new SortByDisplayOrder());
                    }
                }
            }
            response.MainResponse = Response.Success;
            return response;
        }


        /// <summary>
        /// Plain accessor. UpdateCustomFieldValue and SetCustomFieldValue are the validated paths,
        /// and the DefaultValue setter also writes here.
        /// </summary>
        public string FieldValue
        {
            get
            {
                return fieldValue;
            }
            set
            {
                fieldValue = value;
            }
        }

        /// <summary>
        /// Update custom field value
        /// </summary>
        /// <param name="parFieldValue"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldValue(string parFieldValue)
        {
            // Validates with IsValid and stores the result, either null or an error code, in
            // errorCode. On success it normalizes dates, stores the value, and flags this field
            // and its parent as selected for value edit. No change status is added.
            WSBResponse response = new WSBResponse();
            errorCode = null;
            errorCode = IsValid(parFieldValue);
            if (errorCode == null)
            {
                // Updating the default as ShortDate
                DateTime dt;
                // A date that parses is reduced to the current culture's short date form, so any
                // time part is dropped.
                if (dataType == DataTypes.DATE && parFieldValue != null && DateTime.TryParse(parFieldValue, out dt))
                {
                    parFieldValue = dt.ToShortDateString();
                }

                fieldValue = parFieldValue;
                isSelectedForValueEdit = true;
                if (this.ParentCustomField != null)
                {
                    // The parent is flagged as well, so the parent also reports
                    // IsSelectedForValueEdit after a child value changes.
                    this.ParentCustomField.IsSelectedForValueEdit = true;
                }
                response.MainResponse = Response.Success;
            }
            else
            {
                response.ErrorCode = errorCode;
                response.MainResponse = Response.Failure;
            }
            // MarkDirty(false) runs on failure too, after errorCode has been set.
            MarkDirty(false);
            return response;
        }

        /// <summary>
        /// Validate custom field value
        /// </summary>
        /// <param name="parFieldValue"></param>
        /// <returns></returns>
        public WSBResponse ValidateCustomFieldValue(string parFieldValue)
        {
            // Runs the same check as UpdateCustomFieldValue without storing the value or touching
            // errorCode.
            WSBResponse response = new WSBResponse();
            string errCode = IsValid(parFieldValue);
            if (errCode == null)
            {
                response.MainResponse = Response.Success;
            }
            else
            {
                response.ErrorCode = errCode;
                response.MainResponse = Response.Failure;
            }
            return response;
        }

        /// <summary>
        /// Returns null when the value is acceptable, otherwise an error code string.
        /// Required-field checks run first; then type checks run for every field, so a required
        /// value that passes the first block is checked again by type. Empty values pass for
        /// optional fields of every type.
        /// </summary>
        public string IsValid(string parFieldValue)
        {
            double maxValueInDouble = 0;
            double minValueInDouble = 0; 
            double tempVal = 0; 
            if (this.isRequired)
            {
                // A value of only whitespace counts as empty for required fields.
                if (string.IsNullOrEmpty(parFieldValue) || string.IsNullOrEmpty(parFieldValue.Trim()))
                {
                    return "CF_ValueRequired";
                }
                else if (dataType == DataTypes.LIST)
                {
                    // Choosing the select placeholder, in any case, counts as no value.
                    if (parFieldValue.Equals(ILResources.GetString("CF_SelectOptionItem"), StringComparison.InvariantCultureIgnoreCase))
                    {
                        return "CF_ValueRequired";
                    }
                }
               
                else if (dataType == DataTypes.NUMBER)
                {
                    try
                    {
                        tempVal = Convert.ToDouble(parFieldValue);

                        if(this.maxValue != null)
                        {
                            maxValueInDouble = Convert.ToDouble(this.maxValue);
                            // Bounds are inclusive: with maxValue "10", the value 10 passes and
                            // 10.5 fails with CF_ExceededMaxValue.
                            if (tempVal > maxValueInDouble)
                            {
                                return "CF_ExceededMaxValue";
                            }
                        }

                        if (this.minValue != null)
                        {
                            minValueInDouble = Convert.ToDouble(this.minValue);
                            if (tempVal < minValueInDouble)
                            {
                                return "CF_ExceededMinValue";
                            }
                        }
                    }
                    catch (Exception)
                    { return "CF_InvalidNumber"; }
                }
                else if (dataType == DataTypes.STRING)
                {
                    // A maxStringLength of 0 or less means no limit.
                    if ((maxStringLength>0)&&(parFieldValue.Length > maxStringLength))
                    {
                            return "CF_ExceededMaxLength";
                    }
                }
            }

            // For STRING, text longer than a set limit fails; with a limit of 5, "abcdef" gives
            // CF_ExceededMaxLength.
            if (dataType == DataTypes.STRING && !string.IsNullOrEmpty(parFieldValue))
            {
                if ((maxStringLength>0)&&(parFieldValue.Length > maxStringLength))
                {
                    return "CF_ExceededMaxLength";
                }
            }
            else if (dataType == DataTypes.LIST)
            {
                if (!string.IsNullOrEmpty(parFieldValue))
                {
                    bool isFound = false;
                    // Reads Options directly, so a non-empty value needs an options list to exist.
                    // Matching ignores case and also accepts DENIED options and any placeholder
                    // entry.
                    foreach (ICFValueMapping eachOption in Options)
                    {
                        if (eachOption.CFValue.ToUpper() == parFieldValue.ToUpper())
                        {
                            isFound = true;
                            break;
                        }
                    }
                    if (!isFound)
                    {
                        return "CF_InvalidListItem";
                    }
                }
                else
                {
                    // Only reachable for an empty value, which the required block above already
                    // rejected, so this returns the same code.
                    if (isRequired)
                        return "CF_ValueRequired";
                }
            }
            
            else if (dataType == DataTypes.NUMBER && !string.IsNullOrEmpty(parFieldValue))
            {

                try
                {                    
                    // Optional numbers are checked against the same inclusive bounds as required
                    // ones.
                    tempVal = Convert.ToDouble(parFieldValue);

                    if (this.maxValue != null)
                    {
                        maxValueInDouble = Convert.ToDouble(this.maxValue);
                        if (tempVal > maxValueInDouble)
                        {
                            return "CF_ExceededMaxValue";
                        }
                    }

                    if (this.minValue != null)
                    {
                        minValueInDouble = Convert.ToDouble(this.minValue);
                        if (tempVal < minValueInDouble)
                        {
                            return "CF_ExceededMinValue";
                        }
                    }
                }
                catch (Exception)
                { return "CF_InvalidNumber"; }
            }
            else if (dataType == DataTypes.DATE && !string.IsNullOrEmpty(parFieldValue))
            {
                DateTime date;
                // Uses DateTime.TryParse with the current culture; no range check applies to
                // dates.
                if (!DateTime.TryParse(parFieldValue, out date))
                {
                    return "CF_InvalidDateTime";
                }
            }
           
            return null;
        }

        /// <summary>
        /// Add multiple option values from a spreadsheet file atomatically.
        /// this is to maintain backward compatibility to ensure no failure will occur in case
        /// if the caller is not interested the failed items list.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public WSBResponse AddOptionValues(string  filePath)
        {
            List<CFValueMapping> newOptions = null;
            // Throws away the list of added options and returns only the response.
            return AddOptionValues(filePath, out newOptions);
        }

        /// <summary>
        /// Add multiple option values and out put the newly added option values.
        /// in case caller is interested on the newly added option values.
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="newOptions"></param>
        /// <returns></returns>
        public WSBResponse AddOptionValues(string filePath, out List<CFValueMapping> newOptions)
        {
            // Reads the first worksheet, validates every first-column cell, and adds them as
            // options only if all pass. newOptions is always non-null and lists what was actually
            // added. A null or empty path returns a default response with nothing added.
            WSBResponse response = new WSBResponse();

            System.Data.DataSet ds = null;
            newOptions = new List<CFValueMapping>();
            if (!string.IsNullOrEmpty(filePath))
            {
                // Password-protected files fail with FileSplit_DataFileUnableToLoad before any
                // sheet is read.
                if (ExcelHelper.ExcelHelper.IsFilePasswordProtected(filePath))
                {
                    response.MainResponse = Response.Failure;
                    response.ErrorCode = "FileSplit_DataFileUnableToLoad";
                    return response;
                }
                // Only the first sheet is used, so at least one sheet name must come back, since
                // sheets[0] is read.
                string[] sheets = ExcelHelper.ExcelHelper.GetExcelSheetNames(filePath);
                

                // Paths ending in ".xlsx", in any case, go through the XLSX reader; every other
                // extension goes through the sheet-based reader.
                if (filePath.ToLower().EndsWith(".xlsx"))
                {
                    ds = ExcelHelper.ExcelHelper.GetXLSXDataSet(filePath, sheets[0], 0);
                }
                else
                {
                    ds = ExcelHelper.ExcelHelper.GetExcelSheetDataSet(filePath, sheets[0]);
                }
    
                if ((ds != null) && (ds.Tables != null) && (ds.Tables.Count > 0))
                {
                    // First validate all option values.
                    // To fail first then add all option values.
                    foreach (System.Data.DataRow eachRow in ds.Tables[0].Rows)
                    {

                        // Validating every row before adding any means one bad row adds nothing.
                        // Each cell goes through ToString, so an empty cell fails with
                        // CF_OptionValueRequired. When all rows pass, the last row's response is
                        // returned.
                        response = ValidateOptionValue(eachRow[0].ToString());
                        if (response.MainResponse == Response.Failure)
                        {
                            // stop if any one level validation failure
                            return response;
                        }
                    }

                    // Add all option values.
                    foreach (System.Data.DataRow eachRow in ds.Tables[0].Rows)
                    {
                        // Validation above only compares against options that existed before the
                        // import. AddOptionValue validates again, so a value repeated within the
                        // file is added once; the repeat returns null and is skipped. Non-LIST
                        // fields also return null here.
                        CFValueMapping option = (CFValueMapping)AddOptionValue(eachRow[0].ToString());
                        if (option != null)
                        {
                            newOptions.Add(option);
                        }
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Adds single option value.
        /// </summary>
        /// <param name="optionValue"></param>
        /// <returns></returns>
        public ICFValueMapping AddOptionValue(string optionValue)
        {
            // Returns null without changes for fields that are not LIST.
            if (this.DataType != DataTypes.LIST)
                return null;

            if (string.IsNullOrEmpty(optionValue))
            {
                // An empty request gets a generated name from GetNextDefaultOptionValue.
                optionValue = GetNextDefaultOptionValue();
            }

            // Rejects empty, too long, bad-character or duplicate values by returning null,
            // without an error code.
            if (ValidateOptionValue(optionValue).MainResponse == Response.Failure)
            {
                return null;
            }

            CFValueMapping option = new CFValueMapping();
            option.online();
            option.register(Id.WorkspaceId);
            option.Parent = this;
            option.CFValue = optionValue;
            // The display order is one past the visible options, which exclude DENIED and
            // placeholder entries; with three visible options the new one gets 4.
            option.DisplayOrder = (OptionsList != null) ? (OptionsList.Length + 1) : 1;
            // The option is flagged Created, so DeleteOptionValues later removes it from the list
            // outright instead of marking it DENIED.
            option.setStatus(ChangeStatus.Created);
            AddOptionValues(option);
            // The field itself gets Updated, which setStatus drops while the field is still
            // Created.
            setStatus(ChangeStatus.Updated);
            MarkDirty();

            return option;
        }

        /// <summary>
        /// Get next default option value format "Option ##".
        /// For example, Option 03.
        /// </summary>
        /// <returns></returns>
        public string GetNextDefaultOptionValue()
        {
            string optionValue = String.Empty;
            // The count starts one past the visible option count.
            int count = (OptionsList != null) ? (OptionsList.Length + 1) : 1;
            optionValue = ILResources.GetString("CF_DefaultOptionValue") + count.ToString();

            while (ValidateOptionValue(optionValue).MainResponse == Response.Failure)
            {
                // The post-increment makes the first retry test the same number again before
                // counting up. For example, with two visible options it tries the prefix plus 3,
                // then 3 again, then 4, 5 and so on until a value validates.
                optionValue = ILResources.GetString("CF_DefaultOptionValue") + (count++).ToString();
            }

            return optionValue;
        }


        private void AddOptionValues(CFValueMapping newOptionValue)
        {
            // Does nothing for non-LIST fields; the delete undo also reaches options through this
            // method.
            if (this.DataType != DataTypes.LIST)
                return;

            if (options == null)
            {
                options = new List<CFValueMapping>();
            }
            options.Add(newOptionValue);
            // Re-sorts after each append, so the list stays ordered by SortBySortOrder.
            options.Sort(new SortBySortOrder());
        }

        /// <summary>
        /// Deletes the matching option values from the list of options
        /// </summary>
        /// <param name="optionValues"></param>
        /// <returns></returns>
        public WSBResponse DeleteOptionValues(ICFValueMapping[] optionValues)
        {
            // Options flagged Created are removed from the list, and the others are marked DENIED
            // through their own Delete. If a deleted option was the default, the default resets to
            // the placeholder. Remaining visible options are then numbered from 1.
            WSBResponse retVal = new WSBResponse();

            if (optionValues != null)
            {
                // The foreach casts each element to CFValueMapping.
                foreach (CFValueMapping cfValueMappingToBeRemoved in optionValues)
                {
                    if (cfValueMappingToBeRemoved.hasStatus(ChangeStatus.Created))
                    {
                        // if newly created followed by deletion of the option will remove the options completely from the memory  
                        RemoveOptionValues(cfValueMappingToBeRemoved);
                    }
                    else
                    {   // if the value is issued to server and not yet committed only the state will be set to denied
                        // retVal keeps the result of the last such Delete; removing Created
                        // options leaves it unchanged.
                        retVal = cfValueMappingToBeRemoved.Delete();
                    }

                    if (cfValueMappingToBeRemoved.IsDefault)
                    {
                        // Going through the DefaultValue setter also resets FieldValue to the
                        // placeholder.
                        DefaultValue = ILResources.GetString("CF_SelectOptionItem");
                        MarkDirty();

                    }
                }
                ResetDisplayOrderForOptionValues();
            }
            return retVal;
        }

        /// <summary>
        /// Resets the display order of the option values.
        /// It will set the display order of the option values based on the index starting from one.
        /// </summary>
        private void ResetDisplayOrderForOptionValues()
        {
            // Numbers the visible options 1, 2, 3 and so on in list order and marks each dirty,
            // even when its number does not change. DENIED and placeholder options keep their old
            // numbers.
            if (this.OptionsList != null)
            {
                int displayOrder = 1;
                foreach (ICFValueMapping optionValue in OptionsList)
                {
                    CFValueMapping myOptionValue = (CFValueMapping)optionValue;
                    myOptionValue.DisplayOrder = displayOrder;
                    myOptionValue.MarkDirty();
                    displayOrder++;
                }
            }
        }

        /// <summary>
        /// Removes the option from the list of options
        /// </summary>
        /// <param name="optionValueToBeRemoved"></param>
        /// <returns></returns>
        public bool RemoveOptionValues(CFValueMapping optionValueToBeRemoved)
        {
            bool isRemoved = false;
            if ((optionValueToBeRemoved != null) && (options != null))
            {

                // Removes by list equality and leaves the removed option's status untouched.
                // Returns false when the option is absent or either side is null.
                isRemoved = options.Remove(optionValueToBeRemoved);
                
            }
            return isRemoved;
        }

        

        /// <summary>
        /// Update custom field label.
        /// </summary>
        /// <param name="fieldLabel"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldLabel(string fieldLabel)
        {
             WSBResponse response = new WSBResponse();
             response.MainResponse = Response.Success;
            
            // Validation decides the response; the Success assigned just above is replaced.
            response = ValidateFieldName(fieldLabel);
            if(response.MainResponse == Response.Failure)
            {
                // Validation failed return
                return response;
            }
            this.Label = fieldLabel;
            // Renamed is dropped by setStatus while the field is still Created.
            setStatus(ChangeStatus.Renamed);
            MarkDirty();
            response.MainResponse = Response.Success;
            return response;
        }

        /// <summary>
        /// Validate option value.
        /// </summary>
        /// <param name="optionValue"></param>
        /// <returns></returns>
        public WSBResponse ValidateOptionValue(string optionValue)
        {
            // Checks run in order and the first failure's code is returned: empty, too long,
            // disallowed characters or substrings, then a duplicate.
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Success;

             if (string.IsNullOrEmpty(optionValue))
            {
                retVal.MainResponse = Response.Failure;
                retVal.ErrorCode = "CF_OptionValueRequired";
            }
             else if (optionValue.Length > CustomFieldOptionaValueValidation.Length)
            {                
                retVal.MainResponse = Response.Failure;
                retVal.ErrorCode = "CF_OptionValueMaxLength";
            }
             else if (optionValue.IndexOfAny(CustomFieldOptionaValueValidation.NotAllowedChars) >= 0 || 
                 optionValue.IndexOf(CustomFieldOptionaValueValidation.NotAllowedStr) >= 0 || 
                 optionValue.IndexOf(CustomFieldOptionaValueValidation.NotAllowedStr2) >= 0)
            {
                retVal.MainResponse = Response.Failure;
                retVal.ErrorCode = "CF_OptionValueInvalidChars";
            }
            else if (this.Options != null)
            {
                // The cast to CFValueMapping[] works because Options builds its array from a
                // List<CFValueMapping>. The duplicate test ignores case and includes DENIED
                // options, so a value deleted but not yet committed cannot be reused.
                CFValueMapping optionFoundInList = Array.Find((CFValueMapping[])this.Options, cfValueMapping => cfValueMapping.CFValue.ToLower() == optionValue.ToLower());
                if (optionFoundInList != null)
                {
                    retVal.MainResponse = Response.Failure;
                    retVal.ErrorCode = "CF_OptionValueDuplicate";
                }
            }            
            return retVal;
        }

        /// <summary>
        /// Validate option value.
        /// </summary>
        /// <param name="optionValue"></param>
        /// <returns></returns>
        public WSBResponse ValidateFieldName(string fieldName)
        {
            // Checks run in order and the first failure is returned: empty, too long, disallowed
            // characters or substring, read-only field, then a case-insensitive duplicate among
            // siblings that are not DENIED and not this field.
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Success;

             if (string.IsNullOrEmpty(fieldName))
            {
                retVal.MainResponse = Response.Failure;
                retVal.ErrorCode = "CF_LabelRequired";
            }
            else if (fieldName.Length > CustomFieldLabelValidation.Length)
           {
               retVal.MainResponse = Response.Failure;
               retVal.ErrorCode = "CF_LabelMaxLength";
           }
            else if( (fieldName.IndexOfAny(CustomFieldLabelValidation.NotAllowedChars)>-1)
                || fieldName.IndexOf(CustomFieldLabelValidation.NotAllowedStr)>-1)
            {
                retVal.MainResponse = Response.Failure;
                retVal.ErrorCode = "CF_LabelInvalidChars";
            }
             else if (IsReadOnly)
                {
                    // A read-only field's label cannot change even when the new label itself is
                    // valid.
                    retVal.MainResponse = Response.Failure;
                    retVal.ErrorCode = "CF_ReadOnlyCannotChangeLabel";
                }
             else if (ParentCustomField != null)
             {
                 //If the modified field is child field
                 if ((ParentCustomField.childrens != null) && (ParentCustomField.childrens.Count > 0))
                 {
                     // Child fields are compared with siblings under the same parent option value.
                     // The option value match is case-sensitive, the label match is not, and both
                     // this field and each sibling need CFParentDetails.
                     List<CustomField> siblings = ParentCustomField.childrens.FindAll(field => (field.CFParentDetails.ParentFieldValue.Equals(CFParentDetails.ParentFieldValue))
                      &&
                     (field.Label.ToLower().Equals(fieldName.ToLower())
                      && !(field.hasStatus(ChangeStatus.DENIED))
                      && !(field.Id.Equals(this.Id))
                     ));
                     if ((siblings != null) && (siblings.Count > 0))
                     {
                         retVal.MainResponse = Response.Failure;
                         retVal.ErrorCode = "CF_LabelDuplicate";
                     }
                 }
             }
             else
             {
                 // Top-level fields are compared with workspace definitions of the same FieldType.
                 // The as cast yields null unless the returned array is a CustomField[], and then
                 // no duplicate check is made. Workspace must be set here.
                 CustomField[] relatedFields = Workspace.GetFieldDefinitions(FieldType) as CustomField[];
                 if ((relatedFields != null) && (relatedFields.Length > 0))
                 {
                     CustomField[] siblings = Array.FindAll(relatedFields, field => ((field.Label.ToLower().Equals(fieldName.ToLower()))
                        && (!field.hasStatus(ChangeStatus.DENIED))
                        && !(field.Id.Equals(this.Id))));
                     if ((siblings != null) && (siblings.Length > 0))
                     {
                         retVal.MainResponse = Response.Failure;
                         retVal.ErrorCode = "CF_LabelDuplicate";
                     }
                 }
             }
             return retVal;
         }

        #endregion Field Methods


        #region Serialization Implementation

        /// <summary>
        /// Writes each persisted member under a fixed key name that the serialization constructor
        /// reads back. Children, parent and options are written as object graphs. Display order,
        /// width, the error codes and the clean fields are not written, so a restored field has
        /// them at their initial values.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("Id", this.Id);
                info.AddValue("CFParentDetails", this.CFParentDetails);
                info.AddValue("ParentCustomField", this.ParentCustomField);
                info.AddValue("Childrens", this.childrens);
                info.AddValue("AllChildrens", this.AllChildrens);
                info.AddValue("CurrentId", this.CurrentId);
                info.AddValue("DataType", this.DataType);
                info.AddValue("DefaultValue", this.DefaultValue);
                info.AddValue("FieldId", this.FieldId);
                info.AddValue("SourceFieldId", this.SourceFieldId);
                info.AddValue("FieldType", this.FieldType);
                info.AddValue("FieldValue", this.FieldValue);
                info.AddValue("IsActive", this.IsActive);
                info.AddValue("IsReadOnly", this.IsReadOnly);
                info.AddValue("IsRequired", this.IsRequired);
                info.AddValue("IsUserSelected", this.IsUserSelected);                
                info.AddValue("Label", this.Label);
                info.AddValue("MaxStringLength", this.MaxStringLength);
                info.AddValue("MaxValue", this.MaxValue);
                info.AddValue("MinValue", this.MinValue);
                info.AddValue("Options", this.options);
                info.AddValue("AggregateStatus", this.AggregateStatus);
                info.AddValue("Permission", this.Permission);
                info.AddValue("CustomFieldPermissions", this.CustomFieldPermissions);
                info.AddValue("DefaultValueDateType", this.DefaultValueDateType);
            }
            catch (Exception exc)
            {
                // Logs through ILCException, then rethrows wrapped in
                // SaveRetrievePersistedDataException with the original as inner exception.
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error saving CustomField", exc);
            }
        }

        /// <summary>
        /// Used by AddField and clone, which set properties afterwards.
        /// </summary>
        public CustomField()
        {
        }

        public CustomField(SerializationInfo info, StreamingContext context)
        {

            try
            {
                // Each key is read back with a fallback. DataType falls back to STRING, FieldType
                // to Document, Permission to EDIT, status to Created, and the date mode to
                // SELECT_SPECFIC_DATE.
                this.Id = (ObjectId)PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));
                this.CFParentDetails = (CFParentDetails)PersistenceUtility.GetObjectPropertyValue(info, "CFParentDetails", typeof(CFParentDetails));
                this.ParentCustomField = (CustomField)PersistenceUtility.GetObjectPropertyValue(info, "ParentCustomField", typeof(CustomField));
                this.childrens = (List<CustomField>)PersistenceUtility.GetObjectPropertyValue(info, "Childrens", typeof(List<CustomField>));
                this.AllChildrens = (List<CustomField>)PersistenceUtility.GetObjectPropertyValue(info, "AllChildrens", typeof(List<CustomField>));
                this.CurrentId = PersistenceUtility.GetStringPropertyValue(info, "CurrentId");
                this.DataType = (DataTypes)PersistenceUtility.GetEnumPropertyValue(info, "DataType", typeof(DataTypes), DataTypes.STRING);
                // DefaultValue goes through its setter and overwrites fieldValue, which is why
                // FieldValue is read back after it.
                this.DefaultValue = PersistenceUtility.GetStringPropertyValue(info, "DefaultValue");
                this.FieldId = PersistenceUtility.GetStringPropertyValue(info, "FieldId");
                this.SourceFieldId = PersistenceUtility.GetStringPropertyValue(info, "SourceFieldId");
                this.FieldType = (CustomFieldType)PersistenceUtility.GetEnumPropertyValue(info, "FieldType", typeof(CustomFieldType), CustomFieldType.Document);
                this.FieldValue = PersistenceUtility.GetStringPropertyValue(info, "FieldValue");
                this.IsActive = PersistenceUtility.SetSerializedBoolValue(info, "IsActive", false);
                this.IsReadOnly = PersistenceUtility.SetSerializedBoolValue(info, "IsReadOnly", false);
                this.IsRequired = PersistenceUtility.SetSerializedBoolValue(info, "IsRequired", false);
                this.IsUserSelected = PersistenceUtility.SetSerializedBoolValue(info, "IsUserSelected", false);
                this.Label = PersistenceUtility.GetStringPropertyValue(info, "Label");
                this.maxStringLength = PersistenceUtility.GetIntPropertyValue(info, "MaxStringLength");
                this.maxValue = PersistenceUtility.GetStringPropertyValue(info, "MaxValue");
                this.minValue = PersistenceUtility.GetStringPropertyValue(info, "MinValue");
                this.options = (List<CFValueMapping>)PersistenceUtility.GetObjectPropertyValue(info, "Options", typeof(List<CFValueMapping>));
                this.CustomFieldPermissions = (ICustomFieldPermission[])PersistenceUtility.GetObjectPropertyValue(info, "CustomFieldPermissions", typeof(ICustomFieldPermission[]));
                this.Permission = (PermissionType)PersistenceUtility.GetEnumPropertyValue(info, "Permission", typeof(PermissionType), PermissionType.EDIT);
                this.AggregateStatus = (ValueType)PersistenceUtility.GetEnumPropertyValue(info, "AggregateStatus", typeof(ChangeStatus), ChangeStatus.Created);
                this.DefaultValueDateType = (CustomFieldDefaultValueDateType)PersistenceUtility.GetEnumPropertyValue(info, "DefaultValueDateType", typeof(CustomFieldDefaultValueDateType), CustomFieldDefaultValueDateType.SELECT_SPECFIC_DATE);

                // A missing Id is the one value that aborts restoration.
                if (this.Id == null)
                {
                    throw new SaveRetrievePersistedDataException("Error retrieving CustomField");
                }

                if (this.AggregateStatus == null)
                {
                    this.AggregateStatus = ChangeStatus.Created;
                }
            }
            catch (Exception exc)
            {
                // Every failure, including the missing-Id case, is logged and rethrown wrapped,
                // with the caught exception inside.
                ILCException.HandleException(exc);
                throw new SaveRetrievePersistedDataException("Error retrieving CustomField", exc);
            }
        }

        #endregion Serialization Implementation

        /// <summary>
        /// Update custom field display width.
        /// </summary>
        /// <param name="displayOrder"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldDisplayWidth(int parDisplayWidth)
        {
            // Stores the width without a status change or MarkDirty and returns the workspace's
            // preference save result. Workspace must be set.
            this.displayWidth = parDisplayWidth;
            return Workspace.SaveCustomFieldPreferences();
        }

        /// <summary>
        /// Update Custom Field Default Value.
        /// Only if there are no permissions added already, this method allows to change default value.    
        /// </summary>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldDefaultValue(string parDefaultValue)
        {
            // Trims the input and stores it in the backing field, leaving FieldValue unchanged. It
            // then asks each permission whether it still holds. If all hold, it adds Updated,
            // marks dirty and returns Success. If any does not, Failure is returned with no error
            // code and the new default stays stored.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            
            //Save the original value in case of any failovers
            string orgDefaultValue = this.defaultValue;

            //Trim the default value string given in the function argument.
            parDefaultValue = (parDefaultValue != null) ? parDefaultValue.Trim() : parDefaultValue;
            
            try
            {
                //validate user for changing default value in custom field property 
                bool canApplyToAll = true;
                

                // The new default is stored before the permission check so ValidateCFPermission
                // sees it; orgDefaultValue allows it to be put back.
                this.defaultValue = parDefaultValue;
                // A null permissions array is treated as empty, so a field without permissions
                // always succeeds. The loop casts each entry to CustomFieldPermission.
                foreach (CustomFieldPermission custFieldPerm in this.customFieldPermissions ?? new ICustomFieldPermission[0])
                {
                    // ValidateCFPermission is called with the entry's own permission and false;
                    // one false result prevents Success but the loop keeps going.
                    if (custFieldPerm.ValidateCFPermission(custFieldPerm.Permission, false))
                        continue;
                    else
                        canApplyToAll = false;
                }

                if (canApplyToAll)
                {
                    MarkDirty();
                    this.setStatus(ChangeStatus.Updated);
                    response.MainResponse = Response.Success;
                }
            }
            catch (Exception e)
            {
                // Only ILCBaseApplicationException restores the old default and returns its error
                // code. Any other exception is caught with Failure and no code, and the new
                // default stays stored.
                if (e is ILCBaseApplicationException)
                {
                    this.defaultValue = orgDefaultValue;
                    response.MainResponse = Response.Failure;
                    response.ErrorCode = (e as ILCBaseApplicationException).ErrorCode;
                }
            }
            return response;
        }

       /// <summary>
       /// Records a permission change on the field: it adds Updated, sets isPermissionApplied and
       /// marks dirty. Nothing is written anywhere else by this method.
       /// </summary>
       public WSBResponse SaveCustomFieldPermissions()
        {
            WSBResponse response = new WSBResponse();
            this.setStatus(ChangeStatus.Updated);
            this.isPermissionApplied = true;
            MarkDirty();
            response.MainResponse = Response.Success;
            return response;
        }
        public CustomFieldPermission GetCustomFieldPermission(WorkspaceUserRoleType wsUserRoleType)
        {
            CustomFieldPermission returnValue = null;
            if (this.customFieldPermissions != null)
            {
                // Returns the first permission whose role matches, or null. The cast needs the
                // array to really be a CustomFieldPermission[].
                returnValue = Array.Find<CustomFieldPermission>((CustomFieldPermission[])this.customFieldPermissions,
                    custPrem => (custPrem.WorkspaceRole == wsUserRoleType));
            }
            return returnValue;
        }

        /// <summary>
        /// Get current custom field id from the source field id passed.
        /// This method checks and returns current field id for the given source field id
        /// in the children collection.
        /// This method only checks these children are belongs to same parent.
        /// </summary>
        /// <param name="sourceCustomFieldId"></param>
        /// <returns></returns>
        public string GetCustomFieldIdFromChildren(string sourceCustomFieldId)
        {
            // Scans direct children, including DENIED ones, and returns the FieldId of the first
            // whose SourceFieldId equals the argument, or null. String == compares values, not
            // references.
            string currentCustomFieldId = null;

            if(this.childrens != null)
            {
                foreach (CustomField childField in this.childrens)
                {
                    if (childField.SourceFieldId == sourceCustomFieldId)
                    {
                        currentCustomFieldId = childField.FieldId;
                        break;
                    }
                }
            }
            return currentCustomFieldId;
        }

        /// <summary>
        /// Flag represent selected for edit in custom field property.
        /// </summary>
        public bool IsSelectedForValueEdit
        {
            get { return isSelectedForValueEdit; }
            set { isSelectedForValueEdit = value; }
        }

        #region CustomField Edit

        /// <summary>
        /// Selected for edit.
        /// </summary>
        /// <returns></returns>
        public WSBResponse UpdateCustomFieldSelectedForEdit(bool selectedForEdit)
        {
            WSBResponse response = new WSBResponse();
            // Sets the flag and marks dirty without a status change. Unlike
            // UpdateCustomFieldValue, it does not touch the parent.
            isSelectedForValueEdit = selectedForEdit;
            MarkDirty();
            response.MainResponse = Response.Success;
            return response;
        }

        /// <summary>
        /// Update custom field value.
        /// </summary>
        /// <param name="parFieldValue"></param>
        /// <returns></returns>
        public WSBResponse SetCustomFieldValue(string parFieldValue)
        {
            // Validated like UpdateCustomFieldValue, but it also rewrites a list value to the
            // option's stored casing. It does not mark dirty or flag this field or its parent for
            // edit.
            WSBResponse response = new WSBResponse();
            errorCode = null;
            errorCode = IsValid(parFieldValue);
            if (errorCode == null)
            {
                // Updating the default as ShortDate
                DateTime dt;
                if (dataType == DataTypes.DATE && parFieldValue != null && DateTime.TryParse(parFieldValue, out dt))
                {
                    parFieldValue = dt.ToShortDateString();
                }

                // For example, input "high" with an option "High" is stored as "High". A value
                // with no matching option has already been rejected by IsValid.
                if ((dataType == DataTypes.LIST) && (parFieldValue != null) && (Options != null && Options.Length > 0))
                {
                    foreach (CFValueMapping valueMapping in Options)
                    {
                        if (valueMapping.CFValue.ToUpper() == parFieldValue.ToUpper())
                        {
                            parFieldValue = valueMapping.CFValue.ToString();
                            break;
                        }
                    }
                }
                fieldValue = parFieldValue;
                response.MainResponse = Response.Success;
            }
            else
            {
                response.ErrorCode = errorCode;
                response.MainResponse = Response.Failure;
            }
            return response;
        }

        #endregion CustomField Edit

        /// <summary>
        /// Sorts the children of the current custom field.
        /// This method has no role if the current custom field do not have parent custom field.
        /// </summary>
        public void SortChildren()
        {
            // Sorts only the direct children list; allChildrens keeps its order.
            if (childrens != null)
            {
                childrens.Sort(new SortByDisplayOrder());
            }
        }

        /// <summary>
        /// Re-wires the parent to the child nodes.
        /// </summary>
        /// <param name="oldParentFieldValue"></param>
        /// <param name="newParentFieldValue"></param>
        public void ReWireChildrenToParent(string oldParentFieldValue, string newParentFieldValue)
        {
            if (childrens != null)
            {
                // Moves children from one parent option value to another using a case-sensitive
                // match. Each child needs CFParentDetails, because the lambda dereferences it.
                List<CustomField> matchingFields = childrens.FindAll(field => field.CFParentDetails.ParentFieldValue.Equals(oldParentFieldValue));
                if (matchingFields != null)
                {
                    foreach (CustomField eachChild in matchingFields)
                    {
                        // Changes the shared CFParentDetails object in place, so any other field
                        // holding the same instance, as AddField copies do, sees the new value. No
                        // status or dirty flag is set.
                        eachChild.CFParentDetails.ParentFieldValue = newParentFieldValue;
                    }
                }
            }
        }

        /// <summary>
        /// Reset the status of the newly added and deleted option values to no change.
        /// this is useful if the request is failed from the server.
        /// </summary>
        public void ResetOptionValuestoNotChange()
        {
            // Clears Created and Updated on every option. DENIED options also lose DENIED and are
            // then removed from the list, while Created options stay in the list as plain entries.
            if ((options != null) && (options.Count > 0))
            {
                List<CFValueMapping> optionsToDelete = new List<CFValueMapping>();
                foreach (CFValueMapping eachOption in options)
                {
                    eachOption.removeStatus(ChangeStatus.Created);
                    eachOption.removeStatus(ChangeStatus.Updated);
                    if (eachOption.hasStatus(ChangeStatus.DENIED))
                    {
                        eachOption.removeStatus(ChangeStatus.DENIED);
                        optionsToDelete.Add(eachOption);
                    }
                }
                // Removal happens after the loop because changing options while enumerating it
                // would throw InvalidOperationException.
                if (optionsToDelete.Count > 0)
                {
                    foreach (CFValueMapping eachOption in optionsToDelete)
                    {
                        this.RemoveOptionValues(eachOption);
                    }
                }
            }
        }

        #region ActionHandler Handling methods

        /// <summary>
        /// Adds the guideline businees specific action handlers
        /// </summary>
        protected override void addHandlers()
        {
            // Registers one handler per action type on top of the base handlers. Each handler
            // casts the action, calls the matching method here and returns that result as object.
            base.addHandlers();
            this.addHandler(typeof(UpdateCustomFieldDetailsAction), new ActionHandler(handleUpdateCustomFieldDetailsAction));
            this.addHandler(typeof(UpdateCustomFieldDataTypeAction), new ActionHandler(handleUpdateCustomFieldTypeAction));
            this.addHandler(typeof(UpdateCustomFieldActiveAction), new ActionHandler(handleUpdateCustomFieldActiveAction));

            this.addHandler(typeof(CustomFieldActionUpdateCustomFieldReadOnly), new ActionHandler(handleCustomFieldActionUpdateCustomFieldReadOnly));

            this.addHandler(typeof(CustomFieldActionUpdateCustomFieldRequired), new ActionHandler(handleCustomFieldActionUpdateCustomFieldRequired));

            this.addHandler(typeof(UpdateCustomFieldUserSelectedAction), new ActionHandler(handleUpdateCustomFieldUserSelectedAction));
            this.addHandler(typeof(UpdateCustomFieldDisplayOrderAction), new ActionHandler(handleUpdateCustomFieldDisplayOrderAction));
            this.addHandler(typeof(UpdateCustomFieldDisplayWidthAction), new ActionHandler(handleUpdateCustomFieldDisplayWidthAction));
            this.addHandler(typeof(UpdateCustomFieldValueAction), new ActionHandler(handleUpdateCustomFieldValueAction));
            this.addHandler(typeof(UpdateCustomFieldDefaultValueAction), new ActionHandler(handleUpdateCustomFieldDefaultValueAction));

            this.addHandler(typeof(UpdateCustomFieldLabelAction), new ActionHandler(handleUpdateCustomFieldLabelAction));
            this.addHandler(typeof(ValidateCustomFieldLabelAction), new ActionHandler(handleValidateCustomFieldLabelAction));
          
            this.addHandler(typeof(GetFieldDefinitionChildrensAction), new ActionHandler(handleGetFieldDefinitionChildrensAction));
            this.addHandler(typeof(CustomFieldActionGetPermissions), new ActionHandler(handleGetPermissions));
            this.addHandler(typeof(GetFieldDefinitionAllChildrensAction), new ActionHandler(handleGetFieldDefinitionAllChildrensAction));
            this.addHandler(typeof(CustomFieldActionGetChildrens), new ActionHandler(handleCustomFieldActionGetChildrens));

            this.addHandler(typeof(CustomFieldActionValidateCFValue), new ActionHandler(handleValidateCFValueAction));
            this.addHandler(typeof(CustomFieldActionGetMatchingChildren), new ActionHandler(handleGetMatchingCustomFields));

            this.addHandler(typeof(CustomFieldActionIsSelectedForValueEdit), new ActionHandler(handleIsSelectedForValueEdit));
            this.addHandler(typeof(CustomFieldActionOptionsList), new ActionHandler(handleCustomFieldActionOptionsList));
            this.addHandler(typeof(CustomFieldActionAddOptionValue), new ActionHandler(handleCustomFieldActionAddOptionValue));
            this.addHandler(typeof(CustomFieldActionAddOptionValues), new ActionHandler(handleCustomFieldActionAddOptionValues));
            this.addHandler(typeof(UpdateCustomFieldDefaultValueDateTypeAction), new ActionHandler(handleUpdateCustomFieldDefaultValueDateTypeAction));
            this.addHandler(typeof(CustomFieldActionDeleteOptionValues), new ActionHandler(handleCustomFieldActionDeleteOptionValues));
        }

        /// <summary>
        /// Adds the options read from the action's file. Inside a transaction the options that
        /// were added are recorded (by reference, as the undo removes them by reference) with the
        /// old status; the action is queued only when something was added.
        /// </summary>
        private object handleCustomFieldActionAddOptionValues(AbstractAction baseAction)
        {
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Failure;
            CustomFieldActionAddOptionValues action = baseAction as CustomFieldActionAddOptionValues;
            if (action != null)
            {
                // Captured before AddOptionValues runs, because adding options adds Updated to the
                // field and may change the workspace flag.
                ChangeStatus oldStatus = (ChangeStatus)AggregateStatus;
                bool? workspaceChanged = (Workspace != null) ? (bool?)Workspace.IsContainChanged : null;
                List<CFValueMapping> newOptions;
                // newOptions holds the very instances that were added, which the undo later
                // removes by reference.
                retVal = AddOptionValues(action.FilePath, out newOptions);
                if (Context.currentContext.User.IsTransactionalActionsStarted && newOptions != null && newOptions.Count > 0)
                {
                    action.ActingObject = this;
                    action.WorkspaceContentChanged = workspaceChanged;
                    action.PropertyList = new Dictionary<string, object>();
                    action.PropertyList.Add("AggregateStatus", oldStatus);
                    action.PropertyList.Add("NewOptionValues", newOptions);
                    Context.currentContext.User.PushNextTransactionalAction(action);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Deletes the given options. The action carries proxies; each is resolved to this
        /// field's own option through the registry. Inside a transaction the options, the old
        /// status and the old default value are recorded for the undo.
        /// </summary>
        private object handleCustomFieldActionDeleteOptionValues(AbstractAction baseAction)
        {
            WSBResponse retVal = new WSBResponse();
            retVal.MainResponse = Response.Failure;
            CustomFieldActionDeleteOptionValues action = baseAction as CustomFieldActionDeleteOptionValues;
            if (action != null && action.OptionValues != null)
            {
                List<CFValueMapping> options = new List<CFValueMapping>();
                foreach (ICFValueMapping item in action.OptionValues)
                {
                    CFValueMapping option = item as CFValueMapping;
                    if (option == null && item != null)
                    {
                        // Items that are not CFValueMapping instances are looked up by Id in
                        // ObjectRegistry. Items that cannot be resolved are dropped.
                        option = ObjectRegistry.getInstance().find(item.Id) as CFValueMapping;
                    }
                    if (option != null)
                    {
                        options.Add(option);
                    }
                }
                // Undo data is captured before deletion, while DefaultValue and status still hold
                // their old values.
                if (Context.currentContext.User.IsTransactionalActionsStarted)
                {
                    action.ActingObject = this;
                    if (Workspace != null)
                    {
                        action.WorkspaceContentChanged = Workspace.IsContainChanged;
                    }
                    action.PropertyList = new Dictionary<string, object>();
                    action.PropertyList.Add("OptionValues", options.ToArray());
                    action.PropertyList.Add("AggregateStatus", AggregateStatus);
                    action.PropertyList.Add("DefaultValue", DefaultValue);
                }
                retVal = DeleteOptionValues(options.ToArray());
                if (Context.currentContext.User.IsTransactionalActionsStarted)
                {
                    // Inside a transaction the action is pushed even when nothing was resolved or
                    // deleted.
                    Context.currentContext.User.PushNextTransactionalAction(action);
                }
            }
            return retVal;
        }

        private object handleCustomFieldActionAddOptionValue(AbstractAction baseAction)
        {
            object retVal = null;
            if (baseAction != null)
            {
                CustomFieldActionAddOptionValue cfActionAddOptionValue = baseAction as CustomFieldActionAddOptionValue;
                if (cfActionAddOptionValue != null)
                {
                    // Inside a transaction the status is captured first, and the action is pushed
                    // only when an option was created. The created option itself is stored so the
                    // undo removes that same instance. Outside a transaction it just calls
                    // AddOptionValue. Returns the option or null.
                    if (Context.currentContext.User.IsTransactionalActionsStarted)
                    {
                        cfActionAddOptionValue.ActingObject = this;
                        if (Workspace != null)
                        {
                            cfActionAddOptionValue.WorkspaceContentChanged = Workspace.IsContainChanged; ;
                        }
                        cfActionAddOptionValue.PropertyList = new Dictionary<string, object>();
                        cfActionAddOptionValue.PropertyList.Add("AggregateStatus", AggregateStatus);

                        retVal = AddOptionValue(cfActionAddOptionValue.OptionValue);

                        if (retVal != null)
                        {
                            cfActionAddOptionValue.PropertyList.Add("NewOptionValue", retVal);
                            Context.currentContext.User.PushNextTransactionalAction(cfActionAddOptionValue);
                        }
                    }
                    else
                    {
                        retVal = AddOptionValue(cfActionAddOptionValue.OptionValue);
                    }
                }
                return retVal;
            }
            return retVal;
        }

        private object handleCustomFieldActionOptionsList(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                if (baseAction is CustomFieldActionOptionsList)
                {
                    // Returns the filtered list without DENIED and placeholder options, or null.
                    return this.OptionsList;
                }
            }
            return null;
        }

        private object handleIsSelectedForValueEdit(AbstractAction baseAction)
        {
            object retVal = false;
            CustomFieldActionIsSelectedForValueEdit sfeAction = baseAction as CustomFieldActionIsSelectedForValueEdit;
            if (sfeAction != null)
            {
                // When IsSet is false it returns a bool; when true it returns a WSBResponse from
                // UpdateCustomFieldSelectedForEdit. Callers therefore get different types
                // depending on the flag.
                if (sfeAction.IsSet == false) //get
                {
                    return this.IsSelectedForValueEdit;
                }
                else //set
                {
                    return UpdateCustomFieldSelectedForEdit(sfeAction.IsSelectedForValueEdit);
                }
                
            }
            return retVal;
        }

        private object handleGetMatchingCustomFields(AbstractAction baseAction)
        {
            ICustomField[] retVal = null;
            CustomFieldActionGetMatchingChildren matchingChildrenAction = baseAction as CustomFieldActionGetMatchingChildren;
            if (matchingChildrenAction != null)
            {
                // Always an array, possibly empty, when the action type matches; null only for a
                // different action type.
                retVal = GetMatchingChildren(matchingChildrenAction.CFVal);
            }
            return retVal;
        }

        private object handleValidateCFValueAction(AbstractAction baseAction)
        {
            WSBResponse retVal = new WSBResponse();
            CustomFieldActionValidateCFValue validateCFAction = baseAction as CustomFieldActionValidateCFValue;
            if (validateCFAction != null)
            {
                // Checks without storing, so the value and errorCode stay unchanged.
                return ValidateCustomFieldValue(validateCFAction.FieldValue);
            }
            retVal.MainResponse = Response.Failure;
            return retVal;
        }

        private object handleGetPermissions(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                if (baseAction is CustomFieldActionGetPermissions)
                {
                    // Returns the live array, not a copy.
                    return this.CustomFieldPermissions;
                }
            }
            return null;
        }

        private object handleCustomFieldActionGetChildrens(AbstractAction baseAction)
        {
            CustomFieldActionGetChildrens cfGetChildrenAction = baseAction as CustomFieldActionGetChildrens;
            if (cfGetChildrenAction != null)
            {
                // Null when no non-deleted child matches the option value.
                return GetChildrens(cfGetChildrenAction.ParentOptionValue);
            }
            return null;
        }

        private object handleGetFieldDefinitionAllChildrensAction(AbstractAction baseAction)
        {
            if (baseAction is GetFieldDefinitionAllChildrensAction)
            {
                // Non-deleted entries of allChildrens, including those under every option value.
                return GetAllChildrens();
            }
            return null;
        }

        private object handleGetFieldDefinitionChildrensAction(AbstractAction baseAction)
        {
            if (baseAction is GetFieldDefinitionChildrensAction)
            {
                // Children filtered by the current FieldValue through getChildren.
                return this.Childrens;
            }
            return null;
        }

        private object handleValidateCustomFieldLabelAction(AbstractAction baseAction)
        {
            WSBResponse retVal = new WSBResponse();
            ValidateCustomFieldLabelAction validateCustFieldLabelAction = baseAction as ValidateCustomFieldLabelAction;

            if (validateCustFieldLabelAction != null)
            {
                // Validation only; the label is not changed.
                return this.ValidateFieldName(validateCustFieldLabelAction.FieldLabel);
            }
            retVal.MainResponse = Response.Failure;
            return retVal;
        }

        private object handleUpdateCustomFieldLabelAction(AbstractAction baseAction)
        {
            WSBResponse retVal = new WSBResponse();
            UpdateCustomFieldLabelAction updateCustomFieldAction = baseAction as UpdateCustomFieldLabelAction;
            if (updateCustomFieldAction != null)
            {
                // The old label and status are recorded before the rename so the undo can restore
                // them.
                if (Context.currentContext.User.IsTransactionalActionsStarted)
                {
                    updateCustomFieldAction.ActingObject = this;
                    if (Workspace != null)
                    {
                        updateCustomFieldAction.WorkspaceContentChanged = Workspace.IsContainChanged;
                    }

                    updateCustomFieldAction.PropertyList = new Dictionary<string, object>();
                    updateCustomFieldAction.PropertyList.Add("LabelName", Label);
                    updateCustomFieldAction.PropertyList.Add("AggregateStatus", AggregateStatus);
                }

                retVal = this.UpdateCustomFieldLabel(updateCustomFieldAction.FieldLabel);
                if (retVal.MainResponse == Response.Success)
                {
                    // Pushed on success whether or not a transaction was started. Outside one, the
                    // action has no ActingObject or PropertyList, and the reverse handler checks
                    // for both.
                    Context.currentContext.User.PushNextTransactionalAction(updateCustomFieldAction);
                }
                return retVal;
            }
            retVal.MainResponse = Response.Failure;
            return retVal;
        }

        private object handleUpdateCustomFieldDefaultValueAction(AbstractAction baseAction)
        {
            WSBResponse retVal = new WSBResponse();
            UpdateCustomFieldDefaultValueAction customFieldDefaultValueAction = baseAction as UpdateCustomFieldDefaultValueAction;
            if (customFieldDefaultValueAction != null)
            {
                // The date mode is recorded with the default because the undo restores both
                // together.
                if (Context.currentContext.User.IsTransactionalActionsStarted)
                {
                    customFieldDefaultValueAction.ActingObject = this;
                    if (Workspace != null)
                    {
                        customFieldDefaultValueAction.WorkspaceContentChanged = Workspace.IsContainChanged;
                    }

                    customFieldDefaultValueAction.PropertyList = new Dictionary<string, object>();

                    // Data other than the default value.
                    customFieldDefaultValueAction.PropertyList.Add("DefaultValueDateType", DefaultValueDateType);
                    customFieldDefaultValueAction.PropertyList.Add("DefaultValue", DefaultValue);
                    customFieldDefaultValueAction.PropertyList.Add("AggregateStatus", AggregateStatus);
                }

                // A Failure with no error code means a permission check did not hold; the action
                // is then not pushed.
                retVal = this.UpdateCustomFieldDefaultValue(customFieldDefaultValueAction.DefaultValue);
                if (retVal.MainResponse == Response.Success)
                {
                    Context.currentContext.User.PushNextTransactionalAction(customFieldDefaultValueAction);
                }
                return retVal;
            }
            retVal.MainResponse = Response.Failure;
            return retVal;
        }

        private object handleUpdateCustomFieldValueAction(AbstractAction baseAction)
        {
            WSBResponse retVal = new WSBResponse();
            UpdateCustomFieldValueAction customFieldActiveAction = baseAction as UpdateCustomFieldValueAction;
            if (customFieldActiveAction != null)
            {               
                // No undo data is recorded for value changes.
                return this.UpdateCustomFieldValue(customFieldActiveAction.FieldValue);
            }
            retVal.MainResponse = Response.Failure;
            return retVal;
        }

        private object handleUpdateCustomFieldDisplayOrderAction(AbstractAction baseAction)
        {
            UpdateCustomFieldDisplayOrderAction customFieldActiveAction = baseAction as UpdateCustomFieldDisplayOrderAction;
            if (customFieldActiveAction != null)
            {
                // The display order result is discarded and a fresh WSBResponse is returned.
                this.UpdateCustomFieldDisplayOrder(customFieldActiveAction.DisplayOrder);
            }
            return new WSBResponse();
        }

        private object handleUpdateCustomFieldDisplayWidthAction(AbstractAction baseAction)
        {
            UpdateCustomFieldDisplayWidthAction customFieldActiveAction = baseAction as UpdateCustomFieldDisplayWidthAction;
            if (customFieldActiveAction != null)
            {
                // The preference save result is discarded and a fresh WSBResponse is returned.
                this.UpdateCustomFieldDisplayWidth(customFieldActiveAction.DisplayWidth);
            }
            return new WSBResponse();
        }

        private object handleUpdateCustomFieldTypeAction(AbstractAction baseAction)
        {
            UpdateCustomFieldDataTypeAction customFieldActiveAction = baseAction as UpdateCustomFieldDataTypeAction;
            if (customFieldActiveAction != null)
            {
                // A rejected change, such as on a field that is not Created, is not reported; a
                // fresh response is returned.
                this.UpdateCustomFieldDataType(customFieldActiveAction.FieldDataType);
            }
            return new WSBResponse();
        }

        private object handleUpdateCustomFieldDefaultValueDateTypeAction(AbstractAction baseAction)
        {
            WSBResponse retVal = new WSBResponse();
            UpdateCustomFieldDefaultValueDateTypeAction customFieldDefaultValueDateTypeAction = baseAction as UpdateCustomFieldDefaultValueDateTypeAction;
            if (customFieldDefaultValueDateTypeAction != null)
            {
                // Records the date mode, default and status before the change, since a relative
                // mode rewrites DefaultValue.
                if (Context.currentContext.User.IsTransactionalActionsStarted)
                {
                    customFieldDefaultValueDateTypeAction.ActingObject = this;
                    if (Workspace != null)
                    {
                        customFieldDefaultValueDateTypeAction.WorkspaceContentChanged = Workspace.IsContainChanged;
                    }

                    customFieldDefaultValueDateTypeAction.PropertyList = new Dictionary<string, object>();

                    // Data other than the default value.
                    customFieldDefaultValueDateTypeAction.PropertyList.Add("DefaultValueDateType", DefaultValueDateType);
                    customFieldDefaultValueDateTypeAction.PropertyList.Add("DefaultValue", DefaultValue);
                    customFieldDefaultValueDateTypeAction.PropertyList.Add("AggregateStatus", AggregateStatus);
                }

                // Non-DATE fields return Failure and the action is not pushed.
                retVal = this.UpdateCustomFieldDefaultValueDateType(customFieldDefaultValueDateTypeAction.DefaultValueDateType);
                if (retVal.MainResponse == Response.Success)
                {
                    Context.currentContext.User.PushNextTransactionalAction(customFieldDefaultValueDateTypeAction);
                }
                return retVal;
            }
            retVal.MainResponse = Response.Failure;
            return retVal;
        }

        private object handleUpdateCustomFieldActiveAction(AbstractAction baseAction)
        {
            WSBResponse retVal = new WSBResponse(); 
            UpdateCustomFieldActiveAction customFieldActiveAction = baseAction as UpdateCustomFieldActiveAction;
            if (customFieldActiveAction != null)
            {
                // Returns the validation failure or Success; no undo data is recorded.
                retVal = this.UpdateCustomFieldActive(customFieldActiveAction.IsActive);
            }
            return retVal;
        }

        private object handleCustomFieldActionUpdateCustomFieldReadOnly(AbstractAction baseAction)
        {
            WSBResponse retVal = new WSBResponse();
            
            CustomFieldActionUpdateCustomFieldReadOnly customFieldReadOnlyAction = baseAction as CustomFieldActionUpdateCustomFieldReadOnly;
            
            if (customFieldReadOnlyAction != null)
            {
                // Returns the validator's failure or Success; no undo data is recorded.
                retVal = this.UpdateCustomFieldReadOnly(customFieldReadOnlyAction.IsReadOnly);
            }
            return retVal;
        }

        private object handleCustomFieldActionUpdateCustomFieldRequired(AbstractAction baseAction)
        {
            WSBResponse retVal = new WSBResponse();

            CustomFieldActionUpdateCustomFieldRequired customFieldRequiredAction = baseAction as CustomFieldActionUpdateCustomFieldRequired;
            
            if (customFieldRequiredAction != null)
            {
                // Returns the validator's failure or Success; no undo data is recorded.
                retVal = this.UpdateCustomFieldRequired(customFieldRequiredAction.IsRequired);
            }
            return retVal;
        }

        private object handleUpdateCustomFieldDetailsAction(AbstractAction baseAction)
        {
            UpdateCustomFieldDetailsAction action = baseAction as UpdateCustomFieldDetailsAction;
            if (action != null)
            {
                // The always-Success result of UpdateCustomFieldDetails is replaced by a fresh
                // WSBResponse.
                this.UpdateCustomFieldDetails(action.FieldDefinition);
            }
            return new WSBResponse();
        }

        private object handleUpdateCustomFieldUserSelectedAction(AbstractAction baseAction)
        {
            UpdateCustomFieldUserSelectedAction action = baseAction as UpdateCustomFieldUserSelectedAction;
            if (action != null)
            {
                // The fresh WSBResponse replaces the method's Success result.
                this.UpdateCustomFieldUserSelected(action.IsUserSelected);
            }
            return new WSBResponse();
        }
        #endregion ActionHandler Handling methods
        #region Reverse Action Handlers
        /// <summary>
        /// Registers undo handlers for six action types on top of the base ones; the other handled
        /// actions have no reverse handler here.
        /// </summary>
        protected override void AddReverseHandlers()
        {
            base.AddReverseHandlers();
            AddReverseHandler(typeof(UpdateCustomFieldLabelAction), new ReverseActionHandler(reverseHandleUpdateCustomFieldLabelAction));
            AddReverseHandler(typeof(CustomFieldActionAddOptionValue), new ReverseActionHandler(reverseHandleCustomFieldActionAddOptionValue));
            AddReverseHandler(typeof(CustomFieldActionAddOptionValues), new ReverseActionHandler(reverseHandleCustomFieldActionAddOptionValues));
            AddReverseHandler(typeof(UpdateCustomFieldDefaultValueDateTypeAction), new ReverseActionHandler(reverseHandleUpdateCustomFieldDefaultValueDateTypeAction));
            AddReverseHandler(typeof(UpdateCustomFieldDefaultValueAction), new ReverseActionHandler(reverseHandleUpdateCustomFieldDefaultValueAction));
            
            AddReverseHandler(typeof(CustomFieldActionDeleteOptionValues), new ReverseActionHandler(reverseHandleCustomFieldActionDeleteOptionValues));
        }

        /// <summary>
        /// Restores deleted options, renumbers them, and then puts back the recorded status and
        /// default value.
        /// </summary>
        private object reverseHandleCustomFieldActionDeleteOptionValues(IReversibleAction baseAction)
        {
            object retVal = null;
            if (baseAction != null)
            {
                CustomFieldActionDeleteOptionValues cfActionDeleteOptionValues = baseAction as CustomFieldActionDeleteOptionValues;
                if (cfActionDeleteOptionValues != null)
                {
                    if (cfActionDeleteOptionValues.ActingObject != null)
                    {
                        //Set the value for undo
                        if (cfActionDeleteOptionValues.ActingObject is CustomField)
                        {
                            if ((cfActionDeleteOptionValues.PropertyList != null)
                                     && (cfActionDeleteOptionValues.PropertyList.Count > 0))
                            {
                                CustomField customField = cfActionDeleteOptionValues.ActingObject as CustomField;
                                
                                foreach(CFValueMapping eachOption in cfActionDeleteOptionValues.PropertyList["OptionValues"] as CFValueMapping[])
                                {
                                    // Created options were taken out of the list on delete, so
                                    // they are appended again. The others never left the list and
                                    // only lose DENIED.
                                    if (eachOption.hasStatus(ChangeStatus.Created))
                                    {
                                        AddOptionValues(eachOption);
                                    }
                                    else
                                    {
                                        eachOption.removeStatus(ChangeStatus.DENIED);
                                    }
                                }
                                // Renumbers visible options from 1, so restored options get fresh
                                // display orders by list position.
                                ResetDisplayOrderForOptionValues();

                                if (cfActionDeleteOptionValues.PropertyList.ContainsKey("AggregateStatus"))
                                {
                                    // The whole status is replaced with the recorded value rather
                                    // than merged.
                                    customField.AggregateStatus = (ChangeStatus)cfActionDeleteOptionValues.PropertyList["AggregateStatus"];
                                }

                                if (cfActionDeleteOptionValues.PropertyList.ContainsKey("DefaultValue"))
                                {
                                    //Set the Default value.
                                    customField.DefaultValue = (string)cfActionDeleteOptionValues.PropertyList["DefaultValue"];
                                }

                                customField.MarkDirty();
                            }
                        }
                    }

                    // Reverse the workspace change status
                    if (cfActionDeleteOptionValues.WorkspaceContentChanged != null)
                    {
                        // Restores the workspace changed flag captured when the action ran.
                        // Workspace must be set whenever a value was recorded.
                        Workspace.IsContainChanged = (bool)cfActionDeleteOptionValues.WorkspaceContentChanged;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Removes each recorded option by reference, then restores the recorded status.
        /// </summary>
        private object reverseHandleCustomFieldActionAddOptionValues(IReversibleAction baseAction)
        {
            object retVal = null;
            if (baseAction != null)
            {
                CustomFieldActionAddOptionValues cfActionAddOptionValues = baseAction as CustomFieldActionAddOptionValues;
                if (cfActionAddOptionValues != null)
                {
                    if (cfActionAddOptionValues.ActingObject != null)
                    {
                        //Set the value for undo
                        if (cfActionAddOptionValues.ActingObject is CustomField)
                        {
                            if ((cfActionAddOptionValues.PropertyList != null)
                                     && (cfActionAddOptionValues.PropertyList.Count > 0))
                            {
                                CustomField customField = cfActionAddOptionValues.ActingObject as CustomField;
                                // Options that were removed since the import make
                                // RemoveOptionValues return false, and the loop continues.
                                foreach(CFValueMapping eachOption in (List<CFValueMapping>)cfActionAddOptionValues.PropertyList["NewOptionValues"])
                                {
                                    customField.RemoveOptionValues(eachOption);
                                }

                                if (cfActionAddOptionValues.PropertyList.ContainsKey("AggregateStatus"))
                                {
                                    customField.AggregateStatus = (ChangeStatus)cfActionAddOptionValues.PropertyList["AggregateStatus"];
                                }
                                customField.MarkDirty();
                            }
                        }
                    }

                    // Reverse the workspace change status
                    if (cfActionAddOptionValues.WorkspaceContentChanged != null)
                    {
                        Workspace.IsContainChanged = (bool)cfActionAddOptionValues.WorkspaceContentChanged;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Puts back the date mode, default and status recorded before the default value changed.
        /// </summary>
        private object reverseHandleUpdateCustomFieldDefaultValueAction(IReversibleAction baseAction)
        {
            if (baseAction != null)
            {
                UpdateCustomFieldDefaultValueAction customFieldSharedDefaultValueAction = baseAction as UpdateCustomFieldDefaultValueAction;
                if (customFieldSharedDefaultValueAction != null)
                {
                    if (customFieldSharedDefaultValueAction.ActingObject != null)
                    {
                        //Set the value for undo
                        if (customFieldSharedDefaultValueAction.ActingObject is CustomField)
                        {
                            if ((customFieldSharedDefaultValueAction.PropertyList != null)
                                     && (customFieldSharedDefaultValueAction.PropertyList.Count > 0))
                            {
                                CustomField customField = customFieldSharedDefaultValueAction.ActingObject as CustomField;

                                if (customFieldSharedDefaultValueAction.PropertyList.ContainsKey("DefaultValue"))
                                {
                                    // The date mode is read whenever DefaultValue was recorded,
                                    // because the forward handler stores both together.
                                    customField.DefaultValueDateType = (CustomFieldDefaultValueDateType)customFieldSharedDefaultValueAction.PropertyList["DefaultValueDateType"];
                                    customField.DefaultValue = (string)customFieldSharedDefaultValueAction.PropertyList["DefaultValue"];
                                }

                                if (customFieldSharedDefaultValueAction.PropertyList.ContainsKey("AggregateStatus"))
                                {
                                    customField.AggregateStatus = (ChangeStatus)customFieldSharedDefaultValueAction.PropertyList["AggregateStatus"];
                                }
                                customField.MarkDirty();
                            }
                        }
                    }

                    // Reverse the workspace change status
                    if (customFieldSharedDefaultValueAction.WorkspaceContentChanged != null)
                    {
                        Workspace.IsContainChanged = (bool)customFieldSharedDefaultValueAction.WorkspaceContentChanged;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Puts back the date mode and default recorded before a date mode change; the default goes
        /// through the setter and so also overwrites FieldValue.
        /// </summary>
        private object reverseHandleUpdateCustomFieldDefaultValueDateTypeAction(IReversibleAction baseAction)
        {
            if (baseAction != null)
            {
                UpdateCustomFieldDefaultValueDateTypeAction customFieldDefaultValueDateTypeAction = baseAction as UpdateCustomFieldDefaultValueDateTypeAction;
                if (customFieldDefaultValueDateTypeAction != null)
                {
                    if (customFieldDefaultValueDateTypeAction.ActingObject != null)
                    {
                        //Set the value for undo
                        if (customFieldDefaultValueDateTypeAction.ActingObject is CustomField)
                        {
                            if ((customFieldDefaultValueDateTypeAction.PropertyList != null)
                                     && (customFieldDefaultValueDateTypeAction.PropertyList.Count > 0))
                            {
                                CustomField customField = customFieldDefaultValueDateTypeAction.ActingObject as CustomField;

                                if (customFieldDefaultValueDateTypeAction.PropertyList.ContainsKey("DefaultValueDateType"))
                                {
                                    customField.DefaultValueDateType = (CustomFieldDefaultValueDateType)customFieldDefaultValueDateTypeAction.PropertyList["DefaultValueDateType"];
                                    customField.DefaultValue = (string)customFieldDefaultValueDateTypeAction.PropertyList["DefaultValue"];
                                }

                                if (customFieldDefaultValueDateTypeAction.PropertyList.ContainsKey("AggregateStatus"))
                                {
                                    customField.AggregateStatus = (ChangeStatus)customFieldDefaultValueDateTypeAction.PropertyList["AggregateStatus"];
                                }
                                customField.MarkDirty();
                            }
                        }
                    }

                    // Reverse the workspace change status
                    if (customFieldDefaultValueDateTypeAction.WorkspaceContentChanged != null)
                    {
                        Workspace.IsContainChanged = (bool)customFieldDefaultValueDateTypeAction.WorkspaceContentChanged;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Removes the single option that the forward handler created and returns the removal
        /// result as a boxed bool.
        /// </summary>
        private object reverseHandleCustomFieldActionAddOptionValue(IReversibleAction baseAction)
        {
            object retVal = null;
            if (baseAction != null)
            {
                CustomFieldActionAddOptionValue cfActionAddOptionValue = baseAction as CustomFieldActionAddOptionValue;
                if (cfActionAddOptionValue != null)
                {
                    if (cfActionAddOptionValue.ActingObject != null)
                    {
                        //Set the value for undo
                        if (cfActionAddOptionValue.ActingObject is CustomField)
                        {
                            if ((cfActionAddOptionValue.PropertyList != null)
                                     && (cfActionAddOptionValue.PropertyList.Count > 0))
                            {
                                CustomField customField = cfActionAddOptionValue.ActingObject as CustomField;
                                CFValueMapping newOptionValue = (CFValueMapping)cfActionAddOptionValue.PropertyList["NewOptionValue"];
                                // Removal is by reference, so it finds the exact instance that was
                                // added.
                                retVal = customField.RemoveOptionValues(newOptionValue);

                                if (cfActionAddOptionValue.PropertyList.ContainsKey("AggregateStatus"))
                                {
                                    customField.AggregateStatus = (ChangeStatus)cfActionAddOptionValue.PropertyList["AggregateStatus"];
                                }
                                customField.MarkDirty();
                            }
                        }
                    }

                    // Reverse the workspace change status
                    if (cfActionAddOptionValue.WorkspaceContentChanged != null)
                    {
                        Workspace.IsContainChanged = (bool)cfActionAddOptionValue.WorkspaceContentChanged;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Puts back the label and status recorded before the rename.
        /// </summary>
        private object reverseHandleUpdateCustomFieldLabelAction(IReversibleAction baseAction)
        {
            if (baseAction != null)
            {
                UpdateCustomFieldLabelAction customFieldLabelAction = baseAction as UpdateCustomFieldLabelAction;
                if (customFieldLabelAction != null)
                {
                    if (customFieldLabelAction.ActingObject != null)
                    {
                        //Set the value for undo
                        if (customFieldLabelAction.ActingObject is CustomField)
                        {
                            if ((customFieldLabelAction.PropertyList != null)
                                     && (customFieldLabelAction.PropertyList.Count > 0))
                            {
                                CustomField customField = customFieldLabelAction.ActingObject as CustomField;
                                
                                if (customFieldLabelAction.PropertyList.ContainsKey("LabelName"))
                                {
                                    // Assigned through the setter without validation, so the old
                                    // label is restored even if another field now has it.
                                    customField.Label = (string)customFieldLabelAction.PropertyList["LabelName"];
                                }

                                if (customFieldLabelAction.PropertyList.ContainsKey("AggregateStatus"))
                                {
                                    customField.AggregateStatus = (ChangeStatus)customFieldLabelAction.PropertyList["AggregateStatus"];
                                }
                                customField.MarkDirty();
                            }
                        }
                    }

                    // Reverse the workspace change status
                    if (customFieldLabelAction.WorkspaceContentChanged != null)
                    {
                        Workspace.IsContainChanged = (bool)customFieldLabelAction.WorkspaceContentChanged;
                    }
                }
            }
            return null;
        }

        #endregion Reverse Action Handlers

        /// <summary>
        /// The error code of the last failed change, if any.
        /// </summary>
        public string GetErrorCode()
        {
            // Only the value-setting methods write ErrorCode, and they reset it to null after a
            // valid value.
            return ErrorCode;
        }
    }
}
