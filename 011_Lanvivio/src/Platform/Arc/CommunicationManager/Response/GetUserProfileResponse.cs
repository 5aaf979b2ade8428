//Class : Forms response object for URL command to get profile of loggedin user 
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the user profile Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class GetUserProfileResponse : ARCResponse
    {
        //Declaring Class Object
        public Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.UserProfileResponse m_UserProfileResponse;

        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Deserialize first; an unparsable profile reply throws before the raw XML is saved by
            // Writexml below.
            m_UserProfileResponse = ((Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.UserProfileResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.UserProfileResponse)));
            //Response is store in variable
            this.Writexml(p_xmlResponse);
        }
    }
}
