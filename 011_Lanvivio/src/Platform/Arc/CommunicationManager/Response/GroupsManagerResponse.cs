//Class : Forms response object for URL command to get group information.
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the group management Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class GroupsManagerResponse : ARCResponse
    {
        //Declaring Class Object
        public Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CGL.GroupResponse.groupManagementResponse m_groupManagementResponse;

        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // This type lives in a different namespace from most replies here; changing its root
            // element name breaks this parse.
            m_groupManagementResponse = (Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CGL.GroupResponse.groupManagementResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.CGL.GroupResponse.groupManagementResponse));
        }
    }
}
