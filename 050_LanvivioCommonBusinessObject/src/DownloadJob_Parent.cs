/*
 * Defines the shared vocabulary of bulk download and print jobs. It covers the status of a job,
 * its workspace entries and its document entries, and the kind of operation. It sets out how
 * comments, name clashes, file indexes, errors and folder layout are handled, and adds session
 * tokens plus related workspace, language and watermark settings. FileDownloadOptions gathers the
 * chosen download options with their defaults. SaveAsInstanceFieldValuesOf copies another
 * instance's choices onto an existing object, so every holder of that object sees the new values.
 */
using System;
using System.Net.Security;
using System.Web;
using System.Xml.Xsl;

using Lanvivio;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Download;
using Lanvivio.Common.BusinessObject.Interface;

using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.BusinessObject
{
    /// <summary>
    /// Status type used by the bulk job, each workspace entry and each document entry in the job
    /// interfaces; Pending is 0, so a status left at its default reads as Pending.
    /// </summary>
    [Serializable]
    public enum BulkOperationStatus
    {
        Pending,
        InProgress,
        Completed,
        PartiallyCompleted,
        Failed,
        Cancelled,
        Hold,
        Skipped,
        CANCEL_PENDING
    };

    [Serializable]
    public enum BulkOperationType
    {
        FileDownload,
        FilePrint		
    };

	[Serializable]
	public enum DownloadCommentsOptions
	{
		ReplaceWithFolder,
		AttachFilesToParentFolder,
		SAVE_COMMENTS_TO_ROOT
	};

    [Serializable]
    public enum DownloadFileOverwriteOptions
    {
        DoNotDownload,
        DownloadAndAppendSuffix,
        Overwrite,
        PromptForResponse
    };

	[Serializable]
	public enum DownloadFileIndexOptions
	{
		IndexAsFileNamePrefix,
		IgnoreIndex
	};

    [Serializable]
    public enum DownloadFileErrorOptions
    {
        IgnoreAndMoveToNextFile,
        StopProcess
    };

	[Serializable]
	public enum DownloadFileOrganizationOptions
	{
		RetainFolderStructure,
		ArrangeInFlatList,
		SUBFOLDER_PER_WORKSPACE,
		SkipSystemFolders
	};

    /// <summary>
    /// Session identifiers and tokens carried together as plain strings; a default Sessions value
    /// has every field null.
    /// </summary>
    [Serializable]
    public struct Sessions
    {
        public string globalSessionID;
        public string sessionID;
        public string csfToken;
        public string iamToken;
        public string connectsid;
        public string iamAccessToken;
        public string iamRefreshToken;
    };

    public partial class FileDownloadOptions
    {
		/// <summary>
		/// Defaults describe a download that attaches comment files to the parent folder, keeps the
		/// folder structure, ignores indexes, asks before overwriting, moves on after an error and
		/// keeps the downloaded files.
		/// </summary>
		public DownloadCommentsOptions downloadCommentsOptions = DownloadCommentsOptions.AttachFilesToParentFolder;

		public bool downloadPriorVersions = false;
		public bool createPlaceholders = false;

        public string localFolderPath = string.Empty;

		public DownloadFileIndexOptions downloadFileIndexOptions = DownloadFileIndexOptions.IgnoreIndex;

        public bool autoRedownloadOnFailure = false;
        public DownloadFileErrorOptions downloadFileErrorOptions = DownloadFileErrorOptions.IgnoreAndMoveToNextFile;
        
        public DownloadFileOverwriteOptions downloadFileOverwriteOptions = DownloadFileOverwriteOptions.PromptForResponse;
        public string appendStringOption = string.Empty;

        public bool keepDownloadedFiles = true;
        public bool send_email_after_downloads = false;

		public DownloadFileOrganizationOptions downloadFileOrganizationOptions = DownloadFileOrganizationOptions.RetainFolderStructure;

        public bool isMobileFileDownload = false;

        public string convertOptions = Constants.NORMAL_FILE_DOWNLOADER;
        
        /// <summary>
        /// Null by default. SaveAsInstanceFieldValuesOf copies the array reference, so both option
        /// objects then share one array, and a change to its elements shows in both.
        /// </summary>
        public string[] OnlyDownLoadFileExtensions = null;

		public bool replaceBadCharactersInFileName = false;
		public bool replaceBadCharactersInFolderName = false;

        /// <summary>
        /// Assigns the listed fields from the argument onto this instance one by one, leaving this
        /// object's identity unchanged for anyone already holding it. A null argument throws
        /// NullReferenceException on the first read, after no field has changed.
        /// </summary>
        public void SaveAsInstanceFieldValuesOf(FileDownloadOptions fileDownloadOptions)
        {
            this.downloadCommentsOptions = fileDownloadOptions.downloadCommentsOptions;
            this.downloadPriorVersions = fileDownloadOptions.downloadPriorVersions;
            this.createPlaceholders = fileDownloadOptions.createPlaceholders;
            this.localFolderPath = fileDownloadOptions.localFolderPath;
            this.downloadFileIndexOptions = fileDownloadOptions.downloadFileIndexOptions;
            this.autoRedownloadOnFailure = fileDownloadOptions.autoRedownloadOnFailure;
            this.downloadFileErrorOptions = fileDownloadOptions.downloadFileErrorOptions;
            this.downloadFileOverwriteOptions = fileDownloadOptions.downloadFileOverwriteOptions;
            this.appendStringOption = fileDownloadOptions.appendStringOption;
            this.keepDownloadedFiles = fileDownloadOptions.keepDownloadedFiles;
            this.downloadFileOrganizationOptions = fileDownloadOptions.downloadFileOrganizationOptions;
            this.isMobileFileDownload = fileDownloadOptions.isMobileFileDownload;
            this.convertOptions = fileDownloadOptions.convertOptions;
            this.OnlyDownLoadFileExtensions = fileDownloadOptions.OnlyDownLoadFileExtensions;
            this.replaceBadCharactersInFileName = fileDownloadOptions.replaceBadCharactersInFileName;
            this.replaceBadCharactersInFolderName = fileDownloadOptions.replaceBadCharactersInFolderName;
        }
    }

	/// <summary>
	/// Bit flags stored in a byte, so values combine: Exchange | Collaboration is 5. None is 0,
	/// which makes HasFlag(None) true for any value.
	/// </summary>
	[Serializable]
	[Flags]
	public enum GroupFilterTypes : byte
	{
		None = 0,
		Exchange = 1,
		Buyer = 2,
		Collaboration = 4
	}

    [Serializable]
    public enum GroupReconciliationTypes
    {
        All,
        GroupTypes,
        Attributes
    };

	/// <summary>
	/// Every value is explicit, so the listing order has no effect: DISABLED is 0 and the default,
	/// and the others run from 1 to 12.
	/// </summary>
	public enum WorkspaceSecurity
	{
		Standard = 1,
		Risk_Challenge_Question_Then_Password = 2,
		Risk_Challenge_Question = 3,
		Risk_One_Time_Password = 4,
		Always_Challenge_Question = 5,
		Always_One_Time_Password = 6,
		DISABLED = 0,
		High = 7,
		Medium = 8,
		Low = 9,
		PCSecurity = 10,
		Basic = 11,
		RestrictIdToPc = 12
	}

    /// <summary>
    /// English is 0 and each later member counts up by one, ending at None = 15, so reordering or
    /// inserting changes the stored numbers.
    /// </summary>
    public enum UserLanguage
    {
        English = 0,
        Japanese,
        English_International,
        French,
        German,
        Portuguese,
        Spanish,
        Chinese,
        Russian,
        Korean,
        Italian,
        Dutch,
        Swedish,
        Turkish ,
        Greek,
        None
    }
    
    public enum WatermarkPosition
    {
        Header_Footer,
        Diagonal,
        Both,
        Horizontal,
        Axial,
        TopRight,
        TopLeft,
        Center
    }
    /// <summary>
    /// Numbering starts at 1, so default(WatermarkingColor) is 0, which names no member.
    /// </summary>
    public enum WatermarkingColor
    {
        Red=1,
        Green=2,
        Gray=3,
        Blue =4,
        Black=5,
        Brown=6,
        Yellow = 7,
        White = 8
    }
    
    /// <summary>
    /// Also starts at 1, so a default value of 0 matches no level.
    /// </summary>
    public enum WatermarkingIntensity
    {
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5       
    }

    [Serializable]
    public enum X5FileOrganizationOptions
    {
        RemovePublications,
        AlwaysReplacePublicationsWithFolders,
        ConditionalReplacePublicationsWithFolders,
        SAVE_SINGLE_FILE_PUBLICATION_TO_ROOT,
        SAVE_SIGNLE_FILE_TO_ROOT_USING_FILE_NAME
    };
}
