/*
 * Builds copyBusinessProcessRequest with one id element per workspace inside a workspaceIds
 * wrapper. A null array omits the wrapper, while an empty array writes it empty.
 */
using System;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [Serializable]
    [XmlRoot("copyBusinessProcessRequest")]
    public class CopyBusinessProcessRequest
    {
        private string[] m_workspaceIds;
        [XmlArray("workspaceIds")]
        [XmlArrayItem("id")]
        public string[] WorkspaceIds
        {
            get { return m_workspaceIds; }
            set
            {
                m_workspaceIds = value;
            }
        }
    }
}
