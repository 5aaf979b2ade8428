using System;
using System.Xml;
using System.Xml.Serialization;
namespace Lanvivio.Platform.Arc.CommunicationManager.SerializedRequestObject
{
    /// <summary>
    /// Holds the id and version of a document.
    /// </summary>
    [Serializable]
    public class documentIds
    {
        #region private variables
        /// <summary>
        /// XmlSerializer only handles public members, so these attributes on private fields take no
        /// part in serialization. The public properties are serialized instead, under their own
        /// names "Id" and "Version".
        /// </summary>
        [XmlElement("id")]
        private string id;
        [XmlElement("version")]
        private string version;
        #endregion private variables end

        #region Get,Set Property
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        public string Version
        {
            get { return this.version; }
            set { this.version = value; }
        }
        #endregion Get,Set Property end
    }
}
