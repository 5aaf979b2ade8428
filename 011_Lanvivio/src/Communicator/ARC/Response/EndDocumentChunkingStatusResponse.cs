/*
 * Response object for polling the status of chunked-file document creation. processResponseXML
 * turns the reply XML into an EndDocumentChunkingStatusResponseData stored in responseData. The
 * cast relies on deserializeFromXmlString returning the type passed to it.
 */
using System.Xml.Serialization;
using Lanvivio.Common.Utilities;
using Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects;


namespace Lanvivio.Communicator.ARC.Response
{
    using SerializedClass;
    using Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects;
    using Lanvivio.Platform.Arc.CommunicationManager;

    public class EndDocumentChunkingStatusResponse : ARCResponse
    {
        public EndDocumentChunkingStatusResponseData responseData;

        public override void processResponseXML(string p_xmlResponse)
        {
            responseData = (EndDocumentChunkingStatusResponseData)deserializeFromXmlString(p_xmlResponse, typeof(EndDocumentChunkingStatusResponseData));
        }
    }
}
