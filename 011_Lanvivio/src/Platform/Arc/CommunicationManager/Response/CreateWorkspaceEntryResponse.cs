using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for GetDynamicFormEntityResponse.
    /// </summary>
    public class CreateWorkspaceEntryResponse:ARCResponse
    {
        #region Public Variables
        /// <summary>
        /// The class name differs from its file name; the file is named
        /// GetDynamicFormEntityResponse.
        /// </summary>
        public WorkspaceEntryAuthResponse createWorkspaceEntryResponse;
        #endregion Public Variables end
        #region Constructor
        #endregion Constructor end
        /// <summary>
        /// processResponseXML is to deserialize the XML to corresponding objects
        /// </summary>
        /// <param name="p_xmlResponse">p_xmlResponse</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            this.createWorkspaceEntryResponse = (WorkspaceEntryAuthResponse)this.deserializeFromXmlString(p_xmlResponse, typeof(WorkspaceEntryAuthResponse));
        }//end processResponseXML -------------------------------------
    }//end GetDynamicFormEntityResponse -------------------------------------------------
}
