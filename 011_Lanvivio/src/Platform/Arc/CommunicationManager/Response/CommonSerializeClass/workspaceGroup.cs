/*
 * Carries one workspace group as read from or written to XML by XmlSerializer. It holds simple
 * string and numeric fields, audit objects for who created and last modified the group and when,
 * and a CustomFields block from the serialized-response namespace. The constructor seeds id and
 * several strings, and the serializer then overwrites only the elements present in the XML.
 * Modification times arrive as lastModifiedOn objects holding millisecond text rather than
 * DateTime, so callers convert them when needed.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    /// <summary>
    /// [Serializable] matters only to runtime serialization; XmlSerializer relies on the public
    /// parameterless constructor and the public read-write properties below.
    /// </summary>
    [Serializable]
    public class workspaceGroup
    {
        /// <summary>
        /// holds id 
        /// </summary>
        private long id;

        /// <summary>
        /// holds version attribute and its values for workspaceGroup tag.
        /// </summary>
        private string version;

        /// <summary>
        /// holds groupName 
        /// </summary>
        private string groupName;

        /// <summary>
        /// holds customerId attribute 
        /// </summary>
        private string customerId;

        /// <summary>
        /// holds groupType attribute 
        /// </summary>
        private string groupType;

        /// <summary>
        /// holds ftsEnabled attribute 
        /// </summary>
        private string ftsEnabled;

        /// <summary>
        /// holds defaultFolderPath attribute 
        /// </summary>
        private string defaultFolderPath;

        /// <summary>
        /// holds note attribute 
        /// </summary>
        private string note;

        /// <summary>
        /// holds the createdBy object
        /// </summary>
        private createdBy m_createdBy;

        /// <summary>
        /// holds the createdOn  object
        /// </summary>
        private createdOn m_createdOn;

        /// <summary>
        /// holds the lastModifiedBy  object
        /// </summary>
        private lastModifiedBy m_lastModifiedBy;

        /// <summary>
        /// holds the lastModifiedOn object 
        /// </summary>
        private lastModifiedOn m_lastModifiedOn;

        /// <summary>
        /// The type comes from the SerializedResponseObject namespace imported above, and the field
        /// stays null when the element is absent.
        /// </summary>
        private CustomFields customFields;

        /// <summary>
        /// lastModifiedOn keeps the milliseconds as text, and its GetAsDateTime and GetDateTime
        /// convert it. For example, 1000 becomes one second past the Unix epoch in local time, and
        /// text that is not a number gives null or an empty string.
        /// </summary>
        [XmlElement("lastModifiedOn")]
        public lastModifiedOn LastModifiedOn
        {
            get
            {
                return m_lastModifiedOn;
            }
            set
            {
                m_lastModifiedOn = value;
            }
        }
        /// <summary>
        /// lastModifiedBy's constructor sets both names to empty strings, so a present but
        /// childless element yields empty names rather than null.
        /// </summary>
        [XmlElement("lastModifiedBy")]
        public lastModifiedBy LastModifiedBy
        {
            get
            {
                return m_lastModifiedBy;
            }
            set
            {
                m_lastModifiedBy = value;
            }
        }
        [XmlElement("createdOn")]
        public createdOn CreatedOn
        {
            get
            {
                return m_createdOn;
            }
            set
            {
                m_createdOn = value;
            }
        }
        [XmlElement("createdBy")]
        public createdBy CreatedBy
        {
            get
            {
                return m_createdBy;
            }
            set
            {
                m_createdBy = value;
            }
        }

        /// <summary>
        /// A constructor for this class
        /// </summary>
        public workspaceGroup()
        {
            // 00 is just 0. Because these strings are seeded with empty text, groupName,
            // groupType, ftsEnabled and version read as empty rather than null when their elements
            // are missing. customerId, defaultFolderPath and note get no seed and stay null.
            id = 00;
            version = "";
            groupName = "";
            groupType = "";
            ftsEnabled = "";
        }
        /// <summary>
        /// An id element whose text is not a valid long makes XmlSerializer fail to deserialize the
        /// whole document.
        /// </summary>
        [XmlElement("id")]
        public long Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        [XmlElement("version")]
        public string Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }
        [XmlElement("groupName")]
        public string GroupName
        {
            get
            {
                return groupName;
            }
            set
            {
                groupName = value;
            }
        }
        [XmlElement("customerId")]
        public string CustomerId
        {
            get
            {
                return customerId;
            }
            set
            {
                customerId = value;
            }
        }
        [XmlElement("groupType")]
        public string GroupType
        {
            get
            {
                return groupType;
            }
            set
            {
                groupType = value;
            }
        }
        /// <summary>
        /// Kept as raw text, with no conversion to bool done here.
        /// </summary>
        [XmlElement("ftsEnabled")]
        public string FtsEnabled
        {
            get
            {
                return ftsEnabled;
            }
            set
            {
                ftsEnabled = value;
            }
        }
        [XmlElement("defaultFolderPath")]
        public string DefaultFolderPath
        {
            get
            {
                return defaultFolderPath;
            }
            set
            {
                defaultFolderPath = value;
            }
        }
        [XmlElement("note")]
        public string Note
        {
            get
            {
                return note;
            }
            set
            {
                note = value;
            }
        }


        [XmlElement("customFields")]
        public CustomFields CustomFields
        {
            get
            {
                return customFields;
            }
            set
            {
                customFields = value;
            }
        }


    }

}
