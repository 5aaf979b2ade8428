/*
 * Defines shared enums and small structs for the business objects. Enums without explicit values
 * number their members from 0 in declaration order, so inserting or reordering a member renumbers
 * every member after it. Enums with explicit values keep their numbers whatever the order of the
 * listing. The structs are value types with public fields, copied on each assignment, and a
 * default instance holds null strings and zero numbers or enum values. ChangeStatus is the only
 * Flags enum in the file, and it uses long as its underlying type so its bits can reach past 32.
 */
using System;

namespace Lanvivio.Common
{
    /// <summary>
    /// All numbers here are explicit and none is 0, so default(AdapterType) is a value with no
    /// name. WORKSPACE_CLONE = 6 is listed before USERIMPORT = 5, but that order does not affect
    /// either number.
    /// </summary>
    public enum AdapterType
    {
        ContentReconciliation = 1,
        Upload = 2,
        Download = 3,
        PMContentReconciliation = 4,
        WORKSPACE_CLONE = 6,
        USERIMPORT = 5,
        WSBE = 7,
        File = 8,
        RuntimeXslt = 9,
        LDAP = 10,
        Local = 11,
        Process = 12,
        SFDC_CLIENT = 13,
        REMOTING = 14
    }

    [Serializable]
    public enum ArchiveDeliveryFormat
    {
        VHD,
        ZIP
    }

    /// <summary>
    /// There is no Flags attribute here, so Online | Shipping gives 6, which ToString prints as
    /// "6". The default value, 0, has no name either.
    /// </summary>
    [Serializable]
    public enum ArchiveDeliveryMode
    {
        Online = 2,
        Shipping = 4
    }

    /// <summary>
    /// All seven fields are strings, including WorkspaceSize and PhaseId, so those values are held
    /// as text. A default instance has every field null.
    /// </summary>
    [Serializable]
    public struct ArchiveExchangeDetails
    {
        public string ContractId;
        public string ExchangeName;
        public string MountPoint;
        public string OrgName;
        public string AdminAccess;
        public string WorkspaceSize;
        public string PhaseId;
    }

    [Serializable]
    public enum ArchiveType
    {
        Shipping = 1,
        Downloadable = 2
    }

    [Serializable]
    public struct ArchiveUserDetails
    {
        public string Id;
        public string DisplayName;
        public string FirstName;
        public string LastName;
        public string Email;
    }

    /// <summary>
    /// Both is a member of its own with the value 2. It is not a combination of the other two
    /// members.
    /// </summary>
    [Serializable]
    public enum AuthenticationMethod
    {
        ChallengeQuestion,
        OneTimePassword,
        Both
    }

