/*
 * Response object for workspace user data. processResponseXML deserializes the reply into
 * m_UserDataResponce, and only after that passes the raw XML to Writexml.
 */
namespace Lanvivio.Communicator.ARC.Response
{
    using Lanvivio.Platform.Arc.CommunicationManager;
    using SerializedClass;
    using SerializedClass.SerializedResponseObject;

    public class GetWorkspaceUserDataResponce : ARCResponse
    {
        public GetWorkspaceUserData m_UserDataResponce;

        public override void processResponseXML(string p_xmlResponse)
        {
            m_UserDataResponce = (GetWorkspaceUserData)deserializeFromXmlString(p_xmlResponse, typeof(GetWorkspaceUserData));
            Writexml(p_xmlResponse);
        }
    }
}
