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
        private string id;
        private string version;
        #endregion private variables end

        #region Get,Set Property
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [XmlElement("id")]
        public string Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        [XmlElement("version")]
        public string Version
        {
            get { return this.version; }
            set { this.version = value; }
        }
        #endregion Get,Set Property end
    }
}
