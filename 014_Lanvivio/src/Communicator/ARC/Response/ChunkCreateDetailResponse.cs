/*
 * Turns the server's reply to a single chunk upload into a typed object: processResponseXML
 * deserializes the raw XML into CreateDocumentChunkResponse and keeps it in responseData for
 * callers to read.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator;
using Lanvivio.Communicator.ARC.SerializedObjects;
using Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Platform.Arc.CommunicationManager;
using ResponseObjects = Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects;


namespace Lanvivio.Communicator.ARC.Response
{
    public class ChunkCreateDetailResponse : ARCResponse
    {
        /// <summary>
        /// Stays null until processResponseXML has run, and each later call replaces it.
        /// </summary>
        public ResponseObjects.CreateDocumentChunkResponse responseData;

        public override void processResponseXML(string p_xmlResponse)
        {
            responseData = (ResponseObjects.CreateDocumentChunkResponse)deserializeFromXmlString(p_xmlResponse, typeof(ResponseObjects.CreateDocumentChunkResponse));
           
        }
    }
}
