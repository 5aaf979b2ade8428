using System;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;


namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    /// <summary>
    /// Dates arrive as nested objects holding milliseconds since 1970, not as XML date values.
    /// </summary>
    [Serializable]
    public class WorkSpace
    {
        #region Declaration
        /// <summary>
        /// No field has an initial value, so absent elements leave their properties null.
        /// </summary>
        private string id;
        private string name;
        private string host;
        /// <summary>
        /// The enabled flags are held as text, so callers compare the exact strings the service
        /// sends.
        /// </summary>
        private string drmEnabled;
        private string arcEnabled;
        private string effectiveDateEnabled;
        private string phase;
        private createdBy m_createdBy;
        private createdOn m_createdDate;
        private lastModifiedBy m_lastModifiedBy;
        private lastModifiedOn m_lastModifiedDate;
        /// <summary>
        /// Reuses the createdOn type, so the last-access date gets the same millisecond parsing as
        /// the creation date.
        /// </summary>
        private createdOn m_lastAccessedDate;
        private string wsSecurityLevel;
        private string cusipEnabled;
        private string templateId;
        private string industryTemplateId;
        private string cusipId;
        #endregion Declaration

        /// <summary>
        /// Gets or sets Id
        /// </summary>
        [XmlElement("id")]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets Name
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets Host
        /// </summary>
        [XmlElement("host")]
        public string Host
        {
            get { return host; }
            set { host = value; }
        }

        /// <summary>
        /// Gets or sets DrmEnabled
        /// </summary>
        [XmlElement("drmEnabled")]
        public string DrmEnabled
        {
            get { return drmEnabled; }
            set { drmEnabled = value; }
        }

        /// <summary>
        /// Gets or sets ArcEnabled
        /// </summary>
        [XmlElement("arcEnabled")]
        public string ArcEnabled
        {
            get { return arcEnabled; }
            set { arcEnabled = value; }
        }


        /// <summary>
        /// Gets or sets EffectiveDateEnabled
        /// </summary>
        [XmlElement("effectiveDateEnabled")]
        public string EffectiveDateEnabled
        {
            get { return effectiveDateEnabled; }
            set { effectiveDateEnabled = value; }
        }

        /// <summary>
        /// Gets or sets Phase
        /// </summary>
        [XmlElement("phase")]
        public string Phase
        {
            get { return phase; }
            set { phase = value; }
        }

        /// <summary>
        /// Gets or sets LastModifiedOn
        /// </summary>
        [XmlElement("lastModifiedDate")]
        public lastModifiedOn LastModifiedDate
        {
            // Reads the lastModifiedDate element, while the workspace metadata type reads
            // lastModifiedOn; the two names are not interchangeable.
            get { return m_lastModifiedDate; }
            set { m_lastModifiedDate = value; }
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
        [XmlElement("createdDate")]
        public createdOn CreatedDate
        {
            // Reads createdDate here, whereas the workspace metadata type reads createdOn.
            get { return m_createdDate; }
            set { m_createdDate = value; }
        }

        /// <summary>
        /// Gets or sets LastAccessedDate
        /// </summary>
        [XmlElement("lastAccessedDate")]
        public createdOn LastAccessedDate
        {
            get { return m_lastAccessedDate; }
            set { m_lastAccessedDate = value; }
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
        /// Gets or sets WsSecurityLevel
        /// </summary>
        [XmlElement("wsSecurityLevel")]
        public string WsSecurityLevel
        {
            get { return this.wsSecurityLevel; }
            set { this.wsSecurityLevel = value; }
        }

        /// <summary>
        /// Gets or sets CusipEnabled
        /// </summary>
        [XmlElement("cusipEnabled")]
        public string CusipEnabled
        {
            get { return this.cusipEnabled; }
            set { this.cusipEnabled = value; }
        }

        /// <summary>
        /// Gets or sets TemplateId
        /// </summary>
        [XmlElement("templateId")]
        public string TemplateId
        {
            get
            {
                return this.templateId;
            }
            set
            {
                this.templateId = value;
            }
        }

        /// <summary>
        /// Gets or sets IndustryTemplateId
        /// </summary>
        [XmlElement("industryTemplateId")]
        public string IndustryTemplateId
        {
            get
            {
                return this.industryTemplateId;
            }
            set
            {
                this.industryTemplateId = value;
            }
        }
        /// <summary>
        /// Gets or sets CusipId
        /// </summary>
        [XmlElement("cusip")]
        public string CusipId
        {
            // The XML element is cusip, not cusipId.
            get
            {
                return this.cusipId;
            }
            set
            {
                this.cusipId = value;
            }
        }

    }


}
