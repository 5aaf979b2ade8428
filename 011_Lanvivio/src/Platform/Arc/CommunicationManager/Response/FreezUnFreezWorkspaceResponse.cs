/*
 * Deserializes a workspace freeze or unfreeze reply into a workspaceSettingsListResponse, kept in
 * m_workspaceSettingsListResponse after processResponseXML is called with the XML string.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class FreezUnFreezWorkspaceResponse : ARCResponse
    {
        public workspaceSettingsListResponse m_workspaceSettingsListResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            m_workspaceSettingsListResponse = (workspaceSettingsListResponse)deserializeFromXmlString(p_xmlResponse, typeof(workspaceSettingsListResponse));
        }
    }

}
