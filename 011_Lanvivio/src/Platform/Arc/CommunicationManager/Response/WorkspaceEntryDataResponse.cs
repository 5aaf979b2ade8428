namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This will be used to parse the XML response string into the workspace entry response class.
    /// </summary>
    public class WorkspaceEntryDataResponse : ARCResponse
    {
        public GetWorkspaceEntryResponse getWorkspaceEntryResponse;
        /// <summary>
        /// This method will deserialize the XML string into object of GetWorkspaceEntryResponse
        /// </summary>
        /// <param name="p_xmlResponse">Response string from platform ARC</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // The target class declares root "workspaceEntryAuthResponse"; replies with any other
            // root fail to parse.
            getWorkspaceEntryResponse = (GetWorkspaceEntryResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(GetWorkspaceEntryResponse));
        }
    }
}
