/*
 * Subclasses ARCResponse with only an empty public constructor, overriding nothing.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetWorkspaceFooterImageResponse : ARCResponse
    {
        public GetWorkspaceFooterImageResponse()
        {
        }
    }
}