    /// <summary>
    /// This enum is unnumbered, so Delete is 0 and each later member is one higher. Adding a member
    /// anywhere but the end shifts every member below it. The names mix naming styles, and
    /// Enum.Parse matches them case-sensitively by default.
    /// </summary>
    public enum AvailableActions
    {
        Delete,
        Undelete,
        Rename,
        AddFolder,
        AddDocument,
        AddPublication,
        AddAttachment,
        AddPlaceholder,
        AddGroup,
        AddUser,
        AddUsersAcrossExchange,
        RemoveUsersAcrossExchange,
        SynchronizeUsersAcrossExchange,
        AddUsersWithinExchange,
        RemoveUsersWithinExchange,
        SynchronizeUsersWithinExchange,
        Update,
        EditGroupMemberRoles,
        Copy,
        Paste,
        setDCMSettings,
        ReplaceDocument,
        AddIndex,
        UnIndex,
        UndoAvailable,
        RedoAvailable,
        AddLinkedFolder,
        DownloadDocuments,
        NewDistribution,
        EditDistribution,
        DeleteDistribution,
        RollBackDistribution,
        RenameDistribution,
        ActivateDistributionAlert,
        ViewDistributionOption,
        SetPermissionToContent,
        SaveAsNew,
        SetGroupPermissions,
        CreateWorkspace,
        CopyWorkspace,
        DefineCustomFields,
        UpdateCustomFieldSettings,
        UpdateCustomFieldValues,
        UpdateExchangeCustomFieldValues,
        SetReviewerPublishingRights,
        ViewUpdateWorkspaceSettings,
        ManagePostings,
        UploadComparisonReport,
        ActivateDistributionPermissions,
        Open,
        FreezeExchangeItems,
        UnFreezeExchangeItems,
        AddGroupsWithinExchange,
        PasteParticipants,
        PermissionNewContents,
        CopyContentPermissions,
        PasteContentPermissions,
        AddCustomField,
        DeleteCustomField,
        AllowEnableCustomField,
        AllowDisableCustomField,
        AllowReadOnlyCustomField,
        AllowNotReadOnlyCustomField,
        AllowRequiredCustomField,
        AllowNotRequiredCustomField,
        ExportExchangeView,
        ImportDocumentUpdates,
        ExecutePosting,
        ResumePostingExecution,
        PrintDocument,
        PrintDocuments,
        PrintFolder,
        PrintFolders,
        PrintItems,
        PrintExchange,
        PrintDocumentsInThisView,
        AlertStatusReport,
        CloseExchangeWizard,
        EDIT_CONTENT_LABELS,
        SET_EFFECTIVEDATE,
        SET_CONFIDENTIALITY,
        Retrieve,
        Save,
        Save_As_Template,
        Exit,
        View,
        Cut,
        Freeze_Index,
        Unfreeze_Index,
        Publish,
        Calculate,
        SetMapping,
        ModifyStatus,
        DISTRIBUTION_UNFREEZE_USER,
        CHECK_ALL_VALIDATIONS,
        CANCEL,
        VIEW_MESSAGE,
        REFRESH,
        SEND_APPROVAL_REMINDER,
        POST_WITH_CHANGES,
        VIEW_LOG,
        SET_DEAULT_PERMISSIONS,
        SHARED_POSTING,
        AddPDF,
        AddContent,
        Email,
        DownloadAll,
        Resend,
        UpdateDRMRights,
        UPDATEUSER,
        SENDPROVISIONINGEMAIL,
        MEMBEROF,
        URLDISPLAY,
        IlcwsbNewWorkspace,
        IlcwsbOpenWorkspace,
        IlcwsbSaveOptions,
        IlcwsbFind,
        FileSplit,
        IlcwsbExit,
        IlcwsbHideOutlineBar,
        COPY_USERS_GROUP_MEMBER_ROLES,
        MANAGE_FOLDER_PERMISSIONS,
        ADD_USERS_TO_GROUP,
        GROUP_PROPERTIES,
        GET_GROUP_DETAILS,
        VIEW_MEMBERS,
        ADD_REMOVE_CUSTOM_FIELD,
        enableContentDisplayType,
        removeAllRestrictions,
        removeAllGroupRestriction,
        setPublicAccess,
        setWorkspaceDownloadOptions,
        setWorkspaceView,
        setWorkspaceSort,
        showWorkspaceDetails,
        editWorkspaceDetails,
        setEmailSubscription,
        checkoutandwork,
        reorderIndex,
        expendAll,
        collapseAll,
        enablePermissionsForExisting,
        createArcWorkSpace,
        editGroupPermission,
        addCustomFieldToFolder,
        addExistingCustomFieldToFolder,
        publishCustomField,
        moveCFToGlobalUserFields,
        enableCF,
        disableCF,
        configReadOnlyCF,
        defineReadWriteCF,
        defineCFRequired,
        defineCFOptional,
        Permission,
        ContentPermissionCopy,
        ContentPermissionPaste,
        PermissionNewContent,
        PrivacySetting,
        ContentCustomFields,
        SET_PERMISSION_APPLIED,
        PASTE_FOLDER_PERMISSIONS,
        APPLY_NEW_CONTENT_BASEPERMISSIONS,
        UPDATE_CUSTOM_FIELDS,
        PDFLinkRemapping,
        AllowAdd,
        AllowAdd_FldrNode,
        AllowAdd_all,
        ALLOW_ADD,
        SetPermissionsBulk,
        MarkAsModified,
        MarkAsRead,
        MarkAsFavourite,
        MenuMarkAs,
        MenuEditPublicationSettings,
        MenuSetPermissions,
        IndexAll,
        AddedTO,
        DownloadExternalFile,
        GetExternalFile,
        WSBCEServerArchival,
        WSBCEClientArchival,
        DELETE_EXCHANGE,
        MOVE,
        CREATE_FROM_DESKTOP,
        IMPORT_EXCEL_TEMPLATE,
        IMPORT_PARTICIPANT,
        IMPORT_UPDATE,
        IMPORT_OVERWRITE,
        IMPORT_GROUPS,
        CONFIGURE_LIST_VIEW,
        ManageWorkspace,
        ACTION_PM_EXPORT,
        ACTION_PM_SETTINGS,
        ACTION_EXCHANGE_ACCESS_INFO,
        ACTION_SHARE_EXCHANGE_NEW_EMAIL,
        ACTION_SHOW_HELP
    }

