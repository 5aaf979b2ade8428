/*
 * Gathers the program's fixed strings and numbers into one static class. They cover configuration
 * keys, list and column names, action category, id, type and status codes, log categories, log
 * event ids, proxy setting keys and per-site property keys. Nothing here has logic or state beyond
 * these values. Callers match or look up by the exact text, so renaming a constant is harmless,
 * but changing a value breaks every match against data already written with the old one. Values
 * sit in nested classes, so a use reads like a path, such as Lists.ILUsers.Fields.Email.
 */
namespace ProxyTestUtility
{
/// <summary>
/// A const value is copied into each assembly that uses it when that assembly is compiled, while a
/// static readonly field is read from this assembly at run time. After a const value changes, every
/// consuming assembly must be rebuilt to pick it up.
/// </summary>
public static class ProxyConstants
{

    /// <summary>
    /// These three are static readonly rather than const, so callers read their values at run time
    /// instead of having them compiled in. Each is the name of the setting to look up, not the
    /// setting's value.
    /// </summary>
    public static readonly string EventSourceNameConfigKey = "Lanvivio.SharePoint.Common.EventSourceName";
    public static readonly string DefaultLogCategoryConfigKey = "Lanvivio.SharePoint.Common.DefaultCategory";
    public static readonly string DefaultLogProductNameKey = "Lanvivio.SharePoint.Common.DefaultProductName";
    /// <summary>
    /// Only the key name is fixed here; whatever value it maps to is read from configuration
    /// elsewhere.
    /// </summary>
    public static readonly string USE_DELTA_API = "UseDeltaAPI";
    //Lanvivio Client Template Name.
    public static readonly string ILSiteTemplateName = "ILTEAMSITE";

    /// <summary>
    /// LOG_FILES_PATH is the name of the configuration entry that holds the path, not a path
    /// itself.
    /// </summary>
    public static class SPINConfigFiles
    {
        public static readonly string LOG_FILES_PATH = "LogFilesPath";
    }

    /// <summary>
    /// Unlike most containers here, this class is not static, so it can be instantiated. It holds
    /// only const strings, which are reached through the type name in any case. The values are
    /// property keys for the dashboard, proxy and SMTP settings data.
    /// </summary>
    public class SPPROPERTIES
    {
        public const string DASH_BOARD_DATA = "DASHBOARD_DATA";
        public const string PROXY_SETTINGS_DATA = "PROXY_SETTINGS_DATA";
        public const string SMTP_SETTINGS_DATA = "SMTP_SETTINGS_DATA";
    }

    /// <summary>
    /// This is also a non-static class of constants. GLOBAL_SYNC_SERVICE_INTERVAL is an int const,
    /// so its value is compiled into callers, and its unit is not given here.
    /// </summary>
    public class GlobalTimerJob
    {
        public const string GlobalSyncJob = "LanviVio - Global Synchronization Timer Job";
        public const int GLOBAL_SYNC_SERVICE_INTERVAL = 2;
    }

    #region SharePoint Lists

