/*
 * Links folders and documents into a workspace tree, hands out its top-level folders, and restores
 * a saved workspace into this instance. setFolders and setDocuments build the tree through
 * folderMap, keyed by ID; a folder without a known parent goes into topFolders through
 * addTopLevelFolder. Each folder getter takes thisLock, loads the workspace on first use, and
 * returns the top folders not marked Deleted; the download and time-bound getters also filter them
 * by client ID. clone copies settings and the top folders still present into a new instance, and
 * Compare turns change statuses into a CompareResult. loadWrksFromLocally adopts a persisted copy
 * and points every folder, user, group, custom field and document back at this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common;
using System.Runtime.Serialization;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.CustomFields;
using System.ComponentModel;
using ILResources = Lanvivio.Common.ILResources;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    /// <summary>
    /// Represents the information on a workspace.
    /// </summary>
    public partial class ArcWorkspace : AbstractWorkspace, ISerializable
    {
        /// <summary>
        /// Builds a new ArcWorkspace with the same flags, IDs, names, dates and index state, then
        /// deep-copies the top folders. The copy is kept in the absWs field as well as returned, so
        /// the next clone replaces it. cloning is set to true for the duration of the copy and back
        /// to false just before returning.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            cloning = true;
            absWs = new ArcWorkspace();
            absWs.ArcEnabled = ArcEnabled;
            absWs.setDisplayName(DisplayName);
            absWs.Host = Host;
            absWs.HasAnyChangesToBeUploaded = HasAnyChangesToBeUploaded;
            absWs.Id = Id;
            absWs.ILArcEnabled = ILArcEnabled;
            absWs.ILhost = ILhost;
            absWs.IsCusipEnabled = IsCusipEnabled;
            absWs.IndustryTemplateId = IndustryTemplateId;
            absWs.CusipId = CusipId;
            absWs.ILLastUpdatedDate = ILLastUpdatedDate;
            absWs.ILname = ILname;
            absWs.ILuri = ILuri;
            absWs.WorkspaceTemplateId = WorkspaceTemplateId;
            absWs.CloneWorkspaceTemplateId = CloneWorkspaceTemplateId;
            absWs.IsCustomFieldStatusServerPublished = IsCustomFieldStatusServerPublished;
            absWs.setLastUpdatedDate(LastUpdatedDate);
            absWs.AggregateStatus = this.AggregateStatus;
            absWs.loaded = loaded;
            absWs.freezeIndex = freezeIndex;
            absWs.Indexed = Indexed;
            absWs.IsCustomFieldEnabled = IsCustomFieldEnabled;
            absWs.IsSecuredWorkspace = IsSecuredWorkspace;
            absWs.IsHTMLViewEnabledWorkspace = this.IsHTMLViewEnabledWorkspace;
            absWs.IsHTMLViewEnabledSecuredWorkspace = this.IsHTMLViewEnabledSecuredWorkspace;
          

            // Folders marked Deleted are left out, so the clone holds only folders still present.
            // Each copy is attached to the new workspace before addTopLevelFolder, which also
            // clears its parent and sets its ILorderNumber.
            foreach (AbstractFolder folder in topFolders)
            {
                AbstractFolder curFolder = (AbstractFolder)folder;
                if (!curFolder.hasStatus(ChangeStatus.Deleted))
                {
                    AbstractFolder absCurFolder = (AbstractFolder)((AbstractFolder)curFolder).clone();
                    absCurFolder.SetWorkspace(absWs);
                    absWs.addTopLevelFolder(absCurFolder);
                }
            }
            cloning = false;
            return absWs;
        }

        /// <summary>
        /// Renames the Outbox top folder of the workspace to the Packages folder
        /// </summary>
        /// <value>none</value>
        /// <returns>none</returns>
        public void FilterFoldersForILCWorkspace()
        {
            // Walks topFolders: smart folders are kept as they are. A plain folder is renamed to
            // the Packages resource string when its lower-cased name equals the Outbox resource
            // string. After the rename its workspace path is reset.
            List<AbstractFolder> newTopfolders = new List<AbstractFolder>();
            if (topFolders != null && topFolders.Count > 0)
            {
                foreach (AbstractFolder folder in topFolders)
                {
                    if (folder is MnASmartFolder)
                    {
                        newTopfolders.Add(folder);
                    }
                    else
                    {
                        if (folder.getName().ToLower() == Lanvivio.Common.ILResources.ILResources.GetString("DW_ILC_Outbox_Folder"))
                        {
                            folder.Rename(Lanvivio.Common.ILResources.ILResources.GetString("DW_ILC_Packages_Folder"));
                            newTopfolders.Add(folder);
                            folder.ResetWorkspacePath();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets the parent folder.
        /// </summary>
        /// <param name="folders">various types of folders</param>
        public void setFolders(AbstractFolder[] folders)
        {
            // Two passes are needed. The first pass puts every non-null folder into folderMap by
            // CurrentID, so the second can find a parent wherever it sits in the array. Example:
            // with [child(parent=A), A], a single pass would reach the child before A was mapped.
            foreach (AbstractFolder aFolder in folders)
            {
                if (aFolder != null)
                {
                    // Indexing by key overwrites, so a duplicate CurrentID leaves the later folder
                    // in the map. Both folders are still linked in the second pass.
                    folderMap[aFolder.CurrentID] = aFolder;
                    Console.WriteLine("add folder {0}", aFolder.CurrentID);
                }
            }
            foreach (AbstractFolder aFolder in folders)
            {
                if (aFolder != null)
                {
                    Console.WriteLine("get folder {0}", aFolder.ParentID);
                    // A folder whose ParentID is null, or not found in folderMap, becomes a
                    // top-level folder. folderMap is not cleared first, so folders mapped by
                    // earlier calls also count as parents.
                    if (aFolder.ParentID != null && this.folderMap.ContainsKey(aFolder.ParentID))
                    {
                        this.folderMap[aFolder.ParentID].addChild(aFolder);
                    }
                    else
                    {
                        addTopLevelFolder(aFolder);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the parent folder for each document.
        /// </summary>
        /// <param name="documents">various documents</param>
        public void setDocuments(AbstractDocument[] documents)
        {
            // Call this after setFolders, because a document is attached only when its ParentID is
            // already a key in folderMap. Documents whose parent is not there are skipped without
            // error. The foreach casts each element to MnADocument, so an element of another
            // AbstractDocument type throws InvalidCastException.
            foreach (MnADocument doc in documents)
            {
                if (doc != null && this.folderMap.ContainsKey(doc.ParentID))
                {
                    this.folderMap[doc.ParentID].addChild(doc);
                    // The document's workspace path is set only after it has been attached to its
                    // parent folder.
                    doc.SetDocumentWorkspacePath();
                }
            }
        }

        /// <summary>
        /// Adds a top-level folder.
        /// </summary>
        /// <param name="folder">folder that needs to be added as a top level folder</param>
        public override void addTopLevelFolder(AbstractFolder folder)
        {
            topFolders.Add(folder as MnAFolder);
            // ILorderNumber holds the folder's numeric order number as a string, for example 3
            // becomes "3".
            folder.ILorderNumber = Convert.ToString(folder.getOrderNumber());
            // The parent reference is cleared and ParentID is set to an empty string, so the
            // folder no longer points at any parent.
            folder.setParent(null);
            folder.ParentID = "";
        }

        /// <summary>
        /// Removes a top-level folder.
        /// </summary>
        /// <param name="folder">folder to be removed as a top level folder</param>
        public override void removeTopLevelFolder(AbstractFolder folder)
        {
            // Only the topFolders entry is removed. folderMap and the folder's own parent fields
            // are left as they are.
            topFolders.Remove(folder as MnAFolder);
        }

        /// <summary>
        /// Gets the top-level folders.
        /// </summary>
        /// <returns>the top-level folders</returns>
        public override IFolder[] getTopLevelFoldersForDownload()
        {
            // thisLock covers both the lazy load and the snapshot of topFolders, so concurrent
            // callers cannot trigger two loads or read a half-built list.
            lock (thisLock)
            {
                try
                {
                    // handling scenario for not having bulk download permission
                    if (isLoaded() && !BulkDownloadEnabled)
                    {
                        DownloadWizardException downloadEx = new DownloadWizardException("This workspace does not have Bulk Download Permissions.");
                        downloadEx.ErrorCode = "IL_1_50_1";
                        throw downloadEx;
                    }
                    // handling scenario for not having bulk download permission

                    if (!isLoaded())
                    {
                        // MarkForBulkDocumentUpload is cleared before the download-specific load,
                        // and RemoveAndReAddBatchItems runs only after that load has finished.
                        MarkForBulkDocumentUpload = false;
                        LoadWorkspaceForDownload();
                        RemoveAndReAddBatchItems();
                    }

                }
                catch (ILCBaseApplicationException e)
                {
                    // Both catch branches log through ILCException and rethrow, so the caller
                    // still receives the failure and no folders are returned.
                    ILCException.HandleException(e, LogMessageType.EXCEPTION);
                    throw e;
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.EXCEPTION);
                    throw e;
                }

                List<AbstractFolder> processedTopFolders = new List<AbstractFolder>();

                foreach (AbstractFolder folder in topFolders)
                {
                    if (!folder.hasStatus(ChangeStatus.Deleted))
                    {
                        // The client ID is trimmed and lower-cased before comparing, so " ILC-C "
                        // also matches. For that client, only smart folders and plain folders
                        // named exactly as the Packages resource string are returned. For any
                        // other client, every top folder not marked Deleted is returned.
                        if (ConnectionParameters.ClientId.Trim().ToLower() == "ilc-c")
                        {
                            if (folder is MnASmartFolder)
                            {
                                processedTopFolders.Add(folder);
                            }
                            else if (folder is MnAFolder && folder.getName() == Lanvivio.Common.ILResources.ILResources.GetString("DW_ILC_Packages_Folder"))
                            {
                                processedTopFolders.Add(folder);
                            }
                        }
                        else
                        {
                            processedTopFolders.Add(folder);
                        }
                    }
                }
                return processedTopFolders.ToArray();
            }
        }

        /// <summary>
        /// Gets the top-level folders.
        /// </summary>
        /// <returns>the top-level folders</returns>
        public override IFolder[] GetTopLevelFoldersForTimeBound()
        {
            // Same flow as getTopLevelFoldersForDownload: the same bulk download check, client
            // filter and error handling. The only difference is that the first load goes through
            // LoadWorkspaceForTimeBound.
            lock (thisLock)
            {
                try
                {
                    // handling scenario for not having bulk download permission
                    if (isLoaded() && !BulkDownloadEnabled)
                    {
                        DownloadWizardException downloadEx = new DownloadWizardException("This workspace does not have Bulk Download Permissions.");
                        downloadEx.ErrorCode = "IL_1_50_1";
                        throw downloadEx;
                    }
                    // handling scenario for not having bulk download permission

                    if (!isLoaded())
                    {
                        MarkForBulkDocumentUpload = false;
                        LoadWorkspaceForTimeBound();
                        RemoveAndReAddBatchItems();
                    }

                }
                catch (ILCBaseApplicationException e)
                {
                    ILCException.HandleException(e, LogMessageType.EXCEPTION);
                    throw e;
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.EXCEPTION);
                    throw e;
                }

                List<AbstractFolder> processedTopFolders = new List<AbstractFolder>();

                foreach (AbstractFolder folder in topFolders)
                {
                    if (!folder.hasStatus(ChangeStatus.Deleted))
                    {
                        // For the ilc-c client ID, compared after trimming and lower-casing, only
                        // smart folders and the folder named as the Packages resource string are
                        // returned.
                        if (ConnectionParameters.ClientId.Trim().ToLower() == "ilc-c")
                        {
                            if (folder is MnASmartFolder)
                            {
                                processedTopFolders.Add(folder);
                            }
                            else if (folder is MnAFolder && folder.getName() == Lanvivio.Common.ILResources.ILResources.GetString("DW_ILC_Packages_Folder"))
                            {
                                processedTopFolders.Add(folder);
                            }
                        }
                        else
                        {
                            processedTopFolders.Add(folder);
                        }
                    }
                }
                return processedTopFolders.ToArray();
            }
        }

        /// <summary>
        /// Gets the top-level folders.
        /// </summary>
        /// <returns>the top-level folders</returns>
        public override IFolder[] getTopLevelFolders()
        {
            // Unlike the download variants, there is no bulk download check and no client
            // filtering. A loaded workspace returns all its top folders that are not marked
            // Deleted.
            lock (thisLock)
            {
                try
                {
                    if (!isLoaded())
                    {
                        // if there is only one workspace should avoid autosaving of the ws into the local database
                        MarkForBulkDocumentUpload = false;
                        loadWorkspace();
                    }

                }
                catch (ILCBaseApplicationException e)
                {
                    ILCException.HandleException(e, LogMessageType.EXCEPTION);
                    throw e;
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.EXCEPTION);
                    throw e;
                }

                List<AbstractFolder> processedTopFolders = new List<AbstractFolder>();

                foreach (AbstractFolder folder in topFolders)
                {
                    if (!folder.hasStatus(ChangeStatus.Deleted))
                    {
                        processedTopFolders.Add(folder);
                    }
                }
                return processedTopFolders.ToArray();
            }
        }

        /// <summary>
        /// Runs LoadOnlyFolders at most once, unless isLoadFoldersRequired forces a reload.
        /// OnlyFoldersLoaded is set only after LoadOnlyFolders returns, so a load that throws is
        /// attempted again on the next call.
        /// </summary>
        public override IFolder[] GetOnlyFolders( bool isLoadFoldersRequired = false)
        {
            lock (thisLock)
            {
                try
                {
                    if (!OnlyFoldersLoaded || isLoadFoldersRequired)
                    {
                        LoadOnlyFolders();
                        OnlyFoldersLoaded = true;
                    }
                }
                catch (ILCBaseApplicationException e)
                {
                    ILCException.HandleException(e, LogMessageType.EXCEPTION);
                    throw e;
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e, LogMessageType.EXCEPTION);
                    throw e;
                }

                List<AbstractFolder> processedTopFolders = new List<AbstractFolder>();

                foreach (AbstractFolder folder in topFolders)
                {
                    if (!folder.hasStatus(ChangeStatus.Deleted))
                    {
                        processedTopFolders.Add(folder);
                    }
                }
                return processedTopFolders.ToArray();
            }
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <returns>the display name</returns>
        public override string getDisplayName()
        {
            // The workspace name is returned as the display name.
            return getName();
        }

        public override global::Lanvivio.Platform.ICommunicator getCommunicator()
        {
            // A new ARCCommunicator is created on every call; none is cached on the workspace.
            return new global::Lanvivio.Platform.Arc.CommunicationManager.ARCCommunicator();

        }

        /// <summary>
        /// Reindexes for a fresh copy.
        /// </summary>
        /// <returns>NO_CHANGE_NEEDED or RE_INDEXED</returns>
        public override Response reindexForFreshCopy()
        {
            // Reindex's result is mapped inversely: false gives RE_INDEXED and true gives
            // NO_CHANGE_NEEDED.
            if (!Reindex())
            {
                return Response.RE_INDEXED;
            }
            else
            {
                return Response.NO_CHANGE_NEEDED;
            }
        }

        /// <summary>
        /// Determines whether this ArcWorkspace has changes.
        /// </summary>
        /// <returns>the comparison result for this ArcWorkspace</returns>
        public override CompareResult Compare()
        {
            try
            {
                // Each call replaces the compareResult field with a new result for this Id.
                compareResult = new CompareResult(Id);

                // IsChanged is set when the user must roll back this workspace ID. It is also set
                // when the freeze state now differs from WasIndexFrozen: frozen now but not
                // before, or not frozen now but frozen before. Example: isFreezeIndex Success with
                // WasIndexFrozen false counts as changed.
                if (getWorkSpaceID() != null && Context.currentContext.User.GetIsRollbackRequired(getWorkSpaceID()))
                {
                    compareResult.IsChanged = true;
                }
                else if (isFreezeIndex() == Response.Success && !WasIndexFrozen)
                {
                    compareResult.IsChanged = true;
                }
                else if (isFreezeIndex() == Response.Failure && WasIndexFrozen)
                {
                    compareResult.IsChanged = true;
                }

                // Each status check can only set a flag to true and none resets it, so the checks'
                // order does not change the result. Created sets IsNew; Updated, Renamed and
                // UpdatedExchangeSettings set IsChanged.
                if (hasStatus(ChangeStatus.Updated))
                {
                    compareResult.IsChanged = true;
                }

                if (hasStatus(ChangeStatus.Updated))
                {
                    compareResult.IsChanged = true;
                }

                if (hasStatus(ChangeStatus.Updated))
                {
                    compareResult.IsChanged = true;
                }

                if (hasStatus(ChangeStatus.Updated))
                {
                    compareResult.IsChanged = true;
                }

                if (hasStatus(ChangeStatus.Created))
                {
                    compareResult.IsNew = true;
                }

                if (hasStatus(ChangeStatus.UpdatedExchangeSettings))
                {
                    compareResult.IsChanged = true;
                }

                if (hasStatus(ChangeStatus.Updated))
                {
                    compareResult.IsChanged = true;
                }

                if (hasStatus(ChangeStatus.Updated))
                {
                    compareResult.IsChanged = true;
                }

                if (hasStatus(ChangeStatus.Updated))
                {
                    compareResult.IsChanged = true;
                }

                if (hasStatus(ChangeStatus.Renamed))
                {
                    compareResult.IsChanged = true;
                }

                if (hasStatus(ChangeStatus.Updated))
                {
                    compareResult.IsChanged = true;
                }

                if (hasStatus(ChangeStatus.UpdatedExchangeSettings))
                {
                    compareResult.IsChanged = true;
                }

                // Because && short-circuits, HasWorkspaceSettingsUpdated is called only when
                // UpdatedExchangeSettings is set.
                if (hasStatus(ChangeStatus.UpdatedExchangeSettings) && HasWorkspaceSettingsUpdated())
                {
                    compareResult.IsChanged = true;
                }
            }
            catch (Exception e)
            {
                // Any failure is logged through ILCException and rethrown, so no partial result is
                // returned.
                ILCException.HandleException(e, LogMessageType.EXCEPTION);
                throw e;
            }
            return compareResult;
        }

        /// <summary>
        /// Resets the parent attributes and sets new parent reference.
        /// </summary>
        public override void ResetPersistedWSReferences()
        {
            // Points every object reachable from the workspace back at this instance. This covers
            // the top folders and their contents, users, groups, custom fields with their children
            // and options, and each document's custom field values and group permissions.
            if (topFolders != null && topFolders.Count > 0)
            {
                foreach (var folder in topFolders)
                {
                    folder.SetWorkspace(this);
                    folder.SetParentForFolderContent(folder.ChildrenObjects);
                }
            }

            // A null user list is replaced by an empty one and kept on the workspace. A null group
            // list is only skipped.
            if (workspaceUsers == null) workspaceUsers = new List<AbstractWorkspaceUser>();
            foreach (var user in workspaceUsers)
            {

                user.SetWorkspace(this);
            }

            if (workspaceGroups != null)
            {
                foreach (var user in workspaceGroups)
                {
                    user.SetWorkspace(this);
                }
            }

            if (FieldDefinitions != null)
            {
                foreach (CustomField customField in FieldDefinitions)
                {
                    customField.SetWorkspace(this);
                    if (customField.Childrens != null && customField.Childrens.Length > 0)
                    {
                        foreach (var childCf in customField.Childrens)
                        {
                            (childCf as CustomField).SetWorkspace(this);
                        }
                    }
                    if (customField.Options != null && customField.Options.Length > 0)
                    {
                        foreach (var optionCf in customField.Options)
                        {
                            (optionCf as CFValueMapping).SetWorkspace(this);
                        }
                    }
                }
            }

            // GetFlatContentList flattens the tree under the top folders. Only MnADocument items
            // are handled; any other item is passed over.
            var flatContents = GetFlatContentList(topFolders.ToArray());
            if (flatContents != null && flatContents.Length > 0)
            {
                foreach (var item in flatContents)
                {
                    var doc = item as MnADocument;
                    if (doc != null)
                    {
                        if (doc.CustomFields != null && doc.CustomFields.Length > 0)
                        {
                            foreach (var cf in doc.CustomFields)
                            {
                                (cf as CustomFieldValue).SetWorkspace(this);
                            }
                        }
                        var permissions = doc.GetGroupPermissions();
                        if (permissions != null && permissions.Length > 0)
                        {
                            foreach (var perms in permissions)
                            {
                                (perms as GroupPermission).SetWorkspace(this);
                                // The inner Permission of each group permission is also
                                // re-pointed, but only when it is a Permission object.
                                var perm = (perms as GroupPermission).Permission as Permission;
                                if (perm != null)
                                {
                                    perm.SetWorkspace(this);
                                }
                            }
                        }
                    }
                }
            }
        }// END OF ResetPersistedWSReferences()

        /// <summary>
        /// Loads the ws from local database based on input workspaceId.
        /// </summary>
        /// <param name="workspaceId">workspace id.</param>
        /// <returns>success or failure if univ is loaded properly</returns>
        public override Response loadWrksFromLocally(string workspaceId)
        {
            // Reads the persisted workspace for workspaceId and userName, then moves its state
            // into this instance.
            Object persistedWS = null;            

            try
            {
                persistedWS = PersistenceHelper.PersistenceHelper.retrievePersistedData(CommonUtilities.GetWorkspaceFileName(workspaceId, userName), userName, "");
            }
            catch (ILCBaseApplicationException ex)
            {
                // LoadFromLocally is set to false before a persistence error is rethrown; other
                // exception types pass through without changing it.
                LoadFromLocally = false;
                throw ex;
            }
            ArcWorkspace savedWorkspace = persistedWS as ArcWorkspace;

            // Top folders are taken over first and re-pointed at this instance, so the later steps
            // that walk the folder tree see folders already attached here.
            topFolders = savedWorkspace.topFolders;

            // Resetting the object and setting the parent reference.
            foreach (var folder in topFolders)
            {
                ((AbstractBusinessObject)folder).SetWorkspace(this);
                folder.SetParentForFolderContent(folder.ChildrenObjects);
            }

            if (workspaceUsers == null) workspaceUsers = new List<AbstractWorkspaceUser>();
            workspaceUsers = savedWorkspace.workspaceUsers;

            // Each user is attached, brought online and registered under Id.WorkspaceId. Groups
            // below follow the same steps and also get their custom field values reset.
            foreach (AbstractWorkspaceUser childUser in workspaceUsers)
            {
                AbstractBusinessObject temp = (AbstractBusinessObject)childUser;
                temp.SetWorkspace(this);
                temp.online();
                temp.register(Id.WorkspaceId);
            }

            if (workspaceGroups == null) workspaceGroups = new List<global::Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup>();
            workspaceGroups = savedWorkspace.workspaceGroups;

            foreach (global::Lanvivio.Platform.ObjectImpl.WorkspaceUserGroup childGroup in workspaceGroups)
            {
                childGroup.SetWorkspace(this);
                childGroup.online();
                childGroup.register(Id.WorkspaceId);
                ResetCustomFieldValuesOnBO(childGroup);
            }

            // Missing field definitions become an empty list, so the loop below simply does
            // nothing.
            FieldDefinitions = savedWorkspace.FieldDefinitions;

            if (FieldDefinitions == null) FieldDefinitions = new List<CustomField>();

            foreach (CustomField childCF in FieldDefinitions)
            {
                AbstractBusinessObject temp = (AbstractBusinessObject)childCF;
                temp.SetWorkspace(this);
                temp.online();
                temp.register(Id.WorkspaceId);
                // Each field's permissions are attached, brought online and registered in the same
                // way as the field itself.
                if (childCF.CustomFieldPermissions != null && childCF.CustomFieldPermissions.Length > 0)
                {
                    foreach (ICustomFieldPermission cfPerm in childCF.CustomFieldPermissions)
                    {
                        (cfPerm as CustomFieldPermission).SetWorkspace(this);
                        (cfPerm as CustomFieldPermission).online();
                        (cfPerm as CustomFieldPermission).register(Id.WorkspaceId);
                    }
                }
                // Each child field in AllChildrens is attached, brought online and registered,
                // together with its permissions.
                if (childCF.AllChildrens != null && childCF.AllChildrens.Count > 0)
                {
                    foreach (var grandChildCF in childCF.AllChildrens)
                    {
                        (grandChildCF as CustomField).SetWorkspace(this);
                        (grandChildCF as CustomField).online();
                        (grandChildCF as CustomField).register(Id.WorkspaceId);
                        if (grandChildCF.CustomFieldPermissions != null && grandChildCF.CustomFieldPermissions.Length > 0)
                        {
                            foreach (ICustomFieldPermission grandChildCFPerm in grandChildCF.CustomFieldPermissions)
                            {
                                (grandChildCFPerm as CustomFieldPermission).SetWorkspace(this);
                                (grandChildCFPerm as CustomFieldPermission).online();
                                (grandChildCFPerm as CustomFieldPermission).register(Id.WorkspaceId);
                            }
                        }
                    }
                }
                // Childrens is rebuilt from AllChildrens by matching FieldId, so it holds the
                // instances registered above. Example: Childrens with IDs 7, 9 and AllChildrens
                // with 9, 7, 4 gives [AllChildrens' 7, AllChildrens' 9]. A child ID missing from
                // AllChildrens is dropped, and a repeated ID in AllChildrens is added once per
                // match.
                if (childCF.Childrens != null && childCF.Childrens.Length > 0)
                {
                    List<CustomField> childrenCopy = new List<CustomField>();
                    foreach (var childVCF in childCF.Childrens)
                    {
                        if (childCF.AllChildrens != null && childCF.AllChildrens.Count > 0)
                        {
                            foreach (var grandChildCF in childCF.AllChildrens)
                            {
                                if (childVCF.FieldId == grandChildCF.FieldId)
                                {
                                    childrenCopy.Add(grandChildCF as CustomField);
                                }
                            }
                        }
                    }
                    childCF.SetChildrens(childrenCopy);
                }

                // Each option mapping of the field is attached, brought online and registered in
                // the same way as the field itself.
                if (childCF.Options != null && childCF.Options.Length > 0)
                {
                    foreach (var op in childCF.Options)
                    {
                        (op as CFValueMapping).SetWorkspace(this);
                        (op as CFValueMapping).online();
                        (op as CFValueMapping).register(Id.WorkspaceId);
                    }
                }
            }

            // Every document in the flattened tree gets its custom field values and content
            // permissions reset.
            var flatContents = GetFlatContentList(topFolders.ToArray());
            if (flatContents != null && flatContents.Length > 0)
            {
                foreach (var item in flatContents)
                {
                    var doc = item as MnADocument;
                    if (doc != null)
                    {
                        ResetCustomFieldValuesOnBO(doc);
                        ResetContentPermissions(doc);
                    }
                }
            }

            if (topFolders != null && topFolders.Count > 0)
            {
                foreach (var folder in topFolders)
                {
                    // The list starts with the top folder itself; GetFolderList adds the folders
                    // below it to the list passed by ref, and its return value replaces all. Every
                    // folder in the list then has its content permissions reset.
                    List<AbstractFolder> all = new List<AbstractFolder>();
                    all.Add(folder);
                    all = GetFolderList(folder, ref all);
                    if (all != null && all.Count > 0)
                    {
                        foreach (var item in all)
                        {
                            ResetContentPermissions(item);
                        }
                    }
                }
            }

            // The workspace's own custom field values are reset after the field definitions above
            // have been attached and registered.
            ResetCustomFieldValuesOnBO(this);

            // The remaining settings are copied from the saved workspace. folderMap, folderList
            // and thisLock are replaced as well, so from here on this instance uses the saved map
            // and lock object.
            IsCusipEnabled = savedWorkspace.IsCusipEnabled;
            IndustryTemplateId = savedWorkspace.IndustryTemplateId;
            CusipId = savedWorkspace.CusipId;
            Host = savedWorkspace.Host;
            ILArcEnabled = savedWorkspace.ILArcEnabled;
            ILhost = savedWorkspace.ILhost;
            ILLastUpdatedDate = savedWorkspace.ILLastUpdatedDate;
            ILname = savedWorkspace.ILname;
            ILuri = savedWorkspace.ILuri;
            freezeIndex = savedWorkspace.freezeIndex;
            WasIndexFrozen = savedWorkspace.WasIndexFrozen;
            DisableForWork = savedWorkspace.DisableForWork;
            folderList = savedWorkspace.folderList;
            folderMap = savedWorkspace.folderMap;
            LocalWorkspace = savedWorkspace.LocalWorkspace;
            PhaseName = savedWorkspace.PhaseName;
            thisLock = savedWorkspace.thisLock;
            WorkSpaceID = savedWorkspace.WorkSpaceID;
            Indexed = savedWorkspace.Indexed;
            workspaceRoles = savedWorkspace.workspaceRoles;
            IsIRMEnabled = savedWorkspace.IsIRMEnabled;
            IsCustomFieldEnabled = savedWorkspace.IsCustomFieldEnabled;
            IsSecuredWorkspace = savedWorkspace.IsSecuredWorkspace;
            IsHTMLViewEnabledWorkspace = savedWorkspace.IsHTMLViewEnabledWorkspace;
            IsHTMLViewEnabledSecuredWorkspace = savedWorkspace.IsHTMLViewEnabledSecuredWorkspace;
            WorkspaceSettings = savedWorkspace.WorkspaceSettings;
            WorkspaceUserRights = savedWorkspace.WorkspaceUserRights;
            HasAnyChangesToBeUploaded = savedWorkspace.HasAnyChangesToBeUploaded;
            // Success is returned on every path that does not throw.
            return Response.Success;
        }
    }
}
