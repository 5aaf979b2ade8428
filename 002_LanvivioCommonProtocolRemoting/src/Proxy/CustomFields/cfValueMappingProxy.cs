using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.CustomFields
{
    /// <summary>
    /// Serializable, so the stored field values travel with the proxy whenever it is serialized.
    /// </summary>
    [Serializable]
    public class CFValueMappingProxy : AbstractProxy, ICFValueMapping
    {
        private String cfValue;
        private String mappedCFId;
        private Boolean isReadOnly;
        private Int32 displayOrder;
        private Boolean isDefault;

        public CFValueMappingProxy(ObjectId id)
            : base(id)
        { }

        public String CFValue
        {
            get
            {
                return cfValue;
            }
            set
            {
                cfValue = value;
            }
        }

        public String MappedCFId
        {
            get
            {
                return mappedCFId;
            }
            set
            {
                mappedCFId = value;
            }
        }
        public WSBResponse Delete()
        {
            var action = new CFValueMappingActionDelete(Id);

            return (WSBResponse)send(action);
        }
        public WSBResponse UpdateOptionValue(String optionValue)
        {
            var action = new CFValueMappingActionUpdateOptionValue(Id);
            action.OptionValue = optionValue;

            return (WSBResponse)send(action);
        }
        /// <summary>
        /// Only the remote object receives the new order. The local displayOrder field keeps its
        /// old value until something assigns DisplayOrder; the same holds for UpdateOptionValue and
        /// CFValue.
        /// </summary>
        public WSBResponse UpdateDisplayOrder(Int32 displayOrder)
        {
            var action = new CFValueMappingActionUpdateDisplayOrder(Id);
            action.DisplayOrder = displayOrder;

            return (WSBResponse)send(action);
        }
        public Boolean IsReadOnly
        {
            get { return this.isReadOnly; }
            set
            {
                this.isReadOnly = value;
            }
        }
        public Int32 DisplayOrder
        {
            get { return this.displayOrder; }
            set
            {
                this.displayOrder = value;
            }
        }
        public Boolean IsDefault
        {
            get { return this.isDefault; }
            set
            {
                this.isDefault = value;
            }
        }
    }
}
