/*
 * Turns one compared business object into queued sync commands for this job.
 * CreateSyncCommandForBusinessObject picks a branch by the object's runtime type, then reads the
 * flags on the CompareResult and, for some types, the ChangeStatus flags stored on the object
 * itself. Each command it builds gets its target object, then online, register with a workspace id
 * and a display name, and is appended to the job's list field for that kind of command. Those
 * lists, updateSize and the document id counters are fields shared with the rest of SyncJob. This
 * method only appends to the lists and adds to updateSize. It never clears or reorders them, and
 * it never changes the counters.
 */
using System;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Constants;
using Lanvivio.Common.ECM.UserManagement;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.Collection;
using Lanvivio.Common.Collection;
using Lanvivio.Common.ECM;
using Lanvivio.Common.ECM.Helper;
using Lanvivio.Common.ECM.InvokerHandle.CompletionHandle;
using Lanvivio.Common.ECM.InvokerHandle.ErrorHandle;
using Lanvivio.Common.ECM.ObjectManager;
using Lanvivio.Common.ECM.Services;
using Lanvivio.Common.Enumeration;
using Lanvivio.Common.ExceptionCollection;
using Lanvivio.Common.ExceptionCollection.BusinessObjectException;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.BusinessProcesses;
using Lanvivio.Platform.ObjectImpl.CaseProcess;
using Lanvivio.Platform.ObjectImpl.Collection;
using Lanvivio.Common.BusinessObject.Interface.BusinessProcesses;
using Lanvivio.Common.BusinessObject.Interface.Collection.BusinessProcess;
using Lanvivio.Common.BusinessObject.Interface.Rule;
using SyncManager = Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.ObjectImpl.DMSDealGroupObjects;
using CommonUtilities;
using PlatformFramework.Extensions;
using Task = System.Threading.Tasks.Task;

