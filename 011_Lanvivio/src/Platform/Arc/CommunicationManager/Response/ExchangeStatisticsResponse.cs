using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for ExchangeStatisticsResponse.
    /// </summary>
    public class ExchangeStatisticsResponse:ARCResponse
    {
        #region Public Variable

        public WorkspaceStatisticsResponse workspaceStatisticsResponse;

        #endregion Public Variable end

        #region Constructor
        #endregion Constructor end

        #region Public Method
        /// <summary>
        /// processResponseXML is to deserialize the XML to corresponding objects
        /// </summary>
        /// <param name="p_xmlResponse">p_xmlResponse</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // The field is named for workspaces and is filled from the statistics reply.
            workspaceStatisticsResponse = (WorkspaceStatisticsResponse)deserializeFromXmlString(p_xmlResponse, typeof(WorkspaceStatisticsResponse));
        }
        #endregion Public Method end
    }
}
