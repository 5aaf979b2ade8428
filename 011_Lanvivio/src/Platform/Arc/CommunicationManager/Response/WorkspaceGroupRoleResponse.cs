//Class : Provide the workspace group role response of participants
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the workspace group role Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>

    public class WorkspaceGroupRoleResponse : ARCResponse
    {
        /// <summary>
        /// Declaring Class Object
        /// </summary>
        public SerializedResponseObject.GetWorkspaceGroupRoleResponse getWorkspaceGroupResponse;

        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Parsed only, not saved, although the field name matches the one in
            // WorkspaceGroupResponse.
            getWorkspaceGroupResponse = (SerializedResponseObject.GetWorkspaceGroupRoleResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(SerializedResponseObject.GetWorkspaceGroupRoleResponse));

        }
    }
}
