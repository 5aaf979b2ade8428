/*
 * XML request body that sets the order of items in folders. Each folder element carries its id and
 * a list of item elements, each with an order value and an entityId.
 */
namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using Lanvivio.Communicator.ARC.SerializedClass;

    [XmlRoot("sortOrderCreateRequest")]
    public class SortOrderCreateRequest
    {
        [XmlElement("folder")]
        public SortFolder[] SortFolders;

    }

    [Serializable]
    public class SortFolder
    {
        private string folderId;
        [XmlElement("id")]
        public string FolderId
        {
            get { return folderId; }
            set { folderId = value;}
        }

        /// <summary>
        /// The array has no wrapper element, so each item is written directly under folder, and a
        /// null array writes nothing.
        /// </summary>
        [XmlElement("item")]
        public Item[] Items;

    }
    [Serializable]
    public class Item
    {
        private string orderNumber;


        [XmlElement("order")]
        public string OrderNumber
        {
            get { return orderNumber; }
            set { orderNumber = value; }
        }

        /// <summary>
        /// m_entityId starts as a new instance, so an entityId element is written even when the
        /// caller never sets one.
        /// </summary>
        private Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId m_entityId = new Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
        [XmlElement("entityId")]
        public Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId EntityId
        {
            get { return m_entityId; }
            set { m_entityId= value; }
        }
	}
}
