using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.FileSplit
{
    [Serializable]
    public class TemplateFieldProxy : FileSplitProxy, ITemplateField
    {
        private String name;        
        private FieldType format;
        private Boolean required;
        private String mappedExcelField; 
        private Boolean isValid;
        public TemplateFieldProxy(ObjectId id) : base(id)
        {
        }

        public String Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public String MappedExcelField
        {
            get
            {
                return mappedExcelField;
            }
            set
            {
                mappedExcelField = value;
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
        /// <summary>
        /// Casts the reply to Response, not WSBResponse, so a reply of another type throws
        /// InvalidCastException. The local mappedExcelField keeps its old value after the call.
        /// </summary>
        public Response UpdateMappedExcelField(String mappedExcelField)
        {
            var action = new UpdateMappedExcelFieldAction(Id);
            action.MappedExcelField = mappedExcelField;
            return (Response)send(action);
        }
    }
}
