/*
 * Deserializes a workspace-splash update reply into a WorkspaceSplashUpdateResponse.
 * workspaceSplashUpdateResponse starts null and is set only by processResponseXML.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class UpdateWorkspaceSplashResponse : ARCResponse
    {
        public WorkspaceSplashUpdateResponse workspaceSplashUpdateResponse = null;
        public override void processResponseXML(string p_xmlResponse)
        {
            workspaceSplashUpdateResponse = (WorkspaceSplashUpdateResponse)deserializeFromXmlString(p_xmlResponse, typeof(WorkspaceSplashUpdateResponse));

        }
    }

}
