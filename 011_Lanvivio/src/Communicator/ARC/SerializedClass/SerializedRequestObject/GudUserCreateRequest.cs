using System;
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// This class is used in creating a GudUser.
    /// </summary>
    [Serializable]
    [XmlRoot("userRequest")]
    public class GudUserCreateRequest
    {
        /// <summary>
        /// No wrapper is used: each user becomes a repeated "user" element directly under
        /// "userRequest".
        /// </summary>
        [XmlElement("user")]
        public WorkspaceUser[] GudUserItems { get; set; }
    }
}