    /// <summary>
    /// Each nested class describes one list. Name is the list's name, and Fields maps each constant
    /// to the stored column name, which can differ from the constant's own name.
    /// </summary>
    public static class Lists
    {
        public static class ILFolder
        {
            private const string _defulatName = "ILFolder";
            /// <summary>
            /// These two message texts cover the case where the selected document library or view
            /// can no longer be found under its earlier name.
            /// </summary>
            public const string SELECTED_LIBRARY_DELETED_MSG = "Selected Document library has been removed or renamed, Please select another Document Library.";
            public const string SELECTED_VIEW_DELETED_MSG = "Selected View has been removed or renamed, Please select another View.";
            /// <summary>
            /// The names are joined by semicolons, and the string also begins with one. Splitting
            /// it on ';' therefore gives four entries: an empty one, then FORMS, DOCUMENTS and
            /// FOLDERS. All are upper case, and ordinary .NET string equality is case-sensitive.
            /// </summary>
            public const string AllowedNames = ";FORMS;DOCUMENTS;FOLDERS";
            static string _name = "";
            /// <summary>
            /// MappedId, MappedVersion, MappedParentId, CurrentHash, Permissions, UpdatePermissions
            /// and Offline use dotted column names. ID, Title, Modified and UniqueId use the plain
            /// names that other lists here also use.
            /// </summary>
            public static class Fields
            {
                public const string ID = "ID";
                public const string Name = "Name";
                public const string Title = "Title";
                public const string MappedId = "Lanvivio.Id";
                public const string MappedVersion = "Lanvivio.Version";
                public const string MappedParentId ="Lanvivio.ParentId";
                /// <summary>
                /// The same CurrentHash, Modified, UniqueId and ILPModifiedDate strings appear in
                /// ILGroups and ILUsers, so one string reads the matching column in all three
                /// lists.
                /// </summary>
                public const string CurrentHash = "Lanvivio.CurrentHash";
                /// <summary>
                /// The stored column name is dotted, Present.In.ILP, although the constant name has
                /// no dots.
                /// </summary>
                public const string PresentInILP = "Present.In.ILP";
                public const string Modified = "Modified";
                public const string Permissions = "Lanvivio.Permissions";
                public const string UpdatePermissions = "Lanvivio.UpdatePermissions";
                public const string Offline = "Lanvivio.Offline";
                public const string UniqueId = "UniqueId";
                public const string ILPModifiedDate = "ILPModifiedDate";
            }
        }

        public static class ILConflictLog
        {
            public const string Name = "ILConflictLog";
            public static class Fields
            {
                public const string ID = "ID";
                public const string Title = "Title";
                public const string Description = "Description";
                /// <summary>
                /// The stored name spells URL in upper case (URLReference), while the constant is
                /// written UrlReference.
                /// </summary>
                public const string UrlReference = "URLReference";
            }
        }

        public static class ILCustomFieldMapping
        {
            public const string Name = "ILCustomFieldMapping";
            /// <summary>
            /// There are fourteen column names, and in this class each constant's name equals its
            /// stored value. That is not true in ILGroups, ILRoleType or ILUsers.
            /// </summary>
            public static class Fields
            {
                public const string ID = "ID";
                public const string Title = "Title";
                public const string FieldID = "FieldID";
                public const string FieldType = "FieldType";
                public const string FieldDataType = "FieldDataType";
                public const string FieldDefaultValue = "FieldDefaultValue";
                public const string ParentFieldID = "ParentFieldID";
                public const string ParentFieldValue = "ParentFieldValue";
                public const string DisplayOrder = "DisplayOrder";
                public const string IsRequired = "IsRequired";
                public const string IsReadOnly = "IsReadOnly";
                public const string IsActive = "IsActive";
                public const string IsParent = "IsParent";
                public const string Options = "Options";
            }
        }

        public static class ILGroupType
        {
            public const string Name = "ILGroupType";
            public static class Fields
            {
                public const string ID = "ID";
                public const string Title = "Title";
                public const string Description = "Description";
            }
        }

        public static class ILGroups
        {
            public const string Name = "ILGroups";
            public static class Fields
            {
                public const string ID = "ID";
                /// <summary>
                /// A group's mapped id is stored in the ILGroupID column, not in the dotted id
                /// column that the folder list uses for its MappedId.
                /// </summary>
                public const string MappedId = "ILGroupID";
                /// <summary>
                /// ILGroupName points at the Title column, so a group's name is its item title.
                /// Changing this value would redirect every group-name read and write to another
                /// column.
                /// </summary>
                public const string ILGroupName = "Title";
                public const string ILGroupType = "ILGroupType";
                public const string ILGroupNote = "ILGroupNote";
                public const string AllowSearchDocumentContents = "AllowSearchDocumentContents";
                public const string ILVersion = "ILVersion";
                public const string Members = "ILMembers";
                public const string CurrentHash = "Lanvivio.CurrentHash";
                public const string Modified = "Modified";
                public const string DeleteWithMemebrs = "DeleteWithMemebrs";
                /// <summary>
                /// LastModifiedOnExchange carries the same dotted name in ILUsers, so both lists
                /// share the column name.
                /// </summary>
                public const string LastModifiedOnExchange = "Lanvivio.LastModifiedOnExchange";
                public const string UniqueId = "UniqueId";
                public const string ILPModifiedDate = "ILPModifiedDate";
            }
        }

