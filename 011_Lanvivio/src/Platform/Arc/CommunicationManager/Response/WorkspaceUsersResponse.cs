//Class : Write the participant content response XML in output file and provide participant content response properties
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the participant content Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>

    public class WorkspaceUsersResponse : ARCResponse
    {
        public SerializedResponseObject.GetWorkspaceUsersResponse getWorkspaceUsersResponse;
        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Parse before saving, so an unparsable participant reply throws without writing the
            // output file.
            getWorkspaceUsersResponse = (SerializedResponseObject.GetWorkspaceUsersResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(SerializedResponseObject.GetWorkspaceUsersResponse));
            //Response is store in variable
            this.Writexml(p_xmlResponse);
        }
    }
}