namespace Lanvivio.Platform
{
    public partial class SyncJob : AbstractSyncJob
    {
        /// <summary>
        /// Dispatches on the runtime type of the business object and queues the matching sync or
        /// clone commands for each flag set on the compare result. The order of the type checks
        /// matters: the first matching branch wins, so a type that derives from another listed type
        /// has to be tested before its base. Types that match no branch produce no command at all.
        /// </summary>
        private void CreateSyncCommandForBusinessObject(AbstractBusinessObject businessObject, CompareResult compareResult)
        {
            // added for workspace settings
            if (businessObject is AbstractWorkspace)
            {
                // A workspace can be both new and changed at once, so these checks are independent
                // ifs. Each set flag adds its own command to its own list.
                if (compareResult.IsNew)
                {
                    // Every command in this method goes through the same steps. It gets its target
                    // object, online is called, register gets a workspace id, setDisplayName is
                    // called, and it is appended to its list. The lists are never checked for
                    // duplicates, so calling this method twice for the same object and result
                    // queues every matching command twice.
                    SyncManager.SyncCreateWorkspaceCommand syncCreateWorkspace = new SyncManager.SyncCreateWorkspaceCommand();
                    // Inside this branch the runtime type has already passed the AbstractWorkspace
                    // test, so this as-cast and the later ones in the branch always give a
                    // non-null workspace.
                    syncCreateWorkspace.Workspace = businessObject as AbstractWorkspace;
                    // In the workspace branch online and register come before setDisplayName. The
                    // folder, document and user branches set the display name first. Keep each
                    // branch's order as it is when adding a new command kind.
                    syncCreateWorkspace.online();
                    // A workspace command is registered under the workspace's own Id.WorkspaceId.
                    // Every other object kind in this method registers under the workspace that
                    // owns it.
                    syncCreateWorkspace.register(syncCreateWorkspace.Workspace.Id.WorkspaceId);
                    syncCreateWorkspace.setDisplayName(syncCreateWorkspace.Workspace.getDisplayName());
                    // A workspace flagged both IsNew and IsChanged with CustomDefinition ends up
                    // in two lists: createWorkspaceCommands here and copyCustomFieldDefCommands
                    // below.
                    createWorkspaceCommands.Add(syncCreateWorkspace);
                }

                // Each of the changed-workspace commands below needs both IsChanged and the
                // specific ChangeStatus flag. A status flag without IsChanged queues nothing.
                if (compareResult.IsChanged && (businessObject as AbstractWorkspace).hasStatus(ChangeStatus.CustomDefinition))
                {
                    // CustomDefinition queues a copy of custom field definitions. The CustomValue
                    // flag further down is separate and queues an update of the field values. Both
                    // can be set on one workspace.
                    SyncManager.SyncCopyCustomFieldDefinitionCommand syncCopyCustom = new SyncManager.SyncCopyCustomFieldDefinitionCommand();
                    syncCopyCustom.Workspace = businessObject as AbstractWorkspace;
                    syncCopyCustom.online();
                    syncCopyCustom.register(syncCopyCustom.Workspace.Id.WorkspaceId);
                    syncCopyCustom.setDisplayName(syncCopyCustom.Workspace.getDisplayName());
                    // Each workspace command kind has its own list field. Putting a new kind in an
                    // existing list would mix it with commands of another type.
                    copyCustomFieldDefCommands.Add(syncCopyCustom);
                }

                // CopyWorkspaceSettingsData and WorkspaceSettingsData are different flags. This
                // one fills copyWorkspaceSettingsDataCommands with a copy command. The later one
                // fills updateWorkspaceSettingsDataCommands with an update command. A workspace
                // carrying both gets one of each.
                if (compareResult.IsChanged && (businessObject as AbstractWorkspace).hasStatus(ChangeStatus.CopyWorkspaceSettingsData))
                {
                    // Like the other copy commands in this branch, this one gets only the
                    // workspace. What it copies from is not set on the command here.
                    SyncManager.SyncCopyWorkspaceSettingsDataCommand syncCopyCusWorkspaceSettings = new SyncManager.SyncCopyWorkspaceSettingsDataCommand();
                    syncCopyCusWorkspaceSettings.Workspace = businessObject as AbstractWorkspace;
                    syncCopyCusWorkspaceSettings.online();
                    syncCopyCusWorkspaceSettings.register(syncCopyCusWorkspaceSettings.Workspace.Id.WorkspaceId);
                    syncCopyCusWorkspaceSettings.setDisplayName(syncCopyCusWorkspaceSettings.Workspace.getDisplayName());
                    copyWorkspaceSettingsDataCommands.Add(syncCopyCusWorkspaceSettings);
                }

                // Splash settings copy. It needs IsChanged and CopySplashSetting together, and it
                // is built the same way as the other workspace commands.
                if (compareResult.IsChanged && (businessObject as AbstractWorkspace).hasStatus(ChangeStatus.CopySplashSetting))
                {
                    // The local variable names here use a "Cus" prefix, but the command type is
                    // SyncCopySplashSettingsCommand. Go by the type when tracing which list it
                    // lands in.
                    SyncManager.SyncCopySplashSettingsCommand syncCopyCusSplashSettings = new SyncManager.SyncCopySplashSettingsCommand();
                    syncCopyCusSplashSettings.Workspace = businessObject as AbstractWorkspace;
                    syncCopyCusSplashSettings.online();
                    syncCopyCusSplashSettings.register(syncCopyCusSplashSettings.Workspace.Id.WorkspaceId);
                    syncCopyCusSplashSettings.setDisplayName(syncCopyCusSplashSettings.Workspace.getDisplayName());
                    copySplashSettingsCommands.Add(syncCopyCusSplashSettings);
                }

                // Footer settings copy. It goes into copyFooterSettingsCommands only, with the
                // same flag rule as the branches above.
                if (compareResult.IsChanged && (businessObject as AbstractWorkspace).hasStatus(ChangeStatus.CopyFooterSetting))
                {
                    SyncManager.SyncCopyFooterSettingsCommand syncCopyCusFooterSettings = new SyncManager.SyncCopyFooterSettingsCommand();
                    syncCopyCusFooterSettings.Workspace = businessObject as AbstractWorkspace;
                    syncCopyCusFooterSettings.online();
                    syncCopyCusFooterSettings.register(syncCopyCusFooterSettings.Workspace.Id.WorkspaceId);
                    syncCopyCusFooterSettings.setDisplayName(syncCopyCusFooterSettings.Workspace.getDisplayName());
                    copyFooterSettingsCommands.Add(syncCopyCusFooterSettings);
                }

                // QnA categories copy, queued once per workspace when CopyQnACategories is set on
                // an IsChanged workspace.
                if (compareResult.IsChanged && (businessObject as AbstractWorkspace).hasStatus(ChangeStatus.CopyQnACategories))
                {
                    SyncManager.SyncCopyQnACategoriesCommand syncQnACategories = new SyncManager.SyncCopyQnACategoriesCommand();
                    syncQnACategories.Workspace = businessObject as AbstractWorkspace;
                    syncQnACategories.online();
                    syncQnACategories.register(syncQnACategories.Workspace.Id.WorkspaceId);
                    syncQnACategories.setDisplayName(syncQnACategories.Workspace.getDisplayName());
                    copyQnACategoriesCommands.Add(syncQnACategories);
                }

                // Case processes copy. It is one workspace-level command, not one command per case
                // process.
                if (compareResult.IsChanged && (businessObject as AbstractWorkspace).hasStatus(ChangeStatus.CopyCaseProcesses))
                {
                    SyncManager.SyncCopyCaseProcessesCommand syncCaseProcesses = new SyncManager.SyncCopyCaseProcessesCommand();
                    syncCaseProcesses.Workspace = businessObject as AbstractWorkspace;
                    syncCaseProcesses.online();
                    syncCaseProcesses.register(syncCaseProcesses.Workspace.Id.WorkspaceId);
                    syncCaseProcesses.setDisplayName(syncCaseProcesses.Workspace.getDisplayName());
                    copyCaseProcessesCommands.Add(syncCaseProcesses);
                }

                // CopyBPMProcesses queues a single workspace-level command. The Clone flag below
                // instead queues one SyncCopyBusinessProcessCommand per selected process. If both
                // flags are set, both kinds of command are queued.
                if (compareResult.IsChanged && (businessObject as AbstractWorkspace).hasStatus(ChangeStatus.CopyBPMProcesses))
                {
                    SyncManager.SyncCopyBPMProcessesCommand syncBPMProcesses = new SyncManager.SyncCopyBPMProcessesCommand();
                    syncBPMProcesses.Workspace = businessObject as AbstractWorkspace;
                    syncBPMProcesses.online();
                    syncBPMProcesses.register(syncBPMProcesses.Workspace.Id.WorkspaceId);
                    syncBPMProcesses.setDisplayName(syncBPMProcesses.Workspace.getDisplayName());
                    copyBPMProcessesCommands.Add(syncBPMProcesses);
                }
                // WorkspaceData queues an update of the workspace's own data, as opposed to the
                // copy commands above.
                if (compareResult.IsChanged && (businessObject as AbstractWorkspace).hasStatus(ChangeStatus.WorkspaceData))
                {
                    SyncManager.SyncUpdateWorkspaceDataCommand syncUpdateWorkspaceData = new SyncManager.SyncUpdateWorkspaceDataCommand();
                    syncUpdateWorkspaceData.Workspace = businessObject as AbstractWorkspace;
                    syncUpdateWorkspaceData.online();
                    syncUpdateWorkspaceData.register(syncUpdateWorkspaceData.Workspace.Id.WorkspaceId);
                    syncUpdateWorkspaceData.setDisplayName(syncUpdateWorkspaceData.Workspace.getDisplayName());
                    updateWorkspaceDataCommands.Add(syncUpdateWorkspaceData);
                }
                // This update command goes to a different list from the CopyWorkspaceSettingsData
                // command, even though both deal with workspace settings.
                if (compareResult.IsChanged && (businessObject as AbstractWorkspace).hasStatus(ChangeStatus.WorkspaceSettingsData))
                {
                    SyncManager.SyncUpdateWorkspaceSettingsDataCommand syncWorkspaceSettingsData = new SyncManager.SyncUpdateWorkspaceSettingsDataCommand();
                    syncWorkspaceSettingsData.Workspace = businessObject as AbstractWorkspace;
                    syncWorkspaceSettingsData.online();
                    syncWorkspaceSettingsData.register(syncWorkspaceSettingsData.Workspace.Id.WorkspaceId);
                    syncWorkspaceSettingsData.setDisplayName(syncWorkspaceSettingsData.Workspace.getDisplayName());
                    updateWorkspaceSettingsDataCommands.Add(syncWorkspaceSettingsData);
                }
                // CustomValue updates custom field values. It is independent of CustomDefinition,
                // which copies the definitions.
                if (compareResult.IsChanged && (businessObject as AbstractWorkspace).hasStatus(ChangeStatus.CustomValue))
                {
                    SyncManager.SyncUpdateWorkspaceCustomFieldsValueCommand syncUpdateWorkspaceCustoms = new SyncManager.SyncUpdateWorkspaceCustomFieldsValueCommand();
                    syncUpdateWorkspaceCustoms.Workspace = businessObject as AbstractWorkspace;
                    syncUpdateWorkspaceCustoms.online();
                    syncUpdateWorkspaceCustoms.register(syncUpdateWorkspaceCustoms.Workspace.Id.WorkspaceId);
                    syncUpdateWorkspaceCustoms.setDisplayName(syncUpdateWorkspaceCustoms.Workspace.getDisplayName());
                    updateWorkspaceCustomFieldsValueCommands.Add(syncUpdateWorkspaceCustoms);
                }
                // The Clone flag is read from the workspace through hasStatus, like the other
                // statuses. Its commands are not kept in a list of their own: they join
                // copyBusinessProcessCommands, the same list the business process branch fills.
                if (compareResult.IsChanged && (businessObject as AbstractWorkspace).hasStatus(ChangeStatus.Clone))
                {
                    // The source workspace id is the text after the last dot in ILSourceuri. If
                    // the string has no dot, LastIndexOf returns -1 and the +1 makes the whole
                    // string the id. For example, "a.b.42" gives "42".
                    string sourceId = (businessObject as AbstractWorkspace).ILSourceuri.Substring(
                        (businessObject as AbstractWorkspace).ILSourceuri.LastIndexOf(".") + 1);
                    // The lookup runs in the current user's context, so a workspace that user
                    // cannot resolve comes back null. In that case no business processes are
                    // copied.
                    AbstractWorkspace sourceWorkspace = Context.currentContext.User.GetWorkspaceById(sourceId) as AbstractWorkspace;

                    // Only business processes on the source workspace that are marked
                    // IsSelectedForClone get copied. A null or empty array queues nothing.
                    IBusinessObject[] businessObjects = sourceWorkspace != null ? sourceWorkspace.GetBusinessProcesses() : null;
                    // Both a failed source lookup, where sourceWorkspace is null, and a source
                    // with no business processes end here without queuing anything and without
                    // raising an error.
                    if (businessObjects != null && businessObjects.Length > 0)
                    {
                        // Commands are appended in the order GetBusinessProcesses returns the
                        // processes, so that array order is the order they sit in
                        // copyBusinessProcessCommands.
                        foreach (IBusinessObject bo in businessObjects)
                        {
                            // GetBusinessProcesses returns IBusinessObject, so this type test
                            // filters out any entry that is not a BusinessProcess before the cast
                            // below.
                            if (bo is BusinessProcess)
                            {
                                // IsSelectedForClone is read through the IBusinessObject
                                // interface. Processes not marked are skipped silently, so a
                                // source with three processes and one selected queues exactly one
                                // command.
                                if (bo.IsSelectedForClone)
                                {
                                    // A fresh command is created for each selected process, so no
                                    // state carries over between processes in the loop.
                                    SyncManager.SyncCopyBusinessProcessCommand syncCopyBusinessProcessCommand = new SyncManager.SyncCopyBusinessProcessCommand();
                                    syncCopyBusinessProcessCommand.Workspace = businessObject as AbstractWorkspace;
                                    // The is-test just above guarantees this as-cast gives a
                                    // non-null BusinessProcess.
                                    syncCopyBusinessProcessCommand.CopyBusinessProcess = bo as BusinessProcess;
                                    // Here the target is the cloned workspace itself. The command
                                    // is registered against that workspace too, not against the
                                    // source process's own workspace, which the business process
                                    // branch further down uses instead.
                                    syncCopyBusinessProcessCommand.TargetWorkspaceId = (businessObject as AbstractWorkspace).getWorkSpaceID();
                                    // Unlike the business process branch further down, this
                                    // command has its Workspace property set as well as
                                    // TargetWorkspaceId.
                                    syncCopyBusinessProcessCommand.online();
                                    syncCopyBusinessProcessCommand.register(
                                        (businessObject as AbstractWorkspace).Id.WorkspaceId);
                                    // The display name comes from the copied process, not the
                                    // workspace. Several commands from one clone therefore show
                                    // different names, all registered under the same workspace id.
                                    syncCopyBusinessProcessCommand.setDisplayName(
                                        syncCopyBusinessProcessCommand.CopyBusinessProcess.getDisplayName());
                                    // This shares copyBusinessProcessCommands with the business
                                    // process branch, so commands from both routes sit together in
                                    // one list.
                                    copyBusinessProcessCommands.Add(syncCopyBusinessProcessCommand);
                                }
                            }
                        }
                    }
                }
            }

            // folder and publication section
            else if (businessObject is AbstractFolder)
            {
                // The folder flags below are independent ifs, so one folder can queue create,
                // update, sort-order, permission, move and delete commands in one call if all
                // those flags are set.
                if (compareResult.IsNew)
                {
                    SyncManager.SyncCreateFolderCommand syncCreateFolderCommand = new SyncManager.SyncCreateFolderCommand();
                    // The as-cast is non-null here because the branch condition already tested
                    // AbstractFolder.
                    syncCreateFolderCommand.Folder = businessObject as AbstractFolder;
                    // The item type is set only for the folder and publication display types. For
                    // any other display type, ItemType keeps whatever default the command starts
                    // with.
                    if (syncCreateFolderCommand.Folder.getDisplayType() == TypeCollection.FOLDER_TYPE)
                    {
                        // Folders and publications both go through SyncCreateFolderCommand. Only
                        // ItemType tells them apart.
                        syncCreateFolderCommand.ItemType = ItemType.Folder;
                    }
                    else if (syncCreateFolderCommand.Folder.getDisplayType() == TypeCollection.PUBLICATION_TYPE)
                    {
                        syncCreateFolderCommand.ItemType = ItemType.Publication;
                    }

                    // getDisplayName is reached through IBusinessObject here, while register below
                    // reaches the workspace through BusinessObjectImpl. The object is used through
                    // both views.
                    syncCreateFolderCommand.setDisplayName((syncCreateFolderCommand.Folder as IBusinessObject).getDisplayName());
                    // online is called after the display name is set, the same order every folder
                    // command uses.
                    syncCreateFolderCommand.online();
                    // Folders, documents, users and groups are registered against the workspace
                    // that owns the object, reached through BusinessObjectImpl.Workspace. The
                    // object must derive from BusinessObjectImpl, or the cast yields null and this
                    // throws.
                    syncCreateFolderCommand.register((syncCreateFolderCommand.Folder as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    // New folders and publications share createFolderCommands, whatever ItemType
                    // was set.
                    createFolderCommands.Add(syncCreateFolderCommand);
                }
                // IsChanged on a folder queues one update command. No ChangeStatus flag is
                // consulted, unlike workspaces.
                if (compareResult.IsChanged)
                {
                    // The ItemType choice below repeats the create branch. A display type that is
                    // neither folder nor publication leaves ItemType at the command's default here
                    // too.
                    SyncManager.SyncUpdateFolderCommand syncUpdateFolderCommand = new SyncManager.SyncUpdateFolderCommand();
                    syncUpdateFolderCommand.Folder = businessObject as AbstractFolder;
                    if (syncUpdateFolderCommand.Folder.getDisplayType() == TypeCollection.FOLDER_TYPE)
                    {
                        syncUpdateFolderCommand.ItemType = ItemType.Folder;
                    }
                    else if (syncUpdateFolderCommand.Folder.getDisplayType() == TypeCollection.PUBLICATION_TYPE)
                    {
                        syncUpdateFolderCommand.ItemType = ItemType.Publication;
                    }
                    syncUpdateFolderCommand.setDisplayName((syncUpdateFolderCommand.Folder as IBusinessObject).getDisplayName());
                    syncUpdateFolderCommand.online();
                    // Registered under the owning workspace, the same as the create command for
                    // this folder.
                    syncUpdateFolderCommand.register((syncUpdateFolderCommand.Folder as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    updateFolderCommands.Add(syncUpdateFolderCommand);
                }
                // Reordering is queued separately from IsChanged, so a folder that was both edited
                // and reordered gets both an update and a sort-order command.
                if (compareResult.IsReOrdered)
                {
                    // The sort-order command is the only folder command that never sets ItemType.
                    // It carries just the folder and its display name.
                    SyncManager.SyncUpdateSortOrderCommand syncUpdateSortOrderCommand = new SyncManager.SyncUpdateSortOrderCommand();
                    syncUpdateSortOrderCommand.Folder = businessObject as AbstractFolder;
                    syncUpdateSortOrderCommand.setDisplayName((syncUpdateSortOrderCommand.Folder as IBusinessObject).getDisplayName());
                    syncUpdateSortOrderCommand.online();
                    syncUpdateSortOrderCommand.register((syncUpdateSortOrderCommand.Folder as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    // updateSortOrderCommands holds only folder reorders. Documents have no
                    // reorder branch in this method.
                    updateSortOrderCommands.Add(syncUpdateSortOrderCommand);
                }
                // A permission change is queued apart from IsChanged, so a folder whose
                // permissions and data both changed gets an update command and a permission
                // command.
                if (compareResult.IsPermissionChanged)
                {
                    // The permission command takes the same ItemType rule as the other folder
                    // commands.
                    SyncManager.SyncUpdateFolderPermissionCommand syncUpdFolPermCommand = new SyncManager.SyncUpdateFolderPermissionCommand();
                    syncUpdFolPermCommand.Folder = businessObject as AbstractFolder;
                    if (syncUpdFolPermCommand.Folder.getDisplayType() == TypeCollection.FOLDER_TYPE)
                    {
                        syncUpdFolPermCommand.ItemType = ItemType.Folder;
                    }
                    else if (syncUpdFolPermCommand.Folder.getDisplayType() == TypeCollection.PUBLICATION_TYPE)
                    {
                        syncUpdFolPermCommand.ItemType = ItemType.Publication;
                    }
                    syncUpdFolPermCommand.setDisplayName((syncUpdFolPermCommand.Folder as IBusinessObject).getDisplayName());
                    syncUpdFolPermCommand.online();
                    syncUpdFolPermCommand.register((syncUpdFolPermCommand.Folder as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    updFolPermCommands.Add(syncUpdFolPermCommand);
                }
                // A moved folder gets its own move command. If IsChanged is also set, an update
                // command is queued as well.
                if (compareResult.IsMoved)
                {
                    // Same folder or publication ItemType selection as the create and update
                    // branches.
                    SyncManager.SyncMoveFolderCommand syncMoveFolderCommand = new SyncManager.SyncMoveFolderCommand();
                    syncMoveFolderCommand.Folder = businessObject as AbstractFolder;
                    if (syncMoveFolderCommand.Folder.getDisplayType() == TypeCollection.FOLDER_TYPE)
                    {
                        syncMoveFolderCommand.ItemType = ItemType.Folder;
                    }
                    else if (syncMoveFolderCommand.Folder.getDisplayType() == TypeCollection.PUBLICATION_TYPE)
                    {
                        syncMoveFolderCommand.ItemType = ItemType.Publication;
                    }
                    syncMoveFolderCommand.setDisplayName((syncMoveFolderCommand.Folder as IBusinessObject).getDisplayName());
                    syncMoveFolderCommand.online();
                    syncMoveFolderCommand.register((syncMoveFolderCommand.Folder as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    moveFolderCommands.Add(syncMoveFolderCommand);
                }
                // Delete is checked last, but it is an independent if. A folder flagged both
                // IsChanged and IsDeleted queues an update and a delete command.
                if (compareResult.IsDeleted)
                {
                    // Folders and publications alike are deleted through SyncDeleteFolderCommand,
                    // told apart only by ItemType.
                    SyncManager.SyncDeleteFolderCommand syncDeleteFolderCommand = new SyncManager.SyncDeleteFolderCommand();
                    syncDeleteFolderCommand.Folder = businessObject as AbstractFolder;

                    if (syncDeleteFolderCommand.Folder.getDisplayType() == TypeCollection.FOLDER_TYPE)
                    {
                        syncDeleteFolderCommand.ItemType = ItemType.Folder;
                    }
                    else if (syncDeleteFolderCommand.Folder.getDisplayType() == TypeCollection.PUBLICATION_TYPE)
                    {
                        syncDeleteFolderCommand.ItemType = ItemType.Publication;
                    }
                    syncDeleteFolderCommand.setDisplayName((syncDeleteFolderCommand.Folder as IBusinessObject).getDisplayName());
                    syncDeleteFolderCommand.online();
                    syncDeleteFolderCommand.register((syncDeleteFolderCommand.Folder as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    deleteFolderCommands.Add(syncDeleteFolderCommand);
                }
            }

            // document section
            else if (businessObject is AbstractDocument)
            {
                // Copy from the source takes precedence over a plain new document. When both
                // CopyDocFromSrc and NewDoc are set, only the copy command is queued.
                if (compareResult.IsNew && businessObject.hasStatus(ChangeStatus.CopyDocFromSrc))
                {
                    // This branch and the NewDoc branch below form an if/else-if. IsNew with
                    // neither CopyDocFromSrc nor NewDoc set queues no create or copy command at
                    // all.
                    SyncManager.SyncCopyDocumentCommand syncCopyDocumentCommand = new SyncManager.SyncCopyDocumentCommand();
                    // New documents, whether copied or created, take their DocumentID from
                    // DocumentIDCounter. Updates and permission changes use
                    // ReplaceDocumentIDCounter instead.
                    syncCopyDocumentCommand.DocumentID = DocumentIDCounter;

                    // The document is assigned after DocumentID. Neither value depends on the
                    // other in the code shown.
                    syncCopyDocumentCommand.Document = businessObject as AbstractDocument;

                    // This checks the job's Workspace, not the document's own workspace, so every
                    // document in one job gets the same item type: Document when ArcEnabled,
                    // otherwise File.
                    if (Workspace.ArcEnabled)
                    {
                        syncCopyDocumentCommand.ItemType = ItemType.Document;
                    }
                    else
                    {
                        syncCopyDocumentCommand.ItemType = ItemType.File;
                    }
                    // The display name comes from the document through IBusinessObject, as in
                    // every document command.
                    syncCopyDocumentCommand.setDisplayName((syncCopyDocumentCommand.Document as IBusinessObject).getDisplayName());
                    syncCopyDocumentCommand.online();
                    // A copied document is registered under the workspace that owns it, through
                    // BusinessObjectImpl.Workspace, while its ItemType came from the job's
                    // Workspace.
                    syncCopyDocumentCommand.register((syncCopyDocumentCommand.Document as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    // Keep count of the cloning size.
                    updateSize += syncCopyDocumentCommand.Document.Size;
                    // Copied documents go to copyDocumentCommands, not createDocumentCommands,
                    // even though both start from IsNew.
                    copyDocumentCommands.Add(syncCopyDocumentCommand);
                }

                else if (compareResult.IsNew && businessObject.hasStatus(ChangeStatus.NewDoc))
                {
                    // Reached only when CopyDocFromSrc is not set. The status is read from
                    // businessObject.hasStatus, not from the CompareResult.
                    SyncManager.SyncCreateDocumentCommand syncCreateDocumentCommand = new SyncManager.SyncCreateDocumentCommand();
                    // The same DocumentIDCounter value is read for every new document queued in a
                    // call. This method never increments it, so the counter is read here but never
                    // advanced.
                    syncCreateDocumentCommand.DocumentID = DocumentIDCounter;
                    syncCreateDocumentCommand.Document = businessObject as AbstractDocument;
                    if (Workspace.ArcEnabled)
                    {
                        syncCreateDocumentCommand.ItemType = ItemType.Document;
                    }
                    else
                    {
                        syncCreateDocumentCommand.ItemType = ItemType.File;
                    }
                    syncCreateDocumentCommand.setDisplayName((syncCreateDocumentCommand.Document as IBusinessObject).getDisplayName());
                    syncCreateDocumentCommand.online();
                    syncCreateDocumentCommand.register((syncCreateDocumentCommand.Document as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    // Keep count of the cloning size.
                    updateSize += syncCreateDocumentCommand.Document.Size;
                    // A new document adds its Size to updateSize once here. If it is also flagged
                    // IsChanged and IsPermissionChanged, Size is added twice more: a document of
                    // size 100 with all three raises updateSize by 300.
                    createDocumentCommands.Add(syncCreateDocumentCommand);
                }

                // IsChanged is an independent if, not part of the new-document else-if. A document
                // can get a create or copy command and an update command in the same call.
                if (compareResult.IsChanged)
                {
                    // ItemType is set before DocumentID and the document here, the reverse of the
                    // create branches. No step in this block depends on that order.
                    SyncManager.SyncUpdateDocumentCommand syncUpdateDocumentCommand = new SyncManager.SyncUpdateDocumentCommand();
                    if (Workspace.ArcEnabled)
                    {
                        syncUpdateDocumentCommand.ItemType = ItemType.Document;
                    }
                    else
                    {
                        syncUpdateDocumentCommand.ItemType = ItemType.File;
                    }
                    // Updates take ReplaceDocumentIDCounter where creates take DocumentIDCounter.
                    // Keep that split when adding a new document command kind.
                    syncUpdateDocumentCommand.DocumentID = ReplaceDocumentIDCounter;
                    syncUpdateDocumentCommand.Document = businessObject as AbstractDocument;
                    syncUpdateDocumentCommand.setDisplayName((syncUpdateDocumentCommand.Document as IBusinessObject).getDisplayName());
                    // Keep count of the cloning/syncing size.
                    updateSize += syncUpdateDocumentCommand.Document.Size;

                    // online and register come after updateSize is increased, so updateSize counts
                    // the document even if a later call in this block throws.
                    syncUpdateDocumentCommand.online();
                    syncUpdateDocumentCommand.register((syncUpdateDocumentCommand.Document as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    // Update commands go to updateDocumentCommands, separate from permission
                    // updates below.
                    updateDocumentCommands.Add(syncUpdateDocumentCommand);

                }
                // A permission-only change still builds a full document command with DocumentID
                // and ItemType, and it counts toward updateSize.
                if (compareResult.IsPermissionChanged)
                {
                    SyncManager.SyncUpdateDocumentPermissionCommand syncUpdDocPermCommand = new SyncManager.SyncUpdateDocumentPermissionCommand();
                    if (Workspace.ArcEnabled)
                    {
                        syncUpdDocPermCommand.ItemType = ItemType.Document;
                    }
                    else
                    {
                        syncUpdDocPermCommand.ItemType = ItemType.File;
                    }
                    syncUpdDocPermCommand.DocumentID = ReplaceDocumentIDCounter;
                    syncUpdDocPermCommand.Document = businessObject as AbstractDocument;
                    syncUpdDocPermCommand.setDisplayName((syncUpdDocPermCommand.Document as IBusinessObject).getDisplayName());
                    // The permission command adds the full document Size to updateSize, the same
                    // as a content update.
                    updateSize += syncUpdDocPermCommand.Document.Size;

                    syncUpdDocPermCommand.online();
                    syncUpdDocPermCommand.register((syncUpdDocPermCommand.Document as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    // Permission commands for documents and for folders go into separate lists:
                    // updDocPermCommands here and updFolPermCommands above.
                    updDocPermCommands.Add(syncUpdDocPermCommand);
                }
                // Move and delete commands never set DocumentID and never add to updateSize.
                if (compareResult.IsMoved)
                {
                    // The ItemType rule is the same ArcEnabled check on the job's Workspace as for
                    // every other document command.
                    SyncManager.SyncMoveDocumentCommand syncMoveDocumentCommand = new SyncManager.SyncMoveDocumentCommand();
                    if (Workspace.ArcEnabled)
                    {
                        syncMoveDocumentCommand.ItemType = ItemType.Document;
                    }
                    else
                    {
                        syncMoveDocumentCommand.ItemType = ItemType.File;
                    }
                    // The document is assigned after ItemType. Move commands carry no DocumentID.
                    syncMoveDocumentCommand.Document = businessObject as AbstractDocument;
                    syncMoveDocumentCommand.setDisplayName((syncMoveDocumentCommand.Document as IBusinessObject).getDisplayName());
                    syncMoveDocumentCommand.online();
                    syncMoveDocumentCommand.register((syncMoveDocumentCommand.Document as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    // A moved document that also changed gets both a move command and an update
                    // command.
                    moveDocumentCommands.Add(syncMoveDocumentCommand);
                }
                if (compareResult.IsDeleted)
                {
                    // Delete commands carry ItemType and the document but no DocumentID, and
                    // updateSize is unchanged.
                    SyncManager.SyncDeleteDocumentCommand syncDeleteDocumentCommand = new SyncManager.SyncDeleteDocumentCommand();
                    if (Workspace.ArcEnabled)
                    {
                        syncDeleteDocumentCommand.ItemType = ItemType.Document;
                    }
                    else
                    {
                        syncDeleteDocumentCommand.ItemType = ItemType.File;
                    }
                    syncDeleteDocumentCommand.Document = businessObject as AbstractDocument;
                    syncDeleteDocumentCommand.setDisplayName((syncDeleteDocumentCommand.Document as IBusinessObject).getDisplayName());
                    syncDeleteDocumentCommand.online();
                    syncDeleteDocumentCommand.register((syncDeleteDocumentCommand.Document as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    // A document flagged both IsNew and IsDeleted queues a create or copy command
                    // and a delete command. No flag suppresses another.
                    deleteDocumentCommands.Add(syncDeleteDocumentCommand);
                }
            }

            // user section
            else if (businessObject is AbstractWorkspaceUser)
            {
                // Users have only create, update and delete commands. Permission, move and reorder
                // flags on a user are ignored here.
                if (compareResult.IsNew)
                {
                    // The as-cast is non-null because the branch already tested
                    // AbstractWorkspaceUser.
                    SyncManager.SyncCreateUserCommand syncCreateUserCommand = new SyncManager.SyncCreateUserCommand();
                    syncCreateUserCommand.User = businessObject as AbstractWorkspaceUser;
                    syncCreateUserCommand.setDisplayName((syncCreateUserCommand.User as IBusinessObject).getDisplayName());
                    syncCreateUserCommand.online();
                    // Registered under the owning workspace through BusinessObjectImpl, like
                    // folders and documents.
                    syncCreateUserCommand.register((syncCreateUserCommand.User as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    createUserCommands.Add(syncCreateUserCommand);
                }
                // IsChanged on a user is independent of IsNew, so a new user that was also changed
                // gets both commands.
                if (compareResult.IsChanged)
                {
                    SyncManager.SyncUpdateUserCommand syncUpdateUserCommand = new SyncManager.SyncUpdateUserCommand();
                    syncUpdateUserCommand.User = businessObject as AbstractWorkspaceUser;
                    syncUpdateUserCommand.setDisplayName((syncUpdateUserCommand.User as IBusinessObject).getDisplayName());
                    syncUpdateUserCommand.online();
                    syncUpdateUserCommand.register((syncUpdateUserCommand.User as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    updateUserCommands.Add(syncUpdateUserCommand);

                }
                // A deleted user queues a delete command even if IsNew or IsChanged also queued
                // commands above.
                if (compareResult.IsDeleted)
                {
                    SyncManager.SyncDeleteUserCommand syncDeleteUserCommand = new SyncManager.SyncDeleteUserCommand();
                    syncDeleteUserCommand.User = businessObject as AbstractWorkspaceUser;
                    syncDeleteUserCommand.setDisplayName((syncDeleteUserCommand.User as IBusinessObject).getDisplayName());
                    syncDeleteUserCommand.online();
                    syncDeleteUserCommand.register((syncDeleteUserCommand.User as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    deleteUserCommands.Add(syncDeleteUserCommand);
                }
            }

            // user group section
            else if (businessObject is AbstractUserGroup)
            {
                // User groups can queue up to five commands in one call: create, a tranche
                // relationship update on create, update, another tranche relationship update, and
                // delete.
                if (compareResult.IsNew)
                {
                    SyncManager.SyncCreateGroupCommand syncCreateGroupCommand = new SyncManager.SyncCreateGroupCommand();
                    // The object is only known to be an AbstractUserGroup, but it is cast to
                    // WorkspaceUserGroup. Any other subclass becomes null here.
                    syncCreateGroupCommand.Group = businessObject as WorkspaceUserGroup;
                    // Because Group came from an as-cast to WorkspaceUserGroup, this line relies
                    // on the object actually being one. The same holds for every group command
                    // below.
                    syncCreateGroupCommand.setDisplayName((syncCreateGroupCommand.Group as IBusinessObject).getDisplayName());
                    syncCreateGroupCommand.online();
                    // The group is registered under its owning workspace through
                    // BusinessObjectImpl.Workspace.
                    syncCreateGroupCommand.register((syncCreateGroupCommand.Group as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    createGroupCommands.Add(syncCreateGroupCommand);

                    // When a group is new and already has a tranche relationship, the relationship
                    // command is queued right after the create command. IsTranchesRelationChanged
                    // below can queue a second one for the same group.
                    if ((businessObject as WorkspaceUserGroup).hasStatus(ChangeStatus.TrancheRelationship))
                    {
                        // This relationship command is queued inside the IsNew block, after the
                        // create command. It follows the group's creation in updateTranchCommands
                        // only in the sense that both were appended during the same call.
                        SyncManager.SyncUpdateTrancheGroupRelationshipCommand synUpdateTrancheGroupRelationship = new SyncManager.SyncUpdateTrancheGroupRelationshipCommand();
                        synUpdateTrancheGroupRelationship.WorkspaceUserGroup = businessObject as WorkspaceUserGroup;
                        synUpdateTrancheGroupRelationship.setDisplayName(synUpdateTrancheGroupRelationship.WorkspaceUserGroup.getDisplayName());
                        synUpdateTrancheGroupRelationship.online();
                        // This command reaches the workspace through the WorkspaceUserGroup's own
                        // Workspace property, without casting to BusinessObjectImpl.
                        synUpdateTrancheGroupRelationship.register(synUpdateTrancheGroupRelationship.WorkspaceUserGroup.Workspace.Id.WorkspaceId);
                        // Both tranche relationship paths append to updateTranchCommands. A new
                        // group with TrancheRelationship that is also flagged
                        // IsTranchesRelationChanged appears there twice.
                        updateTranchCommands.Add(synUpdateTrancheGroupRelationship);
                    }
                }
                // An update command for the group, independent of the tranche flags.
                if (compareResult.IsChanged)
                {
                    SyncManager.SyncUpdateGroupCommand syncUpdateGroupCommand = new SyncManager.SyncUpdateGroupCommand();
                    syncUpdateGroupCommand.Group = businessObject as WorkspaceUserGroup;
                    syncUpdateGroupCommand.setDisplayName((syncUpdateGroupCommand.Group as IBusinessObject).getDisplayName());
                    syncUpdateGroupCommand.online();
                    syncUpdateGroupCommand.register((syncUpdateGroupCommand.Group as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    updateGroupCommands.Add(syncUpdateGroupCommand);

                }
                // Driven by the CompareResult flag, unlike the create-time check above, which
                // reads the group's own ChangeStatus.
                if (compareResult.IsTranchesRelationChanged)
                {
                    SyncManager.SyncUpdateTrancheGroupRelationshipCommand synUpdateTrancheGroupRelationship = new SyncManager.SyncUpdateTrancheGroupRelationshipCommand();
                    synUpdateTrancheGroupRelationship.WorkspaceUserGroup = businessObject as WorkspaceUserGroup;
                    synUpdateTrancheGroupRelationship.setDisplayName(synUpdateTrancheGroupRelationship.WorkspaceUserGroup.getDisplayName());
                    synUpdateTrancheGroupRelationship.online();
                    synUpdateTrancheGroupRelationship.register(synUpdateTrancheGroupRelationship.WorkspaceUserGroup.Workspace.Id.WorkspaceId);
                    updateTranchCommands.Add(synUpdateTrancheGroupRelationship);

                }
                // Delete is independent of the other group flags, as in the other sections.
                if (compareResult.IsDeleted)
                {
                    SyncManager.SyncDeleteGroupCommand syncDeleteGroupCommand = new SyncManager.SyncDeleteGroupCommand();
                    syncDeleteGroupCommand.Group = businessObject as WorkspaceUserGroup;
                    syncDeleteGroupCommand.setDisplayName((syncDeleteGroupCommand.Group as IBusinessObject).getDisplayName());
                    syncDeleteGroupCommand.online();
                    syncDeleteGroupCommand.register((syncDeleteGroupCommand.Group as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    deleteGroupCommands.Add(syncDeleteGroupCommand);
                }
            }

            // business process section
            else if (businessObject is BusinessProcess)
            {
                // A business process reached here is queued only when IsCopied is set, and its
                // target is the job's ClonedWorkspaceId.
                if (compareResult.IsCopied)
                {
                    // The Clone loop in the workspace branch also builds this command type. Both
                    // routes append to copyBusinessProcessCommands.
                    SyncManager.SyncCopyBusinessProcessCommand syncCopyBusinessProcessCommand = new SyncManager.SyncCopyBusinessProcessCommand();
                    syncCopyBusinessProcessCommand.CopyBusinessProcess = businessObject as BusinessProcess;
                    // The target is the job Workspace's ClonedWorkspaceId, not the process's own
                    // workspace. Unlike the Clone loop, the command's Workspace property is left
                    // unset here.
                    syncCopyBusinessProcessCommand.TargetWorkspaceId = Workspace.ClonedWorkspaceId;
                    syncCopyBusinessProcessCommand.setDisplayName((syncCopyBusinessProcessCommand.CopyBusinessProcess as BusinessProcess).getDisplayName());
                    syncCopyBusinessProcessCommand.online();
                    // Registered under the workspace the process belongs to, while the copy
                    // targets ClonedWorkspaceId.
                    syncCopyBusinessProcessCommand.register((syncCopyBusinessProcessCommand.CopyBusinessProcess as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                    // Flags other than IsCopied, such as IsNew or IsChanged, queue nothing for a
                    // business process.
                    copyBusinessProcessCommands.Add(syncCopyBusinessProcessCommand);
                }

            }

            // naming convention section
            else if (businessObject is NamingConvention)
            {
                // Naming rules and commentaries are queued whatever the compare result flags say.
                // Being present in the results is enough.
                SyncManager.SyncCopyNamingRuleCommand syncCopyNamingRuleCommand = new SyncManager.SyncCopyNamingRuleCommand();
                // The as-cast is non-null because the branch condition tested NamingConvention.
                syncCopyNamingRuleCommand.NamingRule = businessObject as NamingConvention;
                // The display name comes straight from the NamingConvention. The extra cast here
                // does not change which object is used.
                syncCopyNamingRuleCommand.setDisplayName((syncCopyNamingRuleCommand.NamingRule as NamingConvention).getDisplayName());
                syncCopyNamingRuleCommand.online();
                // Registered under the naming rule's owning workspace through BusinessObjectImpl.
                syncCopyNamingRuleCommand.register((syncCopyNamingRuleCommand.NamingRule as BusinessObjectImpl).Workspace.Id.WorkspaceId);
                // Every naming convention passed in adds one command, so the number of commands
                // matches the number of calls made for naming conventions.
                copyNamingRuleCommands.Add(syncCopyNamingRuleCommand);

            }
            else if (businessObject is CrmContact)
            {
                // CRM contacts have create and update commands only. Deletion and the other flags
                // queue nothing for them.
                if (compareResult.IsNew)
                {
                    SyncManager.SyncCreateCrmContactCommand syncCreateCrmContactCommand = new SyncManager.SyncCreateCrmContactCommand();
                    syncCreateCrmContactCommand.CrmContactItem = businessObject as CrmContact;
                    syncCreateCrmContactCommand.setDisplayName((syncCreateCrmContactCommand.CrmContactItem as IBusinessObject).getDisplayName());
                    syncCreateCrmContactCommand.online();
                    // Deal-related records, meaning contacts, deals, tranches, commentary and
                    // organizations, register against the workspace of their DMSDealGroup rather
                    // than a Workspace property.
                    syncCreateCrmContactCommand.register((syncCreateCrmContactCommand.CrmContactItem as CrmContact).DMSDealGroup.Id.WorkspaceId);
                    // Contacts are registered under their DMSDealGroup's WorkspaceId.
                    createCrmContactCommands.Add(syncCreateCrmContactCommand);
                }

                // A contact flagged both IsNew and IsChanged gets a create command and an update
                // command.
                if (compareResult.IsChanged)
                {
                    SyncManager.SyncUpdateCrmContactCommand syncUpdateCrmContactCommand = new SyncManager.SyncUpdateCrmContactCommand();
                    syncUpdateCrmContactCommand.CrmContactItem = businessObject as CrmContact;
                    syncUpdateCrmContactCommand.setDisplayName((syncUpdateCrmContactCommand.CrmContactItem as IBusinessObject).getDisplayName());
                    syncUpdateCrmContactCommand.online();
                    syncUpdateCrmContactCommand.register((syncUpdateCrmContactCommand.CrmContactItem as CrmContact).DMSDealGroup.Id.WorkspaceId);
                    updateCrmContactCommands.Add(syncUpdateCrmContactCommand);
                }
            }
            else if (businessObject is Deal)
            {
                // Deals, like contacts, support only create and update here.
                if (compareResult.IsNew)
                {
                    SyncManager.SyncCreateDealCommand syncCreateDealCommand = new SyncManager.SyncCreateDealCommand();
                    syncCreateDealCommand.DealItem = businessObject as Deal;
                    syncCreateDealCommand.setDisplayName((syncCreateDealCommand.DealItem as IBusinessObject).getDisplayName());
                    syncCreateDealCommand.online();
                    // The deal's DMSDealGroup supplies the workspace id used for registration.
                    syncCreateDealCommand.register((syncCreateDealCommand.DealItem as Deal).DMSDealGroup.Id.WorkspaceId);
                    createDealCommands.Add(syncCreateDealCommand);

                }

                // IsChanged is checked independently of IsNew, so both commands can be queued for
                // one deal.
                if (compareResult.IsChanged)
                {
                    SyncManager.SyncUpdateDealCommand syncUpdateDealCommand = new SyncManager.SyncUpdateDealCommand();
                    syncUpdateDealCommand.DealItem = businessObject as Deal;
                    syncUpdateDealCommand.setDisplayName((syncUpdateDealCommand.DealItem as IBusinessObject).getDisplayName());
                    syncUpdateDealCommand.online();
                    syncUpdateDealCommand.register((syncUpdateDealCommand.DealItem as Deal).DMSDealGroup.Id.WorkspaceId);
                    updateDealCommands.Add(syncUpdateDealCommand);

                }
            }
            else if (businessObject is TrancheDetail)
            {
                // Tranche details follow the same create-and-update pattern as contacts and deals.
                if (compareResult.IsNew)
                {
                    SyncManager.SyncCreateTrancheDetailCommand syncCreateTrancheDetailCommand = new SyncManager.SyncCreateTrancheDetailCommand();
                    syncCreateTrancheDetailCommand.TrancheDetailItem = businessObject as TrancheDetail;
                    syncCreateTrancheDetailCommand.setDisplayName((syncCreateTrancheDetailCommand.TrancheDetailItem as IBusinessObject).getDisplayName());
                    syncCreateTrancheDetailCommand.online();
                    // Registered through the tranche detail's DMSDealGroup, like the other
                    // deal-related records.
                    syncCreateTrancheDetailCommand.register((syncCreateTrancheDetailCommand.TrancheDetailItem as TrancheDetail).DMSDealGroup.Id.WorkspaceId);
                    createTrancheDetailCommands.Add(syncCreateTrancheDetailCommand);
                }

                // A changed tranche detail gets one update command, with no per-status split,
                // unlike tranche allocations below.
                if (compareResult.IsChanged)
                {
                    SyncManager.SyncUpdateTrancheDetailCommand syncUpdateTrancheDetailCommand = new SyncManager.SyncUpdateTrancheDetailCommand();
                    syncUpdateTrancheDetailCommand.TrancheDetailItem = businessObject as TrancheDetail;
                    syncUpdateTrancheDetailCommand.setDisplayName((syncUpdateTrancheDetailCommand.TrancheDetailItem as IBusinessObject).getDisplayName());
                    syncUpdateTrancheDetailCommand.online();
                    syncUpdateTrancheDetailCommand.register((syncUpdateTrancheDetailCommand.TrancheDetailItem as TrancheDetail).DMSDealGroup.Id.WorkspaceId);
                    updateTrancheDetailCommands.Add(syncUpdateTrancheDetailCommand);

                }
            }
            else if (businessObject is TrancheAllocation)
            {
                // A new allocation queues a create command for the allocation itself, without
                // calling GetTrancheAllocation.
                if (compareResult.IsNew)
                {
                    SyncManager.SyncCreateTrancheAllocationCommand syncCreateTrancheAllocationCommand = new SyncManager.SyncCreateTrancheAllocationCommand();
                    syncCreateTrancheAllocationCommand.TrancheAllocationItem = businessObject as TrancheAllocation;
                    syncCreateTrancheAllocationCommand.setDisplayName((syncCreateTrancheAllocationCommand.TrancheAllocationItem as IBusinessObject).getDisplayName());
                    syncCreateTrancheAllocationCommand.online();
                    syncCreateTrancheAllocationCommand.register((syncCreateTrancheAllocationCommand.TrancheAllocationItem as TrancheAllocation).DMSDealGroup.Id.WorkspaceId);
                    // If the same allocation is also flagged IsChanged and GetTrancheAllocation
                    // returns an item for NewItem, createTrancheAllocationCommands receives a
                    // second create command in this call.
                    createTrancheAllocationCommands.Add(syncCreateTrancheAllocationCommand);
                }

                if (compareResult.IsChanged)
                {
                    // A changed allocation is split into separate create, update and delete
                    // commands. Each one is queued only when GetTrancheAllocation finds an item
                    // with that status, and the three checks are independent.
                    TrancheAllocation trancheAllocation = businessObject as TrancheAllocation;

                    // The status flags used here are NewItem for create, Location for update and
                    // OrderItem for delete. The command chosen follows the flag, not the flag's
                    // name.
                    TrancheAllocation createTrancheAllocation = GetTrancheAllocation(trancheAllocation, ChangeStatus.NewItem);
                    // Each lookup is made separately against the same allocation with a different
                    // status, so any combination of the three results can be null.
                    TrancheAllocation updateTrancheAllocation = GetTrancheAllocation(trancheAllocation, ChangeStatus.Location);
                    TrancheAllocation deletedTrancheAllocation = GetTrancheAllocation(trancheAllocation, ChangeStatus.OrderItem);

                    // A null result for one status skips only that command. If all three are null,
                    // an IsChanged allocation queues nothing.
                    if (createTrancheAllocation != null)
                    {
                        SyncManager.SyncCreateTrancheAllocationCommand syncCreateTrancheAllocationCommand = new SyncManager.SyncCreateTrancheAllocationCommand();
                        // The command takes the allocation returned by GetTrancheAllocation, which
                        // need not be the same object as businessObject.
                        syncCreateTrancheAllocationCommand.TrancheAllocationItem = createTrancheAllocation;
                        syncCreateTrancheAllocationCommand.setDisplayName(
                            (syncCreateTrancheAllocationCommand.TrancheAllocationItem as IBusinessObject).getDisplayName());
                        syncCreateTrancheAllocationCommand.online();
                        syncCreateTrancheAllocationCommand.register(
                            (syncCreateTrancheAllocationCommand.TrancheAllocationItem as TrancheAllocation).DMSDealGroup.Id.WorkspaceId);
                        // Creates from the IsChanged path share createTrancheAllocationCommands
                        // with creates from the IsNew path.
                        createTrancheAllocationCommands.Add(syncCreateTrancheAllocationCommand);
                    }

                    if (updateTrancheAllocation != null)
                    {
                        SyncManager.SyncUpdateTrancheAllocationCommand syncUpdateTrancheAllocationCommand = new SyncManager.SyncUpdateTrancheAllocationCommand();
                        // As with creates, the item is the lookup result for the Location status,
                        // not businessObject directly.
                        syncUpdateTrancheAllocationCommand.TrancheAllocationItem = updateTrancheAllocation;
                        syncUpdateTrancheAllocationCommand.setDisplayName(
                            (syncUpdateTrancheAllocationCommand.TrancheAllocationItem as IBusinessObject).getDisplayName());
                        syncUpdateTrancheAllocationCommand.online();
                        syncUpdateTrancheAllocationCommand.register(
                            (syncUpdateTrancheAllocationCommand.TrancheAllocationItem as TrancheAllocation).DMSDealGroup.Id.WorkspaceId);
                        // Update commands for allocations are appended only here, and only for a
                        // non-null Location lookup.
                        updateTrancheAllocationCommands.Add(syncUpdateTrancheAllocationCommand);
                    }

                    if (deletedTrancheAllocation != null)
                    {
                        // The delete command type is SyncDeleteTrancheAllocationsCommand, with a
                        // plural name, while it holds one allocation item.
                        SyncManager.SyncDeleteTrancheAllocationsCommand sycnDeleteTrancheAllocationCommand = new SyncManager.SyncDeleteTrancheAllocationsCommand();
                        sycnDeleteTrancheAllocationCommand.TrancheAllocationItem = deletedTrancheAllocation;
                        sycnDeleteTrancheAllocationCommand.setDisplayName(
                            sycnDeleteTrancheAllocationCommand.TrancheAllocationItem.getDisplayName());
                        sycnDeleteTrancheAllocationCommand.online();
                        // Registered under the DMSDealGroup of the returned allocation, which is
                        // the same group only if the lookup returns an allocation from that group.
                        sycnDeleteTrancheAllocationCommand.register(
                            (sycnDeleteTrancheAllocationCommand.TrancheAllocationItem as TrancheAllocation).DMSDealGroup.Id.WorkspaceId);
                        // Delete commands are queued from the IsChanged path only. IsDeleted is
                        // never checked for allocations.
                        deleteTrancheAllocationCommands.Add(sycnDeleteTrancheAllocationCommand);
                    }
                }
            }
            else if (businessObject is Commentary)
            {
                // Every Commentary passed in queues a create command, whatever its flags. Change
                // and delete flags have no separate command here.
                SyncManager.SyncCreateCommentaryCommand syncCreateCommentaryCommand = new SyncManager.SyncCreateCommentaryCommand();
                syncCreateCommentaryCommand.Commentary = businessObject as Commentary;
                syncCreateCommentaryCommand.setDisplayName((syncCreateCommentaryCommand.Commentary as IBusinessObject).getDisplayName());
                syncCreateCommentaryCommand.online();
                // Registered under the commentary's DMSDealGroup workspace, like the other
                // deal-related records.
                syncCreateCommentaryCommand.register((syncCreateCommentaryCommand.Commentary as Commentary).DMSDealGroup.Id.WorkspaceId);
                createCommentaryCommands.Add(syncCreateCommentaryCommand);
            }
            else if (businessObject is CrmOrganization)
            {
                // Organizations mirror contacts: a create command on IsNew and an update command
                // on IsChanged, both possible in one call.
                if (compareResult.IsNew)
                {
                    SyncManager.SyncCreateCrmOrganizationCommand syncCreateCrmOrganizationCommand = new SyncManager.SyncCreateCrmOrganizationCommand();
                    syncCreateCrmOrganizationCommand.CrmOrganizationItem = businessObject as CrmOrganization;
                    syncCreateCrmOrganizationCommand.setDisplayName((syncCreateCrmOrganizationCommand.CrmOrganizationItem as IBusinessObject).getDisplayName());
                    syncCreateCrmOrganizationCommand.online();
                    // The organization's DMSDealGroup supplies the registration workspace id.
                    syncCreateCrmOrganizationCommand.register((syncCreateCrmOrganizationCommand.CrmOrganizationItem as CrmOrganization).DMSDealGroup.Id.WorkspaceId);
                    createCrmOrganizationCommands.Add(syncCreateCrmOrganizationCommand);
                }

                // An update command is queued for any changed organization, with no further status
                // check.
                if (compareResult.IsChanged)
                {
                    SyncManager.SyncUpdateCrmOrganizationCommand syncUpdateCrmOrganizationCommand = new SyncManager.SyncUpdateCrmOrganizationCommand();
                    syncUpdateCrmOrganizationCommand.CrmOrganizationItem = businessObject as CrmOrganization;
                    syncUpdateCrmOrganizationCommand.setDisplayName((syncUpdateCrmOrganizationCommand.CrmOrganizationItem as IBusinessObject).getDisplayName());
                    syncUpdateCrmOrganizationCommand.online();
                    syncUpdateCrmOrganizationCommand.register((syncUpdateCrmOrganizationCommand.CrmOrganizationItem as CrmOrganization).DMSDealGroup.Id.WorkspaceId);
                    // Any type not matched by the branches above falls through the whole chain and
                    // queues nothing.
                    updateCrmOrganizationCommands.Add(syncUpdateCrmOrganizationCommand);
                }
            }
        }
    }
}