        public static class ILManualRefreshLog
        {
            public const string Name = "ILManualRefreshLog";
            /// <summary>
            /// This list defines only Title and Message, with no ID constant as the other lists
            /// have.
            /// </summary>
            public static class Fields
            {
                public const string Title = "Title";
                public const string Message = "Message";
            }
        }

        public static class ILMessage
        {
            public const string Name = "ILMessage";
            public static class Fields
            {
                public const string ID = "ID";
                public const string Title = "Title";
                public const string Message = "Message";
            }
        }

        public static class ILNotification
        {
            public const string Name = "ILNotification";
            public static class Fields
            {
                /// <summary>
                /// In this list the action type is stored in the Title column. ILPushQueue and
                /// ILPullQueue instead have a column actually named ActionType.
                /// </summary>
                public const string ActionType = "Title";
                public const string ActionURL = "ActionURL";
                public const string Description = "Description";
                public const string AssignedTo = "AssignedTo";
                public const string ItemUrlReference = "ItemUrlReference";
            }
        }

        public static class ILPullQueue
        {
            public const string Name = "ILPullQueue";
            /// <summary>
            /// Compared with ILPushQueue, the pull queue adds DestinationItemReference,
            /// DestinationUrlReference, LogDetails and LastModificationDateTime. It lacks ItemLink
            /// and LoggedInUser. Both queues spell their URL columns with an upper-case URL.
            /// </summary>
            public static class Fields
            {
                public const string ID = "ID";
                public const string ActionType = "ActionType";
                public const string ItemReference = "ItemReference";
                public const string UrlReference = "URLReference";
                public const string MappingId = "MappingID";
                public const string DestinationItemReference = "DestinationItemReference";
                public const string DestinationUrlReference = "DestinationURLReference";
                public const string Parameters = "Parameters";
                public const string Message = "Message";
                public const string Status = "Status";
                public const string LogDetails = "LogDetails";
                public const string LastModificationDateTime = "LastModificationDateTime";
            }
        }

        public static class ILPushQueue
        {
            public const string Name = "ILPushQueue";
            /// <summary>
            /// There are ten columns. ID, ActionType, ItemReference, UrlReference, MappingId,
            /// Parameters, Message and Status carry the same stored names as in ILPullQueue, so
            /// code reading those eight can serve both queues.
            /// </summary>
            public static class Fields
            {
                public const string ID = "ID";
                public const string ActionType = "ActionType";
                public const string ItemReference = "ItemReference";
                public const string UrlReference = "URLReference";
                public const string ItemLink = "ItemLink";
                public const string MappingId = "MappingID";
                public const string Parameters = "Parameters";
                public const string Message = "Message";
                public const string Status = "Status";
                public const string LoggedInUser = "LoggedInUser";
            }
        }

        public static class ILRoleType
        {
            public const string Name = "ILRoleType";
            public static class Fields
            {
                public const string ID = "ID";
                /// <summary>
                /// The role id is stored in the Title column, while the role's name is in
                /// ILRoleName.
                /// </summary>
                public const string ILRoleID = "Title";
                public const string ILRoleName = "ILRoleName";
                public const string ILRoleStatus = "ILRoleStatus";
                public const string DisplayOrder = "DisplayOrder";
                public const string DisplayName = "DisplayName";
            }
        }

