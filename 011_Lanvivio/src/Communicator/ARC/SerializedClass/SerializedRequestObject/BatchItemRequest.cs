/*
 * Describes the XML body of a batchItemRequest: the root holds one contentIdList element, and
 * every entityId in ContentId.EntityId is written directly inside it as a repeated sibling
 * element.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// Class that represents structure serialized BatchItemRequest.
    /// </summary>
    [Serializable]
    [XmlRoot("batchItemRequest")]
    public class BatchItemRequest
    {
        private ContentId _contentId;
        /// <summary>
        /// This property specifies contentIdList of type ContentId. 
        /// </summary>
        [XmlElement("contentIdList")]
        public ContentId ContentId
        {
            get
            {
                return this._contentId;
            }
            set
            {
                this._contentId = value;
            }
        }
    }

    /// <summary>
    /// When ContentId is null the contentIdList element is left out; when only EntityId is null an
    /// empty contentIdList is written.
    /// </summary>
    [Serializable]
    public class ContentId
    {
        [XmlElement("entityId")]
        public entityId[] EntityId { set; get; }
    }
}
