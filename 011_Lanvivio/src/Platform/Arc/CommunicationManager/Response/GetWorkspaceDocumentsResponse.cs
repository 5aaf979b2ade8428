/*
 * Response wrapper for the workspace-documents call: processResponseXML converts the XML body into
 * a WorkspaceDocumentsResponse and stores it for the caller to read.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for GetWorkspaceDocumentsResponse.
    /// </summary>
    public class GetWorkspaceDocumentsResponse:ARCResponse
    {
        #region Public Variable

        /// <summary>
        /// Null until processResponseXML has run.
        /// </summary>
        public WorkspaceDocumentsResponse workspaceDocumentsResponse;

        #endregion Public Variable end

        #region Public Method
        /// <summary>
        /// processResponseXML is to deserialize the XML to corresponding objects
        /// </summary>
        /// <param name="p_xmlResponse">p_xmlResponse</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // Deserialization is left to the inherited helper; a returned object of another type
            // makes the cast throw, while a null result is stored as null.
            this.workspaceDocumentsResponse = (WorkspaceDocumentsResponse)deserializeFromXmlString(p_xmlResponse, typeof(WorkspaceDocumentsResponse));
        }
        #endregion Public Method end

        #region Constructor
        #endregion Constructor end

    }
}
