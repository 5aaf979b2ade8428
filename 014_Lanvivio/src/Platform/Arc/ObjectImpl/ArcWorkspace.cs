/*
 * Handles workspace-level operations for this workspace type: creating folders and placeholders
 * after rights checks, cleaning folder and document names, copying fields from a clone, loading
 * document notes, and managing which groups, users, folders, documents and business processes are
 * selected for cloning. CreateContent checks rights and then either builds the folder itself
 * through CreateFolder or hands placeholder creation to the target folder. CreateFolder creates
 * the folder, places it in the tree, wires it to a parent folder or the workspace, marks both
 * dirty and re-sorts the top level. The cloning methods read and change the shared topFolders,
 * workspaceGroups, workspaceUsers and businessProcesses collections. Save and Cancel always call
 * the base method first and mark wsCloningOptions dirty last.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Workspace;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Services;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Platform.Arc.ObjectImpl.WorkspaceClone;
using Lanvivio.Platform.ObjectImpl.BusinessProcesses;
using Lanvivio.Platform.ObjectImpl.WorkspaceClone;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    public partial class ArcWorkspace : AbstractWorkspace
    {
        #region Create Content
        /// <summary>
        /// This method will create Content.
        /// It had many of the Setter methods which was used for setting properties.
        /// </summary>
        /// <param name="contentName"></param>
        /// <param name="contentType"></param>
        /// <param name="destinationObject"></param>
        /// <param name="contentLocation"></param>
        /// <param name="isIndexed"></param>
        /// <returns>True if content was created successfully else returns false</returns>
        public override WSBResponse CreateContent(string contentName, CreateContentType contentType, IBusinessObject destinationObject,
            ContentLocation contentLocation, bool isIndexed,bool applyCustomFieldValues)
        {
            // Status starts as pass and becomes fail only when an exception other than
            // CreateContentException is caught. A contentType other than Folder or Placeholder, or
            // a placeholder destination that is neither an MnAFolder nor an MnADocument, returns
            // pass without creating anything.
            WSBResponse status = new WSBResponse();
            status.MainResponse = Response.pass;
            try
            {
                // The null check runs before the switch because both branches use
                // destinationObject. The ArgumentNullException is caught by the general handler
                // below, so the caller gets a fail response rather than the exception.
                if (destinationObject == null)
                {
                    throw new ArgumentNullException("destinationObject", "Argument cannot be null");
                }

                switch (contentType)
                {
                    case CreateContentType.Folder:

                        // Creating a folder needs the content_create right. Without it a
                        // CreateContentException is thrown, which the first catch logs and
                        // rethrows, so a missing right reaches the caller as an exception and not
                        // as fail.
                        if (!WorkspaceUserRights.Contains(Common.WorkspaceUserRights.content_create))
                        {
                            throw new CreateContentException(ILResources.GetString("LP_CreateFolNotAllowed_Exception"));
                        }
                        
                        status.MainResponse = CreateFolder(contentName, destinationObject, contentLocation, isIndexed, applyCustomFieldValues);
                        break;
                    case CreateContentType.Placeholder:

                        // A placeholder needs at least one of the two upload rights. Creation is
                        // refused only when both are missing.
                        if (!WorkspaceUserRights.Contains(Common.WorkspaceUserRights.upload_by_ui) && !WorkspaceUserRights.Contains(Common.WorkspaceUserRights.upload_by_sapi))
                        {
                            throw new CreateContentException(ILResources.GetString("LP_CreatePhNotAllowed_Exception"));
                        }

                        // For a folder target, that folder creates the placeholder. For a document
                        // target, the document's parent folder creates it, and the document is
                        // still passed as the destination.
                        if (destinationObject is MnAFolder)
                        {
                            status.MainResponse = (destinationObject as MnAFolder).CreatePlaceholder(destinationObject, contentLocation, applyCustomFieldValues);
                            break;
                        }
                        else if (destinationObject is MnADocument)
                        {
                            MnAFolder parentFolder = (destinationObject as MnADocument).Parent as MnAFolder;
                            status.MainResponse = parentFolder.CreatePlaceholder(destinationObject, contentLocation, applyCustomFieldValues);
                            break;
                        }

                        break;
                }
            }
            catch (CreateContentException ex)
            {
                // CreateContentException is logged and rethrown, so permission refusals reach the
                // caller as exceptions. Every other exception is logged and reported as
                // Response.fail.
                ILCException.HandleException(ex);
                throw ex;
            }
            catch (Exception ex)
            {
                status.MainResponse = Response.fail;
                ILCException.HandleException(ex);
            }
            return status;
        }


        /// <summary>
        /// This method will create Fodler.
        /// It had many of the Setter methods which was used for setting properties like CreationDate, LastUpdatedDate,bool properties, etc.
        /// Inserts folder in different locations(parent,next,previous) based on given contentLocation.
        /// Sorts folders at top level
        /// </summary>
        /// <param name="folderName"></param>
        /// <param name="destinationObject"></param>
        /// <param name="contentLocation"></param>
        /// <param name="isIndexed"></param>
        /// <returns></returns>
        internal Response CreateFolder(string contentName, IBusinessObject destinationObject,
            ContentLocation contentLocation, bool isIndexed, bool applyCustomFieldValues)
        {
            // Returns pass unless a step throws. Any exception, including the CreateAllowed
            // refusal below, is logged and turned into fail, so this method never lets an
            // exception reach its caller.
            Response status = Response.pass;
            try
            {
                //PU90_IL-261045 : Projected can not create folder on sub folder in arc project 
                //Creates the folder
                MnAFolderHelper objMnAFolderHelper = new MnAFolderHelper();

                // GetParentFolder works out which container the new folder will land in for the
                // given location. Its result is used only for the CreateAllowed check and for
                // deciding whether the top-level order numbers are rewritten near the end.
                AbstractBusinessObject parentFolder = GetParentFolder(destinationObject, contentLocation);
                
                if (parentFolder != null)
                {
                    // Only an AbstractFolder parent is tested for CreateAllowed; any other parent
                    // kind passes this check.
                    if (parentFolder is AbstractFolder && !(parentFolder as AbstractFolder).CreateAllowed)
                    {
                        throw new CreateContentException(ILResources.GetString("LP_CreateFolNotAllowed_Exception"));
                    }
                }
                else
                {
                    // A null parent means the folder goes to the workspace root. The workspace
                    // stands in as the parent, so the top-level renumbering test at the end
                    // succeeds.
                    parentFolder = this;
                }

                // The folder is built first, placed in the tree by the switch, and then wired.
                // Which wiring call runs depends on objParentFolder, which only the switch sets.
                MnAFolder newfolder = objMnAFolderHelper.CreateFolder(contentName, this);
                // objParentFolder stays null when the folder ends up at workspace level, or when
                // the target's Parent is not an MnAFolder, because the as cast then yields null. A
                // null value sends the wiring and the dirty mark to the workspace instead of a
                // folder.
                MnAFolder objParentFolder = null;
                //Inserts the folder
                switch (contentLocation)
                {
                    // Inside: a folder target takes the new folder as a child. A workspace target
                    // adds it at top level through the base AbstractWorkspace InsertInto.
                    case ContentLocation.Inside:
                        if (destinationObject is MnAFolder)
                        {
                            (destinationObject as MnAFolder).InsertInto(newfolder);
                            objParentFolder = destinationObject as MnAFolder;
                        }
                        else if (destinationObject is ArcWorkspace)
                        {
                            base.InsertInto(newfolder);
                        }
                        break;
                    // Next and Previous place the folder as a sibling of the target, so the
                    // effective parent is the target's Parent. This holds for both folder and
                    // document targets.
                    case ContentLocation.Next:
                        if (destinationObject is MnAFolder)
                        {
                            (destinationObject as MnAFolder).InsertAfter(newfolder);
                            objParentFolder = (destinationObject as MnAFolder).Parent as MnAFolder;
                        }
                        else if (destinationObject is MnADocument)
                        {
                            (destinationObject as MnADocument).InsertAfter(newfolder);
                            objParentFolder = (destinationObject as MnADocument).Parent as MnAFolder;
                        }
                        break;
                    case ContentLocation.Previous:
                        if (destinationObject is MnAFolder)
                        {
                            (destinationObject as MnAFolder).InsertBefore(newfolder);
                            objParentFolder = (destinationObject as MnAFolder).Parent as MnAFolder;
                        }
                        else if (destinationObject is MnADocument)
                        {
                            (destinationObject as MnADocument).InsertBefore(newfolder);
                            objParentFolder = (destinationObject as MnADocument).Parent as MnAFolder;
                        }
                        break;
                }

                //Wires new folder with its parent
                if (objParentFolder != null)
                {
                    // isIndexed is passed to whichever wiring call runs, whether the folder is
                    // wired to a parent folder or to the workspace.
                    objMnAFolderHelper.WireNewFolderWithParent(objParentFolder, newfolder, isIndexed);
                }
                else
                {
                    objMnAFolderHelper.WireNewFolderWithWorkspace(newfolder, this, isIndexed);
                }

                //Check for duplicate Folder
                checkNameForDupAndAdjustIfNeeded(newfolder);
                // The new folder and its container are both marked dirty. The container is the
                // parent folder, or the workspace when there is no parent folder.
                newfolder.MarkDirty();

                if (objParentFolder != null)
                    objParentFolder.MarkDirty();
                else
                    MarkDirty();

                // If the caller asks for it, custom field values are applied straight to the new
                // folder. Otherwise defaults are set on the active published content fields, but
                // only when the workspace has field definitions and custom fields are enabled and
                // published. Values are then applied only if at least one such field exists.
                if (applyCustomFieldValues)
                {
                    ApplyContentCustomFieldValues(new IBusinessObject[] { newfolder});
                }
                else if (!applyCustomFieldValues && FieldDefinitions != null
                    && FieldDefinitions.Count > 0 && IsCustomFieldEnabled && IsCustomFieldStatusServerPublished)
                {
                    ICustomField[] CFD = GetActivePublishedCustomFields(CustomFieldType.Content);
                    SetDefaultValuesToCustomFields(CFD);

                    if (CFD != null && CFD.Length != 0)
                    {
                        ApplyContentCustomFieldValues(new IBusinessObject[] { newfolder });
                    }
                }

                // When the folder lands at workspace level, the top-level folders are renumbered 1
                // to n as strings in their current list order; for example, three folders get "1",
                // "2" and "3". Reindex and sortTopLevelFolders below then run for every folder
                // creation, wherever the folder was placed.
                if (parentFolder is ArcWorkspace && TopLevelFolders != null && TopLevelFolders.Count > 0)
                {
                    //IL-254239 : Sorting of Top Level folders is not correct
                    //Locally setting the order to maintain same as UI.
                    for (int cnt = 0; cnt < TopLevelFolders.Count; cnt++)
                    {
                        TopLevelFolders[cnt].ILorderNumber = (cnt + 1).ToString();
                    }
                }

                //IL-252263 
                Reindex();
                //IL-252318 | Folder with funny characters is always visible on the top most 
                //sorts all top level folders according to IT ArcSorter
                sortTopLevelFolders();
            }
            catch (Exception ex)
            {
                status = Response.fail;
                ILCException.HandleException(ex);
            }

            return status;
        }
        #endregion

        public override WSBResponse CanCreatePlaceholder(IBusinessObject destinationObject)
        {
            // The checks run in a fixed order, and the first one that fails decides the result.
            // The freeze, wrong-target and removed checks set an ErrorCode. The rights and
            // CreateAllowed failures return fail with no code.
            WSBResponse status = new WSBResponse();
            status.MainResponse = Response.pass;

            try
            {
                // A pass from isFreezeIndex blocks placeholder creation, so this inverted test is
                // intended.
                if (isFreezeIndex() == Response.pass)
                {
                    status.MainResponse = Response.fail;
                    status.ErrorCode = "IL_2_4_120";
                    return status;
                }

                if (!WorkspaceUserRights.Contains(Common.WorkspaceUserRights.upload_by_ui) && !WorkspaceUserRights.Contains(Common.WorkspaceUserRights.upload_by_sapi))
                {
                    status.MainResponse = Response.fail;
                    return status;
                }

                // A folder target whose CreateAllowed is false fails here before its type or
                // status is examined further.
                if (destinationObject is MnAFolder)
                {
                    MnAFolder folderObj = destinationObject as MnAFolder;
                    if (!((MnAFolder)folderObj).CreateAllowed)
                    {
                        status.MainResponse = Response.fail;
                        return status;
                    }
                }

                // Only folder destinations get past this check. Workspace and document targets
                // fail with their own error code.
                if (destinationObject is ArcWorkspace || destinationObject is MnADocument)
                {
                    status.MainResponse = Response.fail;
                    status.ErrorCode = "IL_2_4_122";
                    return status;
                }

                // A null destination passes the type checks above and throws on this call. The
                // catch turns that into fail with no error code.
                if (destinationObject.hasStatus(ChangeStatus.removed))
                {
                    status.MainResponse = Response.fail;
                    status.ErrorCode = "IL_2_8_112";
                    return status;
                }
            }
            catch (Exception ex)
            {
                status.MainResponse = Response.fail;
                ILCException.HandleException(ex);
            }

            return status;
        }

        public override WSBResponse CanCreatePublication(IBusinessObject destinationObject)
        {
            // Publications are never allowed here: the result is always fail with no error code.
            WSBResponse status = new WSBResponse();
            status.MainResponse = Response.fail;
            return status;
        }

        //IL-253787_OS07,_05.03.11_(CU_ID_--_27441) : Any site folder should not be allowed to create in Lanvivio 
        //'&' is a valid character for Site Folder -> check ArcFolderValidation class
        //IL-253786_OS07,_05.03.11_(CU_ID_--_70597) : System allows security pipe(|) for files and folder to create
        //replacing invalid characters correctly on the duplcate and rename dialogue.
        //TakeActionUI will call this method instead of default methods.
        public override string replaceFolderInvalidCharacters(string folderName)
        {
            // Null or empty input is returned unchanged, so it never becomes "[NO NAME]".
            if (string.IsNullOrEmpty(folderName))
                return folderName;

            char[] notAllowedCharsMRS = ArcFolderValidation.NotAllowedChars;
            // Splitting on the disallowed characters and joining the pieces with "" removes every
            // occurrence, including consecutive ones. For example, "a", two disallowed characters,
            // then "b" splits into "a", "" and "b" and joins to "ab". The split is always computed
            // but used only when IndexOfAny finds a match.
            string[] splitedFolderName = folderName.Split(notAllowedCharsMRS);

            if (folderName.IndexOfAny(notAllowedCharsMRS) >= 0)
            {
                folderName = string.Join("", splitedFolderName);
            }

            // After the plain characters are removed, any encoded forms of the same disallowed
            // characters are replaced with "".
            if (CommonUtilities.HasAnyEncodedCharacters(folderName))
            {
                folderName = CommonUtilities.ReplaceUnsupportedEncodedChars(folderName,
                    ArcFolderValidation.NotAllowedChars, "");
            }

            //tabs are not allowed
            if (folderName.IndexOf('\t') >= 0)
            {
                folderName = folderName.Replace('\t'.ToString(), "");
            }

            // If stripping removed everything, "[NO NAME]" is used, so non-empty input never
            // yields an empty result.
            if (string.IsNullOrEmpty(folderName) || folderName.Length == 0)
            {
                folderName = "[NO NAME]";
            }

            // An overlong name keeps only its first GetMaxFolderNameLength() characters; for
            // example, with a limit of 5, "abcdefg" becomes "abcde". This runs after the "[NO
            // NAME]" substitution.
            if (folderName.Length > GetMaxFolderNameLength())
            {
                folderName = folderName.Remove(Convert.ToInt32(GetMaxFolderNameLength()));
            }

            return folderName;
        }

        //IL-253783_OS07,_05.03.11_(CU_ID_--_78970) : Electronic signature  &ccb is not visible to receiver when uploaded through FTP
        //previously replacing invalid characters was wrong if the invalid characters appear consecutively.
        //Splitting the characters broke down into the non-invalid characters and then joined the pieces together
        public override string replaceDocumentInvalidCharacters(string documentName)
        {
            // Follows the same steps as the folder version with three differences: tabs are
            // removed before the encoded-character pass, leading characters are trimmed, and the
            // length cap comes from ArcDocumentValidation.Length.
            if (string.IsNullOrEmpty(documentName))
                return documentName;

            char[] notAllowedCharsMRS = ArcDocumentValidation.NotAllowedChars;
            // The same split-and-join removal is used, so runs of consecutive disallowed
            // characters are removed as completely as single ones.
            string[] splitedDocumentName = documentName.Split(notAllowedCharsMRS);

            if (documentName.IndexOfAny(notAllowedCharsMRS) >= 0)
            {
                documentName = string.Join("", splitedDocumentName);
            }

            //tabs are not allowed            
            if (documentName.IndexOf('\t') >= 0)
            {
                documentName = documentName.Replace('\t'.ToString(), "");
            }

            if (CommonUtilities.HasAnyEncodedCharacters(documentName))
            {
                documentName = CommonUtilities.ReplaceUnsupportedEncodedChars(documentName,
                    ArcDocumentValidation.NotAllowedChars, "");
            }

            // NotAllowedStartingStr is treated as a set of characters, not as a prefix. TrimStart
            // strips any run of those characters from the front; for example, with a set holding x
            // and y, "xyxab" becomes "ab".
            if (!String.IsNullOrEmpty(documentName))
            {
                var trimStart = ArcDocumentValidation.NotAllowedStartingStr.ToCharArray();
                if (trimStart != null && trimStart.Length > 0)
                    documentName = documentName.TrimStart(trimStart);
            }

            // Trimming can empty the name, so the "[NO NAME]" fallback has to come after it.
            if (string.IsNullOrEmpty(documentName) || documentName.Length == 0)
            {
                documentName = "[NO NAME]";
            }

            // Names longer than ArcDocumentValidation.Length are cut to that many characters from
            // the start.
            if (documentName.Length > ArcDocumentValidation.Length)
            {
                documentName = documentName.Remove(Convert.ToInt32(ArcDocumentValidation.Length));
            }

            return documentName;
        }

        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            // Copies workspace-level fields from another ArcWorkspace; a clone of any other type
            // is silently ignored. The display name and last-updated date go through setters, and
            // the rest are assigned directly, including Id and the loaded and freezeIndex flags.
            // Folder, user and group collections are not touched.
            ArcWorkspace objArcWorkspaceClone = objClone as ArcWorkspace;
            if (objArcWorkspaceClone != null)
            {
                ArcEnabled = objArcWorkspaceClone.ArcEnabled;
                setDisplayName(objArcWorkspaceClone.DisplayName);
                Host = objArcWorkspaceClone.Host;
                Id = objArcWorkspaceClone.Id;
                ILArcEnabled = objArcWorkspaceClone.ILArcEnabled;
                ILhost = objArcWorkspaceClone.ILhost;
                IsCusipEnabled = objArcWorkspaceClone.IsCusipEnabled;
                IndustryTemplateId = objArcWorkspaceClone.IndustryTemplateId;
                CusipId = objArcWorkspaceClone.CusipId;
                ILLastUpdatedDate = objArcWorkspaceClone.ILLastUpdatedDate;
                ILname = objArcWorkspaceClone.ILname;
                ILuri = objArcWorkspaceClone.ILuri;
                setLastUpdatedDate(objArcWorkspaceClone.LastUpdatedDate);
                IsCustomFieldEnabled = objArcWorkspaceClone.IsCustomFieldEnabled;
                IsSecuredWorkspace = objArcWorkspaceClone.IsSecuredWorkspace;
                IsHTMLViewEnabledWorkspace = objArcWorkspaceClone.IsHTMLViewEnabledWorkspace;
                IsHTMLViewEnabledSecuredWorkspace = objArcWorkspaceClone.IsHTMLViewEnabledSecuredWorkspace;
                AggregateStatus = objArcWorkspaceClone.AggregateStatus;
                loaded = objArcWorkspaceClone.loaded;
                freezeIndex = objArcWorkspaceClone.freezeIndex;
            }
        }

        /// <summary>
        /// Skips the communicator call for a null or empty list. Otherwise the whole list is passed
        /// in one call.
        /// </summary>
        public override void PopulateNoteForDocuments(List<AbstractDocument> documents)
        {
            //IL-255702 
            //PopulateNote Document selected into content
            //_01.05.11_(CU_ID_--_800113) : Number of Notes per document does not populate for Arc Workspaces. 

            if (documents != null && documents.Count > 0)
                base.getCommunicator().PopulateDocumentNotes(documents);
        }

        /// <summary>
        /// PU70_IL-258980_OS11_10.05.12_(CU_ID_-_60037): User is getting the Error page while opening the Forum tab
        /// This is an optimize solution to avoid performance decline from fetching all Notes
        /// </summary>
        public void PopulateDocumentNotes()
        {
            //load top level folders
            getTopLevelFolders();

            // Reads topFolders straight after the getTopLevelFolders call above. If it is still
            // null or empty, no notes are requested.
            if (topFolders != null && topFolders.Count > 0)
            {
                //IL-261687 - [Windows 10 - OS Languages] Status Bar Is Not Displaying As Expected.
                //to avoid doing unwanted calls, we will directly get documents
                //fetch documents recursively
                var contents = new List<AbstractContent>();
                // Content from every top folder is gathered into one flat list, and only the
                // AbstractDocument entries are kept. This way a single communicator call covers
                // the whole workspace.
                var documents = new List<AbstractDocument>();

                foreach (AbstractFolder folder in topFolders)
                {
                    //IL-265597 custom field information missing
                    GetWorkspaceHelper().GetDocumentsInFolder(folder, ref contents, false);
                }

                foreach (var document in contents)
                {
                    if (document is AbstractDocument)
                    {
                        documents.Add(document as AbstractDocument);
                    }
                }

                // Unlike PopulateNoteForDocuments, this call is made even when no documents were
                // found.
                getCommunicator().PopulateDocumentNotes(documents);
            }
        }

        public override AbstractWorkspace CloneExchange(WorkspaceCloningOptions cloningOptions, WorkspaceDetails wsDetails)
        {
            // The base method produces the clone. The validator then fills the exchange data into
            // the clone, using this workspace as the source. The direct cast throws
            // InvalidCastException if the base method returns another workspace type.
            ArcWorkspace clonedWorkspace = (ArcWorkspace)base.CloneExchange(cloningOptions, wsDetails);
            LSCloneExchangeValidator validator = new LSCloneExchangeValidator();
            validator.PopulateCloneExchange(clonedWorkspace, this, cloningOptions);
            return clonedWorkspace;
        }

        public override WSBResponse SaveCloningSelection(WorkspaceCloningOptionType cloneOptionType)
        {
            // The base method runs first and its response is returned unchanged. The folder and
            // document cases both go through ApplyChangesForContent and differ only in the flag
            // each folder receives. wsCloningOptions is marked dirty for every option type,
            // including types with no case here.
            var response = base.SaveCloningSelection(cloneOptionType);

            switch (cloneOptionType)
            {
                case WorkspaceCloningOptionType.GroupCloning:
                    ApplyChangesForGroups(true);
                    break;
                case WorkspaceCloningOptionType.UserCloning:
                    ApplyChangesForUsers(true);
                    break;
                case WorkspaceCloningOptionType.FolderCloning:
                    ApplyChangesForContent(true, cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.DocumentCloning:
                    ApplyChangesForContent(true, cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.BusinessProcessCloning:
                    ApplyChangesForBusinessProcess(true);
                    break;                            
            }
            wsCloningOptions.MarkDirty();
            return response;
        }

        public override WSBResponse CancelCloningSelection(WorkspaceCloningOptionType cloneOptionType)
        {
            // Mirrors SaveCloningSelection but passes false to the same helpers, and also marks
            // wsCloningOptions dirty whatever the option type.
            var response = base.CancelCloningSelection(cloneOptionType);

            switch (cloneOptionType)
            {
                case WorkspaceCloningOptionType.GroupCloning:
                    ApplyChangesForGroups(false);
                    break;
                case WorkspaceCloningOptionType.UserCloning:
                    ApplyChangesForUsers(false);
                    break;
                case WorkspaceCloningOptionType.FolderCloning:
                    ApplyChangesForContent(false, cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.DocumentCloning:
                    ApplyChangesForContent(false, cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.BusinessProcessCloning:
                    ApplyChangesForBusinessProcess(false);
                    break;
            }
            wsCloningOptions.MarkDirty();
            return response;
        }

        private void ApplyChangesForContent(bool applyChange, WorkspaceCloningOptionType cloneOptionType)
        {
            // Visits only the top-level folders. Each one gets the flag plus true for folder
            // cloning or false for document cloning. Any handling of subfolders is left to the
            // folder's own method. Other option types change nothing.
            if (topFolders != null && topFolders.Count > 0)
            {
                foreach (AbstractFolder folder in topFolders)
                {
                    if (cloneOptionType == WorkspaceCloningOptionType.FolderCloning)
                    {
                        folder.ApplyChangesForCloning(applyChange, true);
                    }
                    else if (cloneOptionType == WorkspaceCloningOptionType.DocumentCloning)
                    {
                        folder.ApplyChangesForCloning(applyChange, false);
                    }
                }
            }
        }

        private void ApplyChangesForGroups(bool applyChange)
        {
            // Null or empty group lists are a no-op; otherwise every group gets the same flag.
            if (workspaceGroups != null && workspaceGroups.Count > 0)
            {
                foreach (WorkspaceUserGroup group in workspaceGroups)
                {
                    group.ApplyChangesForCloning(applyChange);
                }
            }
        }

        private void ApplyChangesForUsers(bool applyChange)
        {
            // Null or empty user lists are a no-op; otherwise every user gets the same flag, the
            // logged-in user included.
            if (workspaceUsers != null && workspaceUsers.Count > 0)
            {
                foreach (AbstractWorkspaceUser user in workspaceUsers)
                {
                    user.ApplyChangesForCloning(applyChange);
                }
            }
        }


        private void ApplyChangesForBusinessProcess(bool applyChange)
        {
            // Null or empty process lists are a no-op; otherwise every process gets the same flag.
            if (businessProcesses != null && businessProcesses.Count > 0)
            {
                foreach (BusinessProcess businessProcess in businessProcesses)
                    businessProcess.ApplyChangesForCloning(applyChange);
            }
        }


        //method isSelectedAllForCloning
        public override bool IsSelectedAllForCloning(WorkspaceCloningOptionType cloneOptionType, bool onlyAssigned)
        {
            // The base method is always called, but its result is kept only for option types with
            // no case here. The five listed types replace it.
            var baseReturn = base.IsSelectedAllForCloning(cloneOptionType, onlyAssigned);

            bool selectedAllContent = baseReturn;
            switch (cloneOptionType)
            {
                case WorkspaceCloningOptionType.GroupCloning:
                    selectedAllContent = IsSelectedAllGroupsForCloning(onlyAssigned);
                    break;
                case WorkspaceCloningOptionType.UserCloning:
                    selectedAllContent = IsSelectedAllUsersForCloning(onlyAssigned);
                    break;
                case WorkspaceCloningOptionType.FolderCloning:
                    selectedAllContent = IsSelectedAllContentForCloning(cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.DocumentCloning:
                    selectedAllContent = IsSelectedAllContentForCloning(cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.BusinessProcessCloning:
                    selectedAllContent = IsSelectedAllBusinessProcessForCloning();
                    break;
            }

            return selectedAllContent;
        }



        public override WSBResponse SetForCloneAll(bool selected, WorkspaceCloningOptionType cloneOptionType, bool onlyAssigned)
        {
            var baseReturn = base.SetForCloneAll(selected,cloneOptionType, onlyAssigned);

            switch (cloneOptionType)
            {
                case WorkspaceCloningOptionType.GroupCloning:
                    SelectGroupsForCloning(selected, onlyAssigned);
                    break;
                case WorkspaceCloningOptionType.UserCloning:
                    SelectUsersForCloning(selected, onlyAssigned);
                    break;
                case WorkspaceCloningOptionType.FolderCloning:
                    SelectContentForCloning(selected, cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.DocumentCloning:
                    SelectContentForCloning(selected, cloneOptionType);
                    break;
                case WorkspaceCloningOptionType.BusinessProcessCloning:
                    SelectBusinessProcessForCloning(selected);
                    break;
            }
            return baseReturn;
        }

        private bool IsSelectedAllContentForCloning(WorkspaceCloningOptionType cloneOptionType)
        {
            // Returns false at the first top folder that is not fully selected. With no top
            // folders it returns true, whereas the group, user and business-process checks return
            // false when their lists are empty.
            bool selectedAll = true;
            if (topFolders != null && topFolders.Count > 0)
            {
                foreach (AbstractFolder folder in topFolders)
                {
                    if (cloneOptionType == WorkspaceCloningOptionType.FolderCloning)
                    {
                        selectedAll = folder.IsSelectedAllContentForCloning(true);
                        if (!selectedAll)
                            return selectedAll;
                    }
                    else if (cloneOptionType == WorkspaceCloningOptionType.DocumentCloning)
                    {
                        selectedAll = folder.IsSelectedAllContentForCloning(false);
                        if (!selectedAll)
                            return selectedAll;
                    }
                }
            }

            return selectedAll;
        }

        private bool IsSelectedAllGroupsForCloning(bool onlyAssigned)
        {
            bool selectedAll = true;
            if (workspaceGroups != null && workspaceGroups.Count > 0)
            {
                foreach (WorkspaceUserGroup group in workspaceGroups)
                {
                    // With onlyAssigned, a group whose GroupTypeForCloning holds any value other
                    // than AllRegistered is skipped; a group with no value is still checked. For
                    // example, an AllRegistered group that is selected, an unselected group of
                    // another type and a selected group with no value give true.
                    if (onlyAssigned)
                    {
                        if (group.GroupTypeForCloning != null)
                        {
                            if (group.GroupTypeForCloning != Common.WorkspaceUserGroupType.AllRegistered)
                            { continue; }
                        }
                    }

                    selectedAll = group.IsSelectedForClone;
                    if (!selectedAll)
                        return selectedAll;
                }
            }
            else
                return false;

            return selectedAll;
        }

        private bool IsSelectedAllUsersForCloning(bool onlyAssigned)
        {
            bool selectedAll = true;
            if (workspaceUsers != null && workspaceUsers.Count > 0)
            {
                foreach (AbstractWorkspaceUser user in workspaceUsers)
                {
                    // The same skip rule applies as for groups, keyed on NoAccess: with
                    // onlyAssigned, users with a role other than NoAccess are not checked, and
                    // users with no role value are.
                    if (onlyAssigned)
                    {
                        if (user.RoleTypeForCloning != null)
                        {
                            if (user.RoleTypeForCloning != Common.WorkspaceUserRoleType.NoAccess)
                            {
                                continue;
                            }
                        }
                    }

                    selectedAll = user.IsSelectedForClone;
                    if (!selectedAll)
                        return selectedAll;
                }
            }
            else
                return false;

            return selectedAll;
        }

        private bool IsSelectedAllBusinessProcessForCloning()
        {
            // True only when every process is selected. False when the list is null or empty.
            bool selectedAll = true;
            if (businessProcesses != null && businessProcesses.Count > 0)
            {
                foreach (BusinessProcess bp in businessProcesses)
                {
                    selectedAll = bp.IsSelectedForClone;
                    if (!selectedAll)
                        return selectedAll;
                }
            }
            else
                return false;

            return selectedAll;
        }

        private void SelectContentForCloning(bool selected, WorkspaceCloningOptionType cloneOptionType)
        {
            // Sets only the top-level folders, passing true for folder cloning or false for
            // document cloning. Other option types change nothing.
            if (topFolders != null && topFolders.Count > 0)
            {
                foreach (AbstractFolder folder in topFolders)
                {
                    if (cloneOptionType == WorkspaceCloningOptionType.FolderCloning)
                    {
                        folder.SetForCloningAll(selected, true);
                    }
                    else if (cloneOptionType == WorkspaceCloningOptionType.DocumentCloning)
                    {
                        // The document option passes false, as the apply and check paths
                        // above do.
                        folder.SetForCloningAll(selected, false);
                    }
                }
            }
        }

        private void SelectGroupsForCloning(bool selected, bool onlyAssigned)
        {
            if (workspaceGroups != null && workspaceGroups.Count > 0)
            {
                foreach (WorkspaceUserGroup group in workspaceGroups)
                {

                    // Uses the same skip rule as IsSelectedAllGroupsForCloning, so the set and
                    // check paths look at the same groups.
                    if (onlyAssigned)
                    {
                        if (group.GroupTypeForCloning!= null)
                        {
                            if (group.GroupTypeForCloning != Common.WorkspaceUserGroupType.AllRegistered)
                            { continue; }
                        }
                    }

                    // Groups of type Everyone are never changed here, so after a select-all the
                    // result of IsSelectedAllGroupsForCloning still depends on that group's
                    // existing flag. Each group that is changed is marked dirty so the new flag is
                    // saved.
                    if (group.GroupDetails.GroupType != Common.WorkspaceUserGroupType.Everyone)
                    {
                        group.IsSelectedForClone = selected;
                        group.MarkDirty();
                    }
                }
            }
        }

        private void SelectUsersForCloning(bool selected, bool onlyAssigned)
        {
            if (workspaceUsers != null && workspaceUsers.Count > 0)
            {
                foreach (AbstractWorkspaceUser user in workspaceUsers)
                {
                    if (onlyAssigned)
                    {
                        if (user.RoleTypeForCloning != null)
                        {
                            if (user.RoleTypeForCloning != Common.WorkspaceUserRoleType.NoAccess)
                            { continue; }
                        }
                    }

                    // The logged-in user is set as well, although GetNumberofUsersSelectedForClone
                    // leaves that user out of its count.
                    user.IsSelectedForClone = selected;
                    user.MarkDirty();
                }
            }
        }

        private void SelectBusinessProcessForCloning(bool selected)
        {
            if (businessProcesses != null && businessProcesses.Count > 0)
            {
                foreach (BusinessProcess bp in businessProcesses)
                {
                    // The cast to AbstractBusinessObject reaches IsSelectedForClone and MarkDirty.
                    // It throws InvalidCastException for a process that is not one.
                    AbstractBusinessObject objBP = (AbstractBusinessObject)bp;
                    objBP.IsSelectedForClone = selected;
                    objBP.MarkDirty();
                }
            }
        }

        public override long GetNumberOfBPsSelectedForClone()
        {
            // Returns the number of selected processes, with -1 meaning either none exist or all
            // are selected. For example, 4 processes with 2 selected give 2, and 4 with 4 selected
            // give -1. No selection gives 0.
            long selectedCount = 0;
            if (businessProcesses != null && businessProcesses.Count > 0)
            {
                foreach (BusinessProcess bp in businessProcesses)
                {
                    if (bp.IsSelectedForClone)
                    {
                        selectedCount++;
                    }
                }
            }
            else
            {
                selectedCount = -1;
            }

            // both content(top tier folders and documents) and groups data are cached at the time of initialization
            // contentcount = -1 means all folders and docs are selected
            if (businessProcesses != null && selectedCount == businessProcesses.Count)
                selectedCount = -1;

            return selectedCount;
        }

        public override long GetNumberOfFoldersSelectedForClone()
        {
            // A selected top folder counts itself plus its own GetNumberofFolderClone(); nothing
            // below an unselected top folder is counted. For example, with NoOfFolders 5 and two
            // selected top folders each adding 1, the result is 4. A total equal to NoOfFolders
            // becomes -1.
            long selectedCount = 0;
            if (topFolders != null && topFolders.Count > 0)
            {
                foreach (AbstractFolder objAbsConent in topFolders)
                {

                    if (objAbsConent.IsSelectedForClone)
                    {
                        selectedCount++;
                        selectedCount += objAbsConent.GetNumberofFolderClone();
                    }
                }
            }
            else
            {
                selectedCount = -1;
            }
            
            if (topFolders != null && selectedCount == NoOfFolders)
                selectedCount = -1;
          
            return selectedCount;
        }

        public override long GetNumberOfDocumentsSelectedForClone()
        {
            // Counts documents only through selected top folders. A total equal to NoOfDocuments
            // becomes -1, so a workspace with no documents and nothing selected also gives -1.
            long selectedCount = 0;
            if (topFolders != null && topFolders.Count > 0)
            {
                foreach (AbstractFolder  objAbsFolder in topFolders)
                {
                    if (objAbsFolder.IsSelectedForClone)
                    {
                        selectedCount += objAbsFolder.GetNumberofDocumentClone();
                    }  
                }
            }
            else
            {
                selectedCount = -1;
            }

            if (topFolders != null && selectedCount == NoOfDocuments)
                selectedCount = -1;

            return selectedCount;
        }

        public override long GetNumberofUsersSelectedForClone()
        {
            // The logged-in user is excluded, so "all selected" means Count - 1. For example, with
            // 5 users including the logged-in user, 4 selected others give -1. A workspace whose
            // only user is the logged-in user gives 0, which equals 5 - 5... that is, Count - 1,
            // so it also gives -1.
            long selectedCount = 0;

            if (workspaceUsers != null && workspaceUsers.Count > 0)
            {
                foreach (AbstractWorkspaceUser objAbsWSUser in workspaceUsers)
                {
                    if (objAbsWSUser.IsSelectedForClone && !objAbsWSUser.IsLogInUser())
                    {
                        selectedCount++;
                    }
                }
            }
            else
            {
                selectedCount = -1;
            }

            // both users are cached at the time of initialization
            // usercount = -1 means all users are selected
            if (workspaceUsers != null && selectedCount == workspaceUsers.Count - 1)
                selectedCount = -1;

            return selectedCount;
        }

        public override long GetNumberOfGroupsSelectedForClone()
        {
            // Reads groups through GetWorkspaceGroups(false) rather than the workspaceGroups
            // field. If the returned array is not a WorkspaceUserGroup array, the as cast yields
            // null and the method returns -1.
            long selectedCount = 0;
            WorkspaceUserGroup[] objArcGroups = GetWorkspaceGroups(false) as WorkspaceUserGroup[];
  
            if (objArcGroups != null && objArcGroups.Length > 0)
            {
                foreach (WorkspaceUserGroup objAbsGroup in objArcGroups)
                {
                    if (objAbsGroup.IsSelectedForClone)
                    {
                        selectedCount++;
                    }
                }
            }
            else
            {
                selectedCount = -1;
            }

            // groups are cached at the time of initialization
            // groupcount = -1 means all groups are selected
            if (objArcGroups != null && selectedCount == objArcGroups.Length)
                selectedCount = -1;

            return selectedCount;
        }

        //IL-279825 [Windows 11] Naming Convention Section Not Considering 
        public void CopyNamingConvention(AbstractWorkspace sourceWorkspace)
        {
            // Appends copies of each source rule to namingRules, creating the list on first use;
            // existing rules are not replaced. Each copy belongs to this workspace and carries
            // only NameRule and NameRuleId. It is brought online, registered under this
            // workspace's WorkspaceId and marked newobject, so it is saved as a new rule.
            List<NamingConvention> sourceNamingRules = sourceWorkspace.GetNamingRules();
            if (sourceNamingRules != null && sourceNamingRules.Count > 0) 
            { 
                foreach (var sourceRule in sourceNamingRules)
                {
                    if (namingRules == null)
                    {
                        namingRules = new List<NamingConvention>();
                    }
                    NamingConvention cloneRule = new NamingConvention(this);
                    cloneRule.NameRule = sourceRule.NameRule;
                    cloneRule.NameRuleId = sourceRule.NameRuleId;
                    cloneRule.online();
                    cloneRule.register(Id.WorkspaceId);
                    cloneRule.setStatus(ChangeStatus.newobject);
                    namingRules.Add(cloneRule);
                }

            }
        }
    }
}
