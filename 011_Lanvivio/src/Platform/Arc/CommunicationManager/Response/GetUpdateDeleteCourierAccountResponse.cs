/*
 * Deserializes the reply to a courier account update or remove call into a
 * CourierUpdateRemoveResponse, which is stored in the public field for callers.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetUpdateDeleteCourierAccountResponse : ARCResponse
    {
       /// <summary>
       /// Shares its name with the fields of the other courier reply classes but holds the update
       /// and remove reply type.
       /// </summary>
       public CourierUpdateRemoveResponse courierAccountResponse;
        /// <summary>
        /// This function used to process response
        /// </summary>
        /// <param name="p_xmlResponse">xml response</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            courierAccountResponse = (CourierUpdateRemoveResponse)deserializeFromXmlString(p_xmlResponse, typeof(CourierUpdateRemoveResponse));
        }
    }
}
