using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    /// <summary>
    /// Holds the service's answer to copying workflow documents.
    /// </summary>
    public class CopyWorkflowDocumentsResponse : ARCResponse
    {
        #region Public Declarations
        /// <summary>
        /// workflow doc copy resp
        /// </summary>
        public WorkflowDocumentsCopyResponse workflowDocumentsCopyResponse;

        #endregion

        #region Public Methods

        /// <summary>
        /// This function used to process response
        /// </summary>
        /// <param name="p_xmlResponse">xml response</param>
        public override void processResponseXML(string p_xmlResponse)
        {
            // The cast to WorkflowDocumentsCopyResponse throws if the reply's root element maps to
            // another type, leaving the field unchanged.
            workflowDocumentsCopyResponse = (WorkflowDocumentsCopyResponse)deserializeFromXmlString(p_xmlResponse, typeof(WorkflowDocumentsCopyResponse));
        }

        #endregion
    }
}