    public enum BusinessProcessStatusType
    {
        ACTIVE,
        INACTIVE
    }

    public enum CSVType
    {
        Normal,
        Outlook
    }

    /// <summary>
    /// This enum shares names such as IL_WS_ROLE with GranteeType and ActorType, but it is a
    /// separate type. IL_WS_ROLE is 3 here and in GranteeType, yet 2 in ActorType, so converting by
    /// number between them gives wrong members.
    /// </summary>
    public enum CaseRuleType
    {
        IL_WS_GROUP,
        IL_USER,
        IL_COLLAB,
        IL_WS_ROLE,
        IL_WS_MEMBER_ROLE,
        GROUP_METADATA,
        IL_CASE_DOC_METADATA,
        IL_CASE_MEMBER_ROLE
    }

    public enum ChangeResultState
    {
        New,
        Moved,
        Updated,
        Deleted
    }

    /// <summary>
    /// Each single status is one bit of a 64-bit long, combined with | and tested with &amp;. For
    /// example, Created | Moved is 1 | 8 = 9. NotChanged is 0, so testing (s &amp; NotChanged)
    /// always gives 0; to check for no change, compare the whole value with 0.
    /// </summary>
    [Flags]
    public enum ChangeStatus : long
    {
        NotChanged = 0L,
        Created = 1L,
        Renamed = 2L,
        Deleted = 4L,
        Moved = 8L,
        Reindexed = 16L,
        Reordered = 32L,
        ChildrenAdded = 64L,
        ChildrenToBeDeleted = 128L,
        EffectiveDateTime = 256L,
        DCMChanged = 512L,
        Removed = 1024L,
        SyncFailed = 2048L,
        IndexRemoved = 4096L,
        SortOrderChanged = 8192L,
        MovedDeleted = 16384L,
        ChildMovedDeleted = 32768L,
        ChildMovedAdded = 65536L,
        Indexed = 131072L,
        Replaced = 262144L,
        PermissionChanged = 524288L,
        Updated = 1048576L,
        Added = 2097152L,
        ChildrenRemoved = 4194304L,
        UpdatedCustomField = 8388608L,
        CopyFieldDefinition = 16777216L,
        Cloned = 33554432L,
        CopyQnACategories = 67108864L,
        CopyBusinessProcesses = 134217728L,
        CopyCaseProcesses = 268435456L,
        UpdatedExchangeData = 536870912L,
        UpdatedExchangeSettings = 1073741824L,
        /// <summary>
        /// This is 2^31, the first value that does not fit in a positive int, and the reason the
        /// enum is based on long.
        /// </summary>
        DocumentOwnershipChanged = 2147483648L,
        CopyWorkspaceSettings = 4294967296L,
        CopySplashSettings = 8589934592L,
        CopyFooterSettings = 17179869184L,
        CopyBPMProcesses = 34359738368L,
        UpdateGroupTranche = 68719476736L,
        UNDELETE = 137438953472L,
        BRANCHED = 274877906944L,
        READONLY = 549755813888L,
        ARCHIVE = 1099511627776L,
        INVALID = 2199023255552L,
        NOTIFICATION_CHANGED = 4398046511104L,
        forceDeleteStatus = 8796093022208L,
        fromServerStatus = 17592186044416L,
        SYNCHRONIZED_CONTENT = 536870912L,
        NOT_UPLOADED = 35184372088832L,
        UPDATED_EXTERNALLY = 70368744177664L,
        DENIED = 140737488355328L,
        CONTROLLING_DIRTY_WITH_DISPLAY = 281474976710656L,
        ADDABLE = 562949953421312L,
        UPDATABLE = 1125899906842624L,
        WORKSPACE_USER_GROUP_UPDATE_USER_ROLE = 2251799813685248L,
        PENDING_WORKSPACE_DELETE = 4503599627370496L,
        STATUS_COMMITTED = 9007199254740992L,
        RENAME_DELETE = 18014398509481984L,
        private_new = 36028797018963968L,
        SELECTED = 72057594037927936L,
        PlacePromote = 144115188075855872L,
        UnPlaceUnpromote = 288230376151711744L,
        NAME_EXISTS_UNDELETE = 576460752303423488L,
        SPLIT = 1152921504606846976L,
        CONFLICT = 2305843009213693952L,
        MAKE_PRIVATE = 4611686018427387904L,
        /// <summary>
        /// long.MinValue is the sign bit, 2^63, so any status that has this flag set is negative
        /// when read as a long.
        /// </summary>
        MAKE_PUBLIC = long.MinValue,
        /// <summary>
        /// Temp is not a single bit. 3458764513820540928 = SPLIT (2^60) | CONFLICT (2^61), so
        /// HasFlag(Temp) is true only when both bits are set.
        /// </summary>
        Temp = 3458764513820540928L,
        /// <summary>
        /// Place is SELECTED (2^56) | NAME_EXISTS_UNDELETE (2^59), which is 72057594037927936 +
        /// 576460752303423488.
        /// </summary>
        Place = 648518346341351424L,
        /// <summary>
        /// RemarkModified is SPLIT (2^60) | MAKE_PRIVATE (2^62), so setting it also sets both of
        /// those bits.
        /// </summary>
        RemarkModified = 5764607523034234880L
    }

