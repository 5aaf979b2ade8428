/*
 * Turns the XML reply to a courier policy request into a CourierPolicyResponse object, kept in the
 * public field for callers once processResponseXML has run.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public  class GetCourierPolicyResponse : ARCResponse
    {
        /// <summary>
        /// Null until processing has run; each later call overwrites it with the newest reply.
        /// </summary>
        public CourierPolicyResponse courierPolicyResponse;
        /// <summary>
        /// This function used to process response
        /// </summary>
        /// <param name="p_xmlResponse">xml response</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            courierPolicyResponse = (CourierPolicyResponse)deserializeFromXmlString(p_xmlResponse, typeof(CourierPolicyResponse));
        }

    }
}
