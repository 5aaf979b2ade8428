/*
 * Holds one attachment of a PublicationVersion: its location, size and download state, plus
 * ParentPublicationVersion pointing back to the owning version.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject
{
    [Serializable]
    public class AttachmentInfo
    {
        public string AttachmentUri;

        public string AttachmentName;

        public long Size;

        public BulkOperationStatus DownloadStatus;

        public string Comment;

        public string LocalSystemPath;

        public PublicationVersion ParentPublicationVersion;       
    }
}
