/*
 * Writes workspaceSplashUpdateRequest with one splash element per WorkspaceSplash directly under
 * the root, with no wrapper. The XmlRoot attribute still applies across the blank line below it.
 */
using System.Xml.Serialization;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [XmlRoot("workspaceSplashUpdateRequest")]

    public class WorkspaceSplashUpdateRequest
    {
        private WorkspaceSplash[] m_workspaceSplash;

        [XmlElement("splash")]
        public WorkspaceSplash[] WorkspaceSplash
        {
            get { return m_workspaceSplash; }
            set { m_workspaceSplash = value; }
        }
    }

}
