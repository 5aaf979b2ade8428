/*
 * Response wrapper for the create-workspace call: the XML body is turned into a
 * CreateWorkspaceSerializedResponse and kept in a public field for the caller.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for CreateWorkspaceResponse.
    /// </summary>
    public class CreateWorkspaceResponse:ARCResponse
    {
        #region Public Variables
        /// <summary>
        /// Stays null until processResponseXML has run.
        /// </summary>
        public CreateWorkspaceSerializedResponse createWorkspaceSerializedResponse;
        #endregion Public variables end

        #region Public methods
        /// <summary>
        /// processResponseXML is to deserialize the XML to corresponding objects
        /// </summary>
        /// <param name="p_xmlResponse">p_xmlResponse</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // The base-class helper does the XML work; if it hands back an object of another type,
            // the cast throws InvalidCastException, while a null result passes through.
            this.createWorkspaceSerializedResponse = (CreateWorkspaceSerializedResponse)deserializeFromXmlString(p_xmlResponse, typeof(CreateWorkspaceSerializedResponse));
        }
        #endregion Public methods end

        #region Constructor
        #endregion Constructor end

    }//end ClassCreateWorkspaceResponse ------------------------
}
