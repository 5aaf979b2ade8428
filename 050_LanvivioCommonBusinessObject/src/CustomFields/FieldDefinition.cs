using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.BusinessObject.CustomFields
{
    /// <summary>
    /// Class to define a Custom Field Metadata
    /// </summary>
    [Serializable()]
    public class FieldDefinition : ISerializable
    {        
        private string id;
        private string fieldId;
        private string sourceFieldId;
        private string label;
        private DataTypes dataType;
        private bool isRequired;
        private bool isReadOnly;
        private bool isUserSelected;
        private bool isActive;
        private int displayOrder;
        private string defaultValue;
        private string errorCode;
        private CustomFieldType fieldType;

        #region Public Properties
        public string Id
        {
            get { return id; }
            set { id = value; }
        }


        /// <summary>
        /// Used together with Id as the required identity; the deserializing constructor rejects an
        /// object where either is empty.
        /// </summary>
        public string FieldId
        {   
            // Dev Note: FieldID value-from-Db is a unique key compiled by the combination of the Field info 
          
            get { return fieldId; }
            set { fieldId = value; }
        }

        public string SourceFieldId
        {
            // Dev Note: Source is the value from outside of the Workspace ADS.
            get { return sourceFieldId; }
            set { sourceFieldId = value; }
        }

        public string Label
        {
            // Dev Note: Label is the field display name for the Field.
            get { return label; }
            set { label = value; }
        }

        public DataTypes DataType
        {   
            // Dev Note: Data type of the field ( STRING | NUMERIC | DATE )
            get { return dataType; }
            set { dataType = value; }
        }

        public bool IsRequired
        {   
            // Dev Note: If this field value that is REQUIRED on the ADS form to be entered
            get { return isRequired; }
            set { isRequired = value; }
        }

        public bool IsReadOnly
        {
            // Dev Note: If this field value that is to be seen on the ADS form and cannot be edited
            get { return isReadOnly; }
            set { isReadOnly = value; }
        }

        public bool IsUserSelected
        {
            //Dev Note: If this field is a CF ONLY field(which is a custom field created by the user) 
            //on either the Document or Folder Adapter Config mappings
            get { return isUserSelected; }
            set { isUserSelected = value; }
        }

        public bool IsActive
        {
            // Property to let us know if this is an Inactive field (ie. no longer needed)
            get { return isActive; }
            set { isActive = value; }
        }
        /// <summary>
        /// Neither DisplayOrder nor SourceFieldId adds a rule beyond holding the value set by the
        /// caller.
        /// </summary>
        public int DisplayOrder
        {
            get { return displayOrder; }
            set { displayOrder = value; }
        }
        /// <summary>
        /// DisplayOrder and DefaultValue are written out, but ErrorCode is not, so it is always
        /// null after deserialization.
        /// </summary>
        public string DefaultValue
        {
            get { return defaultValue; }
            set { defaultValue = value; }
        }
        /// <summary>
        /// User to refer the Error codes, so that Respective Warning or Error message can be displayed 
        /// to User, if the data violates the validations that are defined on the metadata.
        /// </summary>
        public string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        /// <summary>
        /// Type will be Common, DOCUMENT or FOLDER
        /// </summary>
        public CustomFieldType FieldType
        {
            get { return fieldType; }
            set { fieldType = value; }
        }
        #endregion

        #region ISerializable Members
        /// <summary>
        /// serializable method implemeting Iserializable interface
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The write order does not matter, as values are read back by key name.
            try
            {
                //Dev Note: Add properties as serialized properties
                info.AddValue("DataType", DataType);
                info.AddValue("DefaultValue", DefaultValue);
                info.AddValue("DisplayOrder", DisplayOrder);
                info.AddValue("FieldId", FieldId);
                info.AddValue("FieldType", FieldType);               
                info.AddValue("Id", Id);                
                info.AddValue("SourceFieldId", SourceFieldId);
                info.AddValue("IsActive", IsActive);
                info.AddValue("IsReadOnly", IsReadOnly);
                info.AddValue("IsRequired", IsRequired);
                info.AddValue("IsUserSelected", IsUserSelected);
                info.AddValue("Label", Label);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving FieldDefination", ex);
            }
        }
        #endregion

        /// <summary>
        /// Default .ctor
        /// </summary>
        public FieldDefinition() { }

        /// <summary>
        /// Paramterized ctor used for deserialization
        /// </summary>
        public FieldDefinition(SerializationInfo info, StreamingContext context)
        {
            try
            {
                //Dev Note: Get properties from serialized information, we read the field metadata as serialized values in the serialized properties
                DataType = (DataTypes)PersistenceUtility.GetEnumPropertyValue(info, "DataType", typeof(DataTypes), DataTypes.STRING);
                DefaultValue = PersistenceUtility.GetStringPropertyValue(info, "DefaultValue");
                DisplayOrder = PersistenceUtility.GetIntPropertyValue(info, "DisplayOrder");
                FieldId = PersistenceUtility.GetStringPropertyValue(info, "FieldId");
                FieldType = (CustomFieldType)PersistenceUtility.GetEnumPropertyValue(info, "FieldType", typeof(CustomFieldType), CustomFieldType.Document);
                Id = PersistenceUtility.GetStringPropertyValue(info, "Id");
                SourceFieldId = PersistenceUtility.GetStringPropertyValue(info, "SourceFieldId");
                // The four flags default to false when absent, so older data reads back as
                // inactive, editable and optional.
                IsActive = PersistenceUtility.SetSerializedBoolValue(info, "IsActive", false);
                IsReadOnly = PersistenceUtility.SetSerializedBoolValue(info, "IsReadOnly", false);
                IsRequired = PersistenceUtility.SetSerializedBoolValue(info, "IsRequired", false);
                IsUserSelected = PersistenceUtility.SetSerializedBoolValue(info, "IsUserSelected", false);
                Label = PersistenceUtility.GetStringPropertyValue(info, "Label");

                //Dev Note: Id and FieldId must be present, otherwise we cannot proceed
                if (string.IsNullOrEmpty(Id) || string.IsNullOrEmpty(FieldId))
                {
                    //error message      
                    Exception ex = new SaveRetrievePersistedDataException("Error retrieving FieldDefination");                    
                    throw ex;
                }
                
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving FieldDefination", ex);
            }
        }
    }
}
