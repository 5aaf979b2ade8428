using System;
using System.Collections.Generic;
using System.IO;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Workspace;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.Alert;
using Lanvivio.Platform.ObjectImpl;

using DirectoryInfo = Lanvivio.Common.Utilities.LongPaths.DirectoryInfo;
using FileInfo = Lanvivio.Common.Utilities.LongPaths.FileInfo;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    /// <summary>
    /// Represents Arc Workspace object.
    /// </summary>
    public partial class ArcWorkspace : AbstractWorkspace, System.Runtime.Serialization.ISerializable
    {
        #region Private Methods

        /// <summary>
        /// Compares the local content to IL content.
        /// </summary>
        /// <param name="businessObject">The business object.</param>
        /// <param name="localSystemPath">The local system path.</param>
        /// <param name="onlyErrors">OnlyErrors.</param>
        /// <param name="streamWriter">The Comparison report stream writer.</param>
        private void CompareLocalContentToILContent(IBusinessObject businessObject, string localSystemPath, bool onlyErrors, StreamWriter streamWriter)
        {
            //Different local comparison depending on Business Object Type.
            if (businessObject is AbstractWorkspace)
            {
                // Recursive walk that matches one level of the local tree against the workspace
                // and recurses on each matched pair. A workspace node matches only the local
                // folder path itself, a folder node only its local folder. Any other business
                // object type writes nothing.
                AbstractWorkspace _workspace = businessObject as AbstractWorkspace;
                DirectoryInfo _localSystemDirectoryInfo = new DirectoryInfo(localSystemPath);
                DirectoryInfo[] _localSystemDirectories = null;

                //Check if all local directories are present among the Top level folders of IL Workspace.
                try
                {
                    // If listing the subdirectories throws, the handler runs and the array stays
                    // null. The second pass below then reports every top level folder as missing
                    // from the local tree.
                    _localSystemDirectories = _localSystemDirectoryInfo.GetDirectories();

                    if (_localSystemDirectories != null && _localSystemDirectories.Length > 0)
                    {
                        foreach (DirectoryInfo _subDirectory in _localSystemDirectories)
                        {
                            // The folder comparison is called with true and the document
                            // comparison further down with false. The flag's meaning rests with
                            // ComparisonReportUtility, so keep each call site's value as it is.
                            AbstractFolder _topLevelFolder = _workspace.TopLevelFolders.Find(delegate(AbstractFolder topLvlFolder)
                            {
                                return ComparisonReportUtility.Instance.CompareLocalAndILName(topLvlFolder.Name, _subDirectory.Name, true);
                            });

                            if (_topLevelFolder != null)
                            {
                                if (!onlyErrors)
                                {
                                    // A matched pair is written only when the full report is asked
                                    // for. Mismatches are always written, whatever onlyErrors
                                    // says.
                                    ComparisonReportEntry _comparisonReportEntry = ComparisonReportUtility.Instance.GenerateComaprisonReportEntry(ComparisonReportEntityType.Folder,
                                        _subDirectory.FullName, ComparisonReportEntityType.Folder, _topLevelFolder.GetContentPath());
                                    ComparisonReportUtility.Instance.WriteComparisonEntriesToStream(streamWriter, _comparisonReportEntry);
                                }

                                //Compare the local sub directory to immediate IL content.
                                CompareLocalContentToILContent(_topLevelFolder, _subDirectory.FullName, onlyErrors, streamWriter);
                            }
                            else
                            {
                                //Error out this local directory. It doesn't exist in the IL workspace.
                                ErrorOutLocalDirectoryContent(_subDirectory, streamWriter);
                            }
                        }
                    }
                }
                catch (Exception _generalException)
                {
                    ILCException.HandleException(_generalException);
                }

                //Check if all Top level folders of IL Workspace are present in the local directory.
                if (_workspace.TopLevelFolders != null && _workspace.TopLevelFolders.Count > 0)
                {
                    //Check if all Top level folders of IL Workspace are present in the local directory.
                    foreach (AbstractFolder _topLevelFolder in _workspace.TopLevelFolders)
                    {
                        //Check if all Top level folders of IL Workspace are present in the local directory.
                        if (_localSystemDirectories == null || _localSystemDirectories.Length == 0)
                        {
                            //Error out the entire folder content.
                            //Folder is present in the IL workspace - and all its contents will be reported as an error since local content isn't available.
                            ErrorOutILFolderContent(_topLevelFolder, streamWriter);
                        }
                        else if (Array.Find(_localSystemDirectories, delegate(DirectoryInfo subDirInfo)
                        {
                            return ComparisonReportUtility.Instance.CompareLocalAndILName(_topLevelFolder.Name, subDirInfo.Name, true);
                        }) == null)
                        {
                            //Error out the entire folder content.
                            //Folder is present in the IL workspace - and all its contents will be reported as an error since the folder in local content was not found.
                            ErrorOutILFolderContent(_topLevelFolder, streamWriter);
                        }
                    }
                }

                //Get the local files.
                try
                {
                    // The workspace level takes no documents from TopLevelFolders, so every file
                    // directly in the root local path has no counterpart. Each one is reported as
                    // unmatched.
                    FileInfo[] _localSystemFiles = _localSystemDirectoryInfo.GetFiles();

                    if (_localSystemFiles != null && _localSystemFiles.Length > 0)
                    {
                        foreach (FileInfo _fileInfo in _localSystemFiles)
                        {
                            ErrorOutLocalFileInfo(_fileInfo, streamWriter);
                        }
                    }
                }
                catch (Exception _generalException)
                {
                    ILCException.HandleException(_generalException);
                }
            }
            else if (businessObject is AbstractFolder)
            {
                AbstractFolder _folder = businessObject as AbstractFolder;
                // If the local folder is missing, this level writes nothing. Its workspace
                // children are not reported as missing here either. A top level folder with no
                // local match gets its contents reported by ErrorOutILFolderContent at the level
                // above.
                if (Lanvivio.Common.Utilities.LongPaths.Directory.Exists(localSystemPath))
                {
                    DirectoryInfo _localDirectory = new DirectoryInfo(localSystemPath);
                    DirectoryInfo[] _localSubDirectories = null;
                    FileInfo[] _localFiles = null;

                    try
                    {
                        _localSubDirectories = _localDirectory.GetDirectories();

                        if (_localSubDirectories != null && _localSubDirectories.Length > 0)
                        {
                            foreach (DirectoryInfo _subDirectory in _localSubDirectories)
                            {
                                // The "is AbstractFolder" test lets a folder and a document with
                                // the same name sit side by side without one being taken for the
                                // other.
                                AbstractFolder _subDirectoryFolder = _folder.ChildrenObjects.Find(delegate(AbstractContent contentObj)
                                    {
                                        return contentObj is AbstractFolder && ComparisonReportUtility.Instance.CompareLocalAndILName(contentObj.Name, _subDirectory.Name, true);
                                    }) as AbstractFolder;

                                if (_subDirectoryFolder != null)
                                {
                                    if (!onlyErrors)
                                    {
                                        ComparisonReportEntry _comparisonReportEntry = ComparisonReportUtility.Instance.GenerateComaprisonReportEntry(ComparisonReportEntityType.Folder,
                                        _subDirectory.FullName, ComparisonReportEntityType.Folder, _subDirectoryFolder.GetContentPath());
                                        ComparisonReportUtility.Instance.WriteComparisonEntriesToStream(streamWriter, _comparisonReportEntry);
                                    }

                                    //We have found the sub-directory content in the local content directory. Compare the IL content against the local directory Contents.
                                    CompareLocalContentToILContent(_subDirectoryFolder, _subDirectory.FullName, onlyErrors, streamWriter);
                                }
                                else
                                {
                                    //We have found a local sub-directory which is not present in the IL Content.
                                    ErrorOutLocalDirectoryContent(_subDirectory, streamWriter);
                                }
                            }
                        }
                    }
                    catch (Exception _generalException)
                    {
                        ILCException.HandleException(_generalException);
                    }

                    // If this listing fails, _localFiles stays null. The missing-content pass
                    // below then treats every workspace document in the folder as absent.
                    try
                    {
                        _localFiles = _localDirectory.GetFiles();
                        if (_localFiles != null && _localFiles.Length > 0)
                        {
                            foreach (FileInfo directoryFile in _localFiles)
                            {
                                AbstractDocument _documentObj = _folder.ChildrenObjects.Find(delegate(AbstractContent contentObj)
                                {
                                    // A workspace document's local name is its Name followed by
                                    // its Extension. For example, a Name of "Report" with an
                                    // Extension of ".pdf" is matched against a local file called
                                    // "Report.pdf".
                                    return contentObj is AbstractDocument && ComparisonReportUtility.Instance.CompareLocalAndILName(contentObj.Name + (contentObj as AbstractDocument).Extension, directoryFile.Name, false);
                                }) as AbstractDocument;

                                //Check for local file to ILDocument name equality.
                                if (_documentObj != null)
                                {
                                    if (!onlyErrors)
                                    {
                                        ComparisonReportEntry _comparisonReportEntry = ComparisonReportUtility.Instance.GenerateComaprisonReportEntry(ComparisonReportEntityType.File,
                                        directoryFile.FullName, ComparisonReportEntityType.Document, _documentObj.GetContentPath());
                                        ComparisonReportUtility.Instance.WriteComparisonEntriesToStream(streamWriter, _comparisonReportEntry);
                                    }
                                }
                                else
                                {
                                    //Error out this local file. It doesn't exist in the IL workspace.
                                    ErrorOutLocalFileInfo(directoryFile, streamWriter);
                                }
                            }
                        }
                    }
                    catch (Exception _generalException)
                    {
                        ILCException.HandleException(_generalException);
                    }

                    // Check if any of the IL content is missing in the local directory.
                    if (_folder.ChildrenObjects != null && _folder.ChildrenObjects.Count > 0)
                    {
                        foreach (AbstractContent contentObject in _folder.ChildrenObjects)
                        {
                            //Check if the given content is a file or a folder.
                            if (contentObject is AbstractDocument)
                            {
                                //Error out the entire ILdocument content.
                                //Document is present in the IL workspace - and all its contents will be reported as an error since local content isn't available.
                                if (_localFiles == null || _localFiles.Length == 0)
                                {
                                    ErrorOutILDocument(contentObject as AbstractDocument, streamWriter);
                                }
                                else if (Array.Find(_localFiles, delegate(FileInfo fileInfo)
                                {
                                    return ComparisonReportUtility.Instance.CompareLocalAndILName(contentObject.Name + (contentObject as AbstractDocument).Extension, fileInfo.Name, false);
                                }) == null)
                                {
                                    //Error out the entire ILdocument content.
                                    //Document is present in the IL workspace - and all its contents will be reported as an error since the document in local content was not found.
                                    ErrorOutILDocument(contentObject as AbstractDocument, streamWriter);
                                }
                            }
                            else if (contentObject is AbstractFolder)
                            {
                                //Error out the entire folder content.
                                //Folder is present in the IL workspace - and all its contents will be reported as an error since local content isn't available.
                                if (_localSubDirectories == null || _localSubDirectories.Length == 0)
                                {
                                    ErrorOutILFolderContent(contentObject as AbstractFolder, streamWriter);
                                }
                                else if (Array.Find(_localSubDirectories, delegate(DirectoryInfo dirInfo)
                                {
                                    return ComparisonReportUtility.Instance.CompareLocalAndILName(contentObject.Name, dirInfo.Name, true);
                                }) == null)
                                {
                                    //Error out the entire folder content.
                                    //Folder is present in the IL workspace - and all its contents will be reported as an error since the folder in local content was not found.
                                    ErrorOutILFolderContent(contentObject as AbstractFolder, streamWriter);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Errors out IL document.
        /// </summary>
        /// <param name="documentObject">The abstract document which is to be error out.</param>
        /// <param name="streamWriter">The comparison report stream writer.</param>
        private void ErrorOutILDocument(AbstractDocument documentObject, StreamWriter streamWriter)
        {
            if (documentObject == null || streamWriter == null)
            {
                return;
            }

            //Error out the missing document.
            ComparisonReportEntry _comparisonReportEntry = ComparisonReportUtility.Instance.GenerateComaprisonReportEntry(ComparisonReportEntityType.File,
                                string.Empty, ComparisonReportEntityType.Document, documentObject.GetContentPath());
            ComparisonReportUtility.Instance.WriteComparisonEntriesToStream(streamWriter, _comparisonReportEntry);
        }

        /// <summary>
        /// Errors out local File.
        /// </summary>
        /// <param name="fileInfo">The file which has no corresponding content in the IL workspace.</param>
        /// <param name="streamWriter">The comparison report stream writer.</param>
        private void ErrorOutLocalFileInfo(FileInfo fileInfo, StreamWriter streamWriter)
        {
            if (fileInfo == null || streamWriter == null)
            {
                return;
            }

            //Error out the missing local file.
            ComparisonReportEntry _comparisonReportEntry = ComparisonReportUtility.Instance.GenerateComaprisonReportEntry(ComparisonReportEntityType.File,
                                fileInfo.FullName, ComparisonReportEntityType.Document, string.Empty);
            ComparisonReportUtility.Instance.WriteComparisonEntriesToStream(streamWriter, _comparisonReportEntry);
        }

        /// <summary>
        /// Errors out IL content.
        /// </summary>
        /// <param name="folderObject">The ILfolder which is to be erroeed out.</param>
        /// <param name="streamWriter">The comparison report stream writer.</param>
        private void ErrorOutILFolderContent(AbstractFolder folderObject, StreamWriter streamWriter)
        {
            if (folderObject == null || streamWriter == null)
            {
                return;
            }

            //Error out the missing folder.
            ComparisonReportEntry _comparisonReportEntry = ComparisonReportUtility.Instance.GenerateComaprisonReportEntry(ComparisonReportEntityType.Folder,
                                    string.Empty, ComparisonReportEntityType.Folder, folderObject.GetContentPath());
            ComparisonReportUtility.Instance.WriteComparisonEntriesToStream(streamWriter, _comparisonReportEntry);

            if (folderObject.ChildrenObjects != null && folderObject.ChildrenObjects.Count > 0)
            {
                foreach (AbstractContent abstractContent in folderObject.ChildrenObjects)
                {
                    if (abstractContent is AbstractFolder)
                    {
                        //It is a folder. Error out the entire folder content recursively.
                        //Folder is present in the IL workspace - and all its contents will be reported as an error since the folder in local content was not found.
                        ErrorOutILFolderContent(abstractContent as AbstractFolder, streamWriter);
                    }
                    else if (abstractContent is AbstractDocument)
                    {
                        //Error out the missing IL documents within a ILfolder.
                        _comparisonReportEntry = ComparisonReportUtility.Instance.GenerateComaprisonReportEntry(ComparisonReportEntityType.File,
                                string.Empty, ComparisonReportEntityType.Document, abstractContent.GetContentPath());
                        ComparisonReportUtility.Instance.WriteComparisonEntriesToStream(streamWriter, _comparisonReportEntry);
                    }
                }
            }
        }

        /// <summary>
        /// Errors out Local content.
        /// </summary>
        /// <param name="dirInfo">The Local content which is to be erroeed out.</param>
        /// <param name="streamWriter">The comparison report stream writer.</param>
        private void ErrorOutLocalDirectoryContent(DirectoryInfo dirInfo, StreamWriter streamWriter)
        {
            if (dirInfo == null || streamWriter == null)
            {
                return;
            }

            //Error out the missing content with respect to an{AbstractContent} object tree.
            ComparisonReportEntry _comparisonReportEntry = ComparisonReportUtility.Instance.GenerateComaprisonReportEntry(ComparisonReportEntityType.Folder,
                                dirInfo.FullName, ComparisonReportEntityType.Folder, string.Empty);
            ComparisonReportUtility.Instance.WriteComparisonEntriesToStream(streamWriter, _comparisonReportEntry);

            // Files are listed before subdirectories, so a directory's files appear in the report
            // ahead of its nested folders. A failed listing stops the rest of this directory but
            // leaves the entry already written above it in place.
            try
            {
                FileInfo[] _localFiles = dirInfo.GetFiles();

                if (_localFiles != null && _localFiles.Length > 0)
                {
                    foreach (FileInfo localFile in _localFiles)
                    {
                        //Error out the files within this directory.
                        ErrorOutLocalFileInfo(localFile, streamWriter);
                    }
                }

                DirectoryInfo[] _localDirectories = dirInfo.GetDirectories();

                if (_localDirectories != null && _localDirectories.Length > 0)
                {
                    foreach (Lanvivio.Common.Utilities.LongPaths.DirectoryInfo localDirectory in _localDirectories)
                    {
                        //Error out the sub-directories within this directory.
                        ErrorOutLocalDirectoryContent(localDirectory, streamWriter);
                    }
                }
            }
            catch (Exception _generalException)
            {
                ILCException.HandleException(_generalException);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the ownership shared by every MnADocument in the selection. If any two differ,
        /// it returns a fresh default DocumentOwnership; if the selection has no MnADocument, the
        /// result has type NONE. Objects of any other type are ignored.
        /// </summary>
        public override DocumentOwnership GetDocumentOwnership(IBusinessObject[] businessObjects)
        {
            DocumentOwnership tempDocumentOwnership = new DocumentOwnership();
            tempDocumentOwnership.OwnershipType = DocumentOwnershipType.None;

            if (businessObjects != null && businessObjects.Length > 0)
            {
                // Seeding from the first MnADocument means the first comparison always matches itself.
                // If the selection holds no MnADocument, the seed stays at the NONE default.
                foreach (IBusinessObject firstBo in businessObjects)
                {
                    if (firstBo is MnADocument)
                    {
                        tempDocumentOwnership = (firstBo as MnADocument).GetDocumentOwnership();
                        break;
                    }
                }

                foreach (IBusinessObject bo in businessObjects)
                {
                    if (bo is MnADocument)
                    {
                        DocumentOwnership _documentOwnership = (bo as MnADocument).GetDocumentOwnership();

                        if (tempDocumentOwnership.CompareTo(_documentOwnership) != 0)
                        {
                            // This is a new default object, not the NONE-typed seed built above.
                            // Callers get whatever the DocumentOwnership constructor sets.
                            tempDocumentOwnership = new DocumentOwnership();
                            return tempDocumentOwnership;
                        }
                    }
                }
            }

            return tempDocumentOwnership;
        }

        /// <summary>
        /// Applies the type to each MnADocument in turn and stops at the first FAILED response;
        /// earlier documents keep their change. The result is FAILED when the array is empty or
        /// holds no MnADocument. Otherwise it is the response from the last document processed.
        /// </summary>
        public override WSBResponse SetDocumentOwnershipType(IBusinessObject[] businessObjects, DocumentOwnershipType ownershipType)
        {
            WSBResponse res = new WSBResponse();
            res.MainResponse = Response.Failure;
            if (businessObjects != null && businessObjects.Length > 0)
            {
                foreach (IBusinessObject bo in businessObjects)
                {
                    if (bo is MnADocument)
                    {
                        res = (bo as MnADocument).SetOwnershipType(ownershipType);
                        if (res.MainResponse == Response.Failure)
                        {
                            return res;
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Same stop-at-first-failure and empty-input rules as SetDocumentOwnershipType, applied to
        /// the owning group.
        /// </summary>
        public override WSBResponse SetDocumentOwnershipGroup(IBusinessObject[] businessObjects, IWorkspaceUserGroup owningGroup)
        {
            WSBResponse res = new WSBResponse();
            res.MainResponse = Response.Failure;
            if (businessObjects != null && businessObjects.Length > 0)
            {
                foreach (IBusinessObject bo in businessObjects)
                {
                    if (bo is MnADocument)
                    {
                        res = (bo as MnADocument).SetOwningGroup(owningGroup);
                        if (res.MainResponse == Response.Failure)
                        {
                            return res;
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Same stop-at-first-failure and empty-input rules as SetDocumentOwnershipType, applied to
        /// the owning user.
        /// </summary>
        public override WSBResponse SetDocumentOwnershipUser(IBusinessObject[] businessObjects, IWorkspaceUser owningUser)
        {
            WSBResponse res = new WSBResponse();
            res.MainResponse = Response.Failure;
            if (businessObjects != null && businessObjects.Length > 0)
            {
                foreach (IBusinessObject bo in businessObjects)
                {
                    if (bo is MnADocument)
                    {
                        res = (bo as MnADocument).SetOwningUser(owningUser);
                        if (res.MainResponse == Response.Failure)
                        {
                            return res;
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// For SYSUSERGROUP, the candidates are all SYSTEM groups of the workspace. For USERGROUP,
        /// they are the SYSTEM groups the given user belongs to that are not marked deleted. Any
        /// other type, or a null user with USERGROUP, gives an empty array.
        /// </summary>
        public override IWorkspaceUserGroup[] GetAvailableOwningGroups(IWorkspaceUser wsUser, DocumentOwnershipType ownershipType)
        {
            List<WorkspaceUserGroup> wsOwningGroups = new List<WorkspaceUserGroup>();
            if (ownershipType.Equals(DocumentOwnershipType.Group))
            {
                IWorkspaceUserGroup[] wsGroups = GetWorkspaceGroups(true, false);
                if (wsGroups != null && wsGroups.Length > 0)
                {
                    foreach (IWorkspaceUserGroup grp in wsGroups)
                    {
                        if (grp.GroupDetails.GroupType == WorkspaceUserGroupType.WORKSPACE)
                        {
                            // An "as" cast yields null for a group that is not a
                            // WorkspaceUserGroup, so the returned array can hold nulls.
                            wsOwningGroups.Add(grp as WorkspaceUserGroup);
                        }
                    }
                }
            }
            else if (wsUser != null && ownershipType.Equals(DocumentOwnershipType.Person))
            {
                IWorkspaceUserGroup[] groupsOfUser = wsUser.MembersOf;
                if (groupsOfUser != null && groupsOfUser.Length > 0)
                {
                    foreach (IWorkspaceUserGroup grp in groupsOfUser)
                    {
                        if (!grp.hasStatus(ChangeStatus.Deleted) && grp.GroupDetails.GroupType == WorkspaceUserGroupType.WORKSPACE)
                        {
                            wsOwningGroups.Add(grp as WorkspaceUserGroup);
                        }
                    }
                }
            }

            return wsOwningGroups.ToArray();
        }

        /// <summary>
        /// This mirrors GetAvailableOwningGroups with the roles swapped. USERGROUP offers every
        /// workspace user, and SYSUSERGROUP offers the members of the given group. Deleted users
        /// are dropped in both cases.
        /// </summary>
        public override IWorkspaceUser[] GetAvailableOwningUsers(IWorkspaceUserGroup wsGroup, DocumentOwnershipType ownershipType)
        {
            List<AbstractWorkspaceUser> wsOwningUsers = new List<AbstractWorkspaceUser>();
            IWorkspaceUser[] wsOwningUsersArray = null;
            if (ownershipType.Equals(DocumentOwnershipType.Person))
            {
                wsOwningUsersArray = GetWorkspaceUsers();
            }
            else if (wsGroup != null && ownershipType.Equals(DocumentOwnershipType.Group))
            {
                wsOwningUsersArray = wsGroup.Members;
            }

            if (wsOwningUsersArray != null && wsOwningUsersArray.Length > 0)
            {
                foreach (IWorkspaceUser user in wsOwningUsersArray)
                {
                    if (!user.hasStatus(ChangeStatus.Deleted))
                    {
                        wsOwningUsers.Add(user as AbstractWorkspaceUser);
                    }
                }
            }

            return wsOwningUsers.ToArray();
        }

        public override void CopyCustomFieldsValue(CustomFieldValue[] sourceCustomFieldsValue)
        {
            if (sourceCustomFieldsValue != null && sourceCustomFieldsValue.Length > 0)
            {
                // This result is used only as a gate. When no active published MNASERVER custom
                // field exists, nothing is copied, even when a source field would match.
                ICustomField[] availableCustomFields = GetActivePublishedCustomFields(CustomFieldType.MNASERVER_CUSTOMFIELD);
                if (availableCustomFields != null && availableCustomFields.Length > 0)
                {
                    foreach (CustomFieldValue cfv in sourceCustomFieldsValue)
                    {
                        // Source values are mapped by their field id onto this workspace's own
                        // field. Values with no mapped field are skipped without a message. The
                        // direct cast throws if a source value's CustomField is not a CustomField.
                        ICustomField matchingCustomField = FindCustomFieldBySourceFieldId((cfv.CustomField as CustomField).FieldId);

                        if (matchingCustomField != null)
                        {
                            if (customFields == null)
                            {
                                customFields = new List<CustomFieldValue>();
                            }

                            // If a value for the target field already exists, it is updated in
                            // place rather than added again. This keeps at most one value per
                            // field id, and a later source value for the same field overwrites an
                            // earlier one.
                            CustomFieldValue existingCustomFieldValue = customFields.Find(delegate(CustomFieldValue v) { return v.CustomField.FieldId.Equals(matchingCustomField.FieldId); });

                            if (existingCustomFieldValue == null)
                            {
                                CustomFieldValue newCustomFieldValue = new CustomFieldValue(this);
                                // The new value is put online and registered under this workspace
                                // before its field and value are set, and that order is kept.
                                newCustomFieldValue.online();
                                newCustomFieldValue.register(Id.WorkspaceId);

                                newCustomFieldValue.CustomField = matchingCustomField;
                                newCustomFieldValue.AppliedTo = this;

                                newCustomFieldValue.UpdateFieldValue(cfv.FieldValue);
                                newCustomFieldValue.ConfirmFieldValue();
                                customFields.Add(newCustomFieldValue);
                            }
                            else
                            {
                                existingCustomFieldValue.UpdateFieldValue(cfv.FieldValue);
                                existingCustomFieldValue.ConfirmFieldValue();
                            }
                        }
                    }
                }
            }
        }

        public override IBusinessObject[] GetProtectionNonSupportedDocuments(bool onlyNew)
        {
            List<AbstractContent> nonSupportedContent = new List<AbstractContent>();
            try
            {
                if (WorkspaceSettings.FolderPermissioningEnabled)
                {
                        IBusinessObject[] contentList = null;
                        if (onlyNew)
                        {
                            contentList = GetNewlyCreatedContentList();
                        }
                        else
                        {
                            contentList = GetFlatContentList();
                        }

                        if (contentList != null && contentList.Length > 0)
                        {
                            foreach (IBusinessObject o in contentList)
                            {
                                if (o is MnADocument && (o as MnADocument).IsProtectionNotSupported())
                                {
                                    nonSupportedContent.Add(o as AbstractContent);
                                }
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return nonSupportedContent.ToArray();
        }

        /// <summary>
        /// Gets the document alert subject messages.
        /// </summary>
        /// <returns>Document Alert Subject Messages</returns>
        public override DocumentAlertSubjectMessage GetDocumentAlertSubjectMessage(DocumentAlertType documentAlertType)
        {
            DocumentAlertSubjectMessage documentAlertSubjectMessage = documentAlertSubjectMessages.Find(delegate(DocumentAlertSubjectMessage docAlertSubMessage)
            {
                // A cached entry counts only if both its subject and its message text are set. A
                // partly filled entry makes the method fetch again while online.
                return docAlertSubMessage.DocumentAlertType.Equals(documentAlertType) && docAlertSubMessage.DocumentAlertMessageText != null && docAlertSubMessage.DocumentAlertSubjectText != null;
            });

            // Fetching happens only when online with a known ILuri; otherwise the result is null
            // or the cached entry. The multi-factor entry, agreement acceptance and settings
            // refresh run first, before the alert text request.
            if (documentAlertSubjectMessage == null && Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online && !string.IsNullOrEmpty(ILuri))
            {
                GetMultiFactorEntry(null, null, null);
                getCommunicator().acceptWorkspaceAgreement(ILuri);
                GetWorkspaceSettings();

                DocumentAlertText documentAlertText = getCommunicator().GetDocumentAlertText(this, documentAlertType);

                if (documentAlertText != null)
                {
                    documentAlertSubjectMessage = new DocumentAlertSubjectMessage();
                    documentAlertSubjectMessage.DocumentAlertType = documentAlertType;
                    documentAlertSubjectMessage.DocumentAlertSubjectText = documentAlertText.DocumentAlertSubjectText;
                    documentAlertSubjectMessage.DocumentAlertMessageText = documentAlertText.DocumentAlertMessageText;

                    // A stale entry for this type, such as one with missing text, is removed
                    // before the new one is added. This keeps one entry per alert type.
                    // List.Remove on null simply returns false.
                    DocumentAlertSubjectMessage oldDocumentAlertSubjectMessage = documentAlertSubjectMessages.Find(delegate(DocumentAlertSubjectMessage docAlertSubMessage)
                    {
                        return docAlertSubMessage.DocumentAlertType.Equals(documentAlertType);
                    });
                    documentAlertSubjectMessages.Remove(oldDocumentAlertSubjectMessage);

                    documentAlertSubjectMessages.Add(documentAlertSubjectMessage);
                }
            }

            return documentAlertSubjectMessage;
        }

        /// <summary>
        /// Gets the exchanges statistics for the current workspace.
        /// </summary>
        /// <returns>The ExchangeStatisticsDetails for the current workspace.</returns>
        public override ExchangeStatisticsDetails GetStatistics() 
        {
            // The result is cached after the first non-null fetch. A null reply, or being offline,
            // leaves it unset so a later call tries again, and a cached value is never refreshed
            // here.
            if (statistics == null && Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online && !string.IsNullOrEmpty(ILuri))
            {
                statistics = getCommunicator().GetExchangeStatistics(getWorkSpaceID());
            }

            return statistics;
        }

        #endregion
    }
}
