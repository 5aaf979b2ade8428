namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the Workspace Roles Response XML string 
    /// to the Object which is defined in ARCResponse.cs
    /// </summary>
   public class WorkspaceRolesResponse : ARCResponse
    {
       /// <summary>
        /// Declaring Class Object
       /// </summary>
       public SerializedResponseObject.GetWorkspaceRolesResponse m_WorkspaceRolesResponse;
        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Roles replies are parsed only; the cast must match the typeof argument exactly.
            m_WorkspaceRolesResponse = (SerializedResponseObject.GetWorkspaceRolesResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(SerializedResponseObject.GetWorkspaceRolesResponse));

        }
    }
}
