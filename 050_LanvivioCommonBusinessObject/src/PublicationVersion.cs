/*
 * Extends ContentVersion for a publication, adding the address of this version and its list of
 * attachments.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Public class for publication version
    /// </summary>
    /// 
    
    [Serializable]
    public class PublicationVersion : ContentVersion
    {
        /// <summary>
        /// Starts as an empty list, but the setter accepts any list, including null. Each
        /// AttachmentInfo in it may point back here through ParentPublicationVersion.
        /// </summary>
        List<AttachmentInfo> attachmentVersions = new List<AttachmentInfo>();

        public List<AttachmentInfo> AttachmentVersions
        {
            get { return attachmentVersions; }
            set { attachmentVersions = value; }
        }

        string versionedPublicationUri = string.Empty;

        public string VersionedPublicationUri
        {
            get { return versionedPublicationUri; }
            set { versionedPublicationUri = value; }
        }
    }
}
