/*
 * Abstract base holding the data common to every version of a content item, including a link back
 * to the owning IContent. DocumentVersion and PublicationVersion add type-specific data on top of
 * it. Properties store values as given, with no checks.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Public class for cotent versions
    /// </summary>
    /// 
    [Serializable]
    public abstract class ContentVersion
    {
        /// <summary>
        /// Not initialised, so a new version reports 0 until a number is set.
        /// </summary>
        int versionNumber;
        /// <summary>
        /// content name
        /// </summary>
        string contentName = string.Empty;
        /// <summary>
        /// content extention
        /// </summary>
        string contentExtension = string.Empty;
        /// <summary>
        /// userId who updated the content
        /// </summary>
        string updatedBy = string.Empty;
        /// <summary>
        /// content updated on date time
        /// </summary>
        string updatedOn = string.Empty;

        /// <summary>
        /// parentContent stays null until assigned, and downloadStatus and size keep their zero
        /// defaults. Only the string fields start as empty strings.
        /// </summary>
        IContent parentContent;
        BulkOperationStatus downloadStatus;
        long size;        

        public int VersionNumber
        {
            get { return versionNumber; }
            set { versionNumber = value; }
        }

        public string ContentName
        {
            get { return contentName; }
            set { contentName = value; }
        }

        public string ContentExtension
        {
            get { return contentExtension; }
            set { contentExtension = value; }
        }

        public string UpdatedBy
        {
            get { return updatedBy; }
            set { updatedBy = value; }
        }

        /// <summary>
        /// Kept as free text. Nothing here parses or checks its format, so ordering versions by it
        /// orders strings, not times.
        /// </summary>
        public string UpdatedOn
        {
            get { return updatedOn; }
            set { updatedOn = value; }
        }

        public IContent ParentContent
        {
            get { return parentContent; }
            set { parentContent = value; }
        }

        public BulkOperationStatus DownloadStatus
        {
            get { return downloadStatus; }
            set { downloadStatus = value; }
        }

        public long Size
        {
            get { return size; }
            set { size = value; }
        }
    }
}
