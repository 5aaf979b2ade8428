/*
 * Parses the server's status reply for finished chunked uploads into
 * EndDocumentChunkingStatusResponseData, which holds an overall status plus one uploadStatus entry
 * per file; callers read it from responseData after processResponseXML.
 */
using System.Linq;
using System.Xml.Serialization;
using Lanvivio.Communicator;
using Lanvivio.Communicator.ARC.SerializedObjects;
using Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Platform.Arc.CommunicationManager;
using ResponseObjects = Lanvivio.Communicator.ARC.SerializedObjects.ResponseObjects;


namespace Lanvivio.Communicator.ARC.Response
{
    /// <summary>
    /// constructs response object from ARC server end chunkeduplaod response
    /// </summary>
    public class EndDocumentChunkingStatusResponse : ARCResponse
    {
        /// <summary>
        /// Holds the result of the latest processResponseXML call; each call replaces it.
        /// </summary>
        public ResponseObjects.EndDocumentChunkingStatusResponseData responseData;

        public override void processResponseXML(string p_xmlResponse)
        {
            responseData = (ResponseObjects.EndDocumentChunkingStatusResponseData)deserializeFromXmlString(p_xmlResponse, typeof(ResponseObjects.EndDocumentChunkingStatusResponseData));

        }
    }
}
