/*
 * Rebinds a content item's group permissions and a business object's custom field values to this
 * workspace, finds name clashes among top-level folder contents and produces a numbered
 * replacement name, and builds the list of actions the user interface may offer for the workspace.
 * The action list depends on network status, whether the workspace is loaded, the user's workspace
 * rights, custom field settings, the current selection and whether the index is frozen, and it is
 * collected in the shared availActionsList field that each call clears. Top-level folders are kept
 * in the topFolders list, which separates indexed from unindexed folders when folders are added or
 * sorted. The paste, move and index checks first ask the base workspace and then add
 * workspace-specific rejections. The export writes one tab-separated header block plus rows
 * produced by each top-level folder into a spreadsheet file.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using Lanvivio;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Preprocess;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

using System.Diagnostics.CodeAnalysis;
using Lanvivio.Platform.Arc;

using ExcelHelper;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    public partial class ArcWorkspace : AbstractWorkspace, ISerializable
    {
        /// <summary>
        /// Find Content in that workspace or folder which is having Group has permission either Control/Create and Reset it.
        /// </summary>
        /// <param name="contentObject">Content whose group permissions are reset</param>
        private void ResetContentPermissions(AbstractContent contentObject)
        {
            // Each permission is rebuilt through GroupPermissionGenerator with this workspace as
            // owner, copying the group, protection type and every allowed flag, so the content
            // ends up holding permissions tied to this workspace; a null or empty list is left as
            // it is.
            List<GroupPermission> grpPermissionList =  contentObject.GroupPermissionList;
            if (grpPermissionList != null && grpPermissionList.Count>0)
            {
                // New permissions are gathered here and the content's list is only cleared after
                // the loop has finished reading it, so the enumeration is not disturbed.
                List<GroupPermission> list = new List<GroupPermission>();
                foreach (GroupPermission origGroupPermission in grpPermissionList)
                {
                    GroupPermission generatedGroupPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(this, origGroupPermission.WorkspaceUserGroup, 
                                                        origGroupPermission.ProtectionType, origGroupPermission.SeeAllowed, origGroupPermission.ControlAllowed, 
                                                        origGroupPermission.CreateAllowed, origGroupPermission.FolderCreateAllowed, origGroupPermission.FolderCFUpdateAllowed);
                    // A null result from the generator drops that group's permission, so the
                    // rebuilt list can be shorter than the original.
                    if (generatedGroupPermission != null)
                        list.Add(generatedGroupPermission);
                }
                contentObject.GroupPermissionList.Clear();
                contentObject.GroupPermissionList.AddRange(list);
            }            
        }

        /// <summary>
        /// Finds all the custom field values in that workspace or folder if that object supports custom fields and resets it.
        /// </summary>
        /// <param name="businessObject">Business object whose custom field values are reset</param>
        private void ResetCustomFieldValuesOnBO(IBusinessObject businessObject)
        {
            // Collects every current value and all of its older-version children as one flat list,
            // each value followed by its own older versions; for an object with no custom fields
            // the list stays empty and is still assigned below, which clears the fields of the
            // three handled types.
            List<CustomFieldValue> list = new List<CustomFieldValue>();
            ICustomFieldValue[] customFieldCollection = businessObject.CustomFields;
            if (customFieldCollection != null && customFieldCollection.Length != 0)
            {
                // Each value is bound to this workspace, brought online and registered under this
                // workspace's id, in that order, before it is added.
                foreach (ICustomFieldValue fieldValue in customFieldCollection)
                {
                    (fieldValue as CustomFieldValue).SetWorkspace(this);
                    (fieldValue as CustomFieldValue).online();
                    (fieldValue as CustomFieldValue).register(this.Id.WorkspaceId);
                    list.Add(fieldValue as CustomFieldValue);
                    // Older versions get the same three calls as their current value so that the
                    // whole version chain points at this workspace.
                    List<CustomFieldValue> olderList = (fieldValue as CustomFieldValue).GetOlderVersionChildren();
                    if (olderList != null && olderList.Count > 0)
                    {
                        foreach (CustomFieldValue olderFieldValue in olderList)
                        {
                            olderFieldValue.SetWorkspace(this);
                            olderFieldValue.online();
                            olderFieldValue.register(this.Id.WorkspaceId);
                            list.Add(olderFieldValue);
                        }
                    }
                }
            }

            // Only these three types receive the rebuilt list; for any other business object the
            // values are still rebound but the list is not stored anywhere.
            if (businessObject is MnADocument)
                (businessObject as MnADocument).SetCustomFields(list);
            else if (businessObject is ArcWorkspaceUserGroup)
                (businessObject as ArcWorkspaceUserGroup).SetCustomFieldValues(list);
            else if (businessObject is ArcWorkspace)
                (businessObject as ArcWorkspace).customFields = list;
        }

        /// <summary>
        ///  Creating list of folders under current folder
        /// </summary>
        /// <param name="folderObject">AbstractFolder</param>
        /// <param name="folList">List of AbstractFolder</param>
        private List<AbstractFolder> GetFolderList(AbstractFolder folderObject, ref List<AbstractFolder> folList)
        {
            // Depth-first pre-order walk that appends every folder below folderObject, but not
            // folderObject itself, to the same list passed by ref; documents are skipped. Example:
            // A holding folder B (which holds folder C) and a document gives [B, C].
            if (folderObject != null && folderObject.Children != null && folderObject.Children.Length != 0)
            {
                foreach (IContent content in folderObject.Children)
                {
                    if (content is AbstractFolder)
                    {
                        folList.Add(content as AbstractFolder);
                        // The recursive call appends to and returns the same list instance, so
                        // reassigning folList keeps the same reference.
                        folList = GetFolderList(content as AbstractFolder, ref folList);
                    }
                }
            }
            return folList;
        }
        /// <summary>
        /// Checking that if folder contains any documents Or sub folders,
        /// then Place-Holder for that folder will be created.
        /// </summary>
        public override AbstractFolder DuplicateValidation(string fname, IFolder Folder)
        {
            // The placeholder is created on every call but is returned only when the folder has
            // children; an empty folder yields null and no placeholder.
            MnAFolder phFolder = new MnAFolder(this);

            if (Folder.Children.Length != 0)
            {
                phFolder.setName(fname);
                // Re-applies the new folder's own current display type.
                phFolder.setDisplayType(phFolder.DisplayType);
                return phFolder;
            }
            return null;
        }

        /// <summary>
        /// Find the duplicate conflict in current workspace.
        /// </summary>
        public override string NameConflict(string contentName)
        {
            // Returns contentName unchanged when no top-level folder yields a conflict, otherwise
            // the suffixed name from newDupliacateName; the loop stops at the first conflict
            // found.
            bool isConflict = false;
            IFolder[] topLevelFolderCollection = this.getTopLevelFolders();

            foreach (IFolder topLevelFolder in topLevelFolderCollection)
            {
                //Check if Toplevel folder having any child
                if (topLevelFolder.Children.Length != 0)
                {
                    // A folder with children is searched through its contents recursively and the
                    // folder's own name is not compared; only childless top-level folders are
                    // compared by their own name.
                    IContent[] folderContents = topLevelFolder.Children;

                    //Check name conflicts and auto rename it.
                    isConflict = this.recursiveContentForNameConflict(folderContents, contentName);
                }
                else
                {
                    AbstractContent content = topLevelFolder as AbstractContent;
                    // A childless top-level folder is compared only when it has a name and a
                    // non-null index.
                    if (content != null && content.Name != null && content.Indexer.Index != null)
                    {
                        isConflict = this.SearchNameInWorkspace(content, contentName);
                    }
                }

                if (isConflict)
                {
                    //Check name conflicts and auto rename it.
                    if (topLevelFolder.Children.Length != 0)
                    {
                        // The new name is computed against the siblings where the clash was found:
                        // the folder's children here, or the top-level folders themselves below.
                        contentName = this.newDupliacateName(topLevelFolder.Children, contentName);
                        break;
                    }
                    else
                    {
                        contentName = this.newDupliacateName(topLevelFolderCollection, contentName);
                        break;
                    }
                }
            }
            return contentName;
        }

        /// <summary>
        /// Append a numbered suffix to the name.
        /// </summary>
        private string appendSuffix(string name, int number)
        {
            // Anything from the first "(" onwards is replaced by the new number, so "Report(1)"
            // with 2 becomes "Report(2)" while "Report" with 1 becomes "Report(1)". A "(" at
            // position 0 is not treated as a suffix and the number is appended instead.
            if (name.IndexOf("(") > 0)
                name = name.Substring(0, name.IndexOf("(")) + "(" + number + ")";
            else
                name = name + "(" + number + ")";
            return name;
        }

        /// <summary>
        /// Walks the siblings once, comparing trimmed upper-case names; on each match the counter
        /// goes up and the name gets the next suffix, and later siblings are compared with that new
        /// name. Example: siblings "A", "A(1)" and name "A" give "A(1)" after the first, then
        /// "A(2)" after the second. The result depends on sibling order.
        /// </summary>
        private string newDupliacateName(IContent[] aContents, string contentName)
        {
            int loopCounter = 0;
            foreach (IContent objectName in aContents)
            {
                // The direct cast requires every element to be an AbstractContent; a non-matching
                // element would throw InvalidCastException.
                if (((AbstractContent)objectName).Name.Trim().ToUpper().Equals(contentName.Trim().ToUpper()))
                {
                    loopCounter++;
                    contentName = appendSuffix(contentName, loopCounter);
                }
            }
            return contentName;
        }

        /// <summary>
        /// To check duplicate request is coming from doucment or folder.
        /// Check name conflicts and auto rename it.
        /// </summary>
        private bool recursiveContentForNameConflict(IContent[] aContents, string contentName)
        {
            bool isConflict = false;

            // The foreach casts each element to AbstractContent. Items are compared by name only
            // when they carry a non-null index, and MnAFolder children are searched depth first;
            // the search returns true at the first match found anywhere below.
            foreach (AbstractContent objectName in aContents)
            {
                if (objectName != null && objectName.Indexer.Index != null)
                    isConflict = this.SearchNameInWorkspace(objectName, contentName);
                if (isConflict)
                    break;
                //To Check In Sub-Folders
                if (objectName is MnAFolder)
                {
                    MnAFolder objFolder = objectName as MnAFolder;
                    if (objFolder.Children.Length != 0)
                    {
                        isConflict = this.recursiveContentForNameConflict(objFolder.Children, contentName);
                        if (isConflict)
                            break;
                    }
                }
            }

            return isConflict;
        }

        /// <summary>
        /// True when the content is a folder or a document whose trimmed, upper-cased name equals
        /// the trimmed, upper-cased contentName; any other content type, or a null argument, gives
        /// false.
        /// </summary>
        private bool SearchNameInWorkspace(AbstractContent aContent, string contentName)
        {
            bool conflict = false;
            // Every call replaces IndexAvailable and ContentTarget with new empty lists, whatever
            // the result.
            IndexAvailable = new List<string>();
            ContentTarget = new List<AbstractContent>();
            if (contentName != null && aContent != null)
            {
                if (aContent is AbstractFolder)
                {
                    if (aContent.Name.Trim().ToUpper().Equals(contentName.Trim().ToUpper()))
                    {
                        conflict = true;
                    }
                }
                else if (aContent is AbstractDocument)
                {
                    if (aContent.Name.Trim().ToUpper().Equals(contentName.Trim().ToUpper()))
                        conflict = true;
                }
            }
            return conflict;
        }

        /// <summary>
        /// Each call builds new rule instances, each given this workspace and the staged tree, in
        /// the order listed.
        /// </summary>
        public override List<PreprocessRule> getPreprocessRules(StagedRoot tree)
        {
            return new List<PreprocessRule>(new PreprocessRule[]{
                        new RuleSelfRepairFiller(this, tree),
                        new RuleSelfRepairPlaceHolder(this, tree),
                        new RuleIndexValidation(this, tree),
                        new RuleFinalizePlaceHolder(this, tree),
                        new RuleNameValidation(this, tree)
                        
                    });
        }

        public override IndexErrorReport GetIndexErrorReport()
        {
            // The returned folders are discarded; the report is then read from
            // IndexErrorReportCol.
            getTopLevelFolders();
            return this.IndexErrorReportCol;
        }

        /// <summary>
        /// This function fills general available actions list for the object.
        /// </summary>
        /// <param name="cont">Object or list of selected objects</param>
        /// <returns>List of available actions for the object</returns>
        public override List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
        {
            // availActionsList is a field reused by every call, so the list returned earlier is
            // the same instance and is emptied and refilled here.
            availActionsList.Clear();
            // Only the next Add depends on DisableForWork; the actions after it are always added.
            if (!this.DisableForWork)
            availActionsList.Add(AvailableActions.enableContentDisplayType);
            availActionsList.Add(AvailableActions.removeAllRestrictions);
            availActionsList.Add(AvailableActions.removeAllGroupRestriction);
            availActionsList.Add(AvailableActions.setPublicAccess);
            availActionsList.Add(AvailableActions.setWorkspaceDownloadOptions);
            
            //Add online/offlineview actions
            availActionsList.Add(AvailableActions.CONFIGURE_LIST_VIEW);
            availActionsList.Add(AvailableActions.setWorkspaceSort);


            //For Online client ONLY
            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                // These workspace detail, subscription and refresh actions are offered only while
                // the user is online.
                availActionsList.Add(AvailableActions.showWorkspaceDetails);
                availActionsList.Add(AvailableActions.editWorkspaceDetails);
                availActionsList.Add(AvailableActions.setEmailSubscription);
                availActionsList.Add(AvailableActions.REFRESH);
                // Checkout is offered only when the user has at least one workspace template.
                if (Context.currentContext.User.GetWorkspaceTemplates() != null && Context.currentContext.User.GetWorkspaceTemplates().Length > 0)
                    availActionsList.Add(AvailableActions.checkoutandwork);
            }

            // A workspace that is not loaded gets only the general actions above, plus the create
            // action below when online with templates.
            if (this.isLoaded())
            {
                // Custom field actions are the only ones here that depend on the selection passed
                // in cont.
                GetCustomFieldsActions(availActionsList, cont);
                // The tree's export and import of document and folder details.
                availActionsList.Add(AvailableActions.ExportExchangeView);
                availActionsList.Add(AvailableActions.ImportDocumentUpdates);
                if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
                    availActionsList.Add(AvailableActions.UploadComparisonReport);

                // Participants and groups are added, imported and exported by users who manage
                // the workspace's groups.
                if (WorkspaceUserRights.Contains(Common.WorkspaceUserRights.MANAGE_WORKSPACE_GROUP))
                {
                    availActionsList.AddRange(new AvailableActions[] { AvailableActions.AddGroup, AvailableActions.AddUser, AvailableActions.IMPORT_PARTICIPANT, AvailableActions.IMPORT_UPDATE, AvailableActions.IMPORT_OVERWRITE, AvailableActions.IMPORT_GROUPS, AvailableActions.IMPORT_EXCEL_TEMPLATE });
                }

                // When isFreezeIndex succeeds, Freeze_Index is added and the method returns at
                // once, so undo/redo, group permission, linked folder and new-content permission
                // actions are not offered in that state.
                if (this.isFreezeIndex() == Response.Success)
                {
                    //Freeze the index - not allowed until all top level folders are indexed
                    availActionsList.Add(AvailableActions.Freeze_Index);
                    return availActionsList;
                }
                else
                {
                    availActionsList.Add(AvailableActions.Unfreeze_Index);
                    availActionsList.Add(AvailableActions.reorderIndex);
                    // Expand and collapse are only offered when there is at least one top-level
                    // folder.
                    if (this.TopLevelFolders.Count > 0)
                    {
                        availActionsList.Add(AvailableActions.expendAll);
                        availActionsList.Add(AvailableActions.collapseAll);
                    }
                }
                // These helpers append to the same shared list rather than returning a new one.
                getRedoUndoAvailableActions(availActionsList);
                GetGroupPermissionManagerActions(availActionsList);

                GetLinkRemappingActions(availActionsList);

                // The Contains check keeps PermissionNewContents from being listed twice.
                if (this.CanPermissionNewContent() == Response.Success && !availActionsList.Contains(AvailableActions.PermissionNewContents))
                {
                    availActionsList.Add(AvailableActions.PermissionNewContents);
                }
            }
            else
            {                
                    // Creating a workspace needs both an online connection and at least one
                    // workspace template.
                    if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online && Context.currentContext.User.GetWorkspaceTemplates() != null && Context.currentContext.User.GetWorkspaceTemplates().Length > 0)
                        availActionsList.Add(AvailableActions.createArcWorkSpace);
            }
                return availActionsList;
        }

        /// <summary>
        /// Adds SetGroupPermissions at most once, and only when at least one of the groups returned
        /// by GetWorkspaceGroups(true) is not marked deleted; a null or empty group array adds
        /// nothing.
        /// </summary>
        public void GetGroupPermissionManagerActions(List<AvailableActions> availActionsList)
        {
            // The edit action applies only to users who manage workspace groups, and only when
            // folder-level permissioning is off.
            if (WorkspaceUserRights.Contains(Common.WorkspaceUserRights.MANAGE_WORKSPACE_GROUP) && !WorkspaceSettings.FolderPermissioningEnabled)
            {
                IWorkspaceUserGroup[] groups = this.GetWorkspaceGroups(true);
                if (groups != null && groups.Length > 0)
                {
                    //Check only not deleted groups are acailable.This check is required fro Online scenario.
                    foreach (IWorkspaceUserGroup grp in groups)
                    {
                        if (!grp.hasStatus(ChangeStatus.Deleted))
                        {
                            availActionsList.Add(AvailableActions.SetGroupPermissions);
                            // The break keeps the action from being added once per live group.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds custom field actions in three independent parts: workspace-level definition
        /// actions, publishing of offline drafts, and per-selection toggles that apply only when
        /// every selected object is a CustomField.
        /// </summary>
        public void GetCustomFieldsActions(List<AvailableActions> availActionsList, IBusinessObject[] cont)
        {
            if (this.IsCustomFieldEnabled)
            {
                availActionsList.Add(AvailableActions.DefineCustomFields);
                availActionsList.Add(AvailableActions.addExistingCustomFieldToFolder);

                ICustomField[] publishedCustFields = GetFieldDefinitions(CustomFieldType.newPublished);
                // Inactive published fields are dropped, so deletion is offered only when at least
                // one active published field exists, the status is server-published and the user
                // is online.
                publishedCustFields = Array.FindAll<ICustomField>(publishedCustFields, delegate(ICustomField field) { return field.IsActive; });
                if (publishedCustFields != null && publishedCustFields.Length > 0 && this.IsCustomFieldStatusServerPublished && Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
                {
                    availActionsList.Add(AvailableActions.DeleteCustomField);
                }
            }
            
            ICustomField[] offlinefields = GetFieldDefinitions(CustomFieldType.newOffline);

            // WorkspaceSettings.CustomFieldEnabled is checked here rather than
            // IsCustomFieldEnabled, so publishing can be offered independently of the definition
            // actions above.
            if (this.WorkspaceSettings.CustomFieldEnabled &&
                offlinefields != null &&
                    offlinefields.Length > 0)
            {
                CustomFieldStatus? status = this.GetCustomFieldsStatus();
                // Publishing is offered only while the custom field status is Draft and at least
                // one offline field is active; the break adds the action once.
                if (status == Lanvivio.Common.CustomFieldStatus.Draft)
                {
                    foreach (ICustomField field in offlinefields)
                    {
                        if (((CustomField)field).IsActive)
                        {
                            availActionsList.Add(AvailableActions.publishCustomField);
                            break;
                        }
                    }

                }
            }

            if (cont != null && cont.Length > 0)
            {
                // A mixed selection, for example a custom field together with a folder, adds no
                // per-selection actions.
                if (Array.TrueForAll<IBusinessObject>(cont, delegate(IBusinessObject obj) { return obj is CustomField; }))
                {
                    // For a single field each pair (enable/disable, read-only/read-write,
                    // required/optional) needs the validation to succeed and the field to be in
                    // the opposite state, so at most one action of each pair appears.
                    if (cont.Length == 1)
                    {
                        CustomField field = cont[0] as CustomField;

                        // Moving to global user fields applies to one field only while it is
                        // inactive and the status is not server-published.
                        if (!IsCustomFieldStatusServerPublished && !field.IsActive)
                        availActionsList.Add(AvailableActions.moveCFToGlobalUserFields);

                        if (ValidateCustomFieldsEnable(cont, true).MainResponse == Response.Success && !field.IsActive)
                            availActionsList.Add(AvailableActions.enableCF);

                        if (ValidateCustomFieldsEnable(cont, false).MainResponse == Response.Success && field.IsActive)
                            availActionsList.Add(AvailableActions.disableCF);

                        if(ValidateCustomFieldsIsReadOnly(cont,true).MainResponse == Response.Success && !field.IsReadOnly)
                            availActionsList.Add(AvailableActions.configReadOnlyCF);

                        if (ValidateCustomFieldsIsReadOnly(cont, false).MainResponse == Response.Success && field.IsReadOnly)
                            availActionsList.Add(AvailableActions.defineReadWriteCF);

                        if (ValidateCustomFieldsIsRequire(cont, true).MainResponse == Response.Success && !field.IsRequired)
                            availActionsList.Add(AvailableActions.defineCFRequired);

                        if (ValidateCustomFieldsIsRequire(cont, false).MainResponse == Response.Success && field.IsRequired)
                            availActionsList.Add(AvailableActions.defineCFOptional);

                    }
                    else
                    {
                        // For several fields each action needs the validation for that direction
                        // plus at least one selected field in the opposite state. Example: two
                        // active and one inactive field can offer both enableCF and disableCF if
                        // both validations succeed.
                        if (!IsCustomFieldStatusServerPublished && CanDeleteCustomFields(cont))
                        {
                            availActionsList.Add(AvailableActions.moveCFToGlobalUserFields);
                        }
                        
                        if (ValidateCustomFieldsEnable(cont, true).MainResponse == Response.Success && CheckAtleastOneCustomFieldEnabled(cont, false).MainResponse == Response.Success)
                            availActionsList.Add(AvailableActions.enableCF);

                        if (ValidateCustomFieldsEnable(cont, false).MainResponse == Response.Success && CheckAtleastOneCustomFieldEnabled(cont, true).MainResponse == Response.Success)
                            availActionsList.Add(AvailableActions.disableCF);

                        if (ValidateCustomFieldsIsReadOnly(cont, true).MainResponse == Response.Success && CheckAtleastOneCustomFieldIsReadOnly(cont, false).MainResponse == Response.Success)
                            availActionsList.Add(AvailableActions.configReadOnlyCF);

                        if (ValidateCustomFieldsIsReadOnly(cont, false).MainResponse == Response.Success && CheckAtleastOneCustomFieldIsReadOnly(cont, true).MainResponse == Response.Success)
                            availActionsList.Add(AvailableActions.defineReadWriteCF);

                        if (ValidateCustomFieldsIsRequire(cont, true).MainResponse == Response.Success && CheckAtleastOneCustomFieldIsRequired(cont, false).MainResponse == Response.Success)
                            availActionsList.Add(AvailableActions.defineCFRequired);

                        if (ValidateCustomFieldsIsRequire(cont, false).MainResponse == Response.Success && CheckAtleastOneCustomFieldIsRequired(cont, true).MainResponse == Response.Success)
                            availActionsList.Add(AvailableActions.defineCFOptional);
                    }
                }
            }
        }

        /// <summary>
        /// Returns Success as soon as one non-null field has IsActive equal to enable, otherwise
        /// Failure; a null array gives Failure. The foreach casts every element to CustomField,
        /// which the callers here guarantee through the TrueForAll check.
        /// </summary>
        private WSBResponse CheckAtleastOneCustomFieldEnabled(IBusinessObject[] customFields, bool enable)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (customFields == null)
                return response;

            foreach (CustomField field in customFields)
            {
                if (field != null && field.IsActive == enable)
                {
                    response = new WSBResponse();
                    response.MainResponse = Response.Success;
                    return response;
                }
            }
            return response;
        }

        /// <summary>
        /// Same pattern as the enabled check, comparing IsReadOnly with isReadOnly: Success on the
        /// first match, Failure for no match or a null array.
        /// </summary>
        private WSBResponse CheckAtleastOneCustomFieldIsReadOnly(IBusinessObject[] customFields, bool isReadOnly)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (customFields == null)
                return response;

            foreach (CustomField field in customFields)
            {
                if (field != null && field.IsReadOnly == isReadOnly)
                {
                    response = new WSBResponse();
                    response.MainResponse = Response.Success;
                    return response;
                }
            }
            return response;
        }

        /// <summary>
        /// Same pattern, comparing IsRequired with isRequired; null elements are skipped.
        /// </summary>
        private WSBResponse CheckAtleastOneCustomFieldIsRequired(IBusinessObject[] customFields, bool isRequired)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (customFields == null)
                return response;

            foreach (CustomField field in customFields)
            {
                if (field != null && field.IsRequired == isRequired)
                {
                    response = new WSBResponse();
                    response.MainResponse = Response.Success;
                    return response;
                }
            }
            return response;
        }      

        /// <summary>
        /// The Contains check keeps AddLinkedFolder from being listed twice in the shared list.
        /// </summary>
        private void GetLinkRemappingActions(List<AvailableActions> availActionsList)
        {
            if (!availActionsList.Contains(AvailableActions.AddLinkedFolder))
            {
                availActionsList.Add(AvailableActions.AddLinkedFolder);
            }
        }

        /// <summary>
        /// We will always add index folder at very top and any place holder folders remain after it
        /// </summary>
        public override void addTopLevelIndexedFolder(AbstractFolder folder)
        {

            // The default position appends at the end of the list; the loop moves it to just
            // before the first folder whose Index is null. Example: [I1, I2, U1] finds U1 at 2,
            // sets 1, and inserts at 2 giving [I1, I2, new, U1]. An empty list gives -1 and an
            // insert at 0.
            int insertAtPosition = this.topFolders.Count - 1;
            for (int ctr = 0; ctr <= this.topFolders.Count - 1; ctr++)
            {
                // separate the unindexed folders
                if (this.topFolders[ctr].Indexer.Index == null)
                {
                    // When the very first folder is unindexed this becomes -1 and the new folder
                    // goes to position 0.
                    insertAtPosition = ctr - 1;
                    break;
                }
            }
            //Add at the end of list of indexed folders
            this.topFolders.Insert(insertAtPosition + 1, folder as MnAFolder);
            // The order number is taken only after the folder has been inserted.
            folder.ILorderNumber = Convert.ToString(folder.getOrderNumber());
        }

        /// <summary>
        /// Splits the folders into two groups, sorts each with its own comparer, and rebuilds
        /// topFolders in place with all unindexed folders first, then the indexed ones.
        /// </summary>
        public override void sortTopLevelFolders()
        {
            // Only an Index equal to the empty string counts as unindexed here; any other value,
            // null included, goes into the indexed group.
            List<AbstractFolder> indexed = new List<AbstractFolder>();
            List<AbstractContent> unindexed = new List<AbstractContent>();
            foreach (AbstractFolder folder in this.topFolders)
            {
                //Note: We are using String.Empty to optimize performance, 
                //indexed will be most common case
                if (folder.Indexer.Index == String.Empty)
                    unindexed.Add(folder);
                else
                    indexed.Add(folder);
            }
            indexed.Sort(new AbstractBusinessObject.SortIndexFolderByIndex());
            unindexed.Sort(new AbstractBusinessObject.SortUnIndexContentByOrderNumber());

            // The same list instance is cleared and refilled, so anything holding topFolders sees
            // the new order.
            this.topFolders.Clear();

            // add the unindexed folders first
            foreach (AbstractContent c in unindexed)
            {
                topFolders.Add((AbstractFolder)c);
            }
            foreach (AbstractFolder f in indexed)
            {
                topFolders.Add(f);
            }

        }

        /// <summary>
        /// Does nothing for this workspace; the report argument is ignored.
        /// </summary>
        public override void RearrangeTopLevelFolders(IndexErrorReport indexErrorReportCol)
        {
        }

        public override void checkNameForDupAndAdjustIfNeeded(AbstractContent abc)
        {
            abc.EvaluateAndAdjustDuplicateNames(false);
        }

        public override Response CanPaste(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            Response response = Response.Success;
            try
            {
             // The base check runs first and its failure is returned directly; the rest only adds
             // further rejections.
             response = base.CanPaste(selectedObjects, destinationObject, contentLocation);
            if (response == Response.Failure)
                return response;

            AbstractFolder destFolder = null;
            // For Into the destination must itself be a folder; for any other location the
            // destination's parent folder is used, whether the destination is a folder or a
            // document.
            if (contentLocation == ContentLocation.Into)
            {
                if ((destinationObject as AbstractFolder) != null)
                    destFolder = destinationObject as AbstractFolder;
            }
            else
            {
                if ((destinationObject as AbstractFolder) != null)
                    destFolder = (destinationObject as AbstractFolder).Parent as AbstractFolder;
                else if ((destinationObject as AbstractDocument) != null)
                    destFolder = (destinationObject as AbstractDocument).Parent as AbstractFolder;
            }

            // Pasting into or next to content of a folder marked deleted is refused.
            if (destFolder != null && destFolder.hasStatus(ChangeStatus.Deleted))
            {
                response = Response.Failure;
                return response;
            }
            }
            catch (Exception exp)
            {
                // Any exception during the check is reported through HandleException and turned
                // into Failure instead of propagating.
                response = Response.Failure;
                ILCException.HandleException(exp);
            }
            return response;
        }

        public override bool IsToMakeTopLevelFolderIndexed()
        {
            // Top-level folders are made indexed exactly when the workspace itself is indexed.
            return Indexed;
        }

        /// <summary>
        /// Check if selected items can be moved to the destination object.
        /// </summary>
        /// <param name="selectedObjects">configList</param>
        /// <param name="destinationObject">IBusinessObject</param>
        /// <param name="contentLocation">Content Location</param>
        /// <returns>A code to determine if paste action is possible.</returns>
        public override Response CanMove(IBusinessObject[] selectedObjects, IBusinessObject destinationObject, ContentLocation contentLocation)
        {
            // The base check runs first; its failure is returned before the workspace-specific
            // rules are applied.
            Response response = base.CanMove(selectedObjects, destinationObject, contentLocation);
            if (response == Response.Failure)
                return response;

            // At workspace level a selection holding at least one MnADocument is refused, while a
            // selection of folders only may continue.
            if (destinationObject is ArcWorkspace)
            {
                //Cannot move docs/folders to Workspace level
                if (IsSelectedObjectsHavingDocument(selectedObjects))
                {
                    response = Response.Failure;
                    return response;
                }                
            }
            else if ((destinationObject is MnADocument) && contentLocation == ContentLocation.Into)
            {
                //Cannot paste 'inside' a document
                response = Response.Failure;
                return response;
            }
            // The folder that would receive the items; when none is found the sub-folder check is
            // skipped and the current response is returned.
            AbstractFolder destFolder = AbstractWorkspace.GetParentFolder(destinationObject, contentLocation);
            if (destFolder != null)
            {
                //Check if moving a folder into its own sub-folder
                foreach (IBusinessObject obj in selectedObjects)
                {
                    // Only folders in the selection are tested; the first folder whose subtree
                    // contains the destination makes the move fail.
                    if (obj is AbstractFolder && IsDestinationChildOfSource(destFolder, obj as AbstractFolder))
                    {
                            response = Response.Failure;
                            break;
                    }
                }
            }
            return response; 
        }


        /// <summary>
        /// True at the first MnADocument in the selection; other document types do not count, and
        /// an empty selection gives false.
        /// </summary>
        private bool IsSelectedObjectsHavingDocument(IBusinessObject[] selectedObjects)
        {
            bool containsDocument = false;
            foreach (IBusinessObject obj in selectedObjects)
            {
                if (obj is MnADocument)
                {
                    containsDocument = true;
                    break;
                }
            }
            return containsDocument;
        }

        /// <summary>
        /// Builds tab-separated rows as strings: a title row, a timestamp row, the workspace name,
        /// two blank rows, a column header row, then the rows each top-level folder appends, and
        /// writes them all to an xlsx file at filePath.
        /// </summary>
        public override WSBResponse ExportDocumentMetaData(string filePath)
        {
            WSBResponse response = new WSBResponse();
            // The response stays Failure unless the file is written; on an exception only
            // ErrorCode is set.
            response.MainResponse = Response.Failure;
            try
            {
                List<string> metaDataRecords = new List<string>();

                //Adding header rows
                metaDataRecords.Add(ILResources.GetString("BulkImport_DocumentListSnapshot"));
                // The current local time is formatted with the current culture and every "/" and
                // ":" becomes ".", so a time of 14:07:09 is written as 14.07.09.
                metaDataRecords.Add(ILResources.GetString("BulkImport_SnapshotTimestamp") + "\t" + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":","."));
                
                string workspaceName = ILname;
                // The workspace name is passed through EncodeWorkspaceNamesHavingExcelFormula
                // before being written into the header.
                workspaceName = CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(workspaceName);

                metaDataRecords.Add(ILResources.GetString("BulkImport_ExchangeName") + "\t" + workspaceName);
                metaDataRecords.Add("");
                metaDataRecords.Add("");

                //Prepare text for table header
                string tableTitle = ILResources.GetString("BulkImport_DocumentFolderId") + "\t" +
                                    ILResources.GetString("BulkImport_EntityType") + "\t" +
                                    ILResources.GetString("BulkImport_CompleteFolderPath") + "\t" +
                                    ILResources.GetString("BulkImport_CurrentDocFolderName") + "\t" +
                                    ILResources.GetString("BulkImport_NewDocFolderName") + "\t";


                //Adding header for all CFs
                ICustomField[] publishedCustomFields = this.GetActivePublishedCustomFields(
                                                                    CustomFieldType.Document);
                // Each active published document field adds one column headed by its label, plus a
                // second child column when the field has children; every header cell, the last
                // included, is followed by a tab.
                if (publishedCustomFields != null && publishedCustomFields.Length > 0)
                {
                    foreach (CustomField customField in publishedCustomFields)
                    {
                        tableTitle += customField.Label + "\t";

                        if (customField.AllChildrens != null && customField.AllChildrens.Count > 0)
                            tableTitle += ILResources.GetString("BulkImport_ChildCF") + " " + customField.Label + "\t";
                    }
                }

                metaDataRecords.Add(tableTitle);

                //Adding records
                foreach (AbstractFolder topLevelFolder in this.TopLevelFolders)
                {
                    // Each top-level folder appends its own rows to the same list through ref, in
                    // top-level order.
                    topLevelFolder.GenerateMetadata(ref metaDataRecords);
                }

                ExcelHelper.ExcelHelper.CreateXLSXFile(filePath, metaDataRecords, "DALVIRIA Report");
                response.MainResponse = Response.Success;
            }
            catch (Exception excp)
            {
                ILCException.HandleException(excp);
                // The error code names the failed export for the caller, while the exception
                // itself is passed to HandleException.
                response.ErrorCode = "BulkImport_ExportFailed";
            }
            return response;
        }

        /// <summary>
        /// Verify if the folders can be set as Indexed
        /// </summary>
        /// <param name="selectedFolders">Selected folders.</param>
        /// <returns>Returns a response indicating if the Folders can be indexed.</returns>
        public override Response CanIndexFolders(IBusinessObject[] selectedFolders)
        {
            // The base check runs first; after it passes, indexing is refused whenever the
            // workspace itself is not indexed.
            Response response = base.CanIndexFolders(selectedFolders);
            if (response == Response.Failure)
                return response;

            if (!this.Indexed)
            {
                response = Response.Failure;
            }
            return response;
        }
    }
}