        public static class ILUsers
        {
            public const string Name = "ILUsers";
            /// <summary>
            /// Several constants differ from their stored names. GUDUserId maps to ILUserID,
            /// WorkspaceUserId to ILID, Email to EmailID, Language to ILLanguage and Version to
            /// ILVersion. Column access has to go through the constant, not through its name.
            /// </summary>
            public static class Fields
            {
                public const string ID = "ID";
                public const string Title = "Title";
                public const string GUDUserId = "ILUserID";
                public const string WorkspaceUserId = "ILID";
                public const string Email = "EmailID";
                public const string FirstName = "FirstName";
                public const string LastName = "LastName";
                public const string JobTitle = "JobTitle";
                public const string Address1 = "Address1";
                public const string Address2 = "Address2";
                public const string City = "City";
                public const string State = "State";
                public const string Country = "Country";
                public const string PostalCode = "PostalCode";
                public const string MobilePhone = "MobilePhone";
                public const string OfficePhone = "OfficePhone";
                public const string Fax = "Fax";
                public const string Industry = "Industry";
                public const string FunctionalArea = "FunctionalArea";
                public const string RoleType = "RoleType";
                public const string Language = "ILLanguage";
                public const string KeyContact = "KeyContact";
                public const string Organization = "Organization";
                public const string IsAdminUser = "IsAdminUser";
                public const string DoNotSendAlert = "DoNotSendAlert";
                public const string NumberAccessed = "NumberAccessed";
                public const string Status = "Status";
                public const string Version = "ILVersion";
                public const string CurrentHash = "Lanvivio.CurrentHash";
                public const string Modified = "Modified";
                public const string LastModifiedOnExchange = "Lanvivio.LastModifiedOnExchange";
                public const string UniqueId = "UniqueId";
                public const string ILPModifiedDate = "ILPModifiedDate";
            }
        }
    }
    #endregion

    #region Action Categories
    /// <summary>
    /// Categories are plain strings, and some contain others. PULL appears inside DELTA-PULL and
    /// DELTA-PULL-MEMBER, PUSH inside MULTI-PUSH and VIEW-MULTI-PUSH, and SYNC inside VIEW-SYNC. So
    /// Contains("PULL") matches three categories where an equality test matches one. DELTA-PULL is
    /// also a prefix of DELTA-PULL-MEMBER, so StartsWith cannot tell those two apart either.
    /// </summary>
    public static class ActionCategories
    {
        public const string PULL_ACTIONS = "PULL";
        public const string DELTA_PULL_ACTIONS = "DELTA-PULL";
        public const string DELTA_PULL_MEMBER_ACTIONS = "DELTA-PULL-MEMBER";
        public const string PUSH_ACTIONS = "PUSH";
        public const string SESSION_ACTIONS = "SESSION";
        public const string SYNC_ACTIONS = "SYNC";
        public const string RESETPASSWORD_ACTIONS = "RESETPASSWORD";
        public const string MULTI_PUSH_ACTIONS = "MULTI-PUSH";
        public const string VIEW_MULTI_PUSH_ACTIONS = "VIEW-MULTI-PUSH";
        public const string VIEW_SYNC_ACTIONS = "VIEW-SYNC";
    }
    #endregion

    #region Action Ids
    /// <summary>
    /// Four ids lack the -ACTION suffix the rest carry: RETRIEVE-MEMBERS,
    /// DOWNLOAD-DOCUMENT-PERMISSIONS, DOWNLOAD-FOLDER-PERMISSIONS and WEB-DELETING-EVENTHANDLER.
    /// SYNC-CONTENTS-ACTION is the tail of VIEW-SYNC-CONTENTS-ACTION, so
    /// EndsWith("SYNC-CONTENTS-ACTION") matches both.
    /// </summary>
    public static class ActionIds
    {
        public const string LOGIN_ACTION = "LOGIN-ACTION";
        public const string SESSION_ACTION = "SESSION-ACTION";
        public const string RETRIEVE_FOLDER_HIERARCHY_ACTION = "RETRIEVE-FOLDER-HIERARCHY-ACTION";
        public const string RETRIEVE_CUSTOMFIELD_ACTION = "RETRIEVE-CUSTOMFIELD-ACTION";
        public const string RETRIEVE_FOLDER_CONTENT_ACTION = "RETRIEVE-FOLDER-CONTENT-ACTION";
        public const string RETRIEVE_MEMBERS = "RETRIEVE-MEMBERS";
        public const string SYNC_CONTENTS_ACTION = "SYNC-CONTENTS-ACTION";
        public const string DOCUMENT_ACCESS_REPORT_ACTION = "DOCUMENT-ACCESS-REPORT-ACTION";
        public const string DOWNLOAD_DOCUMENT_PERMISSIONS = "DOWNLOAD-DOCUMENT-PERMISSIONS";
        public const string RESET_PASSWORD_ACTION = "RESET-PASSWORD-ACTION";
        public const string DOWNLOAD_FOLDER_PERMISSIONS = "DOWNLOAD-FOLDER-PERMISSIONS";
        public const string WEB_DELETING_EVENTHANDLER = "WEB-DELETING-EVENTHANDLER";
        public const string VIEW_SYNC_CONTENTS_ACTION = "VIEW-SYNC-CONTENTS-ACTION";
    }
    #endregion

