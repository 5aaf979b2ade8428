/*
 * Handles the reply to an Aspera document create by deserializing the XML into a
 * DocumentCreateResponseAspera field, then passing the raw reply text to the inherited Writexml
 * helper.
 */
using System.Xml.Serialization;

using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CreateDocumentAsperaResponse : ARCResponse
    {
        #region Public Declarations

        public DocumentCreateResponseAspera documentCreateResponseAspera;
        #endregion
        #region Public Methods

        /// <summary>
        /// This function used to process response
        /// </summary>
        /// <param name="p_xmlResponse">xml response</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            documentCreateResponseAspera = (DocumentCreateResponseAspera)deserializeFromXmlString(p_xmlResponse, typeof(DocumentCreateResponseAspera));
            // Reached only when the deserialize and cast above succeed; if either throws, this
            // call is skipped.
            Writexml(p_xmlResponse);
        }

        #endregion
    }
}
