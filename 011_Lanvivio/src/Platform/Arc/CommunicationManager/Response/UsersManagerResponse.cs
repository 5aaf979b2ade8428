//Class : Forms response object for URL command to get users summary information.
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the user management Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class UsersManagerResponse : ARCResponse
    {
        //Declaring Class Object
        public Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CGLResponse.userManagementResponse m_userManagementResponse;

        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Parsed only; the cast type must be the same userManagementResponse type named in the
            // typeof argument.
            m_userManagementResponse = (Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CGLResponse.userManagementResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CGLResponse.userManagementResponse));
        }
    }
}
