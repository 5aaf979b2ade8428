using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for GetSearchWorkspacesResponse.
    /// </summary>
    public class GetSearchExchangesResponse : ARCResponse
    {
        #region Public Variable

        public SearchExchangeGetResponse m_WorkspacesResponse;
        #endregion Public Variable end

        #region  Override methods
        /// <summary>
        /// processResponseXML is to deserialize the XML to corresponding objects
        /// </summary>
        /// <param name="p_xmlResponse">p_xmlResponse</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // The field name says workspaces, but it holds the search-exchange reply type.
            this.m_WorkspacesResponse = (SearchExchangeGetResponse)deserializeFromXmlString(p_xmlResponse, typeof(SearchExchangeGetResponse));
        }
        #endregion  Override methods end
    }
}
