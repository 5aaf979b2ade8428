//Class : Write the workspace group response XML in output file and provide workspace group response properties
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the workspace group Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>

    public class WorkspaceGroupResponse : ARCResponse
    {
        /// <summary>
        /// Declaring Class Object
        /// </summary>
        public SerializedResponseObject.GetWorkspaceGroupResponse getWorkspaceGroupResponse;
        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Deserialize, then save; the file is only written for replies that parsed into
            // GetWorkspaceGroupResponse.
            getWorkspaceGroupResponse = (SerializedResponseObject.GetWorkspaceGroupResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(SerializedResponseObject.GetWorkspaceGroupResponse));
            //Response is store in variable
            this.Writexml(p_xmlResponse);
        }
    }
}
