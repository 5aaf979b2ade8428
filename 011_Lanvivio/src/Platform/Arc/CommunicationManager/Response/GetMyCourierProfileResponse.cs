/*
 * Response wrapper for the courier-profile call: processResponseXML deserializes the XML body
 * through the base class and stores the typed result, so the field is only meaningful after that
 * call.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for GetMyCourierProfileResponse.
    /// </summary>
    public class GetMyCourierProfileResponse : ARCResponse
    {
        #region Public Variable

        /// <summary>
        /// Null until processResponseXML runs; callers read the profile data from here.
        /// </summary>
        public CourierProfileResponse courierProfileResponse;

        #endregion Public Variable end

        #region Constructor
        #endregion Constructor end

        #region Public Override
        /// <summary>
        /// Summary description for GetMyCourierProfileResponse.
        /// </summary>
        /// <param name="p_xmlResponse"></param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // Uses the inherited deserializeFromXmlString with the target type; a returned object
            // of any other type makes this cast throw InvalidCastException.
            this.courierProfileResponse = (CourierProfileResponse)deserializeFromXmlString(p_xmlResponse, typeof(CourierProfileResponse));
        }
        #endregion Public Override end
    }//end GetMyCourierProfileResponse ---------------------
}
