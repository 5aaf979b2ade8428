/*
 * Maps a workspaceGroupCreateResponse reply onto a status and the list of created groups, each
 * carrying a group id and a version. Groups are read from workspaceGroupPartial items inside a
 * workspaceGroups wrapper element.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region Group Create
    [XmlRoot("workspaceGroupCreateResponse")]
    public class GroupCreateResponse
    {
        private status m_status;
        private workspaceGroupPartial[] workspaceGroups;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }
        [XmlArray("workspaceGroups")]
        [XmlArrayItem("workspaceGroupPartial")]
        public workspaceGroupPartial[] WorkspaceGroups
        {
            get { return workspaceGroups; }
            set { workspaceGroups = value; }
        }
    }
    /// <summary>
    /// Both members are plain strings. XmlSerializer copies the element text as is, so parsing or
    /// checking the id or version is left to the caller.
    /// </summary>
    public class workspaceGroupPartial
    {
        private string workspaceGroupId;
        [XmlElement("workspaceGroupId")]
        public string WorkspaceGroupId
        {
            get { return workspaceGroupId; }
            set { workspaceGroupId = value; }
        }
        private string version;
        [XmlElement("version")]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }

    }
    #endregion
}
