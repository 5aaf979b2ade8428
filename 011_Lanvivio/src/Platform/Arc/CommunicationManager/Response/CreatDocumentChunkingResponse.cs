using Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for CreatDocumentChunkingResponse.
    /// </summary>
    public class CreatDocumentChunkingResponse : ARCResponse
    {
        #region Public Variables
        public CreateDocumentChunkingResponse responseData;
        #endregion Public Variables end

        #region Constructor
        #endregion Constructor end
        /// <summary>
        /// processResponseXML is to deserialize the XML to corresponding objects
        /// </summary>
        /// <param name="p_xmlResponse">p_xmlResponse</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // The response type is a separate class, CreateDocumentChunkingResponse, whose name
            // differs from this class by one letter.
            responseData = (CreateDocumentChunkingResponse)this.deserializeFromXmlString(p_xmlResponse, typeof(CreateDocumentChunkingResponse));
        }//end processResponseXML ---------------------------------
    }
}
