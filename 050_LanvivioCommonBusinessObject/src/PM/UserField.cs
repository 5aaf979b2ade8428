/*
 * Holds a named, typed string value with custom serialization. GetObjectData writes FieldName,
 * FieldValue and FieldType under fixed keys, and the deserialization constructor reads those same
 * keys back through PersistenceUtility. In both directions any failure goes to
 * ILCException.HandleException and is then rethrown wrapped in SaveRetrievePersistedDataException.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;


namespace Lanvivio.Common.BusinessObject.PM
{
    [Serializable]
    public class UserField : ISerializable
    {
        private string _fieldName;
        private string _fieldValue;
        private UserFieldTypes _fieldType;

        /// <summary>
        /// Stores the arguments as given, without validation, so an instance built here with an
        /// empty name can be serialized but will not deserialize.
        /// </summary>
        public UserField(string fieldName, UserFieldTypes fieldType, string fieldValue)
        {
            _fieldName = fieldName;
            _fieldType = fieldType;
            _fieldValue = fieldValue;
        }

        public string FieldName
        {
            get
            {
                return _fieldName;
            }
            set
            {
                _fieldName = value;
            }
        }

        public string FieldValue
        {
            get
            {
                return _fieldValue;
            }
            set
            {
                _fieldValue = value;
            }
        }

        public UserFieldTypes FieldType
        {
            get
            {
                return _fieldType;
            }
            set
            {
                _fieldType = value;
            }
        }

        /// <summary>
        /// The key strings written here must stay identical to those read in the deserialization
        /// constructor, or a round trip loses the values.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("FieldName", FieldName);
                info.AddValue("FieldValue", FieldValue);
                info.AddValue("FieldType", FieldType);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving UserField", ex);
            }
        }

        public UserField() : base () { }

        /// <summary>
        /// FieldType is read with GetObjectPropertyValue and cast to UserFieldTypes, while the two
        /// strings use GetStringPropertyValue.
        /// </summary>
        public UserField(SerializationInfo info, StreamingContext context)
        {
            try
            {
                FieldName = (string)PersistenceUtility.GetStringPropertyValue(info, "FieldName");
                FieldValue = (string)PersistenceUtility.GetStringPropertyValue(info, "FieldValue");
                FieldType = (UserFieldTypes)PersistenceUtility.GetObjectPropertyValue(info, "FieldType", typeof(UserFieldTypes));


                // This throw happens inside the try, so the catch below catches it, passes it to
                // HandleException and rethrows it wrapped as the inner exception.
                if (string.IsNullOrEmpty(FieldName))
                {
                    throw new SaveRetrievePersistedDataException("Error retrieving UserField");
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving UserField", ex);
            }
        }
    }
}