    #region Action Status
    /// <summary>
    /// There are seven status codes, and each value is identical to its constant name in upper
    /// case.
    /// </summary>
    public static class ActionStatus
    {
        public const string INPROGRESS = "INPROGRESS";
        public const string NEW        = "NEW";
        public const string SUCCESS    = "SUCCESS";
        public const string FAILURE    = "FAILURE";
        public const string RETRY      = "RETRY";
        public const string ABORT      = "ABORT";
        public const string SKIPPED    = "SKIPPED";
    }
    #endregion

    #region Action Types
    /// <summary>
    /// Most values are an entity word, a hyphen and a verb, and the bare USER, GROUP, FOLDER and
    /// DOCUMENT values are those entity words alone. For example, StartsWith("USER") matches USER,
    /// USER-ADD, USER-UPDATE and USER-DELETE. Only equality singles out one of them.
    /// </summary>
    public static class ActionTypes
    {
        public const string FOLDER_ADD        = "FOLDER-ADD";
        public const string FOLDER_DELETE     = "FOLDER-DELETE";
        public const string FOLDER_UPDATE     = "FOLDER-UPDATE";
        public const string FOLDER_DOWNLOAD   = "FOLDER-DOWNLOAD";
        public const string DOCUMENT_ADD      = "DOCUMENT-ADD";
        public const string DOCUMENT_DELETE   = "DOCUMENT-DELETE";
        public const string DOCUMENT_UPDATE   = "DOCUMENT-UPDATE";
        public const string DOCUMENT_DOWNLOAD = "DOCUMENT-DOWNLOAD";
        public const string MEMBERS_DOWNLOAD = "MEMBERS-DOWNLOAD";
        public const string GROUP_ADD         = "GROUP-ADD";
        public const string GROUP_UPDATE      = "GROUP-UPDATE";
        public const string GROUP_DELETE      = "GROUP-DELETE";
        public const string USER_ADD          = "USER-ADD";
        public const string USER_UPDATE       = "USER-UPDATE";
        public const string USER_DELETE       = "USER-DELETE";
        public const string USER              = "USER";
        public const string GROUP             = "GROUP";
        public const string FOLDER            = "FOLDER";
        public const string DOCUMENT          = "DOCUMENT";
        /// <summary>
        /// The stored text is AUTO-DOWNLOAD even though the constant is named DELTA_DOWNLOAD.
        /// Comparisons use the value, so the text DELTA-DOWNLOAD would not match it.
        /// </summary>
        public const string DELTA_DOWNLOAD    = "AUTO-DOWNLOAD";
    }
    #endregion

    #region Custom Field Type
    public static class CustomFields
    {
        /// <summary>
        /// Both values equal their constant names exactly, including case.
        /// </summary>
        public const string ILParentDropDown  = "ILParentDropDown";
        public const string ILCustomReadOnly  = "ILCustomReadOnly";
    }
    #endregion

    /// <summary>
    /// Document is mixed case while WSGROUP and EXCHANGE are upper case. Default string equality in
    /// C# is case-sensitive, so "DOCUMENT" does not equal Document.
    /// </summary>
    public static class CustomFieldsType
    {
        public const string Document = "Document";
        public const string WSGroup   = "WSGROUP";
        public const string Exchange = "EXCHANGE";
    }

    #region Log Categories

    /// <summary>
    /// The shared prefix of these labels is written in two casings, one for the first five and
    /// another for Communicator and Common. A case-sensitive prefix test or grouping therefore
    /// splits them into two sets.
    /// </summary>
    public static class LogCategories
    {
        public const string ExchangeHandler = "Lanvivio Exchange Handler";
        public const string TimerJob = "Lanvivio Timer Job";
        public const string Web = "Lanvivio Web";
        public const string EventHandler = "Lanvivio EventHandler";
        public const string WorkspaceProvider = "Lanvivio WorkspaceProvider";
        public const string Communicator = "LanviVio Communicator";
        public const string Common = "LanviVio Common";
    }

