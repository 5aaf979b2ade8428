/*
 * Turns the XML reply to a courier accounts request into a CourierAccountResponse object, kept in
 * the public field for callers once processResponseXML has run.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public  class GetCourierAccountsResponse : ARCResponse
    {
        /// <summary>
        /// Null until the first processing call; each later call overwrites it with the newest
        /// reply.
        /// </summary>
        public CourierAccountResponse courierAccountResponse;
        /// <summary>
        /// This function used to process response
        /// </summary>
        /// <param name="p_xmlResponse">xml response</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            courierAccountResponse = (CourierAccountResponse)deserializeFromXmlString(p_xmlResponse, typeof(CourierAccountResponse));
        }
    }
}
