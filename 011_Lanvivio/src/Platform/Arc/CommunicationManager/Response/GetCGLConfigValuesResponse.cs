/*
 * Deserializes a config-values reply into the CGLConfigValuesResponse type, reached through the
 * alias folderUpdateResponse, which points at the Communicator namespace's folderUpdateResponse.
 * The result is stored in m_CGLConfigValuesResponse.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using folderUpdateResponse = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.folderUpdateResponse;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetCGLConfigValuesResponse : ARCResponse
    {
        public folderUpdateResponse.CGLConfigValuesResponse m_CGLConfigValuesResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            m_CGLConfigValuesResponse = (folderUpdateResponse.CGLConfigValuesResponse)deserializeFromXmlString(p_xmlResponse, typeof(folderUpdateResponse.CGLConfigValuesResponse));
        }

    }
}
