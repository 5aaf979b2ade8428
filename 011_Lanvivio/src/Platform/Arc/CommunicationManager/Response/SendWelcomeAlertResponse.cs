/*
 * Response wrapper for the welcome-alert call: the XML body is deserialized through the base class
 * into a SendWelcomeAlertSerializedResponse and kept in a public field.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for SendWelcomeAlertResponse.
    /// </summary>
    public class SendWelcomeAlertResponse : ARCResponse
    {
        #region Public Variable
        /// <summary>
        /// Null until processResponseXML runs; callers read the alert result from here.
        /// </summary>
        public SendWelcomeAlertSerializedResponse m_SendWelcomeAlertSerializedResponse;
        #endregion Public Variable end

        #region Constructor
        #endregion Constructor end

        #region Public Override
        /// <summary>
        /// processResponseXML is to deserialize the XML to corresponding objects
        /// </summary>
        /// <param name="p_xmlResponse">p_xmlResponse</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // The inherited deserializeFromXmlString does the parsing; if it returns an object of
            // another type the cast throws InvalidCastException, and a null result is stored as
            // is.
            this.m_SendWelcomeAlertSerializedResponse = (SendWelcomeAlertSerializedResponse)this.deserializeFromXmlString(p_xmlResponse, typeof(SendWelcomeAlertSerializedResponse));
        }
        #endregion Public Override end
    }//end SendWelcomeAlertResponse ------------------------
}
