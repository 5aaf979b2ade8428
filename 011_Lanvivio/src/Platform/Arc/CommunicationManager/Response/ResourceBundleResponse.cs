/*
 * Deserializes a resource bundle reply into a GetResourceBundleResponse and keeps it in the public
 * field, replacing any value from an earlier call.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class ResourceBundleResponse : ARCResponse
    {
       public GetResourceBundleResponse getResourceBundleResponse;

       public override void processResponseXML(string p_xmlResponse)
        {
            getResourceBundleResponse = (GetResourceBundleResponse)deserializeFromXmlString(p_xmlResponse, typeof(GetResourceBundleResponse));
        }
    }
}
