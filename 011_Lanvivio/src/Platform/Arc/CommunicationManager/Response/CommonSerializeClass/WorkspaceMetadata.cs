using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    /// <summary>
    /// Id is a long here, though the workspace type keeps its id as a string.
    /// </summary>
    [Serializable]
    public class WorkspaceMetadata
    {
        /// <summary>
        /// A missing id element reads as 0, and non-numeric text makes reading fail.
        /// </summary>
        private long id;
        private string workspaceName;
        private string phase;
        private string type;
        /// <summary>
        /// Version is text here, while the search detail type reads its version as an int.
        /// </summary>
        private string version;
        private string description;
        private string host;
        private string organizationName;
        private string parentTemplateId;
        /// <summary>
        /// The date and user members are nested objects that stay null if their elements are
        /// absent.
        /// </summary>
        private createdBy m_createdBy;
        private createdOn m_createdOn;
        private lastModifiedBy m_lastModifiedBy;
        private lastModifiedOn m_lastModifiedOn;
        private string securityLevel;

        /// <summary>
        /// Gets or sets Id
        /// </summary>
        [XmlElement("id")]
        public long Id
        {
            get { return id; }
            set { id = value;}
        }

        /// <summary>
        /// Gets or sets WorkspaceName
        /// </summary>
        [XmlElement("workspaceName")]
        public string WorkspaceName
        {
            get { return workspaceName; }
            set { workspaceName = value;}
        }

        /// <summary>
        /// Gets or sets Phase
        /// </summary>
        [XmlElement("phase")]
        public string Phase
        {
            get { return phase; }
            set { phase = value;}
        }

        /// <summary>
        /// Gets or sets Type
        /// </summary>
        [XmlElement("type")]
        public string Type
        {
            get { return type; }
            set { type = value;}
        }

        /// <summary>
        /// Gets or sets Version
        /// </summary>
        [XmlElement("version")]
        public string Version
        {
            get { return version; }
            set { version = value;}
        }

        /// <summary>
        /// Gets or sets Description
        /// </summary>
        [XmlElement("description")]
        public string Description
        {
            get { return description; }
            set { description = value;}
        }

        /// <summary>
        /// Gets or sets Host
        /// </summary>
        [XmlElement("host")]
        public string Host
        {
            get { return host; }
            set { host = value;}
        }

        /// <summary>
        /// Gets or sets OrganizationName
        /// </summary>
        [XmlElement("organizationName")]
        public string OrganizationName
        {
            get { return organizationName; }
            set { organizationName = value;}
        }

        /// <summary>
        /// Gets or sets ParentTemplateId
        /// </summary>
        [XmlElement("parentTemplateId")]
        public string ParentTemplateId
        {
            get { return parentTemplateId; }
            set { parentTemplateId = value;}
        }

        /// <summary>
        /// Gets or sets LastModifiedOn
        /// </summary>
        [XmlElement("lastModifiedOn")]
        public lastModifiedOn LastModifiedOn
        {
            // Reads the lastModifiedOn element; the workspace type reads lastModifiedDate instead.
            get { return m_lastModifiedOn; }
            set { m_lastModifiedOn = value; }
        }

        /// <summary>
        /// Gets or sets LastModifiedBy
        /// </summary>
        [XmlElement("lastModifiedBy")]
        public lastModifiedBy LastModifiedBy
        {
            get { return m_lastModifiedBy; }
            set { m_lastModifiedBy = value; }
        }

        /// <summary>
        /// Gets or sets CreatedOn
        /// </summary>
        [XmlElement("createdOn")]
        public createdOn CreatedOn
        {
            get { return m_createdOn; }
            set { m_createdOn = value; }
        }

        /// <summary>
        /// Gets or sets CreatedBy
        /// </summary>
        [XmlElement("createdBy")]
        public createdBy CreatedBy
        {
            get { return m_createdBy; }
            set { m_createdBy = value; }
        }

        /// <summary>
        /// Gets or sets SecurityLevel
        /// </summary>
        [XmlElement("securityLevel")]
        public string SecurityLevel
        {
            get { return securityLevel; }
            set { securityLevel = value; }
        }
        /// <summary>
        /// Uses the CustomFields type from the response-object namespace, written out in full.
        /// </summary>
        private Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields customFields;

        /// <summary>
        /// Gets or sets CustomFields
        /// </summary>
        [XmlElement("customFields")]
        public Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields CustomFields
        {
            get
            {
                return this.customFields;
            }
            set
            {
                this.customFields = value;
            }
        }
    }
}
