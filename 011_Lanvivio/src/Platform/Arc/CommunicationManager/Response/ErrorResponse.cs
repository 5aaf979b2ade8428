/*
 * Deserializes an error reply into the inherited failureResponse field, not a field of its own.
 * The class is internal to its assembly.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    internal class ErrorResponse : ARCResponse
    {
        public override void processResponseXML(string p_xmlResponse)
        {
            failureResponse = (FailureResponse)deserializeFromXmlString(p_xmlResponse, typeof(FailureResponse));
        }
    }
}
