//Class : Forms response object for URL command - updating documemnt
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the document update Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class UpdateDocumentResponse : ARCResponse
    {
        //Declaring Class Object
        public Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.DocumentUpdateResponse m_updateDocumentResponse;

        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Deserialize before Writexml so a failed parse never leaves a saved document update
            // reply.
            this.m_updateDocumentResponse = (Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.DocumentUpdateResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.DocumentUpdateResponse));
            //Response is store in variable
            this.Writexml(p_xmlResponse);
        }
    }
}
