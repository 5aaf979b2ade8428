namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the Workspace MetaData Response XML string 
    /// to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class WorkspaceMetaDataResponse : ARCResponse
    {
        /// <summary>
        /// Declaring Class Object - WorkspaceMetaDataResponse
        /// </summary>
        public SerializedResponseObject.GetWorkspaceMetaDataResponse getWorkspaceMetaDataResponse;
        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Metadata replies are parsed only; no raw copy is written to file.
            getWorkspaceMetaDataResponse = (SerializedResponseObject.GetWorkspaceMetaDataResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(SerializedResponseObject.GetWorkspaceMetaDataResponse));

        }
    }
}
