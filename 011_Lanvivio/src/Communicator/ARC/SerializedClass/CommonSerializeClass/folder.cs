/*
 * Maps one folder element of an XML payload onto a class for XmlSerializer. Scalar values, flags
 * included, stay strings exactly as sent, while creation and modification details, the actions
 * list and custom fields become nested objects. Most properties read and write a private field;
 * three are auto-properties.
 */
using System;

using System.Xml.Serialization;
using System.Web;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass
{
    [Serializable]
    public class folder
    {
        /// <summary>
        /// XmlSerializer maps only public read/write properties, so the private fields below never
        /// appear in the XML on their own; each value is written once under the element named here.
        /// </summary>
        [XmlElement("id")]
        public string Id { get { return id; } set { id = value; } }
        [XmlElement("name")]
        public string Name { get { return name; } set { name = value; } }
        [XmlElement("indexNumber")]
        public string IndexNumber { get { return indexNumber; } set { indexNumber = value; } }
        [XmlElement("orderNumber")]
        public string OrderNumber { get { return orderNumber; } set { orderNumber = value; } }
        /// <summary>
        /// Kept as text, so a caller must compare or parse the value itself, e.g. "true"; a null
        /// string is left out of serialized output.
        /// </summary>
        [XmlElement("hasChildFolders")]
        public string HasChildFolders { get { return hasChildFolders; } set { hasChildFolders = value; } }
        [XmlElement("indexingDisabled")]
        public string IndexingDisabled { get { return indexingDisabled; } set { indexingDisabled = value; } }
        [XmlElement("parentId")]
        public string ParentID { get { return parentID; } set { parentID = value; } }
        [XmlElement("createdOn")]
        public createdOn CreatedOn { get { return m_createdOn; } set { m_createdOn = value; } }
        [XmlElement("createdBy")]
        public createdBy CreatedBy { get { return m_createdBy; } set { m_createdBy = value; } }
        [XmlElement("lastModifiedOn")]
        public lastModifiedOn LastModifiedOn { get { return m_lastModifiedOn; } set { m_lastModifiedOn = value; } }
        [XmlElement("lastModifiedBy")]
        public lastModifiedBy LastModifiedBy { get { return m_lastModifiedBy; } set { m_lastModifiedBy = value; } }
        /// <summary>
        /// Serializes as an actions element holding one a element per entry; a null array leaves
        /// out the wrapper element, while an empty array writes it with no children.
        /// </summary>
        [XmlArray("actions")]
        [XmlArrayItem("a")]
        public string[] Action { get { return m_Action; } set { m_Action = value; } }
        [XmlElement("isFavorite")]
        public string IsFavorite { get { return isFavorite; } set { isFavorite = value; } }
        [XmlElement("version")]
        public string Version { get { return version; } set { version = value; } }
        [XmlElement("note")]
        public string Note { get { return note; } set { note = value; } }
        [XmlElement("createAllowed")]
        public string CreateAllowed { get { return createAllowed; } set { createAllowed = value; } }
        [XmlElement("folderCreateAllowed")]
        public string FolderCreateAllowed { get; set; }
        [XmlElement("folderCFUpdateAllowed")]
        public string FolderCFUpdateAllowed { get; set; }

        /// <summary>
        /// Named with its full namespace path, so the imported namespaces play no part in resolving
        /// this type.
        /// </summary>
        [XmlElement("customFields")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields CustomFields { get; set; }
        /// <summary>
        /// Backing fields that hold state only through the properties above and carry no XML
        /// attributes.
        /// </summary>
        private string id;
        private string name;
        private string indexNumber;
        private string orderNumber;
        private string hasChildFolders;
        private string indexingDisabled;
        private string parentID;
        private createdOn m_createdOn;
        private createdBy m_createdBy;
        private lastModifiedOn m_lastModifiedOn;
        private lastModifiedBy m_lastModifiedBy;
        private string[] m_Action;
        private string isFavorite;
        private string version;
        private string note;
        private string createAllowed;
    }
}