    /// <summary>
    /// The numbers run from 1 to 9 and none is 0, so an unset CommandType has no name.
    /// </summary>
    public enum CommandType
    {
        Add = 1,
        Update = 2,
        Copy = 3,
        Move = 4,
        Delete = 5,
        Permission = 6,
        CreateCommentary = 7,
        CopyBPMProcesses = 8,
        CLEAR = 9
    }

    /// <summary>
    /// Unlike the structs around it, this one has no Serializable attribute. A default instance has
    /// ItemType 0, which ItemType does not name because its members start at 1.
    /// </summary>
    public struct ContentPartial
    {
        public string Id;
        public string Version;
        public ItemType ItemType;
        public string Name;
    }

    [Serializable]
    public enum ContentSort
    {
        AlphaNumeric,
        EffectiveDate,
        CONTENT,
        ContentSortAlphabaticalOrder,
        SortDocumentFolderByReferenceId,
        CreateSort,
        FirstNumberSort,
        CUSTOMER_ORDER
    }

    public enum CustomFieldDefaultValueDateType
    {
        ActualDate,
        CreateDate,
        CreateDatePlusOne,
        PREVIOUS_DATE,
        SELECT_SPECFIC_DATE,
        Day,
        Month,
        NextDay
    }

    /// <summary>
    /// Hidden is 0, so an unset permission reads as Hidden.
    /// </summary>
    [Serializable]
    public enum CustomFieldPermissionType
    {
        Hidden,
        See,
        Control,
        Read,
        ReadWrite,
        ReadWriteModify,
        Required
    }

