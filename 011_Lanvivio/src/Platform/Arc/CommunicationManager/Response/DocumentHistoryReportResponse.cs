/*
 * Deserializes a document-history report reply into a WorkspaceReportResponse, stored in
 * m_workspaceReportResponse when processResponseXML receives the raw XML string.
 */
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class DocumentHistoryReportResponse : ARCResponse
    {
        public WorkspaceReportResponse m_workspaceReportResponse;
        public override void processResponseXML(string p_xmlResponse)
        {
            m_workspaceReportResponse = (WorkspaceReportResponse)deserializeFromXmlString(p_xmlResponse, typeof(WorkspaceReportResponse));
        }
    }
}
