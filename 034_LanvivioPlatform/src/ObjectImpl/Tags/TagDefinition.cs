using System;
using System.Runtime.Serialization;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.Tags;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Protocol.Remoting.Proxy.Tags;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.ObjectImpl.Tags
{
    /// <summary>
    /// A tag definition within a collection; status is a set of ChangeStatus flags combined with
    /// bitwise operations.
    /// </summary>
    [Serializable]
    public class TagDefinition: AbstractBusinessObject, ISerializable, ITag
    {
        /// <summary>
        /// private string which stores the CollectionId of TagDefinition.
        /// </summary>
        private string collectionId;
        /// <summary>
        /// private string which stores the TagId of TagDefinition.
        /// </summary>
        private string tagId;
        /// <summary>
        /// private string which stores the Name of TagDefinition.
        /// </summary>
        private string name;
        /// <summary>
        /// private bool which stores the IsLeaf of TagDefinition.
        /// </summary>
        private bool isLeaf;

        private ChangeStatus aggregateStatus;

        /// <summary>
        /// public property to Get/Set CollectionId of TagDefinition.
        /// </summary>
        public string CollectionId { get { return collectionId; } set { collectionId = value; } }
        /// <summary>
        /// public property to Get/Set TagId of TagDefinition.
        /// </summary>
        public string TagId { get { return tagId; } set { tagId = value; } }
        /// <summary>
        /// public property to Get/Set Name of TagDefinition.
        /// </summary>
        public string Name { get { return name; } set { name = value; } }
        /// <summary>
        /// public property to Get/Set IsLeaf of TagDefinition.
        /// </summary>
        public bool IsLeaf { get { return isLeaf; } set { isLeaf = value; } }

        /// <summary>
        /// protected method which is used to create the TagProxy.
        /// </summary>
        /// <returns>TagProxy is returned.</returns>
        protected override AbstractProxy createProxy()
        {
            // The proxy receives the same four fields that clone and GetObjectData copy; the
            // status flags are not included.
            return new TagProxy(Id) { CollectionId = collectionId, Name = Name, TagId = TagId, IsLeaf = IsLeaf };
        }

        /// <summary>
        /// Clones the TagDefinition object
        /// </summary>
        /// <returns></returns>
        public override AbstractBusinessObject clone()
        {
            // The dl flag stays set while the copy is built and is cleared before it is returned.
            dl = true;

            // The copy receives a new object with the default Id and no status flags; only the
            // four data fields carry over.
            TagDefinition tagDefinition = new TagDefinition();
            tagDefinition.CollectionId = collectionId;
            tagDefinition.Name = this.Name;
            tagDefinition.TagId = this.TagId;
            tagDefinition.IsLeaf = this.IsLeaf;
            dl = false;
            return tagDefinition;
        }

        /// <summary>
        /// This method is used to  get the name of TagDefinition.
        /// </summary>
        /// <returns>The name of TagDefinition.</returns>
        public override string getDisplayName() { return name; }
        /// <summary>
        /// This method is used to get the display status of TagDefinition.
        /// </summary>
        /// <returns>The display status of TagDefinition.</returns>
        public override System.ValueType DisplayStatus
        {
            // Reading DisplayStatus always throws; use AggregateStatus for a tag's state.
            get { throw new NotImplementedException(); }
        }

        public override System.ValueType AggregateStatus
        {
            get
            {
                return aggregateStatus;
            }
            set
            {
                // The value must be a boxed ChangeStatus, or the cast throws InvalidCastException.
                aggregateStatus = (ChangeStatus)value;
            }
        }

        public override void setStatus(System.ValueType status)
        {
            // The guard makes repeated calls harmless; the OR only adds the bits that are missing.
            if (!hasStatus(status))
            {
                aggregateStatus |= (ChangeStatus)status;
            }
        }
        public override void removeStatus(System.ValueType status)
        {
            // XOR clears bits only because hasStatus has confirmed they are all set; without the
            // check it would switch unset bits on. For a multi-bit value only partly set, nothing
            // changes.
            if (hasStatus(status))
            {
                aggregateStatus ^= (ChangeStatus)status;
            }
        }

        public override bool hasStatus(System.ValueType status)
        {
            // True only if every bit in status is set. A zero value always returns true.
            if ((this.aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status)
            {
                return true;
            }
            return false;
        }
        #region ISerializable Members
        /// <summary>
        /// This method which is used to persist the TagDefinition object.
        /// </summary>
        /// <param name="info">An instance of SerializationInfo.</param>
        /// <param name="context">An instance of StreamingContext.</param>
        /// <exception cref="SaveRetrievePersistedDataException"></exception>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only the data fields are written; the Id and status flags are not serialized.
            try
            {
                info.AddValue("CollectionId", CollectionId);
                info.AddValue("TagId", TagId);
                info.AddValue("Name", Name);
                info.AddValue("IsLeaf", IsLeaf);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving tags", ex);
            }
        }
        #endregion
    }

}