    /// <summary>
    /// Publish is 0, so a default status reads as Publish, not NONE (4).
    /// </summary>
    public enum CustomFieldStatus
    {
        Publish,
        Draft,
        Overwritten,
        ACTIVE,
        NONE
    }

    /// <summary>
    /// Group is 0 and is the default, for example for the customFieldType property of
    /// WorkSpaceActionSaveDocumentReviewResultCustomFields.
    /// </summary>
    public enum CustomFieldType
    {
        Group,
        Document,
        Exchange,
        Folder,
        DROPDOWN,
        TEXTBOX,
        SYSTEM,
        WORKSPACE,
        CUSTOM_FIELD_WORKSPACE,
        BOTH,
        ORG,
        DocumentReviewResultCF,
        newPublished,
        newOffline,
        All,
        CustomField,
        MNASERVER_CUSTOMFIELD,
        WORKING_GROUP,
        CONTENT_TYPE
    }

    public enum DataSourceType
    {
        EXCEL,
        CSV
    }

    /// <summary>
    /// None is 13, not 0, so an unset DataTypes value reads as NUMBER.
    /// </summary>
    public enum DataTypes
    {
        NUMBER,
        STRING,
        DATE,
        LIST,
        LOOKUP,
        MultipleList,
        DateList,
        Single_Option,
        ComboBox,
        Option,
        SelectOne,
        SELECT,
        DATETIME,
        None,
        Boolean
    }

    [Serializable]
    public enum DealComplete
    {
        Yes,
        No,
        NotApplicable
    }

    /// <summary>
    /// None is 0 here and in DealCurrency, so an unset range or currency reads as None.
    /// </summary>
    [Serializable]
    public enum DealCompleteRange
    {
        None,
        Range_0M_250M,
        Range_250M_500M,
        Range_500M_750M,
        Range_750M_1B,
        Range_1B_10B,
        Range_10B_50B,
        Range_50B_Plus
    }

    [Serializable]
    public enum DealCurrency
    {
        None,
        USD,
        EUR,
        GBP,
        AUD,
        CAD,
        CNY,
        HKD,
        INR,
        JPY,
        NZD,
        PLN,
        RON,
        RUB,
        TWD,
        BRL,
        CLP,
        COP,
        NOK,
        DKK,
        SEK,
        KPW,
        KRW
    }

    [Serializable]
    public enum DocumentAlertType
    {
        Create,
        Update,
        Bulk,
        Mixed
    }

    [Serializable]
    public enum DocumentOwnershipType
    {
        None,
        Group,
        Person,
        SYSUSERGROUP
    }

    [Serializable]
    public enum ElectionOptions
    {
        ExtendPartial,
        ExtendAll,
        ExtendNone
    }

    /// <summary>
    /// PageNumbers is a single string rather than a list, so any set of pages is held as text.
    /// </summary>
    [Serializable]
    public struct FSConflictedIdentifier
    {
        public string Identifier;
        public string PageNumbers;
    }

    /// <summary>
    /// TruncName is 0, so an unset option reads as TruncName rather than Fail (4).
    /// </summary>
    [Serializable]
    public enum FileErrOptions
    {
        TruncName,
        RemoveName,
        MoveFile,
        SkipFile,
        Fail
    }

    /// <summary>
    /// The numbers run from 1 to 3 with no 0, so an unset mode has no name.
    /// </summary>
    public enum FileSplitModeType
    {
        Individual = 1,
        Shared = 2,
        FallbackIndividual = 3
    }

