using System;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass
{
    /// <summary>
    /// Every member is optional text except Version, which is read as an integer.
    /// </summary>
    [Serializable]
    public class SearchWorkspaceDetail
    {
        /// <summary>
        /// Gets or sets Phase
        /// </summary>
        [XmlElementAttribute("phase")]
        public string Phase { get; set; }

        /// <summary>
        /// Gets or sets Action
        /// </summary>
        [XmlArrayAttribute("actions")]
        [XmlArrayItemAttribute("a")]
        public string[] Action { get; set; }

        /// <summary>
        /// Gets or sets BrandingId
        /// </summary>
        [XmlElementAttribute("brandingId")]
        public string BrandingId { get; set; }

        /// <summary>
        /// Gets or sets GoToDashboard
        /// </summary>
        [XmlElementAttribute("goToDashboard")]
        public string GoToDashboard { get; set; }

        /// <summary>
        /// Gets or sets Host
        /// </summary>
        [XmlElementAttribute("host")]
        public string Host { get; set; }

        /// <summary>
        /// Gets or sets ParentTemplateId
        /// </summary>
        [XmlElementAttribute("parentTemplateId")]
        public string ParentTemplateId { get; set; }

        /// <summary>
        /// Gets or sets PvpEnabled
        /// </summary>
        [XmlElementAttribute("pvpEnabled")]
        public string PvpEnabled { get; set; }

        /// <summary>
        /// Gets or sets SecurityLevel
        /// </summary>
        [XmlElementAttribute("securityLevel")]
        public string SecurityLevel { get; set; }

        /// <summary>
        /// Gets or sets Type
        /// </summary>
        [XmlElementAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets Version
        /// </summary>
        [XmlElementAttribute("version")]
        public int Version { get; set; }

        /// <summary>
        /// Gets or sets Id
        /// </summary>
        [XmlElementAttribute("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets WorkspaceName
        /// </summary>
        [XmlElementAttribute("workspaceName")]
        public string WorkspaceName { get; set; }
    }
}
