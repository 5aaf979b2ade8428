/*
 * Tries three reply shapes in turn on the same XML string: documentListResponse, then
 * smartFolderItems, then batchItemsResponse. It stops at the first non-null result, so on a fresh
 * instance at most one field ends up set.
 */
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response
{
    public class GetDocumentResponse : ARCResponse
    {
        public documentListResponse m_getDocumentResponse;
        public smartFolderItems m_getSmartFolderItems;
        public batchItemsResponse m_getBatchItemResponse;

        public override void processResponseXML(string p_xmlResponse)
        {
            m_getDocumentResponse = (documentListResponse)deserializeFromXmlString(p_xmlResponse, typeof(documentListResponse));

            // A null from the document-list attempt counts as a mismatch, so the smart-folder
            // shape is tried next.
            if (m_getDocumentResponse == null)
            {
                m_getSmartFolderItems = (smartFolderItems)deserializeFromXmlString(p_xmlResponse, typeof(smartFolderItems));
            }

            // Both earlier fields must be null here. Batch items are the last shape tried, and if
            // this also yields null, all three fields stay null.
            if (m_getDocumentResponse == null && m_getSmartFolderItems == null)
            {
                m_getBatchItemResponse = (batchItemsResponse)deserializeFromXmlString(p_xmlResponse, typeof(batchItemsResponse));
            }
        }
    }
}
