/*
 * Parses a workspace user data reply into m_UserDataResponce, then passes the same raw XML to
 * Writexml.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Framework.Manager.Workspace;

namespace Lanvivio.Communicator.ARC.Response
{
    public class GetWorkspaceUserDataResponce : ARCResponse
    {
        public GetWorkspaceUserData m_UserDataResponce;
        
        public override void processResponseXML(string p_xmlResponse)
        {
            m_UserDataResponce = (GetWorkspaceUserData)deserializeFromXmlString(p_xmlResponse, typeof(GetWorkspaceUserData));
            // Runs only after deserialization and the cast succeed, so a reply that fails either
            // step never reaches it.
            Writexml(p_xmlResponse);
        }
    }
}
