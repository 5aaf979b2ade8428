using System;
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    /// <summary>
    /// One hit of an exchange search; the workspace element stays null when the hit is not a
    /// workspace.
    /// </summary>
    [Serializable]
    public class SearchResultItem
    {
        [XmlElement("workspace")]
        public WorkspaceDetail Workspace { get; set; }
    }
}
