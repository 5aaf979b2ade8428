namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Response object for the workspace splash image
    /// </summary>
    public class GetWorkspaceSplashImageResponse : ARCResponse
    {
    }
}
