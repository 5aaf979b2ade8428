/*
 * Subclasses ARCResponse without adding or overriding any member.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class DownloadDocumentResponse : ARCResponse
    {
    }
}
