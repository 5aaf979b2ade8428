/*
 * Describes custom field definitions to send under fieldDefinitionsRequest. The root holds a
 * fieldDefinitionList that repeats fieldDefinition elements. Each definition can carry option
 * values, per-role permissions and a childFieldDefinitionList of further definitions, so dependent
 * fields nest to any depth. Scalars are strings passed through as text, and members left null are
 * omitted, so a request sends only what the caller sets.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// Flags such as readOnly and required, and displayOrder, are strings rather than bool or int,
    /// so nothing is parsed or range-checked here. A null flag drops its element instead of writing
    /// false.
    /// </summary>
    [Serializable]
    public class FieldDefinitionRequest
    {                
        private string id;
        private string fieldId;
        private string dataType;
        private string customFieldType;
        private string permission;
        private string parentFieldId;
        private string parentFieldValue;
        private string displayOrder;
        private string isReadOnly;
        private string workflowEnabled;
        private string isRequired;
        private string isActive;
        private string label;
        private string defaultValue;
        private string methodToPerform;
        private FieldDefinitionOptionValue[] optionValues;
        private FieldDefinitionRequestList childFieldDefinitionList;
        private CustomFieldPermissionsList customFieldPermissions;

        [XmlElement("id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [XmlElement("fieldId")]
        public string FieldId
        {
            get { return fieldId; }
            set { fieldId = value; }
        }
        [XmlElement("dataType")]
        public string DataType
        {
            get { return dataType; }
            set { dataType = value; }
        }
        [XmlElement("customFieldType")]
        public string CustomFieldType
        {
            get { return customFieldType; }
            set { customFieldType = value; }
        }
        [XmlElement("permission")]
        public string Permission
        {
            get { return permission; }
            set { permission = value; }
        }
        [XmlElement("parentFieldId")]
        public string ParentFieldId
        {
            get { return parentFieldId; }
            set { parentFieldId = value; }
        }
        [XmlElement("parentFieldValue")]
        public string ParentFieldValue
        {
            get { return parentFieldValue; }
            set { parentFieldValue = value; }
        }
        [XmlElement("displayOrder")]
        public string DisplayOrder
        {
            get { return displayOrder; }
            set { displayOrder = value; }
        }
        /// <summary>
        /// The element name is readOnly, not isReadOnly, while IsActive below keeps its prefix.
        /// Match these element names when editing, not the property names.
        /// </summary>
        [XmlElement("readOnly")]
        public string IsReadOnly
        {
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }
        [XmlElement("workflowEnabled")]
        public string WorkflowEnabled
        {
            get { return workflowEnabled; }
            set { workflowEnabled = value; }
        }
        /// <summary>
        /// Written as required, without the prefix of the property name.
        /// </summary>
        [XmlElement("required")]
        public string IsRequired
        {
            get { return isRequired; }
            set { isRequired = value; }
        }
        [XmlElement("isActive")]
        public string IsActive
        {
            get { return isActive; }
            set { isActive = value; }
        }
        [XmlElement("label")]
        public string Label
        {
            get { return label; }
            set { label = value; }
        }
        [XmlElement("defaultValue")]
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }
        [XmlElement("methodToPerform")]
        public string MethodToPerform
        {
            get { return methodToPerform; }
            set { methodToPerform = value; }
        }
        /// <summary>
        /// Unlike the list types below, option values get an optionValues wrapper with one
        /// optionValue per item. A null array omits the wrapper, and an empty one writes it empty.
        /// </summary>
        [XmlArray("optionValues")]
        [XmlArrayItem("optionValue")]
        public FieldDefinitionOptionValue[] OptionValues
        {
            get { return optionValues; }
            set { optionValues = value; }
        }
        /// <summary>
        /// Reuses the root's list type, so a child list holds fieldDefinition elements of this same
        /// class. For example, fieldDefinitionList contains a fieldDefinition, whose
        /// childFieldDefinitionList contains another fieldDefinition, nesting one dependent field
        /// under its parent.
        /// </summary>
        [XmlElement("childFieldDefinitionList")]
        public FieldDefinitionRequestList ChildFieldDefinitionList
        {
            get { return childFieldDefinitionList; }
            set { childFieldDefinitionList = value; }
        }
        [XmlElement("customFieldPermissions")]
        public CustomFieldPermissionsList CustomFieldPermissions
        {
            get { return customFieldPermissions; }
            set { customFieldPermissions = value; }
        }
    }

    /// <summary>
    /// One choice of a field. Value maps to the value element through valueField, and each option
    /// carries its own methodToPerform, separate from the definition's.
    /// </summary>
    [Serializable]
    public class FieldDefinitionOptionValue
    {
        private string id;
        private string valueField;
        private string sortOrder;
        private string methodToPerform;

        [XmlElement("id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        [XmlElement("value")]
        public string Value
        {
            get { return valueField; }
            set { valueField = value; }
        }
        [XmlElement("sortOrder")]
        public string SortOrder
        {
            get { return sortOrder; }
            set { sortOrder = value; }
        }
        [XmlElement("methodToPerform")]
        public string MethodToPerform
        {
            get { return methodToPerform; }
            set { methodToPerform = value; }
        }
    }

    /// <summary>
    /// This is the only class here with an XmlRoot, so it is the type to hand to XmlSerializer for
    /// a whole request.
    /// </summary>
    [XmlRoot("fieldDefinitionsRequest")]
    public class CustomFieldDefinitionRequest
    {
        private FieldDefinitionRequestList fieldDefinitionList;

        [XmlElement("fieldDefinitionList")]
        public FieldDefinitionRequestList FieldDefinitionList
        {
            get { return fieldDefinitionList; }
            set { fieldDefinitionList = value; }
        }
    }

    [Serializable]
    public class FieldDefinitionRequestList
    {
        /// <summary>
        /// With XmlElement and no wrapper, each definition becomes a fieldDefinition directly
        /// inside whichever element names the list: fieldDefinitionList at the root, or
        /// childFieldDefinitionList when nested.
        /// </summary>
        [XmlElement("fieldDefinition")]
        public FieldDefinitionRequest[] fields;
    }

    /// <summary>
    /// Pairs a permission type with a workspace role type, both passed as text.
    /// </summary>
    [Serializable]
    public class CustomFieldPermissionRequest
    {
        private string customFieldPermissionType;
        private string workspaceRoleType;

        [XmlElement("customFieldPermissionType")]
        public string CustomFieldPermissionType
        {
            get { return customFieldPermissionType; }
            set { customFieldPermissionType = value; }
        }

        [XmlElement("workspaceRoleType")]
        public string WorkspaceRoleType
        {
            get { return workspaceRoleType; }
            set { workspaceRoleType = value; }
        }
    }

    [Serializable]
    public class CustomFieldPermissionsList
    {
        /// <summary>
        /// Repeats customFieldPermission directly inside customFieldPermissions, one element per
        /// array item.
        /// </summary>
        [XmlElement("customFieldPermission")]
        public CustomFieldPermissionRequest[] fieldPermissions;
    }
}
