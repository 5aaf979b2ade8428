//Class : Forms response object for creation of category for QnA
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the category create Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class QnACategoryCreateResponse : ARCResponse
    {
        // Declaring Class Object
        public Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CategoryCreateResponse categroyCreateResponse;
        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // The reply is parsed but not saved to file; the field keeps its previous value if
            // deserialization throws.
            categroyCreateResponse = (Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CategoryCreateResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CategoryCreateResponse));


        }
    }
}
