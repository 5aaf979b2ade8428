using System;
using System.IO;
using System.Linq;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.CustomFields;
using LongPathDirectory = Lanvivio.Common.Utilities.LongPaths.Directory;
using LongPathDirectoryInfo = Lanvivio.Common.Utilities.LongPaths.DirectoryInfo;
using LongPathFile = Lanvivio.Common.Utilities.LongPaths.File;


namespace Lanvivio.Platform.Arc.ObjectImpl
{
    /// <summary>
    /// This class provides implementation of workspace business object. It is to be used for creating, editing, deleting, archiving
    /// and recovering workspaces.
    ///
    /// A workspace is a secure limited access work environment for administering the record keeping and due diligence requirements
    /// of a complex business undertaking.
    ///
    /// This class also provides all the settings associated with a workspace.
    ///
    /// This class also provides custom fields functionality associated with workspace. A custom field is a meta-data associated
    /// with a workspace.
    /// </summary>
    public partial class ArcWorkspace : AbstractWorkspace
    {
        /// <summary>
        /// Removes a collection of contents from a workspace.
        /// </summary>
        /// <param name="contents">Collection of contents to remove</param>
        /// <returns>Dictionary with the status of the operation for each content</returns>
        public override Dictionary<ContentPartial, WSBResponse> RollbackContent(List<ContentPartial> contents)
        {
            // Always returns a dictionary, empty for null or empty input. An item gets no entry if
            // it is neither a File nor a Folder, or if its Id is null or empty.
            Dictionary<ContentPartial, WSBResponse> contentResponses = new Dictionary<ContentPartial, WSBResponse>();
            if (contents != null && contents.Count > 0)
            {
                List<ContentPartial> documents = new List<ContentPartial>();
                List<ContentPartial> folders = new List<ContentPartial>();
                List<AbstractBusinessObject> removeLaterDocs = new List<AbstractBusinessObject>();
                List<AbstractBusinessObject> removeLaterFolders = new List<AbstractBusinessObject>();
                foreach (ContentPartial content in contents)
                {
                    if (content.ItemType == ItemType.File)
                    {
                        documents.Add(content);
                    }
                    else if (content.ItemType == ItemType.Folder)
                    {
                        folders.Add(content);
                    }
                }
                if (documents != null && documents.Count > 0)
                {
                    foreach (ContentPartial document in documents)
                    {
                        if (!string.IsNullOrEmpty(document.Id))
                        {
                            AbstractDocument doc = GetContentAsBusinessObject(document.Id) as AbstractDocument;
                            if (doc != null)
                            {
                                WSBResponse response = new WSBResponse { MainResponse = Response.Success };
                                // A version mismatch does not stop the rollback: the document is
                                // still deleted and reported as Success, with
                                // GARRORIX_NoMatchDocVersion as the error code. string.Compare here is
                                // case-sensitive, and two null versions count as equal.
                                if (string.Compare(document.Version, doc.Version) != 0)
                                {
                                    response.ErrorCode = "GARRORIX_NoMatchDocVersion";
                                }

                                removeLaterDocs.Add(doc);
                                // Dictionary.Add throws if an equal ContentPartial key is already
                                // present, so the same item must not appear twice in the input.
                                contentResponses.Add(document, response);
                            }
                            else
                            {
                                WSBResponse response = new WSBResponse { MainResponse = Response.Failure, ErrorCode = "GARRORIX_NoMatchDocID" };
                                contentResponses.Add(document, response);
                            }
                        }
                    }
                    if (removeLaterDocs != null && removeLaterDocs.Count > 0)
                    {
                        // All documents are deleted in one batch before any folder is looked up.
                        // The folder child check below therefore runs after these deletions.
                        Delete(removeLaterDocs.ToArray());
                    }
                }
                if (folders != null && folders.Count > 0)
                {
                    foreach (ContentPartial folder in folders)
                    {
                        if (!string.IsNullOrEmpty(folder.Id))
                        {
                            AbstractFolder fol = GetContentAsBusinessObject(folder.Id) as AbstractFolder;
                            if (fol != null)
                            {
                                removeLaterFolders.Add(fol);
                            }
                            else
                            {
                                WSBResponse response = new WSBResponse { MainResponse = Response.Failure, ErrorCode = "GARRORIX_NoMatchFolID" };
                                contentResponses.Add(folder, response);
                            }
                        }
                    }

                    // Orders folders so that a folder is placed just before its immediate parent
                    // when that parent is already in the list. Otherwise it is appended. Example:
                    // input [A, A\B] gives [A\B, A], so A\B is deleted first. Only the immediate
                    // parent is looked up; deeper ancestors are not.
                    List<AbstractFolder> folderList = new List<AbstractFolder>();
                    if (removeLaterFolders != null && removeLaterFolders.Count > 0)
                    {
                        foreach (AbstractBusinessObject folder in removeLaterFolders)
                        {
                            if (folder is AbstractFolder)
                            {
                                // The first folder is added without a parent lookup.
                                if (folderList.Count == 0)
                                {
                                    folderList.Add(folder as AbstractFolder);
                                }
                                else
                                {
                                    IFolder parentFolder = (folder as AbstractFolder).Parent;
                                    // A folder with no parent cannot be a child of another listed
                                    // folder, so it goes to the end.
                                    if (parentFolder == null)
                                    {
                                        folderList.Add(folder as AbstractFolder);
                                    }
                                    else
                                    {
                                        string parentFolderPath = (parentFolder as AbstractFolder).GetContentPath();
                                        if (!string.IsNullOrEmpty(parentFolderPath))
                                        {
                                            // Both sides end in a backslash before comparing, so
                                            // "Docs\Legal" matches a listed folder path
                                            // "Docs\Legal" but not "Docs\LegalOld". The comparison
                                            // ignores case.
                                            if (!parentFolderPath.EndsWith("\\"))
                                            {
                                                parentFolderPath = parentFolderPath + @"\";
                                            }
                                        }
                                        int indexOfParentFolder = folderList.FindIndex(x => string.Compare(x.GetContentPath().ToLower() + @"\", parentFolderPath, true) == 0);
                                        if (indexOfParentFolder >= 0)
                                        {
                                            folderList.Insert(indexOfParentFolder, folder as AbstractFolder);
                                        }
                                        else
                                        {
                                            folderList.Add(folder as AbstractFolder);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (folderList != null && folderList.Count > 0)
                    {
                        foreach (AbstractFolder folder in folderList)
                        {
                            // A folder that still has children which are not deleted is kept and
                            // reported as GARRORIX_CanNotDeleteFol. The remaining folders are still
                            // processed.
                            if (folder.HasNotDeletedChildrens())
                            {
                                WSBResponse response = new WSBResponse { MainResponse = Response.Failure, ErrorCode = "GARRORIX_CanNotDeleteFol" };
                                // The response is keyed on the first input item whose Id equals
                                // the folder's CurrentID. If none matches, the key is null and Add
                                // throws.
                                var content = contents.Find(x => x.Id == folder.CurrentID);
                                contentResponses.Add(content, response);
                                continue;
                            }
                            else
                            {
                                // Folders are deleted one at a time in list order, so a parent is
                                // checked only after any child placed before it has been deleted.
                                Delete(new IBusinessObject[] { folder });
                                WSBResponse response = new WSBResponse { MainResponse = Response.Success };
                                var content = contents.Find(x => x.Id == folder.CurrentID);
                                contentResponses.Add(content, response);
                            }
                        }
                    }
                }
            }
            return contentResponses;
        }

        /// <summary>
        /// Returns the custom fields of a workspace
        /// </summary>
        /// <value>Reference to an array of CustomFieldValue objects</value>
        public override ICustomFieldValue[] CustomFields
        {
            get
            {
                // Never returns null. It returns a new array each call, but the CustomFieldValue
                // objects inside are shared with the workspace.
                return getCustomFields();
            }
            set
            {
                // Read-only: values are added through SetCustomFields, not by assigning an array.
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Accesses the number of documents in a workspace
        /// </summary>
        /// <value>
        /// Number of documents in a workspace
        /// </value>
        internal int NoOfDocuments
        {
            get
            {
                return noOfDocuments;
            }
            set
            {
                noOfDocuments = value;
            }
        }

        /// <summary>
        /// Accesses the number of folders in a workspace
        /// </summary>
        /// <value>Number of folders in a workspace</value>
        internal int NoOfFolders
        {
            get
            {
                return noOfFolders;
            }
            set
            {
                noOfFolders = value;
            }
        }

        /// <summary>
        /// Returns the total number of contents (folders and documents) in a workspace.
        /// </summary>
        /// <returns>Total number of contents in the workspace</returns>
        public override long GetTotalNoOfContents()
        {
            // The sum is computed in int before it is widened to long. If both counts together
            // exceed int.MaxValue, the long return type adds no range.
            return noOfFolders + noOfDocuments;
        }

        /// <summary>
        /// Checks whether a group permission of a content object is inherited from its parent folder only.
        /// </summary>
        /// <param name="contentObject">Required. Information about the content object</param>
        /// <param name="groupPermission">Required. The group permission</param>
        /// <returns>True/False</returns>
        internal bool IsInheritedContentPermission(AbstractContent contentObject, GroupPermission groupPermission)
        {
            // Returns false when either argument is null, and when the content has no MnAFolder
            // parent.
            bool returnFlag = false;
            if (contentObject != null)
            {
                if (groupPermission != null)
                {
                    List<GroupPermission> groupPermissionsList = contentObject.GroupPermissionList;
                    if (groupPermissionsList == null)
                    {
                        groupPermissionsList = new List<GroupPermission>();
                    }

                    List<GroupPermission> groupPermissions = new List<GroupPermission>();
                    MnAFolder parentContent = null;
                    if (contentObject is MnADocument)
                    {
                        parentContent = (contentObject as MnADocument).Parent as MnAFolder;
                    }
                    else if (contentObject is MnAFolder)
                    {
                        parentContent = (contentObject as MnAFolder).Parent as MnAFolder;
                    }
                    if (parentContent != null)
                    {
                        // The parent's effective permissions come from merging into an empty list,
                        // so nothing from the content itself is included.
                        groupPermissions = parentContent.MergeContentGroupPermissions(new List<GroupPermission>());
                    }
                    if (groupPermissions == null)
                    {
                        groupPermissions = new List<GroupPermission>();
                    }

                    bool contentGroupPermsMatchFlag = false;
                    bool parentGroupPermMatchFlag = false;

                    // Groups are matched by Index and WorkspaceId together; the permission values
                    // themselves are not compared.
                    if (groupPermissionsList.Find(gp => gp.WorkspaceUserGroup.Id.Index ==
                        groupPermission.WorkspaceUserGroup.Id.Index && gp.WorkspaceUserGroup.Id.WorkspaceId
                       == groupPermission.WorkspaceUserGroup.Id.WorkspaceId) != null)
                    {
                        contentGroupPermsMatchFlag = true;
                    }
                    if (groupPermissions.Find(gp => gp.WorkspaceUserGroup.Id.Index ==
                        groupPermission.WorkspaceUserGroup.Id.Index && gp.WorkspaceUserGroup.Id.WorkspaceId
                        == groupPermission.WorkspaceUserGroup.Id.WorkspaceId) != null)
                    {
                        parentGroupPermMatchFlag = true;
                    }
                    // Inherited only if the content has no entry of its own for this group and the
                    // parent does. An explicit entry on the content means it is not inherited.
                    if (!contentGroupPermsMatchFlag && parentGroupPermMatchFlag)
                    {
                        returnFlag = true;
                    }
                }
            }
            return returnFlag;
        }

        /// <summary>
        /// Returns a collection of custom field values for the workspace
        /// </summary>
        /// <returns>Collection of CustomFieldValue objects</returns>
        ICustomFieldValue[] getCustomFields()
        {
            if (customFields == null)
            {
                // The list is created lazily, so the null return below is never reached.
                customFields = new List<CustomFieldValue>();
            }
            if (customFields != null)
            {
                return customFields.ToArray();
            }
            return null;
        }

        /// <summary>
        /// It deletes the cache for a workspace. Also removes the latest version of the workspace from the database. Next time when the
        /// workspace object is accessed, a database query is fired to retrieve the latest version.
        /// When an action call is made to a workspace object, the cache is automatically updated and all the properties are updated.
        /// </summary>
        /// <returns>Response with the status of the operation</returns>
        public override Response RemoveWorkspaceFromCache()
        {
            base.RemoveWorkspaceFromCache();
            if (customFields != null)
            {
                // After this, custom field values start again from an empty list on the next
                // access.
                customFields.Clear();
                customFields = null;
            }
            return Response.Success;
        }

        /// <summary>
        /// Returns workspace user group role id of source current id
        /// </summary>
        /// <param name="sourceCurrentId">workspace user group role's source currentId</param>
        /// <returns>Role id</returns>
        public string getWorkspaceGroupUserRoleId(String sourceCurrentId)
        {
            string roleId = null;
            // Called to fill WorkspaceGroupMemberRoles. If roles are disabled or the workspace is
            // new, that list is not loaded here and the result is null.
            GetWorkspaceGroupMemberRoles();
            if (WorkspaceGroupMemberRoles != null)
            {
                foreach (WorkspaceGroupMemberRole wsGMR in WorkspaceGroupMemberRoles)
                {
                    // No break: if several roles share the same source id, the last one wins.
                    // Returns null when none matches.
                    if (wsGMR.SourceCurrentId == sourceCurrentId)
                    {
                        roleId = wsGMR.CurrentId;
                    }
                }
            }
            return roleId;
        }

        /// <summary>
        /// Retrieves a collection of names of all the group roles in a workspace.
        /// </summary>
        /// <returns >References a collection of GroupMemberRole objects if group member roles are supported, else returns null</returns>
        public override string[] GetWorkspaceGroupMemberRoles()
        {
            if (groupMemberRoles == null)
            {
                // Nothing is cached for new workspaces or when roles are disabled, so every call
                // checks again and returns null.
                if (!this.hasStatus(ChangeStatus.Created) && WorkspaceSettings.IsGroupMemberRolesEnabled)
                {
                    // Both lists are assigned before any remote call. If a call throws, later
                    // calls see a non-null empty list and return an empty array without retrying.
                    groupMemberRoles = new List<string>();
                    WorkspaceGroupMemberRoles = new List<WorkspaceGroupMemberRole>();
                    ICommunicator communicator = getCommunicator();
                    GetMultiFactorEntry(null, null, null);
                    // The agreement is accepted at most once per object, before roles are
                    // requested. The flag is set only if the accept call returns normally.
                    if (!isAgreementCallDone)
                    {
                        communicator.acceptWorkspaceAgreement(this.ILuri);
                    }
                    isAgreementCallDone = true;

                    communicator.GetWorkspaceGroupMemberRoles(this);
                    // Names are read from WorkspaceGroupMemberRoles after the communicator call,
                    // in that list's order.
                    foreach (WorkspaceGroupMemberRole workspaceGroupMemberRole in WorkspaceGroupMemberRoles)
                    {
                        groupMemberRoles.Add(workspaceGroupMemberRole.Name);
                    }
                }
            }
            if (groupMemberRoles != null)
            {
                return groupMemberRoles.ToArray();
            }
            return null;
        }  

        /// <summary>
        /// Adds or updates a value in the custom field dictionary.
        /// </summary>
        /// <param name="fieldId">Required. The field ID</param>
        /// <param name="value">The value</param>
        public void PopulateCustomFieldDictionary(string fieldId, string value)
        {
            // Does nothing when the dictionary has not been created. Inserts a new key or
            // overwrites an existing one. A null fieldId makes the dictionary throw.
            if (customFieldsList != null)
            {
                if (!customFieldsList.ContainsKey(fieldId))
                {
                    customFieldsList.Add(fieldId, value);
                }
                else
                {
                    customFieldsList[fieldId] = value;
                }
            }
        }

        /// <summary>
        /// Sets field value of the custom fields on a workspace.
        /// This method sets the new custom fields in a list
        /// </summary>
        /// <param name="fieldId">Required. Field id of the custom field</param>
        /// <param name="value">Required. The field value</param>
        /// <param name="fieldDefinitions">Required. Definition collection</param>
        public void SetCustomFields(string fieldId, string value, ICustomField[] fieldDefinitions)
        {
            // fieldDefinitions is only checked for emptiness; the definition itself is resolved
            // through FindCustomField.
            if (fieldDefinitions == null || fieldDefinitions.Length == 0)
            {
                return;
            }
            ICustomField customField = FindCustomField(fieldId);
            if (customField != null)
            {
                if (customFields == null)
                {
                    customFields = new List<CustomFieldValue>();
                }
                CustomFieldValue cfv = customFields.Find(x => x.CustomField.FieldId.Equals(fieldId));
                // Only fields without a value yet are added. If a value already exists for this
                // field id, it is left unchanged and the new value is ignored.
                if (cfv == null)
                {
                    cfv = new CustomFieldValue(this);
                    (cfv as AbstractBusinessObject).online();
                    (cfv as AbstractBusinessObject).register(Id.WorkspaceId);
                    cfv.CustomField = customField;
                    cfv.AppliedTo = this;
                    cfv.SetFieldValue(value);
                    customFields.Add(cfv);
                }
            }
        }

        /// <summary>
        /// Returns updated custom fields
        /// </summary>
        /// <returns>List with the updated custom fields</returns>
        public Dictionary<string, string> getUpdatedCustomFields()
        {
            Dictionary<string, string> updatedCustomFields = new Dictionary<string, string>();
            if (customFields != null)
            {
                foreach (CustomFieldValue customFieldValue in CustomFields)
                {
                    // DateTime values are sent as Java millisecond numbers in string form. Empty
                    // values pass through unchanged. Values that fail DateTime.TryParse are left
                    // out of the result.
                    if (customFieldValue.CustomField.DataType == DataTypes.DATE)
                    {
                        if (string.IsNullOrEmpty(customFieldValue.FieldValue))
                        {
                            updatedCustomFields.Add(customFieldValue.CustomField.FieldId, customFieldValue.FieldValue);
                        }
                        else
                        {
                            DateTime dateTimeValue;
                            if (DateTime.TryParse(customFieldValue.FieldValue, out dateTimeValue))
                            {
                                string convertedValue = Convert.ToString(CommonUtilities.ConvertDateTimeToJavaMiliSecond(dateTimeValue));
                                updatedCustomFields.Add(customFieldValue.CustomField.FieldId, convertedValue);
                            }

                        }

                    }
                    else
                    {
                        // The pick-list placeholder text is compared case-insensitively. It is
                        // cleared on the stored value itself, not just in the returned dictionary.
                        if (customFieldValue.CustomField.DataType == DataTypes.LIST && customFieldValue.FieldValue != null && 
                            customFieldValue.FieldValue.ToUpper() == ILResources.GetString("CF_SelectOptionItem").ToUpper())
                        {
                            customFieldValue.FieldValue = "";
                        }
                        // Add throws if two values carry the same FieldId.
                        updatedCustomFields.Add(customFieldValue.CustomField.FieldId, customFieldValue.FieldValue);
                    }
                }
            }
            return updatedCustomFields;
        }

        /// <summary>
        /// Adds copies of the given custom field definitions to the workspace.
        /// </summary>
        /// <param name="customFields">Required. The custom fields</param>
        public override void AddFieldDefinitions(CustomField[] customFields)
        {
            if (customFields != null && customFields.Length > 0)
            {
                if (FieldDefinitions == null)
                {
                    FieldDefinitions = new List<CustomField>();
                }
                foreach (CustomField customField in customFields)
                {
                    if (customField != null)
                    {
                        // Each definition is copied into a new field owned by this workspace.
                        // SourceFieldId links the copy back to the source FieldId. Null entries
                        // are skipped.
                        CustomField cField = new CustomField();
                        cField.SetWorkspace(this);
                        cField.online();

                        cField.register(Id.WorkspaceId);
                        cField.SourceFieldId = customField.FieldId;
                        cField.DataType = customField.DataType;
                        // A placeholder default on a pick list becomes null, so no option is
                        // preselected.
                        if (customField.DataType == DataTypes.LIST && customField.DefaultValue != null && customField.DefaultValue.ToUpper() == ILResources.GetString("CF_SelectOptionItem").ToUpper())
                        {
                            cField.DefaultValue = null;
                        }
                        else
                        {
                            cField.DefaultValue = customField.DefaultValue;
                        }
                        cField.DefaultValueDateType = customField.DefaultValueDateType;
                        cField.DisplayOrder = customField.DisplayOrder;
                        cField.FieldType = customField.FieldType;
                        cField.IsActive = customField.IsActive;
                        cField.IsUserSelected = customField.IsUserSelected;
                        cField.IsReadOnly = customField.IsReadOnly;
                        cField.IsRequired = customField.IsRequired;
                        cField.Label = customField.Label;
                        cField.WorkflowEnabled = customField.WorkflowEnabled;
                        if (customField.Options != null && customField.Options.Length > 0)
                        {
                            List<CFValueMapping> cFValueMapping = new List<CFValueMapping>();
                            foreach (ICFValueMapping option in customField.Options)
                            {
                                // The placeholder option is left out of the copied options.
                                if (option.CFValue.ToUpper() != ILResources.GetString("CF_SelectOptionItem").ToUpper())
                                {
                                    cFValueMapping.Add(option as CFValueMapping);
                                }
                            }
                            cField.SetOptions(cFValueMapping);
                        }
                        cField.Permission = customField.Permission;
                        if (customField.CFParentDetails != null)
                        {
                            cField.CFParentDetails = customField.CFParentDetails;
                        }
                        // Marked New so that it is treated as a new definition of this workspace.
                        cField.setStatus(ChangeStatus.Created);
                        CustomFieldPermission[] cfPermissions = customField.CustomFieldPermissions as CustomFieldPermission[];
                        cField.UpdateCustomFieldPermission(cfPermissions);

                        if (customField.AllChildrens != null)
                        {
                            foreach (CustomField childField in customField.AllChildrens)
                            {
                                // Children are passed as they are to AddField and are not copied
                                // by this method.
                                cField.AddField(childField);
                            }
                        }
                        FieldDefinitions.Add(cField);
                    }
                }
            }
        }

        /// <summary>
        /// Saves changes made to the custom fields of the workspace
        /// </summary>
        /// <returns>Object of type WSBResponse with the status of the operation</returns>
        public override WSBResponse SaveCustomFieldsChanges()
        {
            WSBResponse response = new WSBResponse();

            response.MainResponse = Response.Failure;
            try
            {
                // Apply changes on the object
                ApplyCFValues(this, CustomFields, GetActivePublishedCustomFields(CustomFieldType.CustomField));
                // Flag is set to save after the updation
                setStatus(ChangeStatus.UpdatedCustomField);
                // The status is set only after ApplyCFValues succeeds. Any exception leaves it
                // unset and returns Failure without rethrowing.
                MarkDirty();
                IsExchangeDirtyFlagSet = false;
                // Working values are discarded only after the workspace has been marked dirty.
                DiscardCustomFieldValues();
                response.MainResponse = Response.Success;
            }
            catch (Exception)
            {
                response.MainResponse = Response.Failure;
            }
            return response;
        }

        /// <summary>
        /// Cancels any changes made to the custom fields of the workspace
        /// </summary>
        /// <returns>Object of type WSBResponse with the status of the operation</returns>
        public override WSBResponse CancelCustomFieldsChanges()
        {
            RevertCustomFieldsChanges();
            MarkDirty();
            // Restores the change flag to what it was before custom field editing started.
            IsContainChanged = TempVarWasExchangeDirty;
            IsExchangeDirtyFlagSet = false;
            return base.CancelCustomFieldsChanges();
        }

        /// <summary>
        /// Confirms custom field values applied to content
        /// </summary>
        /// <returns>Object of type WSBResponse with the status of the operation</returns>
        public WSBResponse ConfirmCustomFieldsChanges()
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            // With no values, this returns Success.
            if (this.CustomFields != null)
            {
                foreach (ICustomFieldValue customFieldValue in CustomFields)
                {
                    // Stops at the first failure and returns that response. Values confirmed
                    // before it stay confirmed.
                    response = ((CustomFieldValue)customFieldValue).ConfirmFieldValue();
                    if (response.MainResponse == Response.Failure)
                    {
                        break;
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Cancels changes made to custom fields on the workspace
        /// </summary>
        public void RevertCustomFieldsChanges()
        {

            if (customFields != null)
            {
                foreach (CustomFieldValue customFieldValue in customFields)
                {
                    customFieldValue.RevertFieldValue();
                }
            }

        }

        /// <summary>
        /// This method generates the comparison report as a text format audit report.
        /// Path of the report in the temporary folder of the client base folder
        /// structure has been returned to the calling method as a job return value 
        /// </summary>
        /// <param name="startBusinessObject">Required. workspace/folder business object from which
        /// content has to be taken for comparison</param>
        /// <param name="localSystemPath">Required. Local path on the client machine to compare the contents with the remote folder/workspace </param>
        /// <param name="onlyErrors">Required. True - Generates reports containing only the non-comparing items; 
        /// False - Generates reports containing both comparing and non comparing items</param>
        public override void ProcessUploadComparisonReport(IBusinessObject startBusinessObject, string localSystemPath, bool onlyErrors)
        {
            // Validating input parameters
            if (startBusinessObject == null || (!(startBusinessObject is IWorkspace) && !(startBusinessObject is IFolder)))
            {
                // Only a workspace or a folder can be the starting point. Failures are reported
                // through the job with progress 1 instead of throwing.
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed,
                    "UCR_Select_BO_Error", null);
                return;
            }
            // Validates the local folder provided by the user
            if (string.IsNullOrEmpty(localSystemPath) || !LongPathDirectory.Exists(localSystemPath))
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed,
                    "UCR_Select_InvalidPath_Error", null);
                return;
            }

            // Validates the path selected by the user
            try
            {
                // Lists the folder once up front so that access errors are reported as an invalid
                // path before the report file is created.
                LongPathDirectoryInfo ObjDirectoryInfo = new LongPathDirectoryInfo(localSystemPath);
                ObjDirectoryInfo.GetDirectories();
                ObjDirectoryInfo.GetFiles("*.*");
            }
            catch (Exception)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed,
                    "UCR_Select_InvalidPath_Error", null);
                return;
            }

            // Marks the validation step as completed before the report is written.
            CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), (int)0, ProcessingStatus.Completed, null, null);
            try
            {
                // Gets the path to write the report as text file
                string reportFilePath = workspaceHelper.GenerateUploadComparisonReportPath();
                // The report is written as UTF-32 and overwrites any existing file at that path.
                System.IO.StreamWriter reportFileWriter = LongPathFile.CreateStreamWriter(reportFilePath, false, new UTF32Encoding());
                // Writing to the file as per requirement

                // Line number 1 datetime 
                reportFileWriter.WriteLine(string.Format(ILResources.GetString("UCR_DateTime_Title"), DateTime.Now.ToString("G")));
                // Line number 2 workspace/folder name 
                reportFileWriter.WriteLine(string.Format(ILResources.GetString("UCR_ExchangeName_Title"), this.getName()));
                // Line number 3 white space
                reportFileWriter.WriteLine(string.Empty);
                // Line number 4 table data
                reportFileWriter.WriteLine(ILResources.GetString("UCR_ItemType_Title") + "\t" +
                    ILResources.GetString("UCR_LocalItems_Title") + "\t" +
                    ILResources.GetString("UCR_ItemType_Title") + "\t" +
                    ILResources.GetString("UCR_ILItems_Title") + "\t" +
                    ILResources.GetString("UCR_Remarks_Title"));
                // Writes the comparison rows below the five tab-separated header columns. The item
                // type title appears twice, once for the local column and once for the remote
                // column.
                CompareLocalContentToILContent(startBusinessObject, localSystemPath, onlyErrors, reportFileWriter);
                reportFileWriter.Close();
                // The report path is returned only after the writer has been closed.
                CurrentJob.JobReturnValue = reportFilePath;
                // Updating the result as success
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Completed,
                    null, null);
            }
            catch (ILCBaseApplicationException ex)
            {
                // Only ILCBaseApplicationException is turned into a job failure; other exceptions
                // propagate.
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.Failed,
                    null, ex);
            }
        }
    }
}
