//Class : Forms response object for URL command - moving content
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the moved content Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class MoveContentResponse : ARCResponse
    {
        //Declaring Class Object
        public Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.ContentMovedResponse m_movedContentResponse;

        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Parsing first means the file written below only ever holds a reply that produced a
            // ContentMovedResponse.
            this.m_movedContentResponse = (Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.ContentMovedResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.ContentMovedResponse));
            //Response is store in variable
            this.Writexml(p_xmlResponse);
        }
    }
}
