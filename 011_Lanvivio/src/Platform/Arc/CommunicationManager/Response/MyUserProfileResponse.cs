//Class : Provide all the UserProfileproperties from the User Profile response XML
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the User profile Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class MyUserProfileResponse : ARCResponse
    {
        public Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.UserProfileSerializedResponse userProfileSerializedResponse;
        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Parsed only, not saved; the XML root must be "userProfileResponse" as declared on
            // the target type.
            userProfileSerializedResponse = ((Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.UserProfileSerializedResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.UserProfileSerializedResponse)));

        }
    }
}
