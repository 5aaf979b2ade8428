/*
 * Deserializes a workspaceUserResponse reply into a status and a workspaceUsers element. The
 * repeated workspaceUser children of that element fill the GetUserData array held by GetUserDatas.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("workspaceUserResponse")]
    public class GetWorkspaceUserData
    {
        private status m_status;
        private GetUserDatas m_GetUserDatas;

        [XmlElement("status")]
        public status Status
        {
            get
            {
                return m_status;
            }
            set
            {
                m_status = value;
            }
        }

        [XmlElement("workspaceUsers")]
        public GetUserDatas GetUserDatas
        {
            get
            {
                return m_GetUserDatas;
            }
            set
            {
                m_GetUserDatas = value;
            }
        }

    }

    [Serializable()]
    public class GetUserDatas
    {
        /// <summary>
        /// XmlElement on an array flattens it, so each workspaceUser child becomes one entry. The
        /// surrounding workspaceUsers wrapper is modeled by this class rather than by XmlArray.
        /// </summary>
        [XmlElement("workspaceUser")]
        public GetUserData[] m_GetUserData;

    }
}
