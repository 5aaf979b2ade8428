using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for GetFlagResponse.
    /// </summary>
    public class GetFlagResponse : ARCResponse
    {
        #region Public Variables
        public SerializedGetFlagResponse serializedGetFlagResponse;
        #endregion Pbulic Variables end

        #region Constructor
        #endregion Constructor end
        /// <summary>
        /// processResponseXML is to deserialize the XML to corresponding objects
        /// </summary>
        /// <param name="p_xmlResponse">p_xmlResponse</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // The result replaces any earlier value on each call.
            serializedGetFlagResponse = (SerializedGetFlagResponse)this.deserializeFromXmlString(p_xmlResponse, typeof(SerializedGetFlagResponse));
        }//end processResponseXML ----------------------------------------
    }//end GetFlagResponse -------------------------------------
}
