/*
 * Holds a shared static list pairing workspace ids with their PDF link remapping status; as a
 * static field with no initializer, the list is null until assigned.
 */
using System.Collections.Generic;
using Lanvivio.Common;
namespace Lanvivio.Platform.PDFLinkRemapping
{
    static public class PDFLinkMappingStatus
    {
        static public List<LinkReMappingStatus> pdfLinkRemappingStatus;
        public class LinkReMappingStatus
        {
            public string workspaceId;
            public PDFLinkRemappingStatus linkMappingStatus;
            public LinkReMappingStatus(string workspaceId, PDFLinkRemappingStatus linkMappingStatus)
            {
                this.workspaceId = workspaceId;
                this.linkMappingStatus = linkMappingStatus;
            }
        }
    }
}