    #endregion

    #region Log Event Ids
    /// <summary>
    /// Event ids are grouped by source, and numbers are not unique across groups. General is 1001
    /// in ExchangeHandler, FolderPermissions and TimerJob, so an id alone does not tell which group
    /// logged it.
    /// </summary>
    public static class LogEventIds
    {
        public static class Communicator
        {
            /// <summary>
            /// Communicator and WorkspaceProvider (2001) use the 2000s range, outside the 1000s
            /// block that most groups share.
            /// </summary>
            public const int ILCommunicator = 2002;
        }

        /// <summary>
        /// These ids are declared out of numeric order: 1202 follows 1203. Each const is
        /// independent, so declaration order has no effect.
        /// </summary>
        public static class CustomFields
        {
            public const int General = 1201;
            public const int Deleting = 1203;
            public const int CreatingFieldIntheWeb = 1202;
        }

        public static class Dashboard
        { 
            /// <summary>
            /// Dashboard holds the only ids in the 3000s, running from 3000 to 3002.
            /// </summary>
            public const int DASH_BOARD_PAGE = 3000;
            public const int SYNC_PRIORITY_JOB  = 3001;
            public const int DASH_BOARD_INVOKE_HANDLER = 3002;
        }

        public static class EventHandler
        {
            /// <summary>
            /// ItemAdding through ItemMoved run consecutively from 1038 to 1043. The two feature
            /// ids, 1068 and 1069, follow TimerJob.Error at 1067.
            /// </summary>
            public const int ItemAdding = 1038;
            public const int ItemAdded = 1039;
            public const int ItemUpdating = 1040;
            public const int ItemUpdated = 1041;
            public const int ItemDeleting = 1042;
            public const int ItemMoved = 1043;
            public const int FeatureActivated = 1068;
            public const int FeatureDeactivated = 1069;
        }

        public static class ExchangeHandler
        {
            /// <summary>
            /// Ids are not listed in numeric order. DocumentAction to PerformAction (1047–1050),
            /// ViewBaseFullSync (1070) and DeltaAPI (1071) sit next to related names. Across all
            /// groups shown, the highest id in the 1000s is 1071.
            /// </summary>
            public const int General = 1001;
            public const int AddDocument = 1002;
            public const int DeleteDocument = 1003;
            public const int UpdateDocument = 1004;
            public const int MoveDocument = 1005;
            public const int DocumentAction = 1047;
            public const int CreateAction = 1048;
            public const int GetAction = 1049;
            public const int PerformAction = 1050;
            public const int DeleteFolder = 1006;
            public const int UpdateFolder = 1007;
            public const int MoveFolder = 1008;
            public const int AddFolder = 1009;
            public const int FolderAction = 1051;
            public const int AddGroup = 1010;
            public const int DeleteGroup = 1011;
            public const int UpdateGroup = 1012;
            public const int AddUser = 1013;
            public const int DeleteUser = 1014;
            public const int UpdateUser = 1015;
            public const int Login = 1016;
            public const int Session = 1017;
            public const int PlatformManager = 1018;
            public const int ActionHandler = 1019;
            public const int DownloadDocument = 1020;
            public const int DownloadFolder = 1021;
            public const int RetrieveGroups = 1022;
            public const int RetrieveUsers = 1023;
            public const int RetrieveCustomFields = 1024;
            public const int RetrieveFolders = 1025;
            public const int RetrieveMembers = 1026;
            public const int DownloadMembers = 1027;
            public const int RetrieveRoles = 1028;
            public const int DocumentAccessReport = 1029;
            public const int RetrieveFolderContent = 1030;
            public const int ManualSync = 1031;
            public const int ViewBaseFullSync = 1070;
            public const int MemberManager = 1052;
            public const int DownloadDocumentPermissions = 1053;
            public const int DownloadFolderPermissions = 1054;
            public const int ResetPassword = 1055;
            public const int ExtendedDownloadFolder = 1057;
            public const int OptimizedDownloadFolder = 1058;
            public const int DeltaAPI = 1071;
        }

