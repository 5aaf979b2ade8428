/*
 * Subclasses ARCResponse but adds and overrides no member of its own.
 */
namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class ContentWriterResponse : ARCResponse
    {
    }
}
