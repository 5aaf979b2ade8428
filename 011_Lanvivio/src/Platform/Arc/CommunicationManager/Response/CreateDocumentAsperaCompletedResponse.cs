/*
 * Handles the reply to a completed Aspera document create by deserializing the XML into a
 * DocumentCreateCompletedResponseAspera field and then passing the raw text to the inherited
 * Writexml helper.
 */
using System.Xml.Serialization;

using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class CreateDocumentAsperaCompletedResponse : ARCResponse
    {
        #region Public Declarations

        public DocumentCreateCompletedResponseAspera documentCreateCompletedResponseAspera;
        #endregion
        #region Public Methods

        /// <summary>
        /// This function used to process response
        /// </summary>
        /// <param name="p_xmlResponse">xml response</param>
        public override  void processResponseXML(string p_xmlResponse)
        {
            documentCreateCompletedResponseAspera = (DocumentCreateCompletedResponseAspera)deserializeFromXmlString(p_xmlResponse, typeof(DocumentCreateCompletedResponseAspera));
            // Runs only after the deserialize and cast succeed, so an exception there skips this
            // call and leaves the field unchanged.
            Writexml(p_xmlResponse);
        }

        #endregion
    }
}
