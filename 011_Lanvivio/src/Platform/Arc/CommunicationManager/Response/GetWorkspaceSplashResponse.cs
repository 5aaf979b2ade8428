namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// This class will parse the Splash Response XML string to the Object which is defined in ARCResponse.cs
    /// </summary>
    public class GetWorkspaceSplashResponse : ARCResponse
    {
        public Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.WorkspaceSplashGetResponse workspaceSplashGetResponse;

        //Process the XML string for the response
        //This funciton will be implemetned for the all response classes
        public override void processResponseXML(string p_xmlResponse)
        {
            // Unlike several sibling classes, the splash reply is parsed but not saved to file, so
            // nothing on disk reflects it.
            workspaceSplashGetResponse = ((Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.WorkspaceSplashGetResponse)base.deserializeFromXmlString(p_xmlResponse, typeof(Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.WorkspaceSplashGetResponse)));
        }
    }
}
