/*
 * Response wrapper that deserializes user-profile XML into a UserProfileResponseData held in a
 * public field.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Summary description for GetProfileResponse.
    /// </summary>
    public class GetProfileResponse : ARCResponse
    {
        public UserProfileResponseData userProfileData;
        public override void processResponseXML(string p_xmlResponse)
        {
            // The field stays null until this runs; a result of another type makes the cast throw.
            this.userProfileData = (UserProfileResponseData)this.deserializeFromXmlString(p_xmlResponse, typeof(UserProfileResponseData));
        }
    }//end GetMyProfileResponse ---------------------
}
