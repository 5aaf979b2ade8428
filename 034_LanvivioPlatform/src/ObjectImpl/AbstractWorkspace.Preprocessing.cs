/*
 * Mirrors mapped local folders into the workspace and runs preprocessing rules over a staged tree
 * of local content before ingesting it. Items that change kind (folder against document) become
 * Unresolved content, and duplicates go to Duplicates; both are unindexed top-level containers
 * that are reused or created on demand. The file also holds permission checks for creating and
 * indexing content, and index operations delegated to IndexManager. It covers agreement and
 * preference calls, and lazy, cached loading of workspace groups and roles through the
 * communicator. Several of those loaders share isAgreementCallDone, so the agreement request is
 * sent at most once while the flag stays set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Preprocess;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Common.Utilities.LongPaths;
using DirectoryInfo=Lanvivio.Common.Utilities.LongPaths.DirectoryInfo;
using Lanvivio.Platform.PDFLinkRemapping;
using FileInfo=Lanvivio.Common.Utilities.LongPaths.FileInfo;
namespace Lanvivio.Platform.ObjectImpl
{
    abstract public partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {
        /// <summary>
        /// Retrieve all local folders which has been mapped to workspace before. 
        /// </summary>
        /// <returns>BackupFolderCollection</returns>
        public BackupFolderCollection getBackupFolders()
        {
            // The collection is cached on the instance. If retrieval throws, the empty collection
            // created just below stays cached and is returned from then on. If the persisted
            // lookup returns null, the field is null again and the next call repeats the lookup.
            if (backupFolderCollection == null)
            {
                backupFolderCollection = new BackupFolderCollection();
                try
                {
                    // The data is looked up under the key "BackupFolderList" for the current
                    // user's name. A stored object of another type fails the cast, and the handler
                    // catches that like any other error.
                    backupFolderCollection = (BackupFolderCollection)PersistenceHelper.PersistenceHelper.retrievePersistedData("BackupFolderList", Context.currentContext.User.Name, "");
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex);
                }
            }
            return backupFolderCollection;

        }


        /// <summary>
        /// Synchronize workspace and local folder structure
        /// </summary>
        /// <param name="localInfos">LocalFolderInfo Array</param>  
        public void Synchronize(List<LocalFolderInfo> localInfos)
        {
            // When either the top folders or the local list is null, nothing happens at all, not
            // even saving the backup date or the folder list.
            IFolder[] workspaceTopFolders = getTopLevelFolders();
            if (workspaceTopFolders != null && localInfos != null)
            {
                // lastBackupDate is read before any folder is synchronized, so the synchronization
                // below sees the previous run's date rather than this one's.
                lastBackupDate = CommonUtilities.RetrieveLastBackupDate();

                // Each local folder starts as Create and becomes Update only if some top folder's
                // OriginalName matches its Name, ignoring case. For example, local "Reports"
                // matches a folder originally named "REPORTS". Only the first match is
                // synchronized, because of the break.
                foreach (LocalFolderInfo local in localInfos)
                {
                    local.Status = SynchronizeStatus.Create;
                    foreach (AbstractFolder wf in workspaceTopFolders)
                    {
                        if (local.Name.ToLower().Equals(wf.OriginalName.ToLower()))
                        {
                            local.Status = SynchronizeStatus.Update;
                            wf.SynchStatus = SynchronizeStatus.Update;
                            wf.SynchronizeFolder(local);
                            break;
                        }
                    }
                }

                // Local folders left at Create had no workspace counterpart, and their paths are
                // gathered so they can be created in a single call.
                List<string> newPaths = new List<string>();
                foreach (LocalFolderInfo local in localInfos)
                {
                    if (local.Status == SynchronizeStatus.Create)
                    {
                        newPaths.Add(local.Path);
                    }
                }

                if (newPaths.Count > 0)
                {
                    CreateContent(newPaths.ToArray(), this, ContentLocation.Stage, false,false,false);
                } 

                // Only folders whose SynchStatus is None are deleted. The matching pass sets
                // matched folders to Update, so the deleted ones are top folders with no local
                // folder of the same name.
                foreach (AbstractFolder wf in workspaceTopFolders)
                {
                    if (wf.SynchStatus == SynchronizeStatus.None)
                    {
                        wf.Delete();
                    }
                }

                // The workspace is updated after all creates and deletes, and before its sync job
                // is queued.
                UpdateWorkspace();


                SyncJob mysj = null;

                // The sync job is found by this workspace's ID among the current user's jobs. It
                // is queued only when a list exists and a job is found.
                ISyncJob[] syncJobs = Context.currentContext.User.getSyncJobProxyList();

                if (syncJobs != null)
                {
                    mysj = Context.currentContext.User.GetSyncJob(syncJobs, getWorkSpaceID());
                }


                if (mysj != null)
                {
                    mysj.addToQueue();
                }

                // The backup date and the local folder list are saved only after the whole pass
                // succeeds. An exception earlier leaves both as they were.
                CommonUtilities.SaveLastBackupDate();
                SaveBackupFolderCollection(localInfos);
            }
        }

        /// <summary>
        /// Valid positions run from 0 to Count inclusive, and Count appends. With three folders,
        /// position 3 appends and position 4 throws a plain Exception.
        /// </summary>
        public void InsertTopLevelFolderAt(int position, AbstractFolder folder)
        {
            if (position >= 0 && position <= topFolders.Count)
            {
                topFolders.Insert(position, folder);
            }
            else
            {
                throw new Exception("Invalid position");
            }
        }

        /// <summary>
        /// Builds a staged tree from localInfo, applies every rule in list order, then ingests the
        /// tree. The returned response is newly constructed and nothing here sets its fields.
        /// </summary>
        public WSBResponse Preprocessing(LocalInfo localInfo)
        {
            WSBResponse rep = new WSBResponse();
            StagedRoot stage = new StagedRoot();
            stage.Construct(localInfo, this);

            // A null rule list means there is nothing to apply. Ingest still runs on the
            // unmodified stage.
            List<PreprocessRule> rules = getPreprocessRules(stage);

            if (rules != null)
            {
                foreach (PreprocessRule rule in rules)
                {
                    rule.apply();
                }
            }

            Ingest(stage);
            return rep;
        }

        public void Ingest(StagedRoot staged)
        {
            // Workspace preferences are read once per ingest. ReplacementOption decides whether
            // matched items overwrite their existing peers or are skipped.
            WorkspacePreferences wsPF = RetrieveWorkspaceOption();
            foreach (StagedContent sc in staged.flatten())
            {
                // Since there is no native concept of a document within a file, commit level conversions should be
                // performed as an exception situation.

                if ((sc is StagedFolder && sc.ProcessStatus.targetPeer is AbstractDocument)||
                    (sc is StagedDocument && sc.ProcessStatus.targetPeer is AbstractFolder) )
                {
                    // A staged folder whose peer is a document, or the reverse, is a change of
                    // kind. Non-placeholders are queued in ExceptionList and later become
                    // Unresolved content. Placeholders in that state are dropped.
                    if (!sc.IsPlaceHolder)
                    {
                        staged.ExceptionList.Add(sc);
                    }
                }
                else
                {
                    // Deleted staged items are ignored entirely.
                    if (!sc.IsDeleted)
                    {
                        // With replacement on, a placeholder that already has a peer is skipped,
                        // so the existing workspace object is left untouched.
                        if (sc.ProcessStatus.targetPeer != null &&
                            sc.IsPlaceHolder &&
                            wsPF.ReplacementOption)
                        {
                            continue;
                        }

                        ProcessStatus ps = sc.ProcessStatus;
                        // An item is ingested when its index is available, or when indexing is
                        // enabled but not done and the peer's display type is "Placeholder".
                        if (ps.indexStatus == IndexStatus.INDEX_AVAIL ||
                             (ps.indexStatus == IndexStatus.INDEX_ENABLED_NOT_INDEXED &&
                             ps.targetPeer.DisplayType == "Placeholder"))
                        {
                            // Direct children of the root that are not out-of-band are ingested at
                            // workspace level. Every other item needs a parent folder.
                            if (sc.Parent is StagedRoot && sc.ProcessStatus.outOfBand == false)
                            {
                                sc.Ingest(this);
                            }
                            else
                            {
                                AbstractFolder parentFolder = null;
                                // Without an explicit target parent, the peer itself is used as
                                // the parent. This gives null when the peer is a document or
                                // absent.
                                if (ps.targetParent == null)
                                {
                                    parentFolder = sc.ProcessStatus.targetPeer as AbstractFolder;
                                }
                                else
                                {
                                    parentFolder = ps.targetParent;
                                }

                                // Replace in place applies only to non-placeholders that have a
                                // peer, an available index and replacement enabled. In every other
                                // case the item is ingested as new content under parentFolder.
                                if (ps.indexStatus == IndexStatus.INDEX_AVAIL &&
                                    sc.ProcessStatus.targetPeer != null &&
                                    !sc.IsPlaceHolder &&
                                    wsPF.ReplacementOption)
                                {
                                    if (sc is StagedFolder)
                                    {
                                        // For a folder, the resolved parentFolder takes the staged
                                        // name and is marked Updated. Its contents are not touched
                                        // here.
                                        parentFolder.Name = sc.Name;
                                        parentFolder.setStatus(ChangeStatus.Updated);
                                        parentFolder.MarkDirty();
                                    }
                                    else
                                    {
                                        // For a document, the peer takes the staged name and local
                                        // file path and is marked Replaced. UpdatePeer then brings
                                        // over the staged document's details before the peer is
                                        // marked dirty.
                                        AbstractDocument wsDoc = (AbstractDocument)sc.ProcessStatus.targetPeer;
                                        wsDoc.Name = sc.Name;
                                        wsDoc.SysFilePath = sc.LocalInfo.Path;
                                        wsDoc.setStatus(ChangeStatus.Replaced);
                                        ((StagedDocument)sc).UpdatePeer(wsDoc);
                                        wsDoc.MarkDirty();
                                    }
                                }
                                else
                                {
                                    sc.Ingest(parentFolder, this);
                                }
                            }
                        }
                        else if (!(ps.indexStatus == IndexStatus.INDEX_ENABLED_NOT_INDEXED && sc.IsPlaceHolder))
                        {
                            // Any other index status, apart from a placeholder whose indexing is
                            // enabled but not done, aborts the ingest with error code IL_2_10_3.
                            // Items already processed keep their changes, and no Unresolved or
                            // Duplicates content is built.
                            PreProcessingException e2 = new PreProcessingException("impossible IndexStatus reported");
                            e2.ErrorCode = "IL_2_10_3";
                            throw e2;
                        }
                    }
                }
            }


            if (staged.ExceptionList.Count > 0)
            {
                // The Unresolved container is fetched or created as soon as any exception is
                // queued, even if the conversion then yields no content.
                AbstractFolder unresolvedContainer = getOrCreateTrashContainer(ContainerType.Unresolved);
                List<AbstractContent> unresolvedContents = staged.ConvertExceptions(this);
                if (unresolvedContents != null && unresolvedContents.Count > 0)
                {
                    foreach (AbstractContent oc in unresolvedContents)
                    {
                        unresolvedContainer.addChild(oc);
                    }

                    unresolvedContainer.MarkDirty();
                }
            }

            // Both DuplicateList and EarlyDuplicates count, so one early duplicate is enough to
            // fetch or create the Duplicates container.
            if (staged.DuplicateList.Count + staged.EarlyDuplicates.Count > 0)
            {
                AbstractFolder duplicateContainer = getOrCreateTrashContainer(ContainerType.Duplicate);
                List<AbstractContent> dupes = staged.ConvertDuplicates(this);

                if (dupes != null && dupes.Count > 0)
                {
                    foreach (AbstractContent od in dupes)
                    {
                        duplicateContainer.addChild(od);
                    }

                    duplicateContainer.MarkDirty();
                }
            }

            // Sorting runs after the containers may have been added as new top-level folders.
            sortTopLevelFolders();

            // Only when the workspace is already in the context's dirty list is it removed and
            // MarkDirty called again, after all ingest changes.
            if(Context.currentContext.DirtyObjects.Contains(this))
            {
                Context.currentContext.DirtyObjects.Remove(this);
                this.MarkDirty();
            }
        }

        /// <summary>
        /// Reuse needs an exact, case-sensitive name of "Duplicates" or "Unresolved" on a top
        /// folder that is unindexed and not deleted. Any such folder qualifies, whatever its
        /// ContainerType.
        /// </summary>
        private AbstractFolder getOrCreateTrashContainer(ContainerType t)
        {
            AbstractFolder retVal = null;
            if (topFolders != null && topFolders.Count > 0)
            {
                foreach (AbstractFolder af in topFolders)
                {
                    if (!af.Indexer.IsIndexed &&
                         !af.hasStatus(ChangeStatus.Deleted))
                    {
                        if ((t == ContainerType.Duplicate && af.Name.Equals("Duplicates")) || (t == ContainerType.Unresolved && af.Name.Equals("Unresolved")))
                        {
                            retVal = af;
                            break;
                        }
                    }
                }
            }

            // A new container is created when none qualifies. A type other than Duplicate or
            // Unresolved gets an empty name, which the search above never matches, so each call
            // for such a type creates another folder.
            if (retVal == null)
            {
                retVal = ObjectFactory.createFolder(this);
                retVal.ContainerType = t;
                if (t == ContainerType.Duplicate)
                {
                    retVal.Name = "Duplicates";
                }
                else if (t == ContainerType.Unresolved)
                {
                    retVal.Name = "Unresolved";
                }
                else
                {
                    retVal.Name = "";
                }
                // Removing the index keeps the new folder unindexed. The search above requires
                // that, so the same container can be found again on later calls.
                RemoveIndex(retVal);
                retVal.setDisplayType(TypeCollection.FOLDER_TYPE);
                retVal.setStatus(ChangeStatus.Created);

                // The folder is registered under this workspace's ID and brought online before it
                // joins the top-level list. IsContainChanged and MarkDirty then record that the
                // workspace's contents changed.
                ObjectRegistry.getInstance().register(Id.WorkspaceId, retVal);
                retVal.online();
                addTopLevelFolder(retVal);
                IsContainChanged = true;
                MarkDirty();
            }

            return retVal;
        }

        /// <summary>
        /// Stores the flag and reports it, not the outcome of an operation: enabling answers
        /// Success and disabling answers Failure.
        /// </summary>
        public virtual WSBResponse PreprocessingEnable(bool preProcessingEnable)
        {
            WSBResponse rep = new WSBResponse();
            preProcessingSettingEnable = preProcessingEnable;
            if (preProcessingSettingEnable)
                rep.MainResponse = Response.Success;
            else
                rep.MainResponse = Response.Failure;

            return rep;
        }
        
        public bool BulkDownloadEnabled 
        {
            get { return bulkDownloadEnabled; }
            set { bulkDownloadEnabled = value; }
        }
        /// <summary>
        /// The getter does not read the field the setter writes. It returns the result of
        /// IsExchangeCloneable() each time.
        /// </summary>
        public bool IsCloneable
        {
            get { return IsExchangeCloneable(); }
            set { isCloneable = value; }
        }

        public bool PDFLinkRemappingEnabled
        {
            get { return pdfLinkRemappingEnabled; }
            set { pdfLinkRemappingEnabled = value; }
        }

        protected bool IsPreProcessingEnable
        {
            get { return preProcessingSettingEnable; }
        }

        /// <summary>
        /// Reports the stored preprocessing flag as Success when it is on and Failure when it is
        /// off, with no other checks.
        /// </summary>
        public virtual WSBResponse IsPreprocessingEnable()
        {
            WSBResponse rep = new WSBResponse();
            if (preProcessingSettingEnable)
                rep.MainResponse = Response.Success;
            else
                rep.MainResponse = Response.Failure;
            return rep;
        }

        public bool IsInSynchQueue()
        {
            // Queue membership is decided by the SynchronizationManager singleton, not by any
            // state held in this class.
            return SynchronizationManager.Instance.IsInSynchQueue(this);
        }
        public SavedWorkspaceFileInfo getSavedWorkspaceDetail()
        {
            SavedWorkspaceFileInfo configFIle = null;
            // Returns null when the persistence helper finds no saved file for this user and
            // workspace ID. Otherwise the file's name, extension, full path, and local and UTC
            // times are copied, with DateTime.MinValue passed to each time getter.
            FileInfo workspaceFile = PersistenceHelper.PersistenceHelper.getSavedWorkspaceDetailObject(userName, getWorkSpaceID(), "");
            if (workspaceFile != null)
            {
                configFIle = new SavedWorkspaceFileInfo()
                {
                    CreationTime = workspaceFile.GetCreationTime(DateTime.MinValue),
                    CreationTimeUtc = workspaceFile.GetCreationTimeUtc(DateTime.MinValue),
                    Extension = workspaceFile.Extension,
                    FullName = workspaceFile.FullName,
                    LastAccessTime = workspaceFile.GetLastAccessTime(DateTime.MinValue),
                    LastAccessTimeUtc = workspaceFile.GetLastAccessTimeUtc(DateTime.MinValue),
                    LastWriteTime = workspaceFile.GetLastWriteTime(DateTime.MinValue),
                    LastWriteTimeUtc = workspaceFile.GetLastWriteTimeUtc(DateTime.MinValue),
                    Name = workspaceFile.Name
                };
            }
            return configFIle;
        }

        public Response DocumentInternalRename(string originalPath, string renamedDocumentPath)
        {
            // Renaming is delegated entirely to workspaceHelper, and its Response is returned
            // unchanged.
            return workspaceHelper.ReplaceRenamedDocuments(originalPath, renamedDocumentPath);
        }

        public bool InsertInto(AbstractFolder newFolder)
        {
            // Any failure, including a null argument, is handled and reported as false rather than
            // thrown. The workspace is marked Added only when the folder was added without error.
            bool retVal = true;
            try
            {
                if (newFolder == null)
                    throw new ArgumentNullException("newFolder", "Argument cannot be null");

                addTopLevelFolder(newFolder);
                setStatus(ChangeStatus.Added);
            }
            catch (Exception e)
            {
                retVal = false;
                ILCException.HandleException(e);
            }
            return retVal;
        }


        /// <summary>
        /// Checks run in order and the first failure returns. A frozen index fails with IL_2_4_120.
        /// With ArcEnabled, the FolderCreate right and the target folder's CreateAllowed are
        /// required, and a document target fails with IL_2_4_122. A deleted folder fails with
        /// IL_2_8_112.
        /// </summary>
        public virtual WSBResponse CanCreateFolder(IBusinessObject destinationObject)
        {
            WSBResponse rep = new WSBResponse();
            rep.MainResponse = Response.Success;

            try
            {
             
                if (isFreezeIndex() == Response.Success)
                {
                    rep.MainResponse = Response.Failure;
                    rep.ErrorCode = "IL_2_4_120";
                    return rep;
                }

                if (ArcEnabled && !WorkspaceUserRights.Contains(Common.WorkspaceUserRights.FolderCreate))
                {
                    rep.MainResponse = Response.Failure;
                    return rep;
                }

                if (ArcEnabled && destinationObject is AbstractFolder && ((destinationObject as AbstractFolder).CreateAllowed == false))
                {
                    rep.MainResponse = Response.Failure;
                    return rep;
                }

                if(destinationObject is AbstractDocument)
                {
                    rep.MainResponse = Response.Failure;
                    rep.ErrorCode = "IL_2_4_122";
                    return rep;
                }

                // The workspace itself is an accepted destination for new folders. A null
                // destination passes every type test and gets Success.
                if (destinationObject is AbstractFolder)
                {
                    if (destinationObject.hasStatus(ChangeStatus.Deleted))
                    {
                        rep.MainResponse = Response.Failure;
                        rep.ErrorCode = "IL_2_8_112";
                        return rep;
                    }
                }
            }
            catch (Exception e)
            {
                // An exception gives Failure with no error code set.
                rep.MainResponse = Response.Failure;
             ILCException.HandleException(e);
            }

            return rep;
        }

        /// <summary>
        /// Follows the same order as the folder check, but both the workspace and documents are
        /// rejected as targets with IL_2_4_122, so a document can only go into a folder.
        /// </summary>
        public virtual WSBResponse CanCreateDocument(IBusinessObject destinationObject)
        {
            WSBResponse rep = new WSBResponse();
            rep.MainResponse = Response.Success;

            try
            {
                if (isFreezeIndex() == Response.Success)
                {
                    rep.MainResponse = Response.Failure;
                    rep.ErrorCode = "IL_2_4_120";
                    return rep;
                }

                if (ArcEnabled && !WorkspaceUserRights.Contains(Common.WorkspaceUserRights.DocumentCreate) &&
                    !WorkspaceUserRights.Contains(Common.WorkspaceUserRights.DocumentCreate))
                {
                    rep.MainResponse = Response.Failure;
                    return rep;
                }

                if (ArcEnabled && destinationObject is AbstractFolder && ((destinationObject as AbstractFolder).CreateAllowed == false))
                {
                    rep.MainResponse = Response.Failure;
                    return rep;
                }

                if (destinationObject is AbstractWorkspace || destinationObject is AbstractDocument)
                {
                    rep.MainResponse = Response.Failure;
                    rep.ErrorCode = "IL_2_4_122";
                    return rep;
                }

                // A null destination reaches this call and throws, and the catch turns that into
                // Failure with no error code.
                if (destinationObject.hasStatus(ChangeStatus.Deleted))
                {
                    rep.MainResponse = Response.Failure;
                    rep.ErrorCode = "IL_2_8_112";
                    return rep;
                }
            }
            catch (Exception e)
            {
                rep.MainResponse = Response.Failure;
                ILCException.HandleException(e);
            }

            return rep;
        }

        /// <summary>
        /// Returns false whenever no IndexManager is set.
        /// </summary>
        public Boolean Reindex()
        {
            Boolean retVal = false;
            if (IndexManager != null)
            {
                retVal = IndexManager.Reindex(this);
            }
            return retVal;
        }

        /// <summary>
        /// The result reflects only the last folder. For [A succeeds, B fails] it is Failure, and
        /// for [A fails, B succeeds] it is Success. An empty array stays Failure but still runs the
        /// sort, reindex and reset below.
        /// </summary>
        public Response Unindex(IBusinessObject[] selectedFolders)
        {
            Response retVal = Response.Failure;
            if (IndexManager != null)
            {
                foreach (IBusinessObject item in selectedFolders)
                {
                    retVal = IndexManager.Unindex(item as AbstractFolder) ? Response.Success : Response.Failure;
                }

                // After unindexing, the top folders are re-sorted and reindexed. Every top
                // folder's ILorderNumber is then cleared and the workspace is marked dirty.
                sortTopLevelFolders();
                Reindex();

                if (topFolders != null)
                {
                    foreach (AbstractFolder folder in topFolders)
                    {
                        folder.ILorderNumber = null;
                    }
                }
                MarkDirty();
            }
            return retVal;
        }
        public bool RemoveIndex(AbstractContent content)
        {
            bool retVal = false;
            if (IndexManager != null)
            {
                // With no IndexManager nothing is removed and false is returned.
                retVal = IndexManager.RemoveIndex(content);
            }
            return retVal;
        }

        public Response AddIndex(IBusinessObject[] selectedFolders)
        {
            Response retVal = Response.Failure;

            if (IndexManager != null)
            {
                // The whole selection is passed in one call. Any false result, or a missing
                // IndexManager, gives Failure.
                retVal = IndexManager.AddIndex(selectedFolders, this) == true ? Response.Success : Response.Failure;
            }
            return retVal;
        }

        /// <summary>
        /// Succeeds only if the index is not frozen, nothing is deleted, and every item is an
        /// unindexed top-level folder. An empty array leaves toReturn false and fails. [top A
        /// unindexed, subfolder B] fails at B.
        /// </summary>
        public virtual Response CanIndexFolders(IBusinessObject[] selectedFolders)
        {
            Response retVal = Response.Success;
            if(isFreezeIndex() == Response.Success)
            {
                retVal = Response.Failure;
                return retVal;
            }

            if(IsAnyBusinessObjectDeleted(selectedFolders))
            {
                retVal = Response.Failure;
                return retVal;
            }

            bool toReturn = false;
            foreach (IBusinessObject wo in selectedFolders)
            {
                toReturn = false;
                if (wo is AbstractFolder)
                {
                    AbstractFolder af = wo as AbstractFolder;
                    if (af.Parent == null && !af.Indexer.IsIndexed)
                        toReturn = true;
                }
                if (!toReturn)
                    break;
            }

            if (!toReturn)
            {
                retVal = Response.Failure;
                return retVal;
            }
            return retVal;
        }

        /// <summary>
        /// Mirrors CanIndexFolders but requires every item to be an already indexed top-level
        /// folder. An empty array also fails here.
        /// </summary>
        public virtual Response CanUnindexFolders(IBusinessObject[] selectedFolders)
        {
            Response retVal = Response.Success;
            if(isFreezeIndex() == Response.Success)
            {
                retVal = Response.Failure;
                return retVal;
            }

            if( IsAnyBusinessObjectDeleted(selectedFolders))
            {
                retVal = Response.Failure;
                return retVal;
            }

            bool toReturn = false;
            foreach(IBusinessObject wo in selectedFolders)
            {
                toReturn = false;
                if(wo is AbstractFolder)
                {
                    AbstractFolder af = wo as AbstractFolder;
                    if(af.Parent == null && af.Indexer.IsIndexed)
                        toReturn = true;
                }
                if(!toReturn)
                    break;
            }

            if(!toReturn)
            {
                retVal = Response.Failure;
                return retVal;
            }
            return retVal;
        }

        public WSBResponse PDFLinkRemappingFirstPass(string[] contentInfo)
        {
            // The controller is created on first use and reused by later calls on this workspace.
            if(linkRemappingMainController == null )
            {
               linkRemappingMainController = new LinkRemappingMainController();
            }
         return linkRemappingMainController.StartLinkRemapping(contentInfo, this);
        }

        #region Content Declaration        

        public virtual ContentDeclarationDetails GetContentDeclaration()
        {
            // The base workspace declares no content. Subclasses may override these virtual
            // members.
            return null;
        }

        public virtual WSBResponse UpdateContentDeclaration(UserPvPDeclaration contentDeclaration)
        {
            return new WSBResponse();
        }

        public virtual WSBResponse SetContentDeclaration(IBusinessObject[] documents, bool isPrivate)
        {
            return new WSBResponse();
        }
        #endregion

        #region Workspace agreement Functions
        // Call to Webservice API 
        public PublicPrivateContent GetMyPVPPreferences()
        {
            // Preferences are read from the service through AgreementCommunicator for this
            // workspace's ILuri.
            return AgreementCommunicator.GetMyPVPPreferences(ILuri);
        }
        public void SetMyPVPPreferences(PublicPrivateContent contentType)
        {
            // This only stores the choice locally. It is sent to the service on the next
            // AcceptWorkspaceAgreement.
            PublicPrivateContent = contentType;
            PublicPrivatePreferencesSet = true;
        }

        // Returns the Agreenemt data structure
        public WorkspaceAgreementData GetWorkspaceAgreementData()
        {            
            // The agreement data comes from getCommunicator(), not AgreementCommunicator, for this
            // workspace.
            return getCommunicator().GetWorkspaceAgreement(this);
        }        

        //Accepts the Workspace Agreement
        public bool AcceptWorkspaceAgreement()
        {
             // Stored preferences are sent before the multi-factor check, so they reach the
             // service even when that check fails and false is returned.
             ICommunicator c = AgreementCommunicator;
            if(PublicPrivatePreferencesSet)
            { 
                PublicPrivateContent ct = PublicPrivateContent;
                c.SetMyPVPPreferences(ILuri,ct);
            }

            //If MFA is required and entry is NOT obtained then return False
            if (GetMultiFactorEntry(null,null,null).MainResponse == Response.Failure)
            {
                AgreementAccepted = false;
                return AgreementAccepted;
            }

            if (!isAgreementCallDone) //this flag is to make sure that we make the agreement call only once in a session even if this function is called multiple times.
            {
                getCommunicator().acceptWorkspaceAgreement(ILuri);
            }
            // The flag is set only after the call returns. If the agreement call throws, the flag
            // stays false and the next call tries again.
            isAgreementCallDone = true;
           
            AgreementAccepted = true;
            return AgreementAccepted;
        }


        public void ExplicitAcceptWorkspaceAgreement()
        {
            // Always calls the service, and leaves isAgreementCallDone and AgreementAccepted
            // unchanged.
            getCommunicator().acceptWorkspaceAgreement(ILuri);
        }

        // Cancels the workspace Agreement        
        public bool CancelWorkspaceAgreement()
        {
            // isAgreementCallDone is not reset here. While it stays set, AcceptWorkspaceAgreement
            // and the group and role loaders will not send the agreement call again.
            getCommunicator().CancelWorkspaceAgreement(ILuri);
            AgreementAccepted = false;
            return AgreementAccepted;
        }
        #endregion Workspace agreement Functions

        #region AccessBasedDownload change
        public List<string> GetBatchDetails(string batchId)
        {
            // The batch is looked up together with this workspace's ID.
            return getCommunicator().GetBatchDetails(batchId, getWorkSpaceID());
        }
        #endregion

        public List<WorkspaceUserGroup> GetNewlyCreatedGroups()
        {
            // Returns null rather than an empty list when there are no groups or none match. A
            // group must be Created and not pending workspace deletion.
            List<WorkspaceUserGroup> newGroups = null;
            if (workspaceGroups != null && workspaceGroups.Count > 0)
            {
                foreach (WorkspaceUserGroup group in workspaceGroups)
                {
                    if (group.hasStatus(ChangeStatus.Created) && !group.hasStatus(ChangeStatus.PENDING_WORKSPACE_DELETE))
                    {
                        if (newGroups == null)
                        {
                            newGroups = new List<WorkspaceUserGroup>();
                        }
                        newGroups.Add(group);
                    }
                }
            }
            return newGroups;
        }

        // Get Group Info..
        public IWorkspaceUserGroup[] GetWorkspaceGroupsWithoutMembers(bool includeSystemGroups)
        {
            // This lazy path fetches only when the workspace is lazy-loaded, ArcEnabled is set,
            // nothing is cached, and the workspace is not newly Created. Unlike
            // GetWorkspaceGroups, it makes no multi-factor or agreement call. Otherwise an empty
            // cache returns null.
            if ((IsWorkspaceLazyLoaded) && (ArcEnabled) && (workspaceGroups == null))
            {
                if (!hasStatus(ChangeStatus.Created))
                {
                    try
                    {
                        workspaceGroups = new List<WorkspaceUserGroup>();
                        var grp = getCommunicator().GetGroupsWorkspace(this, false);
                        if (grp != null) 
                            workspaceGroups.AddRange(grp);
                        getCommunicator().getWorkspaceData(this);

                        //At this stage itself sort the WorkspaceGroups List.
                        //The sorting rule is based on the GroupType value ie
                        // PUBLIC =0, PRIVATE = 1, SUBJECT = 2, ADMIN =3
                        if ((workspaceGroups != null) && (workspaceGroups.Count > 0))
                        {
                            {
                                // With all-participant permissioning the group-type comparer
                                // decides the order. Otherwise groups are sorted by name, ignoring
                                // case.
                                if(GetWorkspaceSettings().AllParticipantPermissioningEnabled)
                                    workspaceGroups.Sort(new SortWSGroupByType());
                                else
                                    workspaceGroups.Sort((grp1, grp2) => string.Compare(grp1.Name, grp2.Name,true));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Resetting to null means the next call fetches again instead of returning
                        // a partly filled list.
                        workspaceGroups = null;
                        throw ex;
                    }
                }
            }

            if (workspaceGroups == null)
                return null;

            // With all-participant permissioning on and system groups excluded, ADMINISTRATOR
            // groups are filtered out. Each call returns a new array.
            return GetWorkspaceSettings().AllParticipantPermissioningEnabled && !includeSystemGroups ? 
                workspaceGroups.FindAll(wsGrpObj => wsGrpObj.GroupDetails.GroupType != WorkspaceUserGroupType.ADMINISTRATOR).ToArray()
                : 
                workspaceGroups.ToArray();
        }

        public IWorkspaceUserGroup[] GetWorkspaceGroups(bool includeSystemGroups)
        {
            try
            {
                // On first use for a workspace that is not newly Created, the steps run in order.
                // The multi-factor entry comes first and its result is ignored. The agreement call
                // is sent once, then groups and workspace data are fetched and the list sorted. A
                // newly Created workspace with nothing cached gets null.
                if (workspaceGroups == null)
                {
                    if (!hasStatus(ChangeStatus.Created))
                    {
                        // The list is assigned before the remote calls. If any call throws, the
                        // catch sets it back to null so the next call refetches.
                        workspaceGroups = new List<WorkspaceUserGroup>();

                        ICommunicator c = getCommunicator();

                        GetMultiFactorEntry(null,null,null);

                        if (!isAgreementCallDone) //this flag is to make sure that we make the agreement call only once in a session even if this function is called multiple times.
                        {
                            c.acceptWorkspaceAgreement(ILuri);
                        }
                        isAgreementCallDone = true;

                        WorkspaceUserGroup[] arr = c.GetGroupsWorkspace(this);
                        if (arr != null)
                            workspaceGroups.AddRange(arr);

                        c.getWorkspaceData(this);

                        //At this stage itself sort the WorkspaceGroups List.
                        //The sorting rule is based on the GroupType value ie
                        // PUBLIC =0, PRIVATE = 1, SUBJECT = 2, ADMIN =3
                        if ((workspaceGroups != null) && (workspaceGroups.Count > 0))
                        {
                            {
                                if(GetWorkspaceSettings().AllParticipantPermissioningEnabled)
                                    workspaceGroups.Sort(new SortWSGroupByType());
                                else
                                    workspaceGroups.Sort((grp1, grp2) => string.Compare(grp1.Name, grp2.Name, true));
                            }
                        }
                    }
                }

                if (workspaceGroups == null)
                    return null;

                return GetWorkspaceSettings().AllParticipantPermissioningEnabled && !includeSystemGroups ?
                      workspaceGroups.FindAll(wsGrpObj => wsGrpObj.GroupDetails.GroupType != WorkspaceUserGroupType.ADMINISTRATOR).ToArray()
                      :
                      workspaceGroups.ToArray();
            }
            catch(Exception ex)
            {
                workspaceGroups = null;
                throw ex;
            }
        }

        /// <summary>
        /// Matches the id case-insensitively. A bare id with no URN prefix also matches the
        /// prefixed forms, so "123" matches "URN:LANVIVIO:GROUP.PUBLIC.123". A null or empty id
        /// returns null.
        /// </summary>
        public WorkspaceUserGroup GetWorkspaceUserGroup(string groupId)
        {
            // The second GetWorkspaceGroups call in the loop is served from the cache. An exact
            // match is tried first. A bare id is compared only when it does not start with "URN"
            // and the group's ID does, against five prefixes, and the first group in list order
            // wins.
            IWorkspaceUserGroup[] grp = GetWorkspaceGroups(true);
            if (grp != null && !String.IsNullOrEmpty(groupId))
            {
                foreach (WorkspaceUserGroup workspaceGroup in GetWorkspaceGroups(true))
                {
                    if ((workspaceGroup != null) && !String.IsNullOrEmpty(workspaceGroup.CurrentID))
                    {
                        if (workspaceGroup.CurrentID.Equals(groupId, StringComparison.CurrentCultureIgnoreCase))
                        {
                            return workspaceGroup;
                        }
                        else if (!groupId.StartsWith("URN", StringComparison.CurrentCultureIgnoreCase) && workspaceGroup.CurrentID.StartsWith("URN", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (workspaceGroup.CurrentID.Equals("URN:LANVIVIO:GROUP.PRIVATE." + groupId, StringComparison.CurrentCultureIgnoreCase) ||
                                workspaceGroup.CurrentID.Equals("URN:LANVIVIO:GROUP.PUBLIC." + groupId, StringComparison.CurrentCultureIgnoreCase) ||
                                workspaceGroup.CurrentID.Equals("URN:LANVIVIO:GROUP.WORKSPACE." + groupId, StringComparison.CurrentCultureIgnoreCase) ||
                                workspaceGroup.CurrentID.Equals("URN:LANVIVIO:GROUP.BUYER." + groupId, StringComparison.CurrentCultureIgnoreCase) ||
                                workspaceGroup.CurrentID.Equals("URN:LANVIVIO:GROUP.COLLABORATION." + groupId, StringComparison.CurrentCultureIgnoreCase)                                                          
                                )
                            {
                                return workspaceGroup;
                            }
                        }
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Call to this method will refresh the workspaceGroups collection.
        /// </summary>
        /// <returns></returns>
        public IWorkspaceUserGroup[] RefreshWorkspaceGroups()
        {
            // Clearing happens before the fetch, so a failure leaves an empty list rather than
            // null and GetWorkspaceGroups will not refetch. Unlike GetWorkspaceGroups, this does
            // not fetch workspace data or sort, and keeps the communicator's order.
            if(workspaceGroups != null)
            {
                workspaceGroups.Clear();
            }
            else
            {
                workspaceGroups = new List<WorkspaceUserGroup>();
            }
            ICommunicator c = getCommunicator();

            GetMultiFactorEntry(null,null,null);

            if (!isAgreementCallDone) //this flag is to make sure that we make the agreement call only once in a session even if this function is called multiple times.
            {
                c.acceptWorkspaceAgreement(ILuri);
            }
            isAgreementCallDone = true;

            WorkspaceUserGroup[] arr = c.GetGroupsWorkspace(this);
            if (arr != null)
                workspaceGroups.AddRange(arr);
            return workspaceGroups.ToArray();
        }

        public string[] GetWorkspaceRoles()
        {
            // Roles are fetched once and cached. If the communicator returns null, the next call
            // fetches again, repeating the multi-factor step.
            if (workspaceRoles == null)
            {
                ICommunicator c = getCommunicator();

                GetMultiFactorEntry(null,null,null);

                if (!isAgreementCallDone) //this flag is to make sure that we make the agreement call only once in a session even if this function is called multiple times.
                {
                    c.acceptWorkspaceAgreement(ILuri);
                }
                isAgreementCallDone = true;

                workspaceRoles = c.GetWorkspaceRoles(this);
            }

            return workspaceRoles;            
        }
    
        #region ICustomField

        public virtual ICustomField CreateFieldDefinition(ICustomField parent, string parentOptionValue, CustomFieldType type)
        {
            // The base workspace does not support custom fields. It returns null or false and
            // reports Success from the update methods without changing anything. Subclasses may
            // override these.
            return null;
        }

        public virtual bool RemoveFieldDefinition(CustomField fieldDef)
        {
            return false;
        }

        public virtual ICustomField[] GetActivePublishedCustomFields(CustomFieldType customFieldType)
        {
            return null;
        }

        public virtual WSBResponse UpdateCustomFieldsEnable(Common.BusinessObject.Interface.CustomFields.ICustomField[] customFields, bool enable)
        {
            return new WSBResponse() { MainResponse = Response.Success };
        }

        public virtual WSBResponse UpdateCustomFieldIsRequire(Common.BusinessObject.Interface.CustomFields.ICustomField[] customFields, bool isRequired)
        {
            return new WSBResponse() { MainResponse = Response.Success };
        }

        public virtual WSBResponse UpdateCustomFieldIsReadOnly(Common.BusinessObject.Interface.CustomFields.ICustomField[] customFields, bool isReadOnly)
        {
            return new WSBResponse() { MainResponse = Response.Success };
        }

        #endregion
    }
}
