/*
 * Deserializes a business process entity reply into a BusinessProcessEntityResponse and stores it
 * in the public field for callers to read.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetBusinessProcessEntityResponse : ARCResponse
    {
        /// <summary>
        /// Holds null until processResponseXML has run, then holds the object built from the most
        /// recent reply.
        /// </summary>
        public BusinessProcessEntityResponse businessProcessEntityResponse;

        #region Public Methods

        /// <summary>
        /// This function used to process response
        /// </summary>
        /// <param name="p_xmlResponse">xml response</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            businessProcessEntityResponse = (BusinessProcessEntityResponse)deserializeFromXmlString(p_xmlResponse, typeof(BusinessProcessEntityResponse));
        }
        #endregion
    }
}
