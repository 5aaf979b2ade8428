using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Get Deal Entity Response
    /// </summary>
    public class GetDealEntityResponse : ARCResponse
    {
        #region Public Variables
        public DealGetResponse getDealEntityResponse;
        #endregion Public Variables end
        #region Constructor
        #endregion Constructor end
        /// <summary>
        /// processResponseXML is to deserialize the XML to corresponding objects
        /// </summary>
        /// <param name="p_xmlResponse">p_xmlResponse</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // The field stays null until this runs, and each call replaces it.
            this.getDealEntityResponse = (DealGetResponse)this.deserializeFromXmlString(p_xmlResponse, typeof(DealGetResponse));
        }//end processResponseXML -------------------------------------
    }//end GetDealEntityResponse -------------------------------------------------
}
