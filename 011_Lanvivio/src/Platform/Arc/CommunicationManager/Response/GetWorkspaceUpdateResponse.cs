namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    //Class : Forms response object for URL command - updating Workspace
    /// <summary>
    /// This class will parse the workspace Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class GetWorkspaceUpdateResponse : ARCResponse
    {
        //Declaring Class Object
        public Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.WorkspaceUpdateResponse m_WorkspaceUpdateResponse;
        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Only parsed, never saved; the cast type must match the type argument or the
            // assignment throws.
            m_WorkspaceUpdateResponse = ((Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.WorkspaceUpdateResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.WorkspaceUpdateResponse)));

        }
    }
}
