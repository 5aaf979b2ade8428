/*
 * Creates content in an Arc workspace and manages which of its parts a workspace clone will carry.
 * Folder and placeholder creation first check the user's workspace rights, then place the new item
 * relative to a destination object. CreateFolder then wires the folder in, marks its owner dirty,
 * applies custom field values and renumbers and sorts the top-level folders. The cloning members
 * share the topFolders, workspaceGroups, workspaceUsers and businessProcesses collections. Each
 * public cloning override calls its base first, then dispatches on WorkspaceCloningOptionType to a
 * private helper that walks one collection. The counters report -1 when there is nothing to count
 * or everything is selected, and the Copy methods fill this workspace from a source workspace.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.ILResources;
using utils = Lanvivio.Common.Utilities;
using bo = Lanvivio.Common.BusinessObject;
using bi = Lanvivio.Common.BusinessObject.Interface;


namespace Lanvivio.Platform.Arc.ObjectImpl
{
    public partial class ArcWorkspace : AbstractWorkspace, System.Runtime.Serialization.ISerializable
    {
        #region overridden

        #region Methods

        /// <summary>
        /// Permission failures surface to the caller as CreateContentException, while any other
        /// error, including the null-destination ArgumentNullException, becomes a Failure response.
        /// A content type other than Folder or Placeholder falls through the switch and leaves the
        /// response at Success without creating anything.
        /// </summary>
        public override WSBResponse CreateContent(string contentName, bo.CreateContentType contentType, bi.IBusinessObject destinationObject, bo.ContentLocation contentLocation, bool isIndexed, bool applyCustomFieldValues)
        {
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Success;
            try
            {
                // This is thrown inside the try, so the general catch below turns it into a
                // Failure response instead of letting it propagate.
                if (destinationObject == null)
                {
                    throw new ArgumentNullException("destinationObject", "Argument cannot be null");
                }

                switch (contentType)
                {
                    case bo.CreateContentType.Folder:
                        // The rights check throws CreateContentException, which the first catch
                        // handles and rethrows, so a missing right reaches the caller as an
                        // exception rather than as a Failure response.
                        if (WorkspaceUserRights.Contains(Lanvivio.Common.WorkspaceUserRights.FolderCreate) == false)
                        {
                            throw new Lanvivio.Common.Utilities.WSBException.CustomException.CreateContentException(ILResources.GetString("LP_CreateFolNotAllowed_Exception"));
                        }
                        // CreateFolder catches its own exceptions, so any error during folder
                        // creation comes back here as Response.Failure, never as a thrown
                        // exception.
                        wsbResponse.MainResponse = this.CreateFolder(contentName, destinationObject, contentLocation, isIndexed, applyCustomFieldValues);
                        break;
                    case bo.CreateContentType.Placeholder:
                        // Either document right is enough for a placeholder. The user fails this
                        // check only when both DocumentCreate and DocumentUpdate are missing.
                        if (WorkspaceUserRights.Contains(Lanvivio.Common.WorkspaceUserRights.DocumentCreate) == false && WorkspaceUserRights.Contains(Lanvivio.Common.WorkspaceUserRights.DocumentUpdate) == false)
                        {
                            throw new Lanvivio.Common.Utilities.WSBException.CustomException.CreateContentException(ILResources.GetString("LP_CreatePhNotAllowed_Exception"));
                        }
                        // A folder destination creates the placeholder itself. A document
                        // destination delegates to its parent folder and still passes the document
                        // as the destination. Any other destination type leaves MainResponse at
                        // Success with nothing created.
                        if (destinationObject is MnAFolder)
                        {
                            wsbResponse.MainResponse = (destinationObject as MnAFolder).CreatePlaceholder(destinationObject, contentLocation, applyCustomFieldValues);
                        }
                        else if (destinationObject is MnADocument)
                        {
                            // If the document's Parent is not an MnAFolder, parentFolder is null
                            // and the next call throws NullReferenceException, which the general
                            // catch turns into Failure.
                            MnAFolder parentFolder = (destinationObject as MnADocument).Parent as MnAFolder;
                            wsbResponse.MainResponse = parentFolder.CreatePlaceholder(destinationObject, contentLocation, applyCustomFieldValues);
                        }
                        break;
                }
            }
            catch (Lanvivio.Common.Utilities.WSBException.CustomException.CreateContentException ex)
            {
                ILCException.HandleException(ex);
                // The exception is logged before it is rethrown, so the caller sees it even though
                // HandleException has already processed it.
                throw ex;
            }
            catch (Exception e)
            {
                wsbResponse.MainResponse = Response.Failure;
                ILCException.HandleException(e);
            }
            return wsbResponse;
        }

        /// <summary>
        /// The folder is created, inserted relative to destinationObject, wired to its owner and
        /// de-duplicated by name. The folder and its owner are then marked dirty and custom fields
        /// applied, and the workspace is renumbered, reindexed and sorted. Every exception,
        /// including the CreateContentException thrown here, is caught and returned as
        /// Response.Failure.
        /// </summary>
        internal Response CreateFolder(string contentName, Lanvivio.Common.BusinessObject.Interface.IBusinessObject destinationObject, bo.ContentLocation contentLocation, bool isIndexed, bool applyCustomFieldValues)
        {
            Response response = Response.Success;
            try
            {
                MnAFolderHelper folderHelper = new MnAFolderHelper();
                // A null result from GetParentFolder means the folder will live at workspace
                // level. A non-folder parent skips the CreateAllowed check.
                AbstractBusinessObject parentFolder = GetParentFolder(destinationObject, contentLocation);
                // The CreateAllowed check is made before the null fallback below, so it only
                // applies when a real AbstractFolder parent was found.
                if (parentFolder != null && parentFolder is AbstractFolder && (parentFolder as AbstractFolder).CreateAllowed == false)
                {
                    throw new Lanvivio.Common.Utilities.WSBException.CustomException.CreateContentException(ILResources.GetString("LP_CreateFolNotAllowed_Exception"));
                }
                if (parentFolder == null)
                {
                    // Using the workspace as the parent is what later triggers the top-level order
                    // renumbering, because that step tests parentFolder is ArcWorkspace.
                    parentFolder = this;
                }

                // The folder is created before its position is known. The switch below inserts it
                // and records which MnAFolder, if any, now owns it.
                MnAFolder newFolder = folderHelper.CreateFolder(contentName, this);
                // This stays null when the new folder ends up under the workspace. That happens
                // with Into on the workspace, or with After or Before on an item whose Parent is
                // not an MnAFolder, such as a top-level folder whose parent is the workspace.
                MnAFolder parentMnAFolder = null;

                switch (contentLocation)
                {
                    // Into a folder makes that folder the parent. Into the workspace uses this
                    // workspace's own InsertInto and leaves parentMnAFolder null.
                    case bo.ContentLocation.Into:
                        {
                            if (destinationObject is MnAFolder)
                            {
                                (destinationObject as MnAFolder).InsertInto(newFolder);
                                parentMnAFolder = destinationObject as MnAFolder;
                            }
                            else if (destinationObject is ArcWorkspace)
                            {
                                InsertInto(newFolder);
                            }
                            break;
                        }
                    // After and Before insert next to the destination, so the owner is the
                    // destination's Parent, not the destination itself.
                    case bo.ContentLocation.After:
                        {
                            if (destinationObject is MnAFolder)
                            {
                                (destinationObject as MnAFolder).InsertAfter(newFolder);
                                parentMnAFolder = (destinationObject as MnAFolder).Parent as MnAFolder;
                            }
                            else if (destinationObject is MnADocument)
                            {
                                (destinationObject as MnADocument).InsertAfter(newFolder);
                                parentMnAFolder = (destinationObject as MnADocument).Parent as MnAFolder;
                            }
                            break;
                        }
                    case bo.ContentLocation.Before:
                        {
                            if (destinationObject is MnAFolder)
                            {
                                (destinationObject as MnAFolder).InsertBefore(newFolder);
                                parentMnAFolder = (destinationObject as MnAFolder).Parent as MnAFolder;
                            }
                            else if (destinationObject is MnADocument)
                            {
                                (destinationObject as MnADocument).InsertBefore(newFolder);
                                parentMnAFolder = (destinationObject as MnADocument).Parent as MnAFolder;
                            }
                            break;
                        }
                }

                // The wiring target must match where the folder was inserted: the parent folder
                // when one was found, otherwise this workspace.
                if (parentMnAFolder != null)
                {
                    folderHelper.WireNewFolderWithParent(parentMnAFolder, newFolder, isIndexed);
                }
                else
                {
                    folderHelper.WireNewFolderWithWorkspace(newFolder, this, isIndexed);
                }
                // The duplicate-name check runs only after the folder has been wired to its parent
                // or to the workspace.
                checkNameForDupAndAdjustIfNeeded(newFolder);

                // Both the new folder and whichever object now owns it (the parent folder or the
                // workspace) are marked dirty.
                newFolder.MarkDirty();

                if (parentMnAFolder != null)
                {
                    parentMnAFolder.MarkDirty();
                }
                else
                {
                    this.MarkDirty();
                }

                // With applyCustomFieldValues set, the values are applied directly. Otherwise they
                // are applied only if the workspace has field definitions, custom fields are
                // enabled and server-published, and there is at least one active published folder
                // field.
                if (applyCustomFieldValues)
                {
                    ApplyContentCustomFieldValues(new bi.IBusinessObject[] { newFolder });
                }
                else if (!applyCustomFieldValues)
                {
                    if (this.FieldDefinitions != null && this.FieldDefinitions.Count > 0 && this.IsCustomFieldEnabled && this.IsCustomFieldStatusServerPublished)
                    {
                        bi.CustomFields.ICustomField[] customFields = this.GetActivePublishedCustomFields(CustomFieldType.Folder);

                        // The defaults are set on the fetched folder fields before they are
                        // checked for null or empty, so that value reaches
                        // SetDefaultValuesToCustomFields unchecked.
                        SetDefaultValuesToCustomFields(customFields);

                        if (customFields != null && customFields.Length > 0)
                        {
                            ApplyContentCustomFieldValues(new bi.IBusinessObject[] { newFolder });
                        }
                    }
                }

                // set order number for ArcWorkspace
                if (parentFolder is ArcWorkspace)
                {
                    // Order numbers are 1-based strings in the current list order. For example,
                    // three top-level folders get "1", "2" and "3". Renumbering happens before
                    // sortTopLevelFolders runs below.
                    if (this.TopLevelFolders != null && this.TopLevelFolders.Count > 0)
                    {
                        for (int i = 0; i < this.TopLevelFolders.Count; ++i)
                        {
                            this.TopLevelFolders[i].ILorderNumber = (i + 1).ToString();
                        }
                    }
                }

                // Reindexing and sorting run on every successful creation, whether the folder was
                // placed at top level or inside another folder.
                Reindex();
                sortTopLevelFolders();
            }
            catch (Exception e)
            {
                response = Response.Failure;
                ILCException.HandleException(e);
            }
            return response;
        }


        /// <summary>
        /// The checks run in a fixed order, and the first one that fails decides the result. The
        /// order is frozen index, missing document rights, a folder that disallows creation, a
        /// workspace or document destination, then a deleted destination. Only some failures carry
        /// an ErrorCode.
        /// </summary>
        public override WSBResponse CanCreatePlaceholder(bi.IBusinessObject destinationObject)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            try
            {
                // isFreezeIndex reports Success when the index is frozen, so Success here means
                // placeholder creation is blocked.
                if (isFreezeIndex() == Response.Success)
                {
                    response.MainResponse = Response.Failure;
                    response.ErrorCode = "IL_2_4_120";
                    return response;
                }

                if (WorkspaceUserRights.Contains(Lanvivio.Common.WorkspaceUserRights.DocumentCreate) == false && WorkspaceUserRights.Contains(Lanvivio.Common.WorkspaceUserRights.DocumentUpdate) == false)
                {
                    response.MainResponse = Response.Failure;
                    return response;
                }

                // For a null destination the type tests here and below are false, so the hasStatus
                // call throws NullReferenceException, which the catch turns into Failure.
                if (destinationObject is MnAFolder && (destinationObject as MnAFolder).CreateAllowed == false)
                {
                    response.MainResponse = Response.Failure;
                    return response;
                }

                // A placeholder can only be created into a folder. The workspace itself and
                // documents are rejected with their own error code.
                if ((destinationObject is ArcWorkspace) || (destinationObject is MnADocument))
                {
                    response.MainResponse = Response.Failure;
                    response.ErrorCode = "IL_2_4_122";
                    return response;
                }

                if (destinationObject.hasStatus(ChangeStatus.Deleted))
                {
                    response.MainResponse = Response.Failure;
                    response.ErrorCode = "IL_2_8_112";
                    return response;
                }

            }
            catch (Exception ex)
            {
                response.MainResponse = Response.Failure;
                ILCException.HandleException(ex);
            }
            return response;
        }


        /// <summary>
        /// Publications cannot be created in this workspace. The response is always Failure and
        /// carries no error code.
        /// </summary>
        public override WSBResponse CanCreatePublication(bi.IBusinessObject destinationObject)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            return response;
        }

        /// <summary>
        /// Disallowed characters are first removed. If that leaves an empty name, each disallowed
        /// character in the original is replaced with an underscore instead. For example, a
        /// three-character name made only of disallowed characters becomes "___", while a name with
        /// one such character among letters just loses it. A null folderName throws
        /// NullReferenceException at IndexOfAny.
        /// </summary>
        public override string replaceFolderInvalidCharacters(string folderName)
        {
            if (folderName.IndexOfAny(ArcFolderValidation.NotAllowedChars) >= 0)
            {
                // The original is kept because the underscore pass must start again from the
                // unstripped name.
                string folderNameCloned = folderName;
                foreach (char c in ArcFolderValidation.NotAllowedChars)
                {
                    folderName = folderName.Replace(Convert.ToString(c), "");
                }
                if (folderName.Length == 0)
                {
                    folderName = folderNameCloned;
                    foreach (char c in ArcFolderValidation.NotAllowedChars)
                    {
                        folderName = folderName.Replace(Convert.ToString(c), "_");
                    }
                }
            }
            // Truncation applies whether or not any characters were replaced. With a maximum of
            // 10, a 14-character name keeps its first 10 characters.
            if (folderName.Length > base.GetMaxFolderNameLength())
            {
                folderName = folderName.Remove(Convert.ToInt32(base.GetMaxFolderNameLength()));
            }
            return folderName;
        }

        /// <summary>
        /// Follows the same strip-then-underscore rule as folder names, but uses the document
        /// character set and truncates to ArcDocumentValidation.Length.
        /// </summary>
        public override string replaceDocumentInvalidCharacters(string documentName)
        {
            if (documentName.IndexOfAny(ArcDocumentValidation.NotAllowedChars) >= 0)
            {
                string docNameCloned = documentName;
                foreach (char c in ArcDocumentValidation.NotAllowedChars)
                {
                    documentName = documentName.Replace(Convert.ToString(c), "");
                }
                if (documentName.Length == 0)
                {
                    documentName = docNameCloned;
                    foreach (char c in ArcDocumentValidation.NotAllowedChars)
                    {
                        documentName = documentName.Replace(Convert.ToString(c), "_");
                    }
                }
            }
            if (documentName.Length > ArcDocumentValidation.Length)
            {
                documentName = documentName.Remove(Convert.ToInt32(ArcDocumentValidation.Length));
            }
            return documentName;
        }

        /// <summary>
        /// Copies scalar settings, identity, flags and the loaded and freezeIndex state from a
        /// cloned ArcWorkspace. Any other object type is ignored without error. The content and
        /// membership collections are not among the copied members.
        /// </summary>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            ArcWorkspace clonedObject = objClone as ArcWorkspace;
            if (clonedObject != null)
            {
                this.ArcEnabled = clonedObject.ArcEnabled;
                // The display name and last-updated date go through their setters rather than
                // direct assignment.
                this.setDisplayName(clonedObject.DisplayName);
                this.Host = clonedObject.Host;
                this.Id = clonedObject.Id;
                this.ILArcEnabled = clonedObject.ILArcEnabled;
                this.ILhost = clonedObject.ILhost;
                this.IsCusipEnabled = clonedObject.IsCusipEnabled;
                this.IndustryTemplateId = clonedObject.IndustryTemplateId;
                this.CusipId = clonedObject.CusipId;
                this.ILLastUpdatedDate = clonedObject.ILLastUpdatedDate;
                this.ILname = clonedObject.ILname;
                this.ILuri = clonedObject.ILuri;
                this.setLastUpdatedDate(clonedObject.LastUpdatedDate);
                this.IsCustomFieldEnabled = clonedObject.IsCustomFieldEnabled;
                this.IsSecuredWorkspace = clonedObject.IsSecuredWorkspace;
                this.IsHTMLViewEnabledWorkspace = clonedObject.IsHTMLViewEnabledWorkspace;
                this.IsHTMLViewEnabledSecuredWorkspace = clonedObject.IsHTMLViewEnabledSecuredWorkspace;
                this.AggregateStatus = clonedObject.AggregateStatus;
                this.loaded = clonedObject.loaded;
                this.freezeIndex = clonedObject.freezeIndex;
            }
        }

        /// <summary>
        /// The communicator is called only for a non-empty list, so a null or empty list causes no
        /// call.
        /// </summary>
        public override void PopulateNoteForDocuments(List<AbstractDocument> documents)
        {
            if (documents != null && documents.Count > 0)
            {
                getCommunicator().PopulateDocumentNotes(documents);
            }
        }

        /// <summary>
        /// getTopLevelFolders is called first and its return value ignored, and then the topFolders
        /// field is read. Content from every top folder is gathered into one list and filtered to
        /// documents, and notes are fetched in a single communicator call.
        /// </summary>
        public void PopulateDocumentNotes()
        {
            getTopLevelFolders();
            if (topFolders != null && topFolders.Count > 0)
            {
                List<AbstractContent> documents = new List<AbstractContent>();
                List<AbstractDocument> documentList = new List<AbstractDocument>();
                foreach (AbstractFolder folder in topFolders)
                {
                    // The false argument is passed to GetDocumentsInFolder for every top folder.
                    // All results accumulate in the shared documents list through the ref
                    // parameter.
                    GetWorkspaceHelper().GetDocumentsInFolder(folder, ref documents, false);
                }
                foreach (AbstractContent content in documents)
                {
                    if (content is AbstractDocument)
                    {
                        documentList.Add(content as AbstractDocument);
                    }
                }

                // Unlike PopulateNoteForDocuments, this call is made even when the filtered list
                // is empty.
                getCommunicator().PopulateDocumentNotes(documentList);
            }
        }


        public override AbstractWorkspace CloneExchange(Lanvivio.Platform.ObjectImpl.WorkspaceClone.WorkspaceCloningOptions cloningOptions, Common.BusinessObject.Workspace.WorkspaceDetails wsDetails)
        {
            // The base class builds the cloned workspace. The cast assumes it is an ArcWorkspace
            // and throws InvalidCastException if it is not.
            ArcWorkspace closedWorkspace = (ArcWorkspace)base.CloneExchange(cloningOptions, wsDetails);

            //  Begin LS CloneExchange
            WorkspaceClone.LSCloneExchangeValidator cloneLSExchange = new Arc.ObjectImpl.WorkspaceClone.LSCloneExchangeValidator();
            // The LS exchange data is filled into the clone from this source workspace with the
            // same cloning options, after the base copy is done.
            cloneLSExchange.PopulateCloneExchange(closedWorkspace, this, cloningOptions);
            //  End LS CloneExchange

            return closedWorkspace;
        }

        /// <summary>
        /// Applies the changes and saves the cloning selection.
        /// </summary>
        /// <param name="cloneOptionType">Type of the clone option.</param>
        public override WSBResponse SaveCloningSelection(WorkspaceCloningOptionType cloneOptionType)
        {
            // The base save runs first, then each item of the chosen kind applies its pending
            // selection with true. Content and Security share the content helper, and the option
            // type picks its flag. wsCloningOptions is marked dirty for every option type,
            // including ones the switch does not handle.
            WSBResponse wsbResponse = base.SaveCloningSelection(cloneOptionType);
            switch (cloneOptionType)
            {
                case WorkspaceCloningOptionType.Groups:
                    ApplyChangesForGroups(true);
                    break;
                case WorkspaceCloningOptionType.Users:
                    ApplyChangesForUsers(true);
                    break;
                case WorkspaceCloningOptionType.Content:
                    ApplyChangesForContent(true, cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.Security:
                    ApplyChangesForContent(true, cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.BusinessProcess:
                    ApplyChangesForBusinessProcess(true);
                    break;
            }
            wsCloningOptions.MarkDirty();
            return wsbResponse;
        }

        /// <summary>
        /// Cancels the changes and cancels the cloning selection.
        /// </summary>
        /// <param name="cloneOptionType">Type of the clone option.</param>
        public override WSBResponse CancelCloningSelection(WorkspaceCloningOptionType cloneOptionType)
        {
            // Mirrors SaveCloningSelection but passes false, so each item discards its pending
            // selection. The cloning options are still marked dirty afterwards.
            WSBResponse wsbResponse = base.CancelCloningSelection(cloneOptionType);
            switch (cloneOptionType)
            {
                case WorkspaceCloningOptionType.Groups:
                    ApplyChangesForGroups(false);
                    break;
                case WorkspaceCloningOptionType.Users:
                    ApplyChangesForUsers(false);
                    break;
                case WorkspaceCloningOptionType.Content:
                    ApplyChangesForContent(false, cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.Security:
                    ApplyChangesForContent(false, cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.BusinessProcess:
                    ApplyChangesForBusinessProcess(false);
                    break;
            }
            wsCloningOptions.MarkDirty();
            return wsbResponse;
        }

        /// <summary>
        /// Only top-level folders are visited here. Content passes true as the second argument and
        /// Security passes false, and any other option type changes nothing.
        /// </summary>
        private void ApplyChangesForContent(bool applyChange, WorkspaceCloningOptionType cloneOptionType)
        {
            if (topFolders != null && topFolders.Count > 0)
            {
                foreach (AbstractFolder topFolder in topFolders)
                {
                    if (cloneOptionType == WorkspaceCloningOptionType.Content)
                        topFolder.ApplyChangesForCloning(applyChange, true);
                    else if (cloneOptionType == WorkspaceCloningOptionType.Security)
                        topFolder.ApplyChangesForCloning(applyChange, false);
                }
            }
        }

        /// <summary>
        /// Each group applies or discards its own pending cloning state. A null or empty group list
        /// does nothing.
        /// </summary>
        private void ApplyChangesForGroups(bool applyChange)
        {
            if (workspaceGroups != null && workspaceGroups.Count > 0)
            {
                foreach (WorkspaceUserGroup group in workspaceGroups)
                {
                    group.ApplyChangesForCloning(applyChange);
                }
            }
        }

        /// <summary>
        /// Each workspace user applies or discards its own pending cloning state. A null or empty
        /// user list does nothing.
        /// </summary>
        private void ApplyChangesForUsers(bool applyChange)
        {
            if (workspaceUsers != null && workspaceUsers.Count > 0)
            {
                foreach (AbstractWorkspaceUser user in workspaceUsers)
                {
                    user.ApplyChangesForCloning(applyChange);
                }
            }
        }

        /// <summary>
        /// Each business process applies or discards its own pending cloning state. A null or empty
        /// list does nothing.
        /// </summary>
        private void ApplyChangesForBusinessProcess(bool applyChange)
        {
            if (businessProcesses != null && businessProcesses.Count > 0)
            {
                foreach (Platform.ObjectImpl.BusinessProcesses.BusinessProcess bo in businessProcesses)
                {
                    bo.ApplyChangesForCloning(applyChange);
                }
            }
        }

        #region Cloning of Workspace

        /// <summary>
        /// Check if all for the specified content type are check to be carried for cloning.
        /// if the content type is not defined then all content types are check
        /// </summary>
        /// <param name="cloneOptionType">Clone option type.</param>
        /// <param name="onlyAssigned">if set to <c>true</c> check only those (users, groups) are assigned to the workspace.</param>
        public override bool IsSelectedAllForCloning(WorkspaceCloningOptionType cloneOptionType, bool onlyAssigned)
        {
            // The base result is kept only for option types the switch does not handle. For the
            // five listed types it is overwritten by the matching helper.
            bool result = base.IsSelectedAllForCloning(cloneOptionType, onlyAssigned);
            switch (cloneOptionType)
            {
                case WorkspaceCloningOptionType.Groups:
                    result = IsSelectedAllGroupsForCloning(onlyAssigned);
                    break;
                case WorkspaceCloningOptionType.Users:
                    result = IsSelectedAllUsersForCloning(onlyAssigned);
                    break;
                case WorkspaceCloningOptionType.Content:
                    result = IsSelectedAllContentForCloning(cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.Security:
                    result = IsSelectedAllContentForCloning(cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.BusinessProcess:
                    result = IsSelectedAllBusinessProcessForCloning();
                    break;
            }
            return result;
        }

        /// <summary>
        /// Sets to the indicated state the whether to all contents of the specified content type to be carried for cloning
        /// </summary>
        /// <param name="selected">Change to this state.</param>
        /// <param name="cloneOptionType">Clone option type.</param>
        /// <param name="onlyAssigned">if set to <c>true</c> set only for those (users, groups) are assigned to the workspace.</param>
        /// <returns></returns>
        public override WSBResponse SetForCloneAll(bool selected, WorkspaceCloningOptionType cloneOptionType, bool onlyAssigned)
        {
            // The base response is returned unchanged. The helpers below return nothing, so their
            // effect is not reflected in the response.
            WSBResponse response = base.SetForCloneAll(selected, cloneOptionType, onlyAssigned);
            switch (cloneOptionType)
            {
                case WorkspaceCloningOptionType.Groups:
                    SelectGroupsForCloning(selected, onlyAssigned);
                    break;
                case WorkspaceCloningOptionType.Users:
                    SelectUsersForCloning(selected, onlyAssigned);
                    break;
                case WorkspaceCloningOptionType.Content:
                    SelectContentForCloning(selected, cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.Security:
                    SelectContentForCloning(selected, cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.BusinessProcess:
                    SelectBusinessProcessForCloning(selected);
                    break;
            }
            return response;
        }

        #region setting selection set methods
        /// <summary>
        /// Checks if the saved selection set for all contents of the specified content type
        /// is conducive for carrying cloning operation. If the content type is not defined then
        /// all content types are taken into consideration.
        /// </summary>
        /// <param name="cloneOptionType">Clone option type.</param>
        /// <returns></returns>
        private bool IsSelectedAllContentForCloning(WorkspaceCloningOptionType cloneOptionType)
        {// only top level need to check 
            // This starts true, so a null or empty top-folder list counts as fully selected. The
            // group, user and business process checks return false in that case instead.
            bool result = true;
            if (topFolders != null && topFolders.Count > 0)
            {
                foreach (AbstractFolder topFolder in topFolders)
                {
                    if (cloneOptionType == WorkspaceCloningOptionType.Content)
                    {
                        result = topFolder.IsSelectedAllContentForCloning(true);
                    }
                    else if (cloneOptionType == WorkspaceCloningOptionType.Security)
                    {
                        result = topFolder.IsSelectedAllContentForCloning(false);
                    }
                    // The loop stops at the first top folder that is not fully selected.
                    if (result == false) return result;
                }
            }
            return result;
        }

        /// <summary>
        /// Checks if the save selection set of all workspace groups is to be carried for cloning.
        /// </summary>
        /// <param name="onlyAssigned">if set to <c>true</c> checks only for those groups which are assigned to the workspace.</param>
        /// <returns></returns>
        private bool IsSelectedAllGroupsForCloning(bool onlyAssigned)
        {
            // A null or empty group list returns false. When onlyAssigned is set, groups with a
            // non-ASSIGNED cloning type are skipped, but a group whose GroupTypeForCloning is null
            // is still checked. If every group is skipped, the result stays true.
            bool result = true;
            if (workspaceGroups != null && workspaceGroups.Count > 0)
            {
                foreach (WorkspaceUserGroup group in workspaceGroups)
                {
                    if (onlyAssigned && (group.GroupTypeForCloning != null && group.GroupTypeForCloning.Value != WorkspaceUserGroupType.ASSIGNED))
                    {
                        continue;
                    }
                    else
                    {
                        result = group.IsSelectedForClone;
                        if (!result) return result;
                    }
                }
            }
            else
                return false;

            return result;
        }

        /// <summary>
        /// Checks if the save selection set of all workspace users is to be carried for cloning.
        /// </summary>
        /// <param name="onlyAssigned">if set to <c>true</c> check only those users which are assigned.</param>
        /// <returns></returns>
        private bool IsSelectedAllUsersForCloning(bool onlyAssigned)
        {
            // A null or empty user list returns false. When onlyAssigned is set, users whose
            // RoleTypeForCloning is set but is not ASSIGNED are skipped, and users with a null
            // role type are checked. If every user is skipped, the result stays true.
            bool result = true;
            if (workspaceUsers != null && workspaceUsers.Count > 0)
            {
                foreach (AbstractWorkspaceUser user in workspaceUsers)
                {
                    if (onlyAssigned && (user.RoleTypeForCloning != null && user.RoleTypeForCloning.Value != WorkspaceUserRoleType.ASSIGNED))
                    {
                        continue;
                    }
                    else
                    {
                        result = user.IsSelectedForClone;
                        if (!result) return result;
                    }
                }
            }
            else
                return false;

            return result;
        }

        /// <summary>
        /// Checks if the save selection set of all workspace business processes is to be carried for cloning.
        /// </summary>
        /// <returns></returns>
        private bool IsSelectedAllBusinessProcessForCloning()
        {
            // The result is true only when every business process is selected. A null or empty
            // list returns false.
            bool result = true;
            if (businessProcesses != null && businessProcesses.Count > 0)
            {
                foreach (Platform.ObjectImpl.BusinessProcesses.BusinessProcess bp in businessProcesses)
                {
                    result = bp.IsSelectedForClone;
                    if (!result) return result;
                }
            }
            else
                return false;

            return result;
        }
        #endregion

        #region setting change methods

        /// <summary>
        /// Sets for carrying cloning of all contents of the specified content type
        /// </summary>
        /// <param name="selected">Change to indicated state.</param>
        /// <param name="cloneOptionType">Clone option type.</param>
        private void SelectContentForCloning(bool selected, WorkspaceCloningOptionType cloneOptionType)
        {
            // Only top folders are set here. The second argument is true for Content and false for
            // Security, the same as in ApplyChangesForContent.
            if (topFolders != null && topFolders.Count > 0)
            {
                foreach (AbstractFolder topFolder in topFolders)
                {
                    if (cloneOptionType == WorkspaceCloningOptionType.Content)
                        topFolder.SetForCloningAll(selected, true);
                    else if (cloneOptionType == WorkspaceCloningOptionType.Security)
                        topFolder.SetForCloningAll(selected, false);
                }
            }
        }

        /// <summary>
        /// Sets to indicated state to carry cloning operation for all workspace groups.
        /// </summary>
        /// <param name="onlyAssigned">if set to <c>true</c> set only for those groups which are assigned to the workspace.</param>
        private void SelectGroupsForCloning(bool selected, bool onlyAssigned)
        {
            // The same onlyAssigned filter applies as in IsSelectedAllGroupsForCloning.
            // ALLINTERNALMEMBERS groups are never changed, and each changed group is marked dirty
            // so the new selection is saved.
            if (workspaceGroups != null && workspaceGroups.Count > 0)
            {
                foreach (WorkspaceUserGroup group in workspaceGroups)
                {
                    if (onlyAssigned && (group.GroupTypeForCloning != null && group.GroupTypeForCloning.Value != WorkspaceUserGroupType.ASSIGNED))
                    {
                        continue;
                    }
                    else
                    {
                        if (group.GroupDetails.GroupType != WorkspaceUserGroupType.ALLINTERNALMEMBERS)
                        {
                            group.IsSelectedForClone = selected;
                            group.MarkDirty();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets to indicated state to carry cloning operation for all workspace users.
        /// </summary>
        /// <param name="onlyAssigned">if set to <c>true</c> checks only for those users who are assigned.</param>
        private void SelectUsersForCloning(bool selected, bool onlyAssigned)
        {
            // The same onlyAssigned filter applies as in IsSelectedAllUsersForCloning. Every user
            // that passes it gets the new selection and is marked dirty.
            if (workspaceUsers != null && workspaceUsers.Count > 0)
            {
                foreach (AbstractWorkspaceUser user in workspaceUsers)
                {
                    if (onlyAssigned && (user.RoleTypeForCloning != null && user.RoleTypeForCloning.Value != WorkspaceUserRoleType.ASSIGNED))
                    {
                        continue;
                    }
                    else
                    {
                        user.IsSelectedForClone = selected;
                        ((AbstractBusinessObject)user).MarkDirty();
                    }
                }
            }
        }

        /// <summary>
        /// Sets to indicated state to carry cloning operation for all workspace business process.
        /// </summary>
        private void SelectBusinessProcessForCloning(bool selected)
        {
            // Every business process gets the new selection and is marked dirty, with no
            // filtering. The flag and MarkDirty are reached through the AbstractBusinessObject
            // view.
            if (businessProcesses != null && businessProcesses.Count > 0)
            {
                foreach (Platform.ObjectImpl.BusinessProcesses.BusinessProcess bp in businessProcesses)
                {
                    AbstractBusinessObject obj = (AbstractBusinessObject)bp;
                    obj.IsSelectedForClone = selected;
                    obj.MarkDirty();
                }
            }
        }

        #endregion

        #region getting clone count methods

        /// <summary>
        /// Gets the clone count as of now for app log
        /// </summary>
        public override long GetNumberOfBPsSelectedForClone()
        {
            // The result is -1 when the list is null or empty, and also when every process is
            // selected. For example, five processes with three selected return 3, and with all
            // five selected they return -1.
            long totalBP = 0;
            if (businessProcesses != null && businessProcesses.Count > 0)
            {
                foreach (Platform.ObjectImpl.BusinessProcesses.BusinessProcess bp in businessProcesses)
                {
                    if (bp.IsSelectedForClone)
                        totalBP++;
                }
            }
            else
            {
                totalBP = -1;
            }

            // Because of the null guard, a null list keeps the -1 set above instead of being
            // compared.
            if (businessProcesses != null && totalBP == businessProcesses.Count)
            {
                totalBP = -1;
            }
            return totalBP;
        }

        /// <summary>
        /// Gets the clone count as of now for app log
        /// </summary>
        public override long GetNumberOfFoldersSelectedForClone()
        {
            // Each selected top folder counts itself plus GetNumberofFolderClone. An unselected
            // top folder contributes nothing. For example, two top folders with only the first
            // selected and reporting 3 gives 4.
            long totalFolders = 0;
            if (topFolders != null && topFolders.Count > 0)
            {
                foreach (AbstractFolder folder in topFolders)
                {
                    if (folder.IsSelectedForClone)
                    {
                        totalFolders += 1;
                        totalFolders += folder.GetNumberofFolderClone();
                    }
                }
            }
            else
            {
                totalFolders = -1;
            }
            // The total is compared with NoOfFolders, and matching it gives -1. In the example
            // above, if NoOfFolders is 4, the result is -1.
            if (topFolders != null && totalFolders == NoOfFolders)
            {
                totalFolders = -1;
            }
            return totalFolders;
        }

        /// <summary>
        /// Gets the clone count as of now for app log
        /// </summary>
        public override long GetNumberOfDocumentsSelectedForClone()
        {
            // Documents are counted only under selected top folders. The result is -1 when there
            // are no top folders or when the total equals NoOfDocuments.
            long totalDocuments = 0;
            if (topFolders != null && topFolders.Count > 0)
            {
                foreach (AbstractFolder folder in topFolders)
                {
                    if (folder.IsSelectedForClone)
                    {
                        totalDocuments += folder.GetNumberofDocumentClone();
                    }
                }
            }
            else
            {
                totalDocuments = -1;
            }

            if (topFolders != null && totalDocuments == NoOfDocuments)
            {
                totalDocuments = -1;
            }
            return totalDocuments;
        }

        /// <summary>
        /// Gets the number of users selected for clone as of now for app log
        /// </summary>
        public override long GetNumberofUsersSelectedForClone()
        {
            long totalUsers = 0;
            if (workspaceUsers != null && workspaceUsers.Count > 0)
            {
                foreach (AbstractWorkspaceUser usr in workspaceUsers)
                {
                    // The logged-in user is left out of the count. For this reason the "everyone
                    // selected" comparison below uses Count - 1.
                    if (usr.IsSelectedForClone && usr.IsLogInUser() == false)
                    {
                        totalUsers++;
                    }
                }
            }
            else
            {
                totalUsers = -1;
            }

            // For example, four users including the logged-in user, with all selected, count 3,
            // which equals 4 - 1 and gives -1.
            if (workspaceUsers != null && totalUsers == workspaceUsers.Count - 1)
            {
                totalUsers = -1;
            }
            return totalUsers;
        }

        public override long GetNumberOfGroupsSelectedForClone()
        {
            long totalGroups = 0;
            // Groups come from GetWorkspaceGroups(false), not from the workspaceGroups field. If
            // the result is not a WorkspaceUserGroup array, the as-cast yields null and the count
            // is -1.
            WorkspaceUserGroup[] groups = GetWorkspaceGroups(false) as WorkspaceUserGroup[];
            if (groups != null && groups.Length != 0)
            {
                foreach (WorkspaceUserGroup group in groups)
                {
                    if (group.IsSelectedForClone)
                    {
                        totalGroups++;
                    }
                }
            }
            else
            {
                totalGroups = -1;
            }
            if (groups != null && totalGroups == groups.Length)
            {
                totalGroups = -1;
            }
            return totalGroups;
        }
        #endregion

        #endregion
        #endregion

        #region Clone
        public void CopyNamingConvention(AbstractWorkspace sourceWorkspace)
        {
            // Each source rule becomes a new NamingConvention owned by this workspace, with
            // NameRule and NameRuleId copied. Existing rules are kept, and the list is created
            // only when the first rule is added.
            List<NamingConvention> sourceNamingRules = sourceWorkspace.GetNamingRules();
            if (sourceNamingRules != null && sourceNamingRules.Count > 0)
            {
                foreach (NamingConvention sourceRule in sourceNamingRules)
                {
                    if (namingRules == null)
                    {
                        namingRules = new List<NamingConvention>();
                    }
                    NamingConvention namingRule = new NamingConvention(this);

                    namingRule.NameRule = sourceRule.NameRule;
                    namingRule.NameRuleId = sourceRule.NameRuleId;

                    // Each rule is brought online, then registered under this workspace's
                    // WorkspaceId, so this.Id must already be set. It is then flagged Cloned
                    // before being appended.
                    namingRule.online();
                    namingRule.register(this.Id.WorkspaceId);
                    namingRule.setStatus(ChangeStatus.Cloned);
                    namingRules.Add(namingRule);
                }
            }
        }

        /// <summary>
        /// Only top folders the source marks as selected are copied, and each folder's own
        /// CopyContents builds the copy inside this workspace. The three flags are passed through
        /// unchanged, copies are appended to any existing topFolders, and null results are skipped.
        /// </summary>
        public void CopyContents(AbstractWorkspace sourceWorkspace, bool includeDocuments, bool folderPermissions, bool docPermissions)
        {
            // If the source returns something other than an AbstractFolder array, the as-cast
            // gives null and nothing is copied.
            AbstractFolder[] sourceTopFolders = sourceWorkspace.getTopLevelFolders() as AbstractFolder[];
            if (sourceTopFolders != null && sourceTopFolders.Length > 0)
            {
                if (topFolders == null)
                {
                    topFolders = new List<AbstractFolder>();
                }

                foreach (AbstractFolder folder in sourceTopFolders)
                {
                    if (folder != null && folder.IsSelectedForClone)
                    {
                        AbstractFolder target = folder.CopyContents(this, includeDocuments, folderPermissions, docPermissions);
                        if (target != null)
                        {
                            topFolders.Add(target);
                        }
                    }
                }

                // The loaded flag is set only when the source had top folders, even if none of
                // them were selected.
                loaded = true;
            }
        }
        #endregion
        #endregion
    }
}
