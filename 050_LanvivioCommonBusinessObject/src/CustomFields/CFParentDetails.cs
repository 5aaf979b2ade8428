using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.BusinessObject.CustomFields
{
    /// <summary>
    /// Holds the id and new value of a parent custom field, used to find dependent child values.
    /// </summary>
    [Serializable()]
    public class CFParentDetails : ISerializable
    {
        private string parentFieldValue;
        /// <summary>
        /// FieldValue will be the parent field value having changed on UI
        /// </summary>
        /// <value>parentFieldValue value.</value>
        public string ParentFieldValue
        {
            get
            {
                return parentFieldValue;
            }
            set
            {
                parentFieldValue = value;
            }
        }
        private long parentFieldId;
        /// <summary>
        /// Gets or sets the parent field id.
        /// </summary>
        /// <value>ParentFieldId value.</value>
        public long ParentFieldId
        {
            get
            {
                return parentFieldId;
            }
            set
            {
                parentFieldId = value;
            }
        }
        #region ISerializable Members
        /// <summary>
        /// serializable method implemeting Iserializable interface
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("ParentFieldValue", ParentFieldValue);
                info.AddValue("ParentFieldId", ParentFieldId);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving CFParentDetails", ex);
            }
        }
        #endregion

        /// <summary>
        /// Default .ctor
        /// </summary>
        public CFParentDetails() { }

        /// <summary>
        /// Paramterized ctor used for deserialization
        /// </summary>
        public CFParentDetails(SerializationInfo info, StreamingContext context)
        {
            // GetString and GetInt64 throw when a key is missing, so both values must be present
            // in the stored data for the read to succeed.
            try
            {
                //Get properties from serialized information
                ParentFieldValue = info.GetString("ParentFieldValue");
                ParentFieldId = info.GetInt64("ParentFieldId");
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving CFParentDetails", ex);
            }
        }
    }
}
