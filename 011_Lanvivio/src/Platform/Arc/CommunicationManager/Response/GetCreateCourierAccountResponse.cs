/*
 * Deserializes the reply to a courier account create call into a CreateCourierAccountResponse,
 * which processResponseXML stores in the public field for callers.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetCreateCourierAccountResponse : ARCResponse
    {
        /// <summary>
        /// Despite the general name, this field holds the create reply type, not the
        /// CourierAccountResponse used for account lists.
        /// </summary>
        public CreateCourierAccountResponse courierAccountResponse;
        /// <summary>
        /// This function used to process response
        /// </summary>
        /// <param name="p_xmlResponse">xml response</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            courierAccountResponse = (CreateCourierAccountResponse)deserializeFromXmlString(p_xmlResponse, typeof(CreateCourierAccountResponse));
        }
    }
}
