using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for GetNeedToAcceptWorkspaceAgreementResponse.
    /// </summary>
    public class GetNeedToAcceptWorkspaceAgreementResponse : ARCResponse
    {
        #region Public Variables
        public NeedToAcceptWorkspaceAgreementGetResponse getWorkspaceEntryResponse;
        #endregion Public Variables end
        #region Constructor
        #endregion Constructor end
        /// <summary>
        /// processResponseXML is to deserialize the XML to corresponding objects
        /// </summary>
        /// <param name="p_xmlResponse">p_xmlResponse</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // The field name differs from the type it holds,
            // NeedToAcceptWorkspaceAgreementGetResponse.
            this.getWorkspaceEntryResponse = (NeedToAcceptWorkspaceAgreementGetResponse)this.deserializeFromXmlString(p_xmlResponse, typeof(NeedToAcceptWorkspaceAgreementGetResponse));
        }//end processResponseXML -------------------------------------
    }//end GetNeedToAcceptWorkspaceAgreementResponse -------------------------------------------------
}
