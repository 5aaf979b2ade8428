//Class : Forms response object for URL command for getting user id.
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the user id Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>
     public class GetUserIdResponse : ARCResponse
    {
        //Declaring Class Object
        public Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.SessionsGetResponse m_UserIdResponce;
        
        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Deserialize before writing the file, so a reply that cannot be parsed throws before
            // anything is written to disk.
            m_UserIdResponce = ((Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.SessionsGetResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.SessionsGetResponse)));
            //Response is store in variable
            this.Writexml(p_xmlResponse);
        }
    }
}
