/*
 * Response type that adds no members of its own to ARCResponse.
 */
namespace Lanvivio.Communicator.ARC.Response
{
    using Lanvivio.Communicator.ARC.SerializedClass;
    using Lanvivio.Platform.Arc.CommunicationManager;

    public class GetPDFContentResponse : ARCResponse
    {


    }
}
