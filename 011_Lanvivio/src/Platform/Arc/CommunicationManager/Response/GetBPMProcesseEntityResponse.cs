/*
 * Receives the XML reply for a BPM configurations entity request and turns it into a
 * BPMConfigurationsEntityResponse object that callers read from the public field once
 * processResponseXML has run.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetBPMProcesseEntityResponse:ARCResponse
    {
        #region Public Declarations
        /// <summary>
        /// BPmconfigurationsEntityresponse
        /// </summary>
        public BPMConfigurationsEntityResponse bpmConfigurationsEntityResponse;

        #endregion

        #region Public Methods

        /// <summary>
        /// This function used to process response
        /// </summary>
        /// <param name="p_xmlResponse">xml response</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // The explicit cast throws if the inherited helper returns an object of another type;
            // a null result simply leaves the field null.
            bpmConfigurationsEntityResponse = (BPMConfigurationsEntityResponse)deserializeFromXmlString(p_xmlResponse, typeof(BPMConfigurationsEntityResponse));
        }

        #endregion
    }
}
