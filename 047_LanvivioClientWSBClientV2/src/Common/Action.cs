/*
 * Numbers the operations the client's views can request, from renaming and pasting items to
 * printing and closing an exchange.
 */
namespace Lanvivio.Client.WSBClientV2.Common
{
    using System;

    /// <summary>
    /// No member has the value 0, so default(Action) matches no named operation.
    /// </summary>
    public enum Action
    {
        Rename = 1, 
        Delete = 2, 
        Move = 3, 
        Paste = 4, 
        New = 5, 
        UndoDelete = 6,
        UndoRename = 7,
        NewFolder = 8,        
        NewDocument = 9,
        NewPublication = 10,
        NewPlaceHolder = 11,
        Copy = 12,
        Cut = 13,
        Select = 14,
        LoadFolder = 15,
        PreviewDoc = 16,
        CopyFolder = 17,     
        RefreshActions = 18,
        ValidateRename = 19,
        ValidateNewName = 20,
        ValidateChar = 21,
        EditPublicationSettings = 22,
        ReplaceDocument = 23,
        UnIndex = 24,
        UpdateDeclaration = 25,
        UpdateEffectiveDate = 26,
        Index = 27,
        CreateFromDeskTop = 28,
        AllowDrop = 29,
        EditorActivated = 30,
        EditorDeactivated = 31,
        MouseClick = 32,
        Enter = 33,
        Leave = 34,
        Download = 35,
        SetPermissions = 36,
        EditCustomFieldValues = 37,
        AllowAdd = 38,
        FreezeExchangeItems = 39,
        NewLinkedFolder = 40,
        ViewUpdateSettings = 41,
        CopyExchange = 42,
        ConfigureCustomFields = 43,
        CopyContentPermissions = 44,
        PasteContentPermissions = 45,
        ExportDocMetadata = 46,
        ImportDocMetadata = 47,
        /// <summary>
        /// From here the values are implicit and continue from ImportDocMetadata = 47:
        /// PrintExchange is 48, PrintDocumentsInThisView 49, and so on up to CloseExchange at 55.
        /// Inserting a member above this point shifts all of them.
        /// </summary>
        PrintExchange,
        PrintDocumentsInThisView,
        PrintDocument,
        PrintDocuments,
        PrintItems,
        PrintFolder,
        PrintFolders,
        CloseExchange
    }
}
