using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    //Class : Provides the user profile update history response.
    /// <summary>
    /// This class will parse the user profile update history Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class UserProfileEmailHistoryResponse : ARCResponse
    {
        //Declaring Class Object
        public UserProfileUpdateHistoryResponse m_userProfileEmailHistoryResponse;

        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // The field name says email history but the type is the profile update history reply,
            // taken from the using directive.
            this.m_userProfileEmailHistoryResponse = (UserProfileUpdateHistoryResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(UserProfileUpdateHistoryResponse));
        }
    }
}