        public static class FarmConfiguration
        {
            /// <summary>
            /// These three take 1063 to 1065, the numbers right after WebConfiguration's 1059–1062
            /// block.
            /// </summary>
            public const int SMTPSettings = 1063;
            public const int ProxySettings = 1064;
            public const int DashboadSettings = 1065;
        }

        public static class FolderPermissions
        {
            public const int General = 1001;
            public const int GrantPermissionsOnFolder = 1045;
            public const int GrantPermissionsOnFile = 1046;
        }

        public static class TimerJob
        {
            /// <summary>
            /// General reuses 1001, as do the ExchangeHandler and FolderPermissions groups.
            /// GlobalSyncJob (1066) and Error (1067) come after FarmConfiguration's 1063–1065.
            /// </summary>
            public const int General = 1001;
            public const int PushJob = 1035;
            public const int PullJob = 1036;
            public const int DownloadJob = 1037;
            public const int PasswordResetJob = 1044;
            public const int GlobalSyncJob = 1066;
            public const int Error = 1067;
        }

        public static class WebConfiguration
        {
            /// <summary>
            /// The ids here fall into two runs, 1032–1034 and 1056–1062, with
            /// ManageFolderPermission at 1047 between them.
            /// </summary>
            public const int ConnectorSettings = 1032;
            public const int RetrieveResources = 1033;
            public const int ViewContents = 1034;
            public const int ManageFolderPermission = 1047;
            public const int ConfigurationSettings = 1056;
            public const int Deregister = 1059;
            public const int StartFullSync = 1060;
            public const int StartIncrementalSync = 1061;
            public const int Disconnect = 1062;
            public const int WebDeleting = 1062;
        }

        public static class WorkspaceProvider
        {
            public const int CreateProxy = 2001;
        }
    }
    #endregion
    #region Proxy
    /// <summary>
    /// This nested class shares its name with the string const SiteConfiguration.ProxySettings.
    /// Inside SiteConfiguration the simple name ProxySettings means that string. Elsewhere in
    /// ProxyConstants it means this class.
    /// </summary>
    public static class ProxySettings
    {
        public const string Authenticated = "Authenticated";
        public const string UnAuthenticated = "UnAuthenticated";
        public const string InternetProxySettings = "InternetProxySettings";
        public const string ProxyURL = "ProxyURL";
        /// <summary>
        /// BASIC and NTLM are the two proxy authentication scheme names defined here, both in upper
        /// case.
        /// </summary>
        public const string BASIC = "BASIC";
        public const string NTLM = "NTLM";
        public const string Port = "Port";
        public const string ProxyID = "ProxyID";
        public const string ProxyPassword = "ProxyPassword";
        public const string ProxyDomain = "ProxyDomain";
        public const string Proxy = "Proxy";
        public const string ProxySetting = "ProxySetting";
        /// <summary>
        /// The explicit numbers fix how each choice converts to int: Default is 0, PacFile is 1 and
        /// Manual is 2. So default(Value) and a zero read from storage both give Default. Casting
        /// another int, such as 3, to Value raises no error and yields an unnamed value, which
        /// Enum.IsDefined reports as not defined.
        /// </summary>
        public enum Value {
            Default =0,
            PacFile=1,
            Manual=2
        }
    }
    #endregion
    #region Site Configurations

