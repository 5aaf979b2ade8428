/*
 * XML request body for creating a folder. The folderCreateRequest root holds a folderCreate
 * element, which pairs the folder to create with its destination, and a permissions element.
 */
namespace Lanvivio.Communicator.ARC.Response.SerializedRequestObject
{
    using System;
    using Lanvivio.Communicator.ARC.SerializedClass;
    using System.Xml.Serialization;
    using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

    [XmlRoot("folderCreateRequest")]
    public class FolderCreateRequest
    {
        /// <summary>
        /// XmlSerializer leaves out the folderCreate or permissions element when its member is
        /// null, so the permissions element is optional in practice.
        /// </summary>
        [XmlElement("folderCreate")]
        public folderCreate folderCreates;

        [XmlElement("permissions")]
        public FolderNodePermissions FolderNodePermissions { get; set; }
    }

    [Serializable]
    public class folderCreate
    {
        [System.Xml.Serialization.XmlElement("folder")]
        public Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.folder m_folder;

        [System.Xml.Serialization.XmlElement("destination")]
        public Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.destination destination;
    }
}
