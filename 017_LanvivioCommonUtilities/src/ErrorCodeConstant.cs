namespace Lanvivio.Common.Utilities
{
    /// <summary>
    /// This class is used to define constant related to error code.
    /// </summary>
    public struct ErrorCodeConstant
    {
       
        ///<summary>
        /// This is the TaskResolutionErrorMessage
        ///</summary>
        public const string WSB_ERROR_MESSAGE_GENERAL_EXCEPTION = "Please contact system administrator.";

        ///<summary>
        /// This is the UnknownExceptionErrorMessage
        ///</summary>
        public const string WSB_ERROR_MESSAGE_UNKNOWN_EXCEPTION = "Error in - ";

        ///<summary>
        /// This is the DEFAULT_STATUS_MESSAGE
        ///</summary>
        public const string WSB_DEFAULT_STATUS_MESSAGE = "Unexpected error in task found";

        ///<summary>
        /// This is the WSB_PROXY_STATUS_MESSAGE
        ///</summary>
        public const string WSB_PROXY_STATUS_MESSAGE = "No proxies retrieved from PAC File...Login Failed!";


        ///<summary>
        /// This is the following exception
        ///</summary>
        public const string WSB_CONST_DELETE_PUB_TASK_FAIL = "Delete aborted: attachments requested for move failed operation.";

         /// <summary>
        /// error message for retry failed downloads if file is not found for upload
        /// </summary>
        public const string WSB_CONST_FILE_OPEN_ERROR="Could not open the file for uploading.";

        /// <summary>
        /// Message text for a file that could not be opened while a publication was being created.
        /// Callers compare or show it verbatim, so changing the wording changes what users see.
        /// </summary>
        public const string WSB_CONST_FILE_OPEN_ERROR_PUB = "Creation of publication failed since could not open the file for uploading.";

        /// <summary>
        /// Plain text shown for a missing file. It is separate from the coded file-missing values
        /// in the nested error-code structs, which carry identifiers rather than display text.
        /// </summary>
        public const string WSB_CONST_FILE_NOT_FOUND = "File Not Found";

        /// <summary>
        /// This class provides the Error code constants for Comm Manager.
        /// </summary>
        public struct CommManagerErrorCode
        {

            ///<summary>
            /// This is the ServerUnavailable 
            ///</summary>
            public const string SERVER_UNAVAILABLE = "IL_3_012_011";

            ///<summary>
            /// This is the FiveXServer 
            ///</summary>
            public const string FIVEX_SERVER_ERROR_CODE_EULA_ACCEPTANCE_REQUIRED = "IL_3_001_001";

         
            ///<summary>
            /// This is the FiveXServer 
            ///</summary>
            public const string FIVEX_SERVER_ERROR_CODE_USER_AUTHENTICATION_EXCEPTION = "IL_3_001_004";

            ///<summary>
            /// This is the FiveXServer 
            ///</summary>
            public const string FIVEX_SERVER_ERROR_CODE_TEMP_PASSWORD = "IL_3_001_002";

            ///<summary>
            /// This is the FiveXServer 
            ///</summary>
            public const string FIVEX_SERVER_ERROR_CODE_EXPIRED_PASSWORD = "IL_3_001_003";

            ///<summary>
            /// This is the FiveXServer 
            ///</summary>
            public const string FIVEX_SERVER_ERROR_CODE_MULTI_LOGON_EXCEPTION = "IL_3_001_005";

            ///<summary>
            /// This is the FiveXServer 
            ///</summary>
            public const string CGL_ERROR_CODE_TICKET_NOT_FOUND = "IL_3_001_006";

            ///<summary>
            /// This is the FiveXServer 
            ///</summary>
            public const string FIVEX_SERVER_ERROR_CODE_RESET_PASSWORD = "IL_3_001_007";

            ///<summary>
            /// This is the FiveXServer 
            ///</summary>
            public const string FIVEX_SERVER_ERROR_CODE_INVALID_SESSION_EXCEPTION = "IL_3_002_001";

            ///<summary>
            /// This is the FiveXServerPermissionDeniedException
            ///</summary>
            public const string FIVEX_SERVER_ERROR_ERROR_CODE_PERMISSION_EXCEPTION = "IL_3_003_003";

            ///<summary>
            /// This is the FiveXServerFileNotFoundException
            ///</summary>
            public const string FIVEX_SERVER_FILE_NOT_FOUND = "IL_3_003_004";

            ///<summary>
            /// This is the FiveXServerPrivateContentPermissionException
            ///</summary>
            public const string FIVEX_SERVER_ERROR_CODE_PRIVATE_CONTENT_PERMISSION_EXCEPTION = "IL_3_003_005";

            ///<summary>
            /// This is the FiveXServerPublicContentPermissionException
            ///</summary>
            public const string FIVEX_SERVER_ERROR_CODE_PUBLIC_CONTENT_PERMISSION_EXCEPTION = "IL_3_003_105";

            ///<summary>
            /// This is the FiveXServerExchangeNotPVPEnableException
            ///</summary>
            public const string FIVEX_SERVER_ERROR_CODE_EXCHANGE_NOT_PVP_ENABLE = "IL_3_003_115";

            ///<summary>
            ///his is FiveXServerCAGRestricatedException
            ///</summary>
            public const string FIVEX_SERVER_ERROR_CODE_CAG_RESTRICATED = "IL_3_003_120";

            
            ///<summary>
            /// This is the FIVEX_SERVER_ERROR_CODE_UNKNOWN
            ///</summary>
            public const string FIVEX_SERVER_ERROR_CODE_UNKNOWN = "IL_3_001_999";

            ///<summary>
            /// This is the FiveXServerFileUploadMessage
            ///</summary>
            public const string FIVEX_SERVER_FILE_UPLOAD = "IL_FX_FU_1000";

            ///<summary>
            /// This is the FiveXServerFileUploadMessage
            ///</summary>
            public const string FIVEX_SERVER_FILE_UPLOADSUCCESS = "IL_FX_FU_2000";

            ///<summary>
            /// This is the FiveXServerGeneralException
            ///</summary>
            public const string FIVEX_SERVER_GENERAL_EXCEPTION = "IL_FX_GEN_0000";




            /// <summary>
            /// This is the ArcServerGeneralException
            /// </summary>
            public const string ARC_SERVER_GENERAL_EXCEPTION_WSBERRORCODE = "IL_ARC_GEN_0000";


            /// <summary>
            /// This is the ArcGeneralException
            /// </summary>
            public const string ARC_SERVER_GENERAL_EXCEPTION_CODE = "GEN_0000";


            /// <summary>
            /// This is the ArcServer 400 error
            /// </summary>
            public const string ARC_SERVER_400_ERROR = "400";


            ///<summary>
            /// This is the WebException Time out error
            ///</summary>
            public const string WEBEXCEPTION_TIMEOUT = "IL_3_44_001";

            ///<summary>
            /// This is the WebException Request Cancelled
            ///</summary>
            public const string WEBEXCEPTION_REQUEST_CANCELLED = "IL_3_44_002";

            ///<summary>
            /// This is the WebException Connect Failure
            ///</summary>
            public const string WEBEXCEPTION_CONNECTFAILURE = "IL_3_44_003";

            ///<summary>
            /// This is the WebException Connection closed
            ///</summary>
            public const string WEBEXCEPTION_CONNECTIONCLOSED = "IL_3_44_004";

            ///<summary>
            /// This is the WebException KEEP_ALIVE failure
            ///</summary>
            public const string WEBEXCEPTION_KEEPALIVEFAILURE = "IL_3_44_005";

            ///<summary>
            /// This is the WebException Message LengthLimitExceeded
            ///</summary>
            public const string WEBEXCEPTION_MESSAGELENGHTLIMITEXCEEDED = "IL_3_44_006";

            ///<summary>
            /// This is the WebException NameResolutionFailure
            ///</summary>
            public const string WEBEXCEPTION_NAMERESOLUTIONFAILURE = "IL_3_44_007";

            ///<summary>
            /// This is the WebException Pending
            ///</summary>
            public const string WEBEXCEPTION_PENDING = "IL_3_44_008";

            ///<summary>
            /// This is the WebException PipelineFailure
            ///</summary>
            public const string WEBEXCEPTION_PIPELINEFAILURE = "IL_3_44_009";

            ///<summary>
            /// This is the WebException ProtocolError
            ///</summary>
            public const string WEBEXCEPTION_PROTOCOLERROR = "IL_3_44_010";

            ///<summary>
            /// This is the WebException ProxyNameResolutionFailure
            ///</summary>
            public const string WEBEXCEPTION_PROXYNAMERESOLUTIONFAILURE = "IL_3_44_011";

            ///<summary>
            /// This is the WebException ReceiveFailure
            ///</summary>
            public const string WEBEXCEPTION_RECEIVEFAILURE = "IL_3_44_012";

            ///<summary>
            /// This is the WebException SecureChannelFailure
            ///</summary>
            public const string WEBEXCEPTION_SECURECHANNELFAILURE = "IL_3_44_013";

            ///<summary>
            /// This is the WebException SendFailure
            ///</summary>
            public const string WEBEXCEPTION_SENDFAILURE = "IL_3_44_014";

            ///<summary>
            /// This is the WebException ServerProtocolViolation
            ///</summary>
            public const string WEBEXCEPTION_SERVERPROTOCOLVIOLATION = "IL_3_44_015";

            ///<summary>
            /// This is the WebException Success
            ///</summary>
            public const string WEBEXCEPTION_SUCCESS = "IL_3_44_016";

            ///<summary>
            /// This is the WebException TrustFailure
            ///</summary>
            public const string WEBEXCEPTION_TRUSTFAILURE = "IL_3_44_017";

            ///<summary>
            /// This is the WebException UnknownError
            ///</summary>
            public const string WEBEXCEPTION_UNKNOWNERROR = "IL_3_44_018";

            ///<summary>
            /// This is the WebException ProxyAuthenticationFaileds
            ///</summary>
            public const string WEBEXCEPTION_PROXY_AUTH_FAILED = "IL_3_45_001";

           ///<summary>
            /// This is the WebException ProxyServerNotAvailable
            ///</summary>
            public const string WEBEXCEPTION_PROXY_SERVER_NOT_AVAILABLE = "IL_3_45_002";

            ///<summary>
            /// This is the WebException ProxyUrlWrong
            ///</summary>
            public const string WEBEXCEPTION_PROXY_URL_WRONG_ = "IL_3_45_003";

             ///<summary>
            ///Invalid Source exception
            ///</summary>
            public const string LINREMAPPING_INVALID_SOURCE = "IL_3_46_001";
        }

        /// <summary>
        /// This class provides the Error code constants for Common Error Values.
        /// </summary>
        public struct CommonErrorCode
        {
            /// <summary>
            /// File Missing
            /// </summary>
            public const string FILE_MISSING = "IL_2_9_1";

            /// <summary>
            /// FOLDER Missing
            /// </summary>
            public const string DIRECTORY_MISSING = "IL_2_9_2";          


            /// <summary>
            /// ACCESS_DENIED_FILE
            /// </summary>
            public const string ACCESS_DENIED_FILE = "IL_2_9_3";

            /// <summary>
            /// ACCESS DENIED FOLDER
            /// </summary>
            public const string ACCESS_DENIED_FOLDER = "IL_2_9_4";

            /// <summary>
            /// ACCESS DENIED
            /// </summary>
            public const string ACCESS_DENIED = "IL_2_9_5";

            /// <summary>
            /// DISK FULL
            /// </summary>
            public const string DISK_FULL = "IL_2_9_6";

            /// <summary>
            /// IO ERROR
            /// </summary>
            public const string IO_ERROR = "IL_2_9_7";
        }

       /// <summary>
       /// This class provides the Error code constants for FileSplit Values.
       /// </summary>
       public struct FileSplitErrorCode
       {
           ///<summary>
           /// Source folder could not be found. Please select another folder to check for existence of files.
           ///</summary>
           public const string FOLDER_NOT_FOUND = "IL_2_50_1";

           ///<summary>
           /// Source group could not be found. Please select another group to check for existence of files.
           ///</summary>
           public const string GROUP_NOT_FOUND = "IL_2_50_2";

           ///<summary>
           /// Invalid File Name.
           ///</summary>
           public const string INVALID_FILE_NAME = "IL_2_50_3";

           ///<summary>
           /// Distribution name could not be found. Please select another distribution to check for existence of files.
           ///</summary>
           public const string INVALID_DISTRIBUTION_NAME = "IL_2_50_4";

           ///<summary>
           /// Another job is already in queue with same source id.
           ///</summary>
           public const string WORKSPACESYNCJOBALREADYINQUEUE = "IL_2_50_5";
       }

        /// <summary>
        /// This class provides the Error code constants for Plat form.
        /// </summary>
        public struct PlatFormErrorCode
        {
            /// <summary>
            /// Can Not Set DCM To Folder
            /// </summary>
            public const string CANNOT_SET_DCM_TO_FOLDER = "IL_2_6_11";


            /// <summary>
            /// Publicatio is not rool level folder
            /// </summary>
            public const string PUBLICATIO_IS_NOT_ROOL_LEVEL_FOLDER = "IL_2_6_12";


            /// <summary>
            /// Unable to set DCM
            /// </summary>
            public const string UNABLE_TO_SET_DCM = "IL_2_6_13";


            /// <summary>
            /// CANNOT_INDEX_ROOT_LEVEL_FOLDER
            /// </summary>
            public const string CANNOT_INDEX_ROOT_LEVEL_FOLDER = "IL_2_6_14";

            /// <summary>
            /// CANNOT_UNINDEX_ROOT_LEVEL_FOLDER
            /// </summary>
            public const string CANNOT_UNINDEX_ROOT_LEVEL_FOLDER = "IL_2_6_15";

          
            /// <summary>
            /// This is 5.x copyfolder error when target is a workspace
            /// </summary>
            public const string TARGET_IS_WORKSPACE = "IL_2_8_111";


            /// <summary>
            /// This is 5.x copyfolder error when target is already deleted
            /// </summary>
            public const string TARGET_DELETED = "IL_2_8_112";

            /// <summary>
            /// This is 5.x copyfolder error when target is of invalid location
            /// </summary>
            public const string CAN_NOT_COPY_AT_TARGET = "IL_2_8_113";

            /// <summary>
            /// This is 5.x copyfolder error when target is freezed
            /// </summary>
            public const string WORKSPACE_FREEZED = "IL_2_8_114";


            /// <summary>
            /// This is 5.x copyfolder error when the source is deleted.
            /// </summary>
            public const string SOURCE_DELETED = "IL_2_8_115";


            /// <summary>
            /// This is 5.x createfolder error when the folder has invalid characters.
            /// </summary>
            public const string INVALID_CHARACTERS = "IL_2_4_115";

            /// <summary>
            /// This is 5.x createfolder error when the parent folder is deleted.
            /// </summary>
            public const string FOLDER_DELETED = "IL_2_4_116";


            /// <summary>
            /// This is 5.x createfolder error when the folder name is too long.
            /// </summary>
            public const string TOO_LONG = "IL_2_4_117";

            /// <summary>
            /// This is 5.x createfolder error when the folder name is empty.
            /// </summary>
            public const string SHOULD_BE_GT_ZERO = "IL_2_4_118";

            /// <summary>
            /// This is 5.x createfolder error when the folder is duplicated.
            /// </summary>
            public const string DUPLICATE_NAME = "IL_2_4_119";


            /// <summary>
            /// This is 5.x createfolder error when the workspace is freezed.
            /// </summary>
            public const string WORKSPACE_FREEZED_CREATE = "IL_2_4_120";


            /// <summary>
            /// This is 5.x createfolder error when the target is a document.
            /// </summary>
            public const string CAN_NOT_CREATE_AT_TARGET = "IL_2_4_121";


            /// <summary>
            /// This is 5.x createfolder error when the target is invalid
            /// </summary>
            public const string INVALID_TARGET = "IL_2_4_122";


            /// <summary>
            /// This is 5.x create folder error when we try to create a placeholder at top level
            /// </summary>
            public const string CAN_NOT_CREATE_PLACEHOLDER_AT_TOPLEVEL = "IL_2_4_123";

            /// <summary>
            /// This is 5.x create folder error when we try to create a publication at top level
            /// </summary>
            public const string CAN_NOT_CREATE_PUBLICATION_AT_TOPLEVEL = "IL_2_4_122";

            /// <summary>
            /// This is 5.x rename folder error when the folder name has invalid characters.
            /// </summary>
            public const string INCORRECT_CHARACTER_IN_ARC_FOLDER_NAME = "IL_2_6_16";

            /// <summary>
            /// This is 5.x renamefolder error when the folder name is too longs.
            /// </summary>
            public const string FOLDER_TITLE_TOO_LONG = "IL_2_6_17";

            /// <summary>
            /// This is 5.x renamefolder error when the folder is duplicated.
            /// </summary>
            public const string ANOTHER_FOLDER_HAS_SAME_NAME = "IL_2_6_18";

            /// <summary>
            /// This is 5.x renamefolder error when the folder name is empty.
            /// </summary>
            public const string TITLE_CANNOT_BE_EMPTY = "IL_2_6_19";

            /// <summary>
            /// This is 5.x renamedocument error when the document name has invalid characters.
            /// </summary>
            public const string INCORRECT_CHARACTER_IN_PUBLICATION_NAME = "IL_2_6_20";

            /// <summary>
            /// This is 5.x renamedocument error when the document name is too long.
            /// </summary>
            public const string PUBLICATION_TITLE_TOO_LONG = "IL_2_6_21";

            /// <summary>
            /// This is 5.x renamedocument error when the document is duplicated.
            /// </summary>
            public const string ANOTHER_DOCUMENT_HAS_SAME_NAME = "IL_2_6_23";

            /// <summary>
            /// This is 5.x renamedocument error when the document name is too long.
            /// </summary>
            public const string DOCUMENT_TITLE_TOO_LONG = "IL_2_6_24";

            /// <summary>
            /// This is 5.x renamedocument error when the document has invalid characters.
            /// </summary>
            public const string INCORRECT_CHARACTER_IN_DOCUMENT_NAME = "IL_2_6_25";

            /// <summary>
            /// This is 5.x renamefolder error when the folder can not rename.
            /// </summary>
            public const string UNABLE_TO_RENAME = "IL_2_6_26";

            /// <summary>
            /// This is 5.x wizard preprocessor error when the attachment has incorrect characters in its name
            /// </summary>
            public const string INCORRECT_CHARACTER_IN_ATTACHMENT_NAME = "IL_2_6_27";

            /// <summary>
            /// Incorrect character in 5X folder name (allowed path "/" and "\" for 5x creation from WIZ_PRE)
            /// </summary>
            public const string INCORRECT_CHARACTER_IN_5X_FOLDER_NAME = "IL_2_6_28";

            /// <summary>
            /// Folder name had invalid character at the beginning
            /// </summary>
            public const string INVALID_FIRST_CHARACTER = "IL_2_6_29";

            /// <summary>
            /// on unindex error on after unindexing
            /// </summary>
            public const string INDEX_ERROR_UNINDEX_ITEM_SHOULD_NOT_HAVE_INDEX = "IL_2_13_001";

            /// <summary>
            /// the first index error in the indexing
            /// </summary>
            public const string INDEX_ERROR_FIRST_INDEX_SHOULD_BE_ONE = "IL_2_13_002"; 

            /// <summary>
            /// index error on attachment element
            /// </summary>
            public const string INDEX_ERROR_INDEX_ATTACH_SHOULD_HAVE_INDEX = "IL_2_13_003";

            /// <summary>
            /// index error on indx not found on publication
            /// </summary>
            public const string INDEX_ERROR_INDEX_PUB_SHOULD_HAVE_INDEX = "IL_2_13_004";

            /// <summary>
            /// index error on index not found on folder
            /// </summary>
            public const string INDEX_ERROR_INDEX_FOLDER_SHOULD_HAVE_INDEX = "IL_2_13_005";

            /// <summary>
            /// index error on trying to index attachment having index, higher than its parent
            /// </summary>
            public const string INDEX_ERROR_ATTACH_SHOULD_HAVE_INDEX_AS_PER_PARENT_HIERARCHY = "IL_2_13_006";

            /// <summary>
            /// index error on trying to index publication having index, higher than its parent
            /// </summary>
            public const string INDEX_ERROR_PUBS_SHOULD_HAVE_INDEX_AS_PER_PARENT_HIERARCHY = "IL_2_13_007";

            /// <summary>
            /// index error on trying to index folder having index, higher than its parent
            /// </summary>
            public const string INDEX_ERROR_FOLDER_SHOULD_HAVE_INDEX_AS_PER_PARENT_HIERARCHY = "IL_2_13_008"; 

            /// <summary>
            /// index error on attachment elements index not matching with parent
            /// </summary>
            public const string INDEX_ERROR_ATTACH_SHOULD_HAVE_INDEX_CONTIGUOUS_WITH_PREVIOUS_ITEM = "IL_2_13_009";

            /// <summary>
            /// index error on publication element index not matching with parent
            /// </summary>
            public const string INDEX_ERROR_PUBS_SHOULD_HAVE_INDEX_CONTIGUOUS_WITH_PREVIOUS_ITEM = "IL_2_13_010";

            /// <summary>
            /// index error on folder element index not matching with parent
            /// </summary>
            public const string INDEX_ERROR_FOLDER_SHOULD_HAVE_INDEX_CONTIGUOUS_WITH_PREVIOUS_ITEM = "IL_2_13_011"; 

            /// <summary>
            /// index error on publication index when it is a child of another publication
            /// </summary>
            public const string INDEX_ERROR_SUB_PUBS_SHOULD_NOT_HAVE_SORT_NUMBER = "IL_2_13_012";

            /// <summary>
            /// index error on folder index when it is a child of another folder element
            /// </summary>
            public const string INDEX_ERROR_SUB_FOLDER_SHOULD_NOT_HAVE_SORT_NUMBER = "IL_2_13_013";

            /// <summary>
            /// Unable to save the option file to local folder
            ///</summary>
            public const string UNABLE_TO_SAVE_WORKSAPCE_OPTION_FILE = "IL_2_25_201";

            /// <summary>
            /// Unable to save the option file to local folder
            ///</summary>
            public const string UNABLE_TO_SAVE_USER_OPTION_FILE = "IL_2_25_202";

            /// <summary>
            /// Index status is frozen. This indicates the word document preprocessing happens at document download
            ///</summary>
            public const string PREPROCESSING_INDEX_FROZEN= "IL_2_10_1";

            /// <summary>
            /// Preprocessing disabled. This indicates the preprocessing is not done 
            ///</summary>
            public const string PREPROCESSING_DISABLED ="IL_2_10_2";

            /// <summary>
            /// General preprocessing error. Document not processed means this error code.
            ///</summary>
            public const string PREPROCESSING_GENERAL_ERROR = "IL_2_10_3";
        }
    }
}