    [Serializable]
    public struct FileSplitResponse
    {
        public Response MainResponse;
        public string ErrorCode;
    }

    public enum GranteeType
    {
        IL_WS_GROUP,
        IL_USER,
        IL_COLLAB,
        IL_WS_ROLE,
        IL_WS_MEMBER_ROLE,
        Group,
        SYSTEM,
        User,
        WorkspaceGroupRole,
        WorkspaceRole,
        Workspace_Group,
        Workspace_Group_User_Role
    }

    [Serializable]
    public enum GroupDefaultFolderType
    {
        None,
        SelectedFolder,
        CreateWithinFolder,
        CurrentUserPrivate,
        CurrentUserInbox
    }

    [Serializable]
    public enum ILServicesStatus
    {
        Online,
        Offline,
        ScheduledOffline
    }

    public enum ImportObjectTypes
    {
        Users,
        Groups,
        Documents,
        CustomFields,
        CopyDocumentFields,
        RegiseredUser
    }

    /// <summary>
    /// The values are explicit and out of order in the listing; for example, TooLong = 2 comes
    /// after UnKnown = 128. They are distinct powers of two apart from Success = 0, but the enum
    /// has no Flags attribute.
    /// </summary>
    public enum IndexValidation
    {
        Success = 0,
        InvalidCharacters = 1,
        ShouldBeGTZero = 4,
        DuplicateName = 8,
        UnKnown = 128,
        TooLong = 2,
        NOT_SUPPORTED = 16,
        notIndexed = 32,
        ERROR_IS_CONTENT = 64,
        INVALID_FOLDER_ON_UNINDEX = 256
    }

    /// <summary>
    /// A default instance has reasult = Success (0), so a response that was never filled in reads
    /// as a success.
    /// </summary>
    [Serializable]
    public struct IndexingErrorResponce
    {
        public IndexValidation reasult;
        public string FailureReason;
        public string correctedTitle;
    }

    /// <summary>
    /// The numbers start at 1, then jump through powers of two from 16 to 256.
    /// </summary>
    public enum ItemType
    {
        Folder = 1,
        Document = 2,
        Publication = 3,
        Attachment = 4,
        Workspace = 5,
        User = 6,
        Group = 7,
        CustomFields = 8,
        BusinessProcess = 9,
        QnA = 10,
        CaseProcess = 11,
        CustomFieldsValue = 12,
        WorkspaceUpdateData = 13,
        WorkspaceUpdateSettings = 14,
        SortOrder = 15,
        NamingRule = 16,
        SplashSettings = 32,
        FooterSettings = 64,
        BPMProcesses = 128,
        Tranche = 256,
        /// <summary>
        /// TrancheDetail is 280, and each later member counts up by one from there, ending with
        /// Rendition at 298.
        /// </summary>
        TrancheDetail = 280,
        CrmOrganization = 281,
        Deal = 282,
        TrancheAllocations = 283,
        Commentary = 284,
        CrmContact = 285,
        WorkingGroupMember = 286,
        InvestorContact = 287,
        SmartFolder = 288,
        ORDER = 289,
        WorkspaceConnections = 290,
        GroupSharing = 291,
        TrancheGroupRelationship = 292,
        ARC = 293,
        TrancheGroup = 294,
        MULTIFILEDOCUMENT = 295,
        DocumentPermission = 296,
        File = 297,
        Rendition = 298
    }

    [Serializable]
    public enum LaunchContext
    {
        Content,
        Participants,
        FileSplit
    }

    public enum LinkRemappingProcessStage
    {
        LinkRemapping_FirstStage,
        LinkRemapping_SecondStage,
        LinkRemapping_ThirdStage,
        LinkRemapping_FourthStage,
        LinkRemapping_CancelStage,
        Error
    }

