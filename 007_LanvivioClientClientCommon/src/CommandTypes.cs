/*
 * Command identifiers in one enum with no explicit values, so each member's number is its position
 * counted from zero: Search is 0, Save is 1 and UpdateWorkspace is 2. Inserting a member anywhere
 * but the end renumbers every member after it. That matters wherever these values are stored or
 * compared as integers.
 */
namespace Lanvivio.Client.ClientCommon
{
    public enum CommandTypes
    {
        /// <summary>
        /// Used to represent the Search Command type.
        /// </summary>
        Search,

        /// <summary>
        /// Used to represent the Save Command type.
        /// </summary>
        Save,
        UpdateWorkspace,
        BacktoWorkspaceList,
        LogOut,
        ExitWorkspaceBuilder,

        FreezeWorkspaceItems,

        NewFolder,
        NewPlaceholder,
        NewPublication,
        EditPublicationSettings,
        DoNotIndexFolderandContents,
        Rename,
        Cut,
        Copy,
        Paste,
        Delete,
        DoNotDelete,
        ShowItemsToBeDeleted,
        TableOfContents,

        Options,
        WorkspaceBuilderHelp,
        GettingStarted,
        ContactLanviVioSupport,
        AboutWorkspaceBuilder,

        SkinItemCaramel,
        SkinItemBlack,
        SkinItemImaginary,
        SkinItemAsphalt,
        SkinItemBlue,
        SkinItemLilian,
        SkinItemMoneyTwins,

        RefreshWorkspace,
        ShowComputerView,
        RefreshWorkspaceList,

        IndexFolderandContents,
        ShowPDFViewer,

        ProcessingOff,
        ProcessingOn,
        Undo,
        Redo,
        Update,

        InitAction,
        InitWorkspace,

        GettingStartedArc,
        GettingStarted5X,

        RemappingOn,
        RemappingOff,
        StartSecondPass,

        /// <summary>
        /// Used for downloading content item from Filesystem to application
        /// </summary>
        Download
        ,
        /// <summary>
        /// The comma after Download sits on its own line, but ViewDistributions still directly
        /// follows Download in numbering.
        /// </summary>
        ViewDistributions,
        FileSplit,
        FileSplitReport,

        SetPermission,
        SetPermissionToNewContent,

        SwitchViewMode,
        /// <summary>
        /// Several members on one line still take consecutive numbers in the order written, so
        /// AddGroup through BulkSyncParticipants occupy seven successive values.
        /// </summary>
        AddGroup, AddParticipant, RemoveParticipant, EditParticipant, BulkAddParticipants, BulkRemoveParticipants, BulkSyncParticipants,
        ExportParticipants,
        FilterParticipants,
        BatchAddParticipants,
        BatchRemoveParticipants,
        BatchSyncParticipants,

        ShowPMSettings,
        /// <summary>
        /// Same as above: CopyParticipant and PasteParticipant take two consecutive values in the
        /// order written.
        /// </summary>
        CopyParticipant, PasteParticipant,
        UnDelete,
        SendErrorLog,
        LinkedFolder,
        GroupPermissionManager,
        ConfigureCustomFields,
        DocumentViewOptions,
        FolderViewOptions,
        NewExchangeFromTemplate,
        EditCustomFieldValues,
        NewExchangeFromExisting,
        CheckForUpdates,
        BulkAddGroups,
        EditGroupCustomFieldValues,
        ViewUpdateExchangeSettings,
        SetDocumentCreationRights,
        EditExchangeCustomFieldValues,
        NewExchange,
        LaunchUploadComparisonTool,
        Open,
        Print,
        CopyDocumentWizard,
        Action_Update_Menu,
        File_Import_ExcelTemplate,
        Action_ImportTemplate,
        Action_SetPermissionsMenuItem,
        Action_ConfigureCustomFields_Menu,
        ActionDownloadWizard,
        VIRTUAL_APPLY_CHANGES_ALL_QUEUED_EXCHANGES,
        VIRTUAL_PERMISSION_NEW_CONTENT,
        VIRTUAL_CHANGE_TO_MAIN_FOLDER,
        OnActiveActionChange,
        /// <summary>
        /// Members appended after this last one leave every existing value unchanged.
        /// </summary>
        OnActionChange
    }
}
