/*
 * Declares a response type for PDF content that adds no members of its own, so all its parsing and
 * state come from ARCResponse.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator;
using Lanvivio.Framework.Manager.Workspace;
namespace Lanvivio.Communicator.ARC.Response
{
    public class GetPDFContentResponse : ARCResponse
    {
    }
}
