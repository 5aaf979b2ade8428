using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.FileSplit
{
    [Serializable]
    public class TemplateFieldValueProxy : FileSplitProxy, ITemplateFieldValue
    {
        private ITemplateField templateField;
        private String fieldValue;
        private String errorCode;
        private Boolean isValid;

        public TemplateFieldValueProxy(ObjectId id) : base(id)
        {
        }

        /// <summary>
        /// Returns only the locally assigned ITemplateField. GetTemplateField is the call that
        /// fetches one remotely, and nothing here keeps the two in step.
        /// </summary>
        public ITemplateField FieldDetails
        {
            get
            {
                return templateField;
            }
            set
            {
                templateField = value;
            }
        }

        public ITemplateField GetTemplateField()
        {
            GetTemplateFieldAction action = new GetTemplateFieldAction(Id);

            return (ITemplateField)send(action);
        }

        public String FieldValue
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

        public Boolean IsValid
        {
            get
            {
                return isValid;
            }
            set
            {
                isValid = value;
            }
        }

        public String ErrorCode
        {
            get
            {
                return errorCode;
            }
            set
            {
                errorCode = value;
            }
        }

        /// <summary>
        /// The reply is cast to Response, and fieldValue is not updated here, so FieldValue keeps
        /// its old value until reassigned.
        /// </summary>
        public Response UpdateFieldValue(String newValue)
        {
            var action = new UpdateTemplateFieldValueAction(Id);
            action.FieldValue = newValue;
            return (Response)send(action);
        }
    }
}
