/*
 * Builds collectionsRequest, which repeats a collection element for each array item directly under
 * the root. Each collection is an id and a status string, written as id and status elements.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [Serializable]
    public class Collection
    {
        private string collectionId;

        private string collectionStatus;

        public Collection(string id, string status)
        {
            this.collectionId = id;
            this.collectionStatus = status;
        }
        /// <summary>
        /// Declaring the two-argument constructor removes the implicit parameterless one.
        /// XmlSerializer needs a parameterless constructor to create Collection instances when it
        /// reads XML.
        /// </summary>
        public Collection()
        {

        }

        [XmlElement("id")]
        public string CollectionId
        {
            get { return collectionId; }
            set { collectionId = value; }
        }

        [XmlElement("status")]
        public string CollectionStatus
        {
            get { return collectionStatus; }
            set { collectionStatus = value; }
        }
    }

    [XmlRoot("collectionsRequest")]
    public class CollectionsRequest
    {
        private Collection[] collections;

        [XmlElement("collection")]
        public Collection[] Collections
        {
            get { return collections; }
            set { collections = value; }
        }
    }
}
