/*
 * Maps a workspace detail element with XmlSerializer into one flat object of workspace fields. It
 * has no XmlRoot, so its element name comes from the property that holds it in an enclosing
 * response, or from the class name if it is deserialized on its own. Some properties use explicit
 * backing fields and others are auto-properties; both map the same way.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
	/// This class provides serialization/deserialization methods for
	/// workspaceDetail element contained within response.
	/// </summary>
	[Serializable()]
    public class WorkspaceDetail
    {
        #region Private Members

        private string m_Description;
        private int m_Version;
        private string m_TypeName;
        private string m_id;
        private string m_WorkspaceName;
        private string m_BrandingId;
        #endregion

        #region Public Properties

        [XmlElement("phase")]
        public string Phase { get; set; }


        /// <summary>
        /// Uses the wrapper form: an actions element with one a child per action, so two a children
        /// give a two-element array. Contrast BusinessProcessResponse.Actions, which maps each
        /// actions element to one ActionType.
        /// </summary>
        [XmlArray("actions"), XmlArrayItem("a")]
        public string[] Action { get; set; }


        [XmlElement("brandingId")]
        public string BrandingId
        {
            get { return m_BrandingId; }
            set { m_BrandingId = value; }
        }

        [XmlElement("description")]
        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }
        /// <summary>
        /// GoToDashboard, HTMLViewEnabled and PvpEnabled are strings, so their text is kept as sent
        /// and never parsed into bool here.
        /// </summary>
        [XmlElement("goToDashboard")]
        public string GoToDashboard { get; set; }

        [XmlElement("host")]
        public string Host { get; set; }

        [XmlElement("htmlViewEnabled")]
        public string HTMLViewEnabled { get; set; }

        [XmlElement("parentTemplateId")]
        public string ParentTemplateId { get; set; }

        [XmlElement("pvpEnabled")]
        public string PvpEnabled { get; set; }

        [XmlElement("securityLevel")]
        public string SecurityLevel { get; set; }
        
        [XmlElement("type")]
        public string Type
        {
            get
            {
                return m_TypeName;
            }
            set
            {
                m_TypeName = value;
            }
        }
        /// <summary>
        /// Version is int, so a missing element leaves 0 and non-integer text makes deserialization
        /// throw.
        /// </summary>
        [XmlElement("version")]
        public int Version
        {
            get
            {
                return m_Version;
            }
            set
            {
                m_Version = value;
            }
        }
        [XmlElement("id")]
        public string Id
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }
        [XmlElement("workspaceName")]
        public string WorkspaceName
        {
            get
            {
                return m_WorkspaceName;
            }
            set
            {
                m_WorkspaceName = value;
            }
        }

        #endregion

    }
}