    /// <summary>
    /// Per-site property keys share a dotted prefix written in two casings. The first casing runs
    /// through DocumentHash and is used again for ConnectedLibraryID, and the second covers the
    /// rest. Lookups by exact string will miss if a key is rebuilt from a prefix, so use these
    /// constants directly.
    /// </summary>
    public static class SiteConfiguration
    {
        public const string ArcHostName = "Lanvivio.ArcHostName";
        public const string X5HostName = "Lanvivio.X5HostName";
        public const string CGLHostName = "Lanvivio.CGLHostName";
        public const string UrlScheme = "Lanvivio.UrlScheme";
        public const string ClientId = "Lanvivio.ClientId";
        public const string ConnectedLibrary = "Lanvivio.ConnectedLibrary";
        public const string UserName = "Lanvivio.UserName";
        public const string Password = "Lanvivio.Password";
        public const string SecurityToken = "Lanvivio.SecurityToken";
        public const string GlobalSession = "Lanvivio.GlobalSession";
        public const string WorkspaceId = "Lanvivio.WorkspaceId";
        public const string LastWorkspaceId = "Lanvivio.LastWorkspaceId";
        public const string LastConnectedExchange = "Lanvivio.LastConnectedExchange";
        /// <summary>
        /// PlatformPort and ManualSynchProcessId add further dotted segments, so the text after the
        /// prefix is not always a single word.
        /// </summary>
        public const string PlatformPort = "Lanvivio.Platform.Port";
        public const string ManualSynchProcessId = "Lanvivio.Process.MS.Id";
        /// <summary>
        /// Each date and its Last counterpart, such as PasswordResetDate and LastPasswordResetDate,
        /// are separate keys with separate stored values.
        /// </summary>
        public const string PasswordResetDate = "Lanvivio.PasswordResetDate";
        public const string LastPasswordResetDate = "Lanvivio.LastPasswordResetDate";
        public const string TicketResetDate = "Lanvivio.TicketResetDate";
        public const string LastTicketResetDate = "Lanvivio.LastTicketResetDate";
        public const string LastSessionExpiryDate = "Lanvivio.LastSessionExpiryDate";
        public const string LastTicketExpiryDate = "Lanvivio.LastTicketExpiryDate";
        public const string LastSiteDisconnectionDate = "Lanvivio.LastSiteDisconnectionDate";
        public const string LastLoginFailureDate = "Lanvivio.LastLoginFailureDate";
        public const string LastLoginSuccessDate = "Lanvivio.LastLoginSuccessDate";
        public const string LastFailureDateOfPushQueue = "Lanvivio.LastFailureDateOfPushQueue";
        public const string LimitedPublisher = "Lanvivio.LimitedPublisher";
        public const string FolderLevelPermission = "Lanvivio.FolderLevelPermission";
        public const string EnableProtection = "Lanvivio.EnableProtection";
        public const string WorkspaceName = "Lanvivio.WorkspaceName";
        public const string NumberOfDaysToResetPassword = "Lanvivio.NumberOfDaysToResetPassword";
        public const string Subject = "Lanvivio.Subject";
        public const string Recipient = "Lanvivio.Recipient";
        public const string OnceConnected = "Lanvivio.OnceConnected";
        public const string AllowTimerJobExecution = "Lanvivio.AllowTimerJobExecution";
        public const string ProxySettings = "Lanvivio.ProxySettings";
        public const string FolderHash = "Lanvivio.FolderHash";
        public const string DocumentHash = "Lanvivio.DocumentHash";
        public const string SiteTitle = "LanviVio.ConnectedSiteTitle";
        public const string SyncWith = "LanviVio.SiteSyncWith";
        public const string SyncInterval = "LanviVio.SiteSyncInterval";
        public const string LastSync = "LanviVio.SiteLastSync";
        public const string SyncDuration = "LanviVio.SiteSyncDuration";
        public const string Result = "LanviVio.SiteResult";
        public const string StatusQueueOrder = "LanviVio.StatusQueueOrder";
        public const string SyncType = "LanviVio.SiteSyncType";
        public const string ViewName = "LanviVio.ViewName";
        public const string ViewID = "LanviVio.ViewID";
        public const string ConnectedLibraryID = "Lanvivio.ConnectedLibraryID";
        public const string Deregister = "LanviVio.Deregister";
        public const string Disconnected = "LanviVio.Disconnected";
        /// <summary>
        /// The sync schedule is split over four keys (hour, minutes, period and day of week) rather
        /// than held in one combined value.
        /// </summary>
        public const string SyncIntervalHour = "LanviVio.SyncIntervalHour";
        public const string SyncIntervalMins = "LanviVio.SyncIntervalMins";
        public const string SyncIntervalPeriod = "LanviVio.SyncIntervalPeriod";
        public const string SyncIntervalDayOfWeek = "LanviVio.SyncIntervalDayOfWeek";
        public const string IsSynching = "LanviVio.IsSynching";
        public const string NoConnectivity = "LanviVio.NoConnectivity";
    }

    #endregion
}
}
