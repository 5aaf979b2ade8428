/*
 * Turns one business object and its comparison result into sync commands, and appends each command
 * to a per-kind list held by the SyncJob. A chain of type checks picks the branch, and the first
 * matching type wins; an object of a type not listed yields no command. Within a branch, each flag
 * on the CompareResult (new, changed, moved, deleted, permission or order change) is tested on its
 * own, so one object can produce several commands in different lists. Every command is built the
 * same way: set its target, call online(), register it under a workspace id, give it a display
 * name, then add it to its list. The method runs no command; it only fills the job's lists, plus
 * the running updateSize total for documents.
 */
#region Using Directives

using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.ObjectImpl.BusinessProcesses;

#endregion Using Directives

namespace Lanvivio.Platform
{
    /// <summary>
    /// Class for creating the appropriate commads for a given Business Object
    /// and compares with the Destination to determine a single level difference in child
    /// </summary>
    public partial class SyncJob : Lanvivio.Platform.ObjectImpl.AbstractSyncJob
    {
        /// <summary>
        /// Dispatches on the runtime type of businessObject and reads compareResult flags to decide
        /// which commands to queue. There is no return value: the results are the additions to the
        /// job's command list fields and the growth of updateSize. For example, a folder whose
        /// result has both IsChanged and IsMoved set adds one SyncUpdateFolderCommand to
        /// updateFolderCommands and one SyncMoveFolderCommand to moveFolderCommands. A result with
        /// no flags set adds nothing for most types, but naming conventions and commentaries queue
        /// a command regardless of the flags.
        /// </summary>
        private void CreateSyncCommandForBusinessObject(Lanvivio.Platform.ObjectImpl.AbstractBusinessObject businessObject, CompareResult compareResult)
        {
            // Workspace branch. Creation depends only on IsNew, but every other workspace command
            // needs both IsChanged and a specific ChangeStatus flag on the workspace itself. With
            // IsChanged set and no such flag, this branch adds nothing.
            if (businessObject is Lanvivio.Platform.ObjectImpl.AbstractWorkspace)
            {
                // A new workspace gets exactly one create command here. IsNew and IsChanged are
                // not exclusive in this code, so a new workspace that also carries change flags
                // can queue copy and update commands in the same call.
                if (compareResult.IsNew)
                {
                    // The create command is keyed to the workspace's own Id.WorkspaceId when
                    // registered and named after the workspace. The same set-target, online,
                    // register, name sequence repeats for every command below.
                    SyncCreateWorkspaceCommand createWorkspaceCommand = new SyncCreateWorkspaceCommand();
                    createWorkspaceCommand.Workspace = businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;
                    createWorkspaceCommand.online();
                    createWorkspaceCommand.register(createWorkspaceCommand.Workspace.Id.WorkspaceId);
                    createWorkspaceCommand.setDisplayName(createWorkspaceCommand.Workspace.getDisplayName());

                    // Workspace creations collect in createWorkspaceCommands, separate from every
                    // copy and update list, so each kind of command sits in its own list.
                    createWorkspaceCommands.Add(createWorkspaceCommand);
                }

                // When the source workspace's configuration is modified, then there will be atleast any one of the following, so
                // generate the respective commands
                if (compareResult.IsChanged && (businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace).hasStatus(Common.ChangeStatus.CopyFieldDefinition))
                {
                    // Each ChangeStatus flag below is tested independently. A workspace changed
                    // with both CopyFooterSettings and UpdatedCustomField set queues one command
                    // in copyFooterSettingsCommands and one in
                    // updateWorkspaceCustomFieldsValueCommands. A workspace with all of the flags
                    // set in this branch queues one command per flag.
                    SyncCopyCustomFieldDefinitionCommand copyCustomFieldDefinitionCommand = new SyncCopyCustomFieldDefinitionCommand();
                    copyCustomFieldDefinitionCommand.Workspace = businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;
                    copyCustomFieldDefinitionCommand.online();
                    copyCustomFieldDefinitionCommand.register(copyCustomFieldDefinitionCommand.Workspace.Id.WorkspaceId);
                    copyCustomFieldDefinitionCommand.setDisplayName(copyCustomFieldDefinitionCommand.Workspace.getDisplayName());

                    copyCustomFieldDefCommands.Add(copyCustomFieldDefinitionCommand);
                }

                // Workspace-settings data copy. Like the other flag checks, it reuses the same
                // workspace object as the command's target and registration key.
                if (compareResult.IsChanged && (businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace).hasStatus(Common.ChangeStatus.CopyWorkspaceSettings))
                {
                    SyncCopyWorkspaceSettingsDataCommand copyWorkspaceCommand = new SyncCopyWorkspaceSettingsDataCommand();
                    copyWorkspaceCommand.Workspace = businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;
                    copyWorkspaceCommand.online();
                    copyWorkspaceCommand.register(copyWorkspaceCommand.Workspace.Id.WorkspaceId);
                    copyWorkspaceCommand.setDisplayName(copyWorkspaceCommand.Workspace.getDisplayName());

                    copyWorkspaceSettingsDataCommands.Add(copyWorkspaceCommand);
                }

                // Splash and footer settings have separate flags and separate lists, so setting
                // one does not imply the other.
                if (compareResult.IsChanged && (businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace).hasStatus(Common.ChangeStatus.CopySplashSettings))
                {
                    SyncCopySplashSettingsCommand copySplashScreenSettingsCommand = new SyncCopySplashSettingsCommand();
                    copySplashScreenSettingsCommand.Workspace = businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;
                    copySplashScreenSettingsCommand.online();
                    copySplashScreenSettingsCommand.register(copySplashScreenSettingsCommand.Workspace.Id.WorkspaceId);
                    copySplashScreenSettingsCommand.setDisplayName(copySplashScreenSettingsCommand.Workspace.getDisplayName());

                    copySplashSettingsCommands.Add(copySplashScreenSettingsCommand);
                }

                if (compareResult.IsChanged && (businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace).hasStatus(Common.ChangeStatus.CopyFooterSettings))
                {
                    SyncCopyFooterSettingsCommand copyFooterSettingsCommand = new SyncCopyFooterSettingsCommand();
                    copyFooterSettingsCommand.Workspace = businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;
                    copyFooterSettingsCommand.online();
                    copyFooterSettingsCommand.register(copyFooterSettingsCommand.Workspace.Id.WorkspaceId);
                    copyFooterSettingsCommand.setDisplayName(copyFooterSettingsCommand.Workspace.getDisplayName());

                    copyFooterSettingsCommands.Add(copyFooterSettingsCommand);
                }

                // The Q&A category, case process and BPM process copies each follow the same
                // single-command pattern, one command per workspace when their flag is set.
                if (compareResult.IsChanged && (businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace).hasStatus(Common.ChangeStatus.CopyQnACategories))
                {
                    SyncCopyQnACategoriesCommand copyQnACategoriesCommand = new SyncCopyQnACategoriesCommand();
                    copyQnACategoriesCommand.Workspace = businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;
                    copyQnACategoriesCommand.online();
                    copyQnACategoriesCommand.register(copyQnACategoriesCommand.Workspace.Id.WorkspaceId);
                    copyQnACategoriesCommand.setDisplayName(copyQnACategoriesCommand.Workspace.getDisplayName());

                    copyQnACategoriesCommands.Add(copyQnACategoriesCommand);
                }

                if (compareResult.IsChanged && (businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace).hasStatus(Common.ChangeStatus.CopyCaseProcesses))
                {
                    SyncCopyCaseProcessesCommand copyCaseProcessesCommand = new SyncCopyCaseProcessesCommand();
                    copyCaseProcessesCommand.Workspace = businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;
                    copyCaseProcessesCommand.online();
                    copyCaseProcessesCommand.register(copyCaseProcessesCommand.Workspace.Id.WorkspaceId);
                    copyCaseProcessesCommand.setDisplayName(copyCaseProcessesCommand.Workspace.getDisplayName());

                    copyCaseProcessesCommands.Add(copyCaseProcessesCommand);
                }

                if (compareResult.IsChanged && (businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace).hasStatus(Common.ChangeStatus.CopyBPMProcesses))
                {
                    SyncCopyBPMProcessesCommand copyBPMProcessesCommand = new SyncCopyBPMProcessesCommand();
                    copyBPMProcessesCommand.Workspace = businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;
                    copyBPMProcessesCommand.online();
                    copyBPMProcessesCommand.register(copyBPMProcessesCommand.Workspace.Id.WorkspaceId);
                    copyBPMProcessesCommand.setDisplayName(copyBPMProcessesCommand.Workspace.getDisplayName());

                    copyBPMProcessesCommands.Add(copyBPMProcessesCommand);
                }

                // The two "UpdatedExchange" flags map to two different command types: data goes to
                // updateWorkspaceDataCommands and settings to updateWorkspaceSettingsDataCommands.
                if (compareResult.IsChanged && (businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace).hasStatus(Common.ChangeStatus.UpdatedExchangeData))
                {
                    SyncUpdateWorkspaceDataCommand updateWorkspaceDataCommand = new SyncUpdateWorkspaceDataCommand();
                    updateWorkspaceDataCommand.Workspace = businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;
                    updateWorkspaceDataCommand.online();
                    updateWorkspaceDataCommand.register(updateWorkspaceDataCommand.Workspace.Id.WorkspaceId);
                    updateWorkspaceDataCommand.setDisplayName(updateWorkspaceDataCommand.Workspace.getDisplayName());

                    updateWorkspaceDataCommands.Add(updateWorkspaceDataCommand);
                }

                if (compareResult.IsChanged && (businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace).hasStatus(Common.ChangeStatus.UpdatedExchangeSettings))
                {
                    SyncUpdateWorkspaceSettingsDataCommand updateWorkspaceSettingsDataCommand = new SyncUpdateWorkspaceSettingsDataCommand();
                    updateWorkspaceSettingsDataCommand.Workspace = businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;
                    updateWorkspaceSettingsDataCommand.online();
                    updateWorkspaceSettingsDataCommand.register(updateWorkspaceSettingsDataCommand.Workspace.Id.WorkspaceId);
                    updateWorkspaceSettingsDataCommand.setDisplayName(updateWorkspaceSettingsDataCommand.Workspace.getDisplayName());

                    updateWorkspaceSettingsDataCommands.Add(updateWorkspaceSettingsDataCommand);
                }

                // Custom field values use UpdatedCustomField. This is separate from
                // CopyFieldDefinition above, which queues a definition copy instead of a value
                // update.
                if (compareResult.IsChanged && (businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace).hasStatus(Common.ChangeStatus.UpdatedCustomField))
                {
                    SyncUpdateWorkspaceCustomFieldsValueCommand updateWorkspaceCustomFieldsValueCommand = new SyncUpdateWorkspaceCustomFieldsValueCommand();
                    updateWorkspaceCustomFieldsValueCommand.Workspace = businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;
                    updateWorkspaceCustomFieldsValueCommand.online();
                    updateWorkspaceCustomFieldsValueCommand.register(updateWorkspaceCustomFieldsValueCommand.Workspace.Id.WorkspaceId);
                    updateWorkspaceCustomFieldsValueCommand.setDisplayName(updateWorkspaceCustomFieldsValueCommand.Workspace.getDisplayName());

                    updateWorkspaceCustomFieldsValueCommands.Add(updateWorkspaceCustomFieldsValueCommand);
                }

                // Unlike the other flags, CopyBusinessProcesses can queue zero or many commands.
                // It reads the business processes of a source workspace, not of this workspace,
                // and queues one copy per selected process.
                if (compareResult.IsChanged && (businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace).hasStatus(Common.ChangeStatus.CopyBusinessProcesses))
                {
                    // The source workspace id is the text after the last '.' in ILSourceuri. For
                    // example, "x.y.42" gives "42". If the uri has no '.', LastIndexOf returns -1,
                    // the start index becomes 0, and the whole uri is used as the id.
                    string SourceWorkSpaceId = (businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace).ILSourceuri.Substring((businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace).ILSourceuri.LastIndexOf(".") + 1);
                    // The lookup runs against the current context user, not the destination
                    // workspace. Its result must be an AbstractWorkspace. The 'as' cast yields
                    // null for anything else, and then no business processes are copied.
                    Lanvivio.Platform.ObjectImpl.AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(SourceWorkSpaceId) as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;
                    // A missing source workspace gives a null list. A null or empty list then
                    // skips the loop, so this flag can end up adding no command at all.
                    IBusinessObject[] businessObjectList = sourceWorkspace != null ? sourceWorkspace.GetBusinessProcesses() : null;
                    if (businessObjectList != null && businessObjectList.Length > 0)
                    {
                        foreach (IBusinessObject bizObj in businessObjectList)
                        {
                            // Only entries that are BusinessProcess instances and are marked
                            // IsSelectedForClone are copied. Any other IBusinessObject in the list
                            // is passed over silently.
                            if (bizObj is BusinessProcess && bizObj.IsSelectedForClone)
                            {
                                SyncCopyBusinessProcessCommand cloneWorkspaceBusinessProcessCommand = new SyncCopyBusinessProcessCommand();
                                // Workspace and TargetWorkspaceId both come from the destination
                                // workspace being synced. The source workspace only supplies the
                                // process list, so each copy is aimed at this workspace.
                                cloneWorkspaceBusinessProcessCommand.Workspace = businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace;
                                cloneWorkspaceBusinessProcessCommand.CopyBusinessProcess = bizObj as Lanvivio.Platform.ObjectImpl.BusinessProcesses.BusinessProcess;
                                cloneWorkspaceBusinessProcessCommand.TargetWorkspaceId = (businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace).getWorkSpaceID();
                                cloneWorkspaceBusinessProcessCommand.online();
                                // Registration uses the destination workspace's id, while the
                                // display name comes from the individual business process. Each
                                // queued command is therefore labelled by process but grouped
                                // under this workspace.
                                cloneWorkspaceBusinessProcessCommand.register((businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspace).Id.WorkspaceId);
                                cloneWorkspaceBusinessProcessCommand.setDisplayName(cloneWorkspaceBusinessProcessCommand.CopyBusinessProcess.getDisplayName());
                                copyBusinessProcessCommands.Add(cloneWorkspaceBusinessProcessCommand);
                            }
                        }
                    }
                }
            }
            else if (businessObject is Lanvivio.Platform.ObjectImpl.AbstractFolder)
            {
                // Folder branch. Creation, update, reorder, permission, move and delete are
                // checked independently, so one folder can produce up to six commands in one call.
                if (compareResult.IsNew)
                {
                    SyncCreateFolderCommand createFolderCommand = new SyncCreateFolderCommand();
                    createFolderCommand.Folder = businessObject as Lanvivio.Platform.ObjectImpl.AbstractFolder;

                    // ItemType is set only for the folder and publication display types. Any other
                    // display type leaves the command's ItemType at whatever default the command
                    // has. The same mapping is repeated in the update, permission, move and delete
                    // blocks, but not in the reorder block.
                    if (((Lanvivio.Platform.ObjectImpl.AbstractFolder)createFolderCommand.Folder).getDisplayType() == Lanvivio.Common.TypeCollection.FOLDER_TYPE)
                    {
                        createFolderCommand.ItemType = Common.ItemType.Folder;
                    }
                    else if (((Lanvivio.Platform.ObjectImpl.AbstractFolder)createFolderCommand.Folder).getDisplayType() == Lanvivio.Common.TypeCollection.PUBLICATION_TYPE)
                    {
                        createFolderCommand.ItemType = Common.ItemType.Publication;
                    }

                    createFolderCommand.setDisplayName(createFolderCommand.Folder.getDisplayName());
                    createFolderCommand.online();
                    // Folder commands register under the workspace the folder belongs to
                    // (Folder.Workspace), not under the job's Workspace property.
                    createFolderCommand.register(createFolderCommand.Folder.Workspace.Id.WorkspaceId);
                    createFolderCommands.Add(createFolderCommand);
                }

                // A changed folder gets an update command whether or not it is also new. A folder
                // with both IsNew and IsChanged set appears in both createFolderCommands and
                // updateFolderCommands.
                if (compareResult.IsChanged)
                {
                    SyncUpdateFolderCommand updateFolderCommand = new SyncUpdateFolderCommand();
                    updateFolderCommand.Folder = businessObject as Lanvivio.Platform.ObjectImpl.AbstractFolder;

                    if (((Lanvivio.Platform.ObjectImpl.AbstractFolder)updateFolderCommand.Folder).getDisplayType() == Lanvivio.Common.TypeCollection.FOLDER_TYPE)
                    {
                        updateFolderCommand.ItemType = Common.ItemType.Folder;
                    }
                    else if (((Lanvivio.Platform.ObjectImpl.AbstractFolder)updateFolderCommand.Folder).getDisplayType() == Lanvivio.Common.TypeCollection.PUBLICATION_TYPE)
                    {
                        updateFolderCommand.ItemType = Common.ItemType.Publication;
                    }

                    updateFolderCommand.setDisplayName(updateFolderCommand.Folder.getDisplayName());
                    updateFolderCommand.online();
                    updateFolderCommand.register(updateFolderCommand.Folder.Workspace.Id.WorkspaceId);
                    updateFolderCommands.Add(updateFolderCommand);
                }

                // Reorders get a SyncUpdateSortOrderCommand with no ItemType set. This is the only
                // folder command that skips the folder/publication mapping.
                if (compareResult.IsReOrdered)
                {
                    SyncUpdateSortOrderCommand updateSortOrderCommand = new SyncUpdateSortOrderCommand();
                    updateSortOrderCommand.Folder = businessObject as Lanvivio.Platform.ObjectImpl.AbstractFolder;

                    updateSortOrderCommand.setDisplayName(updateSortOrderCommand.Folder.getDisplayName());
                    updateSortOrderCommand.online();
                    updateSortOrderCommand.register(updateSortOrderCommand.Folder.Workspace.Id.WorkspaceId);
                    updateSortOrderCommands.Add(updateSortOrderCommand);
                }

                // Permission changes are queued apart from content updates, in updFolPermCommands.
                // A folder whose permissions and content both changed gets one command in each
                // list.
                if (compareResult.IsPermissionChanged)
                {
                    SyncUpdateFolderPermissionCommand updateFolderPermissionCommand = new SyncUpdateFolderPermissionCommand();
                    updateFolderPermissionCommand.Folder = businessObject as Lanvivio.Platform.ObjectImpl.AbstractFolder;

                    if (((Lanvivio.Platform.ObjectImpl.AbstractFolder)updateFolderPermissionCommand.Folder).getDisplayType() == Lanvivio.Common.TypeCollection.FOLDER_TYPE)
                    {
                        updateFolderPermissionCommand.ItemType = Common.ItemType.Folder;
                    }
                    else if (((Lanvivio.Platform.ObjectImpl.AbstractFolder)updateFolderPermissionCommand.Folder).getDisplayType() == Lanvivio.Common.TypeCollection.PUBLICATION_TYPE)
                    {
                        updateFolderPermissionCommand.ItemType = Common.ItemType.Publication;
                    }

                    updateFolderPermissionCommand.setDisplayName(updateFolderPermissionCommand.Folder.getDisplayName());
                    updateFolderPermissionCommand.online();
                    updateFolderPermissionCommand.register(updateFolderPermissionCommand.Folder.Workspace.Id.WorkspaceId);
                    updFolPermCommands.Add(updateFolderPermissionCommand);
                }

                // Moves and deletes for folders use their own lists and the same ItemType mapping.
                // A single comparison can mark a folder as both moved and deleted, and then both
                // commands are queued.
                if (compareResult.IsMoved)
                {
                    SyncMoveFolderCommand moveFolderCommand = new SyncMoveFolderCommand();
                    moveFolderCommand.Folder = businessObject as Lanvivio.Platform.ObjectImpl.AbstractFolder;

                    if (((Lanvivio.Platform.ObjectImpl.AbstractFolder)moveFolderCommand.Folder).getDisplayType() == Lanvivio.Common.TypeCollection.FOLDER_TYPE)
                    {
                        moveFolderCommand.ItemType = Common.ItemType.Folder;
                    }
                    else if (((Lanvivio.Platform.ObjectImpl.AbstractFolder)moveFolderCommand.Folder).getDisplayType() == Lanvivio.Common.TypeCollection.PUBLICATION_TYPE)
                    {
                        moveFolderCommand.ItemType = Common.ItemType.Publication;
                    }

                    moveFolderCommand.setDisplayName(moveFolderCommand.Folder.getDisplayName());
                    moveFolderCommand.online();
                    moveFolderCommand.register(moveFolderCommand.Folder.Workspace.Id.WorkspaceId);
                    moveFolderCommands.Add(moveFolderCommand);
                }

                if (compareResult.IsDeleted)
                {
                    SyncDeleteFolderCommand deleteFolderCommand = new SyncDeleteFolderCommand();
                    deleteFolderCommand.Folder = businessObject as Lanvivio.Platform.ObjectImpl.AbstractFolder;

                    if (((Lanvivio.Platform.ObjectImpl.AbstractFolder)deleteFolderCommand.Folder).getDisplayType() == Lanvivio.Common.TypeCollection.FOLDER_TYPE)
                    {
                        deleteFolderCommand.ItemType = Common.ItemType.Folder;
                    }
                    else if (((Lanvivio.Platform.ObjectImpl.AbstractFolder)deleteFolderCommand.Folder).getDisplayType() == Lanvivio.Common.TypeCollection.PUBLICATION_TYPE)
                    {
                        deleteFolderCommand.ItemType = Common.ItemType.Publication;
                    }

                    deleteFolderCommand.setDisplayName(deleteFolderCommand.Folder.getDisplayName());
                    deleteFolderCommand.online();
                    deleteFolderCommand.register(deleteFolderCommand.Folder.Workspace.Id.WorkspaceId);
                    deleteFolderCommands.Add(deleteFolderCommand);
                }
            }
            else if (businessObject is Lanvivio.Platform.ObjectImpl.AbstractDocument)
            {
                // Document branch. A new document becomes a copy if it has the Cloned status,
                // otherwise a create if it has the Created status. Cloned is tested first, so a
                // document with both statuses is copied, not created. A new document with neither
                // status gets no copy or create command.
                if (compareResult.IsNew && businessObject.hasStatus(Common.ChangeStatus.Cloned))
                {
                    SyncCopyDocumentCommand copyDocumentCommand = new SyncCopyDocumentCommand();
                    // The copy and create commands take the current value of DocumentIDCounter.
                    // The update and permission commands below take ReplaceDocumentIDCounter
                    // instead, and the move and delete commands take no DocumentID at all.
                    copyDocumentCommand.DocumentID = DocumentIDCounter;
                    copyDocumentCommand.Document = businessObject as Lanvivio.Platform.ObjectImpl.AbstractDocument;

                    // ARC versus Document is decided by the job's own Workspace.ArcEnabled, not by
                    // the document. Every document command in one job therefore gets the same
                    // ItemType.
                    if (Workspace.ArcEnabled)
                    {
                        copyDocumentCommand.ItemType = Common.ItemType.ARC;
                    }
                    else
                    {
                        copyDocumentCommand.ItemType = Common.ItemType.Document;
                    }

                    copyDocumentCommand.setDisplayName(copyDocumentCommand.Document.getDisplayName());
                    copyDocumentCommand.online();
                    // Registration uses the document's own Workspace id, while ArcEnabled above is
                    // read from the job's Workspace property. The two can be different objects.
                    copyDocumentCommand.register(copyDocumentCommand.Document.Workspace.Id.WorkspaceId);
                    // updateSize grows by the document's Size once for each copy, create, update
                    // or permission command queued. For example, a 500-unit document that is
                    // created and also changed adds 1000. Moves and deletes add nothing.
                    updateSize = updateSize + copyDocumentCommand.Document.Size;
                    copyDocumentCommands.Add(copyDocumentCommand);
                }
                else if (compareResult.IsNew && businessObject.hasStatus(Common.ChangeStatus.Created))
                {
                    // The create path mirrors the copy path: same DocumentIDCounter source, same
                    // ItemType rule and same size accounting, but a different command type and
                    // list.
                    SyncCreateDocumentCommand createDocumentCommand = new SyncCreateDocumentCommand();
                    createDocumentCommand.DocumentID = DocumentIDCounter;
                    createDocumentCommand.Document = businessObject as Lanvivio.Platform.ObjectImpl.AbstractDocument;

                    if (Workspace.ArcEnabled)
                    {
                        createDocumentCommand.ItemType = Common.ItemType.ARC;
                    }
                    else
                    {
                        createDocumentCommand.ItemType = Common.ItemType.Document;
                    }

                    createDocumentCommand.setDisplayName(createDocumentCommand.Document.getDisplayName());
                    createDocumentCommand.online();
                    createDocumentCommand.register(createDocumentCommand.Document.Workspace.Id.WorkspaceId);
                    updateSize = updateSize + createDocumentCommand.Document.Size;
                    createDocumentCommands.Add(createDocumentCommand);
                }

                // IsChanged is checked separately from IsNew, so a new document that is also
                // flagged changed queues both a create (or copy) and an update.
                if (compareResult.IsChanged)
                {
                    SyncUpdateDocumentCommand updateDocumentCommand = new SyncUpdateDocumentCommand();

                    if (Workspace.ArcEnabled)
                        updateDocumentCommand.ItemType = Common.ItemType.ARC;
                    else
                        updateDocumentCommand.ItemType = Common.ItemType.Document;

                    // Updates are stamped with ReplaceDocumentIDCounter rather than
                    // DocumentIDCounter, which keeps replacement ids apart from the ids given to
                    // newly created or copied documents.
                    updateDocumentCommand.DocumentID = ReplaceDocumentIDCounter;
                    updateDocumentCommand.Document = businessObject as Lanvivio.Platform.ObjectImpl.AbstractDocument;
                    updateDocumentCommand.setDisplayName(updateDocumentCommand.Document.getDisplayName());
                    updateDocumentCommand.online();
                    updateDocumentCommand.register(updateDocumentCommand.Document.Workspace.Id.WorkspaceId);
                    updateSize = updateSize + updateDocumentCommand.Document.Size;
                    updateDocumentCommands.Add(updateDocumentCommand);
                }

                if (compareResult.IsPermissionChanged)
                {
                    SyncUpdateDocumentPermissionCommand updateDocumentPermissionCommand = new SyncUpdateDocumentPermissionCommand();

                    if (Workspace.ArcEnabled)
                        updateDocumentPermissionCommand.ItemType = Common.ItemType.ARC;
                    else
                        updateDocumentPermissionCommand.ItemType = Common.ItemType.Document;

                    // Permission updates share ReplaceDocumentIDCounter with content updates. They
                    // also add to updateSize even though only permissions change.
                    updateDocumentPermissionCommand.DocumentID = ReplaceDocumentIDCounter;
                    updateDocumentPermissionCommand.Document = businessObject as Lanvivio.Platform.ObjectImpl.AbstractDocument;
                    updateDocumentPermissionCommand.setDisplayName(updateDocumentPermissionCommand.Document.getDisplayName());
                    updateDocumentPermissionCommand.online();
                    updateDocumentPermissionCommand.register(updateDocumentPermissionCommand.Document.Workspace.Id.WorkspaceId);
                    updateSize = updateSize + updateDocumentPermissionCommand.Document.Size;
                    // Document permission commands go to updDocPermCommands, a list separate from
                    // the folder permission list.
                    updDocPermCommands.Add(updateDocumentPermissionCommand);
                }

                // Moves set no DocumentID and add nothing to updateSize. They differ from the
                // create, copy, update and permission paths in both respects.
                if (compareResult.IsMoved)
                {
                    SyncMoveDocumentCommand moveDocumentCommand = new SyncMoveDocumentCommand();

                    if (Workspace.ArcEnabled)
                        moveDocumentCommand.ItemType = Common.ItemType.ARC;
                    else
                        moveDocumentCommand.ItemType = Common.ItemType.Document;

                    moveDocumentCommand.Document = businessObject as Lanvivio.Platform.ObjectImpl.AbstractDocument;
                    moveDocumentCommand.setDisplayName(moveDocumentCommand.Document.getDisplayName());
                    moveDocumentCommand.online();
                    moveDocumentCommand.register(moveDocumentCommand.Document.Workspace.Id.WorkspaceId);
                    moveDocumentCommands.Add(moveDocumentCommand);
                }

                // Deletes likewise carry no DocumentID and no size. A document flagged both moved
                // and deleted queues both commands.
                if (compareResult.IsDeleted)
                {
                    SyncDeleteDocumentCommand deleteDocumentCommand = new SyncDeleteDocumentCommand();

                    if (Workspace.ArcEnabled)
                        deleteDocumentCommand.ItemType = Common.ItemType.ARC;
                    else
                        deleteDocumentCommand.ItemType = Common.ItemType.Document;

                    deleteDocumentCommand.Document = businessObject as Lanvivio.Platform.ObjectImpl.AbstractDocument;
                    deleteDocumentCommand.setDisplayName(deleteDocumentCommand.Document.getDisplayName());
                    deleteDocumentCommand.online();
                    deleteDocumentCommand.register(deleteDocumentCommand.Document.Workspace.Id.WorkspaceId);
                    deleteDocumentCommands.Add(deleteDocumentCommand);
                }
            }
            else if (businessObject is Lanvivio.Platform.ObjectImpl.AbstractWorkspaceUser)
            {
                // Workspace users support only create, update and delete. Permission, move and
                // reorder flags on the result are ignored for users, and each flag present adds
                // its own command.
                if (compareResult.IsNew)
                {
                    SyncCreateUserCommand createUserCommand = new SyncCreateUserCommand();
                    createUserCommand.User = businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspaceUser;
                    createUserCommand.setDisplayName(createUserCommand.User.getDisplayName());
                    createUserCommand.online();
                    createUserCommand.register(createUserCommand.User.Workspace.Id.WorkspaceId);
                    createUserCommands.Add(createUserCommand);
                }

                if (compareResult.IsChanged)
                {
                    SyncUpdateUserCommand updateUserCommand = new SyncUpdateUserCommand();
                    updateUserCommand.User = businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspaceUser;
                    updateUserCommand.setDisplayName(updateUserCommand.User.getDisplayName());
                    updateUserCommand.online();
                    updateUserCommand.register(updateUserCommand.User.Workspace.Id.WorkspaceId);
                    updateUserCommands.Add(updateUserCommand);
                }

                if (compareResult.IsDeleted)
                {
                    SyncDeleteUserCommand deleteUserCommand = new SyncDeleteUserCommand();
                    deleteUserCommand.User = businessObject as Lanvivio.Platform.ObjectImpl.AbstractWorkspaceUser;
                    deleteUserCommand.setDisplayName(deleteUserCommand.User.getDisplayName());
                    deleteUserCommand.online();
                    deleteUserCommand.register(deleteUserCommand.User.Workspace.Id.WorkspaceId);
                    deleteUserCommands.Add(deleteUserCommand);
                }
            }
            else if (businessObject is Lanvivio.Platform.ObjectImpl.AbstractUserGroup)
            {
                // Group branch. The type test is against AbstractUserGroup, but every command
                // casts the object to WorkspaceUserGroup for its Group or WorkspaceUserGroup
                // property.
                if (compareResult.IsNew)
                {
                    SyncCreateGroupCommand createGroupCommand = new SyncCreateGroupCommand();
                    createGroupCommand.Group = businessObject as Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup;
                    createGroupCommand.setDisplayName(createGroupCommand.Group.getDisplayName());
                    createGroupCommand.online();
                    createGroupCommand.register(createGroupCommand.Group.Workspace.Id.WorkspaceId);
                    createGroupCommands.Add(createGroupCommand);

                    // A newly created group that also carries UpdateGroupTranche gets a tranche
                    // relationship command right after its create command. Both are queued from
                    // the same call.
                    if ((businessObject as Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup).hasStatus(Common.ChangeStatus.UpdateGroupTranche))
                    {
                        SyncUpdateTrancheGroupRelationshipCommand updateTrancheGroupRSCommand = new SyncUpdateTrancheGroupRelationshipCommand();
                        updateTrancheGroupRSCommand.WorkspaceUserGroup = businessObject as Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup;
                        updateTrancheGroupRSCommand.setDisplayName(updateTrancheGroupRSCommand.WorkspaceUserGroup.getDisplayName());
                        updateTrancheGroupRSCommand.online();
                        updateTrancheGroupRSCommand.register(updateTrancheGroupRSCommand.WorkspaceUserGroup.Workspace.Id.WorkspaceId);
                        // Tranche relationship commands from both the new-group path and the
                        // IsTranchesRelationChanged path land in the same updateTranchCommands
                        // list. A new group with UpdateGroupTranche set whose result also has
                        // IsTranchesRelationChanged queues two such commands for the same group.
                        updateTranchCommands.Add(updateTrancheGroupRSCommand);
                    }
                }

                // Group updates and deletes follow the same pattern as users, registered under the
                // group's Workspace id.
                if (compareResult.IsChanged)
                {
                    SyncUpdateGroupCommand updateGroupCommand = new SyncUpdateGroupCommand();
                    updateGroupCommand.Group = businessObject as Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup;
                    updateGroupCommand.setDisplayName(updateGroupCommand.Group.getDisplayName());
                    updateGroupCommand.online();
                    updateGroupCommand.register(updateGroupCommand.Group.Workspace.Id.WorkspaceId);
                    updateGroupCommands.Add(updateGroupCommand);
                }

                if (compareResult.IsTranchesRelationChanged)
                {
                    SyncUpdateTrancheGroupRelationshipCommand updateTrancheGroupRSCommand = new SyncUpdateTrancheGroupRelationshipCommand();
                    updateTrancheGroupRSCommand.WorkspaceUserGroup = businessObject as Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup;
                    updateTrancheGroupRSCommand.setDisplayName(updateTrancheGroupRSCommand.WorkspaceUserGroup.getDisplayName());
                    updateTrancheGroupRSCommand.online();
                    updateTrancheGroupRSCommand.register(updateTrancheGroupRSCommand.WorkspaceUserGroup.Workspace.Id.WorkspaceId);
                    updateTranchCommands.Add(updateTrancheGroupRSCommand);
                }

                if (compareResult.IsDeleted)
                {
                    SyncDeleteGroupCommand deleteGroupCommand = new SyncDeleteGroupCommand();
                    deleteGroupCommand.Group = businessObject as Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup;
                    deleteGroupCommand.setDisplayName(deleteGroupCommand.Group.getDisplayName());
                    deleteGroupCommand.online();
                    deleteGroupCommand.register(deleteGroupCommand.Group.Workspace.Id.WorkspaceId);
                    deleteGroupCommands.Add(deleteGroupCommand);
                }
            }
            else if (businessObject is Lanvivio.Platform.ObjectImpl.BusinessProcesses.BusinessProcess)
            {
                // A business process passed in directly only produces a command when IsCopied is
                // set. New, changed and deleted flags have no effect on this type.
                if (compareResult.IsCopied)
                {
                    SyncCopyBusinessProcessCommand cloneWorkspaceBusinessProcessCommand = new SyncCopyBusinessProcessCommand();
                    cloneWorkspaceBusinessProcessCommand.CopyBusinessProcess = businessObject as Lanvivio.Platform.ObjectImpl.BusinessProcesses.BusinessProcess;
                    // Here the target is the job's Workspace.ClonedWorkspaceId, whereas the
                    // workspace branch uses the destination workspace's getWorkSpaceID(). The
                    // Workspace property of the command is not set on this path.
                    cloneWorkspaceBusinessProcessCommand.TargetWorkspaceId = Workspace.ClonedWorkspaceId;
                    cloneWorkspaceBusinessProcessCommand.setDisplayName(cloneWorkspaceBusinessProcessCommand.CopyBusinessProcess.getDisplayName());
                    cloneWorkspaceBusinessProcessCommand.online();
                    // Registration is keyed to the workspace that owns the business process, not
                    // to the clone target set above.
                    cloneWorkspaceBusinessProcessCommand.register(cloneWorkspaceBusinessProcessCommand.CopyBusinessProcess.Workspace.Id.WorkspaceId);
                    copyBusinessProcessCommands.Add(cloneWorkspaceBusinessProcessCommand);
                }
            }
            else if (businessObject is Lanvivio.Platform.ObjectImpl.NamingConvention)
            {
                // Naming conventions ignore compareResult entirely. Every call with a
                // NamingConvention queues one copy command, whatever flags are set.
                SyncCopyNamingRuleCommand copyNamingRuleCommand = new SyncCopyNamingRuleCommand();
                copyNamingRuleCommand.NamingRule = businessObject as Lanvivio.Platform.ObjectImpl.NamingConvention;
                copyNamingRuleCommand.setDisplayName(copyNamingRuleCommand.NamingRule.getDisplayName());
                copyNamingRuleCommand.online();
                copyNamingRuleCommand.register(copyNamingRuleCommand.NamingRule.Workspace.Id.WorkspaceId);
                copyNamingRuleCommands.Add(copyNamingRuleCommand);
            }
            else if (businessObject is Lanvivio.Platform.ObjectImpl.CrmContact)
            {
                // CRM contacts, deals, tranche details, tranche allocations, commentaries and
                // organizations all register under DMSDealGroup.Id.WorkspaceId rather than a
                // Workspace property. This contact branch handles only IsNew and IsChanged.
                if (compareResult.IsNew)
                {
                    SyncCreateCrmContactCommand createCrmContactCommand = new SyncCreateCrmContactCommand();
                    createCrmContactCommand.CrmContactItem = businessObject as Lanvivio.Platform.ObjectImpl.CrmContact;
                    createCrmContactCommand.setDisplayName(createCrmContactCommand.CrmContactItem.getDisplayName());
                    createCrmContactCommand.online();
                    createCrmContactCommand.register(createCrmContactCommand.CrmContactItem.DMSDealGroup.Id.WorkspaceId);
                    createCrmContactCommands.Add(createCrmContactCommand);
                }

                // A contact flagged both new and changed queues a create and an update. Delete
                // flags on the result are not acted on for contacts.
                if (compareResult.IsChanged)
                {
                    SyncUpdateCrmContactCommand updateCrmContactCommand = new SyncUpdateCrmContactCommand();
                    updateCrmContactCommand.CrmContactItem = businessObject as Lanvivio.Platform.ObjectImpl.CrmContact;
                    updateCrmContactCommand.setDisplayName(updateCrmContactCommand.CrmContactItem.getDisplayName());
                    updateCrmContactCommand.online();
                    updateCrmContactCommand.register(updateCrmContactCommand.CrmContactItem.DMSDealGroup.Id.WorkspaceId);
                    updateCrmContactCommands.Add(updateCrmContactCommand);
                }
            }
            else if (businessObject is Lanvivio.Platform.ObjectImpl.Deal)
            {
                // Deals follow the same create/update pattern as contacts, each registered under
                // the deal's DMSDealGroup workspace id.
                if (compareResult.IsNew)
                {
                    SyncCreateDealCommand createDealCommand = new SyncCreateDealCommand();
                    createDealCommand.DealItem = businessObject as Lanvivio.Platform.ObjectImpl.Deal;
                    createDealCommand.setDisplayName(createDealCommand.DealItem.getDisplayName());
                    createDealCommand.online();
                    createDealCommand.register(createDealCommand.DealItem.DMSDealGroup.Id.WorkspaceId);
                    createDealCommands.Add(createDealCommand);
                }

                if (compareResult.IsChanged)
                {
                    SyncUpdateDealCommand updateDealCommand = new SyncUpdateDealCommand();
                    updateDealCommand.DealItem = businessObject as Lanvivio.Platform.ObjectImpl.Deal;
                    updateDealCommand.setDisplayName(updateDealCommand.DealItem.getDisplayName());
                    updateDealCommand.online();
                    updateDealCommand.register(updateDealCommand.DealItem.DMSDealGroup.Id.WorkspaceId);
                    updateDealCommands.Add(updateDealCommand);
                }
            }
            else if (businessObject is Lanvivio.Platform.ObjectImpl.TrancheDetail)
            {
                // Tranche details have the same two-flag handling, with no delete path in this
                // method.
                if (compareResult.IsNew)
                {
                    SyncCreateTrancheDetailCommand createTrancheDetailCommand = new SyncCreateTrancheDetailCommand();
                    createTrancheDetailCommand.TrancheDetailItem = businessObject as Lanvivio.Platform.ObjectImpl.TrancheDetail;
                    createTrancheDetailCommand.setDisplayName(createTrancheDetailCommand.TrancheDetailItem.getDisplayName());
                    createTrancheDetailCommand.online();
                    createTrancheDetailCommand.register(createTrancheDetailCommand.TrancheDetailItem.DMSDealGroup.Id.WorkspaceId);
                    createTrancheDetailCommands.Add(createTrancheDetailCommand);
                }

                if (compareResult.IsChanged)
                {
                    SyncUpdateTrancheDetailCommand updateTrancheDetailCommand = new SyncUpdateTrancheDetailCommand();
                    updateTrancheDetailCommand.TrancheDetailItem = businessObject as Lanvivio.Platform.ObjectImpl.TrancheDetail;
                    updateTrancheDetailCommand.setDisplayName(updateTrancheDetailCommand.TrancheDetailItem.getDisplayName());
                    updateTrancheDetailCommand.online();
                    updateTrancheDetailCommand.register(updateTrancheDetailCommand.TrancheDetailItem.DMSDealGroup.Id.WorkspaceId);
                    updateTrancheDetailCommands.Add(updateTrancheDetailCommand);
                }
            }
            else if (businessObject is Lanvivio.Platform.ObjectImpl.TrancheAllocation)
            {
                // A new tranche allocation queues a create for the object itself. The IsChanged
                // path below works differently: it builds commands from allocations returned by
                // GetTrancheAllocation.
                if (compareResult.IsNew)
                {
                    SyncCreateTrancheAllocationCommand createTrancheAllocationCommand = new SyncCreateTrancheAllocationCommand();
                    createTrancheAllocationCommand.TrancheAllocationItem = businessObject as Lanvivio.Platform.ObjectImpl.TrancheAllocation;
                    createTrancheAllocationCommand.setDisplayName(createTrancheAllocationCommand.TrancheAllocationItem.getDisplayName());
                    createTrancheAllocationCommand.online();
                    createTrancheAllocationCommand.register(createTrancheAllocationCommand.TrancheAllocationItem.DMSDealGroup.Id.WorkspaceId);
                    createTrancheAllocationCommands.Add(createTrancheAllocationCommand);
                }

                if (compareResult.IsChanged)
                {
                    // A changed allocation is split into up to three related allocations by
                    // status: ChildrenAdded, Updated and Deleted. Each lookup that returns
                    // non-null becomes its own command, so one changed allocation can queue zero
                    // to three commands across the create, update and delete lists.
                    var item = businessObject as Lanvivio.Platform.ObjectImpl.TrancheAllocation;
                    var newTrancheAllocation = GetTrancheAllocation(item, Common.ChangeStatus.ChildrenAdded);
                    var modifiedTrancheAllocation = GetTrancheAllocation(item, Common.ChangeStatus.Updated);
                    var deletedTrancheAllocation = GetTrancheAllocation(item, Common.ChangeStatus.Deleted);

                    // Check for the New Tranche Allocations
                    if (newTrancheAllocation != null)
                    {
                        // The create command here targets the allocation found under
                        // ChildrenAdded, not the changed object itself. It is still added to the
                        // same createTrancheAllocationCommands list as the IsNew path.
                        SyncCreateTrancheAllocationCommand createTrancheAllocationCommand = new SyncCreateTrancheAllocationCommand();
                        createTrancheAllocationCommand.TrancheAllocationItem = newTrancheAllocation;
                        createTrancheAllocationCommand.setDisplayName(createTrancheAllocationCommand.TrancheAllocationItem.getDisplayName());
                        createTrancheAllocationCommand.online();
                        createTrancheAllocationCommand.register(createTrancheAllocationCommand.TrancheAllocationItem.DMSDealGroup.Id.WorkspaceId);
                        createTrancheAllocationCommands.Add(createTrancheAllocationCommand);
                    }

                    // Check for the Updated Tranche Allocations
                    if (modifiedTrancheAllocation != null)
                    {
                        // The update command is built from the allocation found under the Updated
                        // status and registered under that allocation's own DMSDealGroup.
                        SyncUpdateTrancheAllocationCommand updateTrancheAllocationCommand = new SyncUpdateTrancheAllocationCommand();
                        updateTrancheAllocationCommand.TrancheAllocationItem = modifiedTrancheAllocation;
                        updateTrancheAllocationCommand.setDisplayName(updateTrancheAllocationCommand.TrancheAllocationItem.getDisplayName());
                        updateTrancheAllocationCommand.online();
                        updateTrancheAllocationCommand.register(updateTrancheAllocationCommand.TrancheAllocationItem.DMSDealGroup.Id.WorkspaceId);
                        updateTrancheAllocationCommands.Add(updateTrancheAllocationCommand);
                    }

                    // Check for the Deleted Tranche Allocations
                    if (deletedTrancheAllocation != null)
                    {
                        // The delete command is built from the allocation found under the Deleted
                        // status. This is the only place in the method that queues tranche
                        // allocation deletions.
                        SyncDeleteTrancheAllocationsCommand deleteTrancheAllocationCommand = new SyncDeleteTrancheAllocationsCommand();
                        deleteTrancheAllocationCommand.TrancheAllocationItem = deletedTrancheAllocation;
                        deleteTrancheAllocationCommand.setDisplayName(deleteTrancheAllocationCommand.TrancheAllocationItem.getDisplayName());
                        deleteTrancheAllocationCommand.online();
                        deleteTrancheAllocationCommand.register(deleteTrancheAllocationCommand.TrancheAllocationItem.DMSDealGroup.Id.WorkspaceId);
                        deleteTrancheAllocationCommands.Add(deleteTrancheAllocationCommand);
                    }
                }
            }
            else if (businessObject is Lanvivio.Platform.ObjectImpl.Commentary)
            {
                // Commentaries, like naming conventions, ignore compareResult. Each call queues
                // one create command regardless of the flags.
                SyncCreateCommentaryCommand createCommentaryCommand = new SyncCreateCommentaryCommand();
                createCommentaryCommand.Commentary = businessObject as Lanvivio.Platform.ObjectImpl.Commentary;
                createCommentaryCommand.setDisplayName(createCommentaryCommand.Commentary.getDisplayName());
                createCommentaryCommand.online();
                createCommentaryCommand.register(createCommentaryCommand.Commentary.DMSDealGroup.Id.WorkspaceId);
                createCommentaryCommands.Add(createCommentaryCommand);
            }
            else if (businessObject is Lanvivio.Platform.ObjectImpl.CrmOrganization)
            {
                // CRM organizations follow the same create/update pattern as contacts and deals.
                // New and changed flags are handled independently, and other flags are ignored.
                if (compareResult.IsNew)
                {
                    SyncCreateCrmOrganizationCommand createCrmOrganizationCommand = new SyncCreateCrmOrganizationCommand();
                    createCrmOrganizationCommand.CrmOrganizationItem = businessObject as Lanvivio.Platform.ObjectImpl.CrmOrganization;
                    createCrmOrganizationCommand.setDisplayName(createCrmOrganizationCommand.CrmOrganizationItem.getDisplayName());
                    createCrmOrganizationCommand.online();
                    createCrmOrganizationCommand.register(createCrmOrganizationCommand.CrmOrganizationItem.DMSDealGroup.Id.WorkspaceId);
                    createCrmOrganizationCommands.Add(createCrmOrganizationCommand);
                }

                // This is the last branch in the chain. An object that matched none of the type
                // checks leaves every list and updateSize unchanged.
                if (compareResult.IsChanged)
                {
                    SyncUpdateCrmOrganizationCommand updateCrmOrganizationCommand = new SyncUpdateCrmOrganizationCommand();
                    updateCrmOrganizationCommand.CrmOrganizationItem = businessObject as Lanvivio.Platform.ObjectImpl.CrmOrganization;
                    updateCrmOrganizationCommand.setDisplayName(updateCrmOrganizationCommand.CrmOrganizationItem.getDisplayName());
                    updateCrmOrganizationCommand.online();
                    updateCrmOrganizationCommand.register(updateCrmOrganizationCommand.CrmOrganizationItem.DMSDealGroup.Id.WorkspaceId);
                    updateCrmOrganizationCommands.Add(updateCrmOrganizationCommand);
                }
            }
        }
    }
}
