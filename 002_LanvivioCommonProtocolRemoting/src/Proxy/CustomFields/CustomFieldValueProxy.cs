/*
 * Represents a single custom field value. FieldValue is held locally, while CustomField and
 * UpdateFieldValue each build an action from the inherited Id and pass it to send.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.CustomFields
{
   [Serializable]
    public class CustomFieldValueProxy : AbstractProxy, ICustomFieldValue
    {
        public CustomFieldValueProxy(ObjectId id)
            : base(id) { }

        public ICustomField CustomField
        {
            get {
                // Uses as rather than a cast, so a result that is not an ICustomField yields null
                // instead of throwing.
                CustomFieldValueGetCustomField action = new CustomFieldValueGetCustomField(this.Id);
                return send(action) as ICustomField; 
            }
        }

        private String fieldValue;
        public String FieldValue
        {
            get { return fieldValue; }
            set { fieldValue = value; }
        }

        private string errorCode;
        public String ErrorCode
        {
            get { return errorCode; }
        }

        /// <summary>
        /// Sends newValue but leaves the local FieldValue untouched, and returns send's result cast
        /// to WSBResponse.
        /// </summary>
        public WSBResponse UpdateFieldValue(String newValue)
        {
            UpdateFieldValueAction action = new UpdateFieldValueAction(this.Id);
            action.FieldValue = newValue;
            return (WSBResponse)send(action);
        }
    }
}
