/*
 * Receives the XML reply that lists BPM configurations and turns it into a
 * BPMConfigurationsResponse object that callers read from the public field after processing.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetBPMProcessesCollResponse:ARCResponse
    {
        #region Public Declarations
        /// <summary>
        /// BPmconfigurationsResponse
        /// </summary>
        public BPMConfigurationsResponse bpmConfigurationsResponse;

        #endregion

        #region Public Methods

        /// <summary>
        /// This function used to process response
        /// </summary>
        /// <param name="p_xmlResponse">xml response</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // Each call replaces the field; the cast throws when the helper returns a different
            // type and yields null when it returns null.
            bpmConfigurationsResponse = (BPMConfigurationsResponse)deserializeFromXmlString(p_xmlResponse, typeof(BPMConfigurationsResponse));
        }

        #endregion
    }
}
