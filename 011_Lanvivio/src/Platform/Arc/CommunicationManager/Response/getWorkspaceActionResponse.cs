//Class : Form response object for URL command to get workspace action
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the workspace Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class getWorkspaceActionResponse : ARCResponse
    {
        public Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.getWorkspaceActionXMLResponse m_workspaceActionResponse;

        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // The cast must name the same type passed to deserializeFromXmlString, or the call
            // fails at run time with an invalid cast.
            m_workspaceActionResponse = ((Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.getWorkspaceActionXMLResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.getWorkspaceActionXMLResponse)));
            //Response is store in variable
            this.Writexml(p_xmlResponse);
        }
    }
}