    /// <summary>
    /// The explicit values are listed out of order. FolderDeleted = 5 and FreezIndex = 12 are
    /// members of their own, since this enum has no Flags attribute.
    /// </summary>
    public enum NameValidation
    {
        Success = 0,
        InvalidCharacters = 1,
        FolderDeleted = 5,
        TooLong = 2,
        ShouldBeGTZero = 4,
        DuplicateName = 8,
        FreezIndex = 12,
        Failure = 22,
        UnKnown = 128,
        ERROR_EMPTY_RENAME = 129,
        NO_NAME = 130
    }

    /// <summary>
    /// A default instance has result Success (0), null strings and FolderNameLength 0, the same as
    /// IndexingErrorResponce.
    /// </summary>
    [Serializable]
    public struct NameValidationResponse
    {
        public NameValidation result;
        public string FailureReason;
        public string ErrorCode;
        public long FolderNameLength;
    }

    [Serializable]
    public enum NetWorkStatus
    {
        Online,
        Offline,
        InvalidResponse,
        Default,
        PROXY
    }

    /// <summary>
    /// NotSet is 0, so an unassigned rate reads as NotSet rather than one of the three levels.
    /// </summary>
    public enum NetworkBandwidthRate
    {
        NotSet,
        High,
        Medium,
        Low
    }

    public enum OperationMethod
    {
        Bulk,
        Batch,
        All
    }

    public enum OperationType
    {
        CREATE,
        DELETE,
        SYNCHRONIZE,
        UPDATE,
        All,
        ExportConfigurationFromXLSheet,
        BulkContentMetadataImport,
        NONE,
        EXPORT
    }

    [Serializable]
    public enum PDFLinkRemappingStatus
    {
        NotStarted,
        FirstPassStarted,
        FirstPassCompleted,
        SecondPassStarted,
        SecondPassCompleted,
        ForAnnotationCorrection
    }

    public enum PercentageType
    {
        ConversionPercentage,
        LenderVotePercentage
    }

    [Serializable]
    public enum PermissionType
    {
        See,
        Control,
        No_Permission,
        EDIT,
        Upload
    }

    public enum Permissions
    {
        PasswordProtectPDFs,
        PreventPrinting,
        PreventSaving,
        View,
        NoSavePrint,
        NoSaveAllow
    }

    /// <summary>
    /// InProgress is 0, so an unset status reads as InProgress, not NotStarted (2).
    /// </summary>
    public enum ProcessingStatus
    {
        InProgress,
        Completed,
        NotStarted,
        Failed,
        ErrorNeedResubmission,
        Partially
    }

    [Serializable]
    public enum PropertyType
    {
        FreeText,
        MultiLineText,
        NumberText,
        Options,
        MutualSelection,
        SingleSelection,
        BOOLEAN,
        BOOLEAN_GROUP,
        REF,
        WatermarkAction
    }

    [Serializable]
    public enum ProtectionType
    {
        Do_Not_Protect,
        Protect,
        Prevent_Print,
        Mixed_Protection,
        SET_AS_36Publication,
        SecureView,
        InheritedPermissions,
        VIEW_ONLY_IF_NO_CUSTOM_WATERMARK_WITH_WATERMARK_EGRESS_RESTRICTION,
        NoDownload,
        NoDownloadOrPrint,
        BASE_ON_GA
    }

    [Serializable]
    public enum PublicPrivateContent
    {
        PrivateOnly,
        PublicOnly,
        PublicAndPrivate
    }

    public enum PubsDeclaration
    {
        Private,
        Public
    }

    /// <summary>
    /// The first three members are upper-case names and the last three are PascalCase names. They
    /// are six distinct values from 0 to 5.
    /// </summary>
    [Serializable]
    public enum Reason
    {
        SITE_CASE_CREATION_REQUEST,
        PROCESS_OWNER_RULE,
        TASK_CASE_CREATION_REQUEST,
        SiteCase,
        ProcessOwner,
        TaskOwner
    }
}
