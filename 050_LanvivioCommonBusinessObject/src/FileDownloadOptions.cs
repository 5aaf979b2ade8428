using System;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Object that contains user configured options for file download, all settings are set to false
    /// when a user first downloads files, but these options are also available in the options tab
    /// so the user can edit them
    /// </summary>
    [Serializable]
    public partial class FileDownloadOptions
    {
        private string downloadPath = string.Empty;
        private bool subFolderPerWorkspace;
        private bool useTimeStampAsExtension;
        private bool alwaysDownloadMetadata;
        private bool rememberMyOptions;
        private DownloadFileOverwriteOptions fileOverwriteOptions;
        private DownloadFileOrganizationOptions fileOrganizationOptions;
        private X5FileOrganizationOptions X5fileOrganizationOptions;
        private DownloadFileIndexOptions fileIndexOptions;
        private DownloadFileErrorOptions fileErrorOptions;
        /// <summary>
        /// this is not being used 
        /// </summary>
        private bool downloadComments = true;
        /// <summary>
        /// this is not being used 
        /// </summary>
        private DownloadCommentsOptions commentsOptions;

        private bool downloadPlaceholderMetadata;
        private bool enableConcurrentDownloads;
        private bool isEnableConcurrentDownload;
        private bool useByteRangeDownload;

        #region Properties
        /// <summary>
        /// path where the files will be downloaded
        /// </summary>
        public string DownloadPath
        {
            get {return downloadPath;}
            set { downloadPath = value; }
        }
        /// <summary>
        /// flag indicating we should create a sub folder within the download folder for each workspace 
        /// that holds files that get downloaded
        /// </summary>
        public bool SubFolderPerWorkspace
        {
            get { return subFolderPerWorkspace; }
            set { subFolderPerWorkspace = value; }
        }
        /// <summary>
        /// flag indicating that the file name extension should be a timestamp <extension>.<timestamp>,
        /// this overrides the default behavior which is to use a the extension provided in metadata
        /// </summary>
        public bool UseTimeStampAsExtension
        {
            get { return useTimeStampAsExtension; }
            set { useTimeStampAsExtension = value;  }
        }
        /// <summary>
        /// flag indicating that we should always retrieve/download metadata for each file
        /// </summary>
        public bool AlwaysDownloadMetadata
        {
            get { return alwaysDownloadMetadata; }
            set { alwaysDownloadMetadata = value; }
        }
        /// <summary>
        /// flag indicating that we should remember the options selected by the user and not prompt in the future
        /// </summary>
        public bool RememberMyOptions
        {
            get { return rememberMyOptions; }
            set { rememberMyOptions = value; }
        }
        /// <summary>
        /// Behavior if a file with same name is already in the download folder 
        /// </summary>
        public DownloadFileOverwriteOptions FileOverwriteOptions
        {
            get { return fileOverwriteOptions; }
            set { fileOverwriteOptions = value; }
        }
        /// <summary>
        /// user  preference for file organization, i.e. use files names, titles or ILOrderNumber as file names
        /// </summary>
        public DownloadFileOrganizationOptions FileOrganizationOptions
        {
            get { return fileOrganizationOptions; }
            set { fileOrganizationOptions = value; }
        }
        /// <summary>
        /// user  preference for file organization classic, i.e. use file names as file names
        /// </summary>
        public X5FileOrganizationOptions X5FileOrganizationOptions
        {
            get { return X5fileOrganizationOptions; }
            set { X5fileOrganizationOptions = value; }
        }
        /// <summary>
        /// flag indicating if we should generate an index file
        /// </summary>
        public DownloadFileIndexOptions FileIndexOptions
        {
            get { return fileIndexOptions; }
            set { fileIndexOptions = value; }
        }
        /// <summary>
        /// flag indicating if we should generate an error log
        /// </summary>
        public DownloadFileErrorOptions FileErrorOptions
        {
            get { return fileErrorOptions; }
            set { fileErrorOptions = value; }
        }
        /// <summary>
        /// not used
        /// </summary>        
        public bool DownloadComments
        {
            get { return downloadComments; }
            set { downloadComments = value; }
        }
        /// <summary>
        /// not used
        /// </summary>
        public DownloadCommentsOptions CommentsOptions
        {
            get { return commentsOptions; }
            set { commentsOptions = value; }
        }
        
        /// <summary>
        /// Whether metadata is also downloaded for placeholder items.
        /// </summary>
        public bool DownloadPlaceholderMetadata
        {
            get { return downloadPlaceholderMetadata; }
            set { downloadPlaceholderMetadata = value; }
        }

        /// <summary>
        /// This flag and IsEnableConcurrentDownload are separate stored values; setting one does
        /// not change the other.
        /// </summary>
        public bool EnableConcurrentDownloads
        {
            get { return enableConcurrentDownloads;}
            set { enableConcurrentDownloads = value;}
        }

        public bool IsEnableConcurrentDownload
        {
            get { return isEnableConcurrentDownload; }
            set { isEnableConcurrentDownload = value; }
        }

        /// <summary>
        /// Whether files are fetched with byte-range requests.
        /// </summary>
        public bool UseByteRangeDownload
        {
            get { return useByteRangeDownload; }
            set { useByteRangeDownload = value; }

        }
        #endregion
    }
}
