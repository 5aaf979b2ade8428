using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

    namespace Lanvivio.Platform.Arc.CommunicationManager.Response
    {
        /// <summary>
        /// Holds the service's answer to creating a BPM configuration.
        /// </summary>
        public class CreateBPMConfigurationResponse : ARCResponse
    {
        #region Public Declarations
        /// <summary>
        /// create bpm cinfiguration resp
        /// </summary>
        public BPMConfigurationCreateResponse bpmConfigurationCreateResponse;

        #endregion

        #region Public Methods

        /// <summary>
        /// This function used to process response
        /// </summary>
        /// <param name="p_xmlResponse">xml response</param>
        public override  void processResponseXML(string p_xmlResponse)
        {
            // The cast to BPMConfigurationCreateResponse throws if the reply maps to another type,
            // leaving the field unchanged.
            bpmConfigurationCreateResponse = (BPMConfigurationCreateResponse)deserializeFromXmlString(p_xmlResponse, typeof(BPMConfigurationCreateResponse));
        }

        #endregion
    }
}
