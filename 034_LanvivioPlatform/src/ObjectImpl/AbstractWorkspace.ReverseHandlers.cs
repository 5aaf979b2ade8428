/*
 * Holds the workspace handlers that turn an incoming action into a call on this workspace, plus
 * the reverse handlers that undo workspace actions. Each forward handler casts its action to the
 * expected concrete type and falls back to null, false or Failure when the cast fails. Several
 * handlers re-resolve objects through ObjectRegistry by Id before acting on them. The reverse
 * handlers, registered in AddReverseHandlers, rebuild topFolders, index settings or custom field
 * permissions from state stored on the action, then run Reindex, sortTopLevelFolders and MarkDirty
 * in that order, and finally restore IsContainChanged from the action's WorkspaceContentChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Action.PM;
using Lanvivio.Platform.ObjectImpl.CustomFields;
using Lanvivio.Common;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Base implementation for workspace bo
    /// </summary>
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {

        #region "Reverse actions handling"
        /* This method will execute the action that needs to be undone.  Intended use
         * is for the action to undo the changes and not execute the reverse().
         */
        private object handleDCMSettings(AbstractAction baseAction)
        {
            // Starts as Failure, so an action that is not a WorkspaceActionSetDCM is returned as
            // Failure without touching any state.
            Response result = Response.Failure;

            WorkspaceActionSetDCM action = baseAction as WorkspaceActionSetDCM;
            if (null != action)
            {
                // The action is initialized with possibly concrete objects separate from just IBusinessObject
                // therefore, this assures the objects will be retrieved from the registry in order for the action to call the correct
                // concrete methods
                IBusinessObject[] tempObjectsArr = new IBusinessObject[action.ObjPub.Length];
                // count only advances for non-null entries, so nulls in ObjPub become trailing
                // null slots; for example ObjPub [a, null, b] yields [a', b', null].
                int count = 0;
                foreach(IBusinessObject tempObj in action.ObjPub)
                {
                    if (tempObj != null)
                    {
                        // Swaps each object for the instance registered under its Id, so
                        // setDCMSettings and the snapshot below act on the registered objects
                        // rather than the copies carried by the action.
                        tempObjectsArr[count++] = ObjectRegistry.getInstance().find(tempObj.Id);
                    }
                }
                // The undo snapshot is only captured while transactional actions are started or
                // undo/redo is enabled; otherwise the code goes straight to setDCMSettings with no
                // state recorded.
                if (Context.currentContext.User.IsTransactionalActionsStarted || UndoRedoManager.Instance.IsUndoRedoEnabled())
                {

                    // Records this workspace as the acting object, which the reverse handlers in
                    // this class require to be non-null before they restore anything.
                    action.ActingObject = this;

                    // Since all actions call reverse() after an execute(), then the content would be marked as changed in the database.
                    // the following code needs to take place before the reverseHandler is used when tagging the code.

                    action.WorkspaceContentChanged = IsContainChanged;

                    // A fresh dictionary replaces any earlier snapshot; it maps each business
                    // object to its saved property values by name.
                    action.BOPropertyList = new Dictionary<IBusinessObject, Dictionary<string, object>>();
                    // Only ARC-enabled workspaces take a snapshot; otherwise BOPropertyList stays
                    // empty.
                    if (ArcEnabled)
                    {
                        // The workspace's own entry only saves HasSortedForEffectiveDate.
                        var properties = new Dictionary<string, object>();
                        properties.Add("HasSortedForEffectiveDate", HasSortedForEffectiveDate);
                        action.BOPropertyList.Add(this, properties);

                        // Null slots left by the compaction above fail the AbstractDocument type
                        // test and are skipped.
                        foreach (IBusinessObject businessObject in tempObjectsArr)
                        {
                            if (businessObject is AbstractDocument)
                            {
                                // Dictionary.Add throws on a duplicate key, so any existing entry
                                // is removed first. A document already saved with the smaller
                                // sibling set from an earlier document's folder walk is then
                                // replaced by this full set.
                                if (action.BOPropertyList.ContainsKey(businessObject))
                                {
                                    action.BOPropertyList.Remove(businessObject);
                                }
                                var docProp = new Dictionary<string, object>();
                                // Saves the document's effective date and the related flags,
                                // status, order number, index and privacy that the DCM change can
                                // alter.
                                docProp.Add("EffectiveDate", (businessObject as AbstractDocument).GetEffectiveDate());
                                docProp.Add("EffectiveDateHasChanged", (businessObject as AbstractDocument).EffectiveDateHasChanged);
                                docProp.Add("AggregateStatus", (businessObject as AbstractDocument).AggregateStatus);
                                docProp.Add("ILorderNumber", (businessObject as AbstractDocument).ILorderNumber);
                                docProp.Add("IndexNumber", (businessObject as AbstractDocument).Indexer.Index);
                                docProp.Add("IsPrivate", (businessObject as AbstractDocument).IsPrivate);
                                action.BOPropertyList.Add(businessObject, docProp);

                                // The parent folder is removed and re-added for the same reason,
                                // so two documents in one folder leave a single parent entry.
                                if (action.BOPropertyList.ContainsKey((businessObject as AbstractDocument).Parent))
                                {
                                    action.BOPropertyList.Remove((businessObject as AbstractDocument).Parent);
                                }
                                var parentFolderProp = new Dictionary<string, object>();
                                parentFolderProp.Add("AggregateStatus", ((businessObject as AbstractDocument).Parent as AbstractFolder).AggregateStatus);
                                // Copies the child references into a new list, so later changes to
                                // the folder's ChildrenObjects do not alter the saved snapshot.
                                var objList = new List<AbstractContent>(((businessObject as AbstractDocument).Parent as AbstractFolder).ChildrenObjects);
                                parentFolderProp.Add("ChildrenObjects", objList);
                                parentFolderProp.Add("IndexNumber", ((businessObject as AbstractDocument).Parent as AbstractFolder).Indexer.Index);
                                parentFolderProp.Add("ILorderNumber", ((businessObject as AbstractDocument).Parent as AbstractFolder).ILorderNumber);
                                action.BOPropertyList.Add((businessObject as AbstractDocument).Parent, parentFolderProp);

                                // Every item under the parent folder also gets its index, status
                                // and order number saved, because changing one document's DCM
                                // settings can affect its siblings.
                                IBusinessObject[] folderBOList = GetFlatContentList(new IBusinessObject[] { (businessObject as AbstractDocument).Parent });
                                if (folderBOList != null && folderBOList.Length > 0)
                                {
                                    foreach (IBusinessObject bo in folderBOList)
                                    {
                                        // Items already present keep their fuller entry; only new
                                        // ones get the smaller three-value set.
                                        if (!action.BOPropertyList.ContainsKey((IBusinessObject)bo))
                                        {
                                            var docsFolderProp = new Dictionary<string, object>();
                                            // The flat content list is treated as documents here,
                                            // and each entry is read through the AbstractDocument
                                            // cast.
                                            docsFolderProp.Add("IndexNumber", (bo as AbstractDocument).Indexer.Index);
                                            docsFolderProp.Add("AggregateStatus", (bo as AbstractDocument).AggregateStatus);
                                            docsFolderProp.Add("ILorderNumber", (bo as AbstractDocument).ILorderNumber);
                                            action.BOPropertyList.Add(bo, docsFolderProp);
                                        }
                                    }
                                }
                                // GetFlatFolderList fills nestedFolderList through the ref
                                // parameter, starting from the parent folder.
                                List<AbstractContent> nestedFolderList = new List<AbstractContent>();
                                GetFlatFolderList(ref nestedFolderList, (businessObject as AbstractDocument).Parent as AbstractFolder);
                                if (nestedFolderList != null && nestedFolderList.Count > 0)
                                {
                                    foreach (IBusinessObject obj in nestedFolderList)
                                    {
                                        // As with documents, folders already captured, such as the
                                        // parent itself, are not overwritten by this smaller set.
                                        if (!action.BOPropertyList.ContainsKey((IBusinessObject)obj))
                                        {
                                            var nestedFolderprop = new Dictionary<string, object>();
                                            nestedFolderprop.Add("IndexNumber", (obj as AbstractFolder).Indexer.Index);
                                            nestedFolderprop.Add("AggregateStatus", (obj as AbstractFolder).AggregateStatus);
                                            nestedFolderprop.Add("ILorderNumber", (obj as AbstractFolder).ILorderNumber);
                                            action.BOPropertyList.Add(obj, nestedFolderprop);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Applies the settings to the registry-resolved objects whether or not a snapshot
                // was taken.
                result = setDCMSettings(tempObjectsArr, action.EffectiveDate, action.PrivateContent);
                // Any result other than Success removes the last entry from the user's
                // transactional actions.
                if (result != Response.Success)
                {
                    Context.currentContext.User.PopLastTransactionalAction();
                }

            }

            // The Response is returned boxed as object, matching the other handlers.
            return result;
        }

        /// <summary>
        /// return if the workspace is cloneable or not
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleIsCloneable(AbstractAction baseAction)
        {
            // Reports IsCloneable only for the matching action type; any other action gets false.
            if (baseAction is WorkspaceActionGetIsCloneable)
            {
                return IsCloneable;
            }
            return false;
        }

        /// <summary>
        /// Sets/retrieves the enables PDF link remapping flag.
        /// </summary>
        /// <param name="paramAction">The param action.</param>
        /// <returns></returns>
        object handleEnablePDFLinkRemapping(AbstractAction paramAction)
        {
            WorkspaceActionEnablePDFLinkRemapping action =
                paramAction as WorkspaceActionEnablePDFLinkRemapping;

            // A retrieval request, or an action of another type, leaves the flag unchanged and
            // just returns its current value.
            if (action != null && !action.IsRetrieval)
            {
                PDFLinkRemappingEnabled = action.PDFLinkRemapping;
                // Enabling link remapping also turns preprocessing off through
                // PreprocessingEnable(false).
                if (PDFLinkRemappingEnabled)
                {
                    this.PreprocessingEnable(false);
                }
                else
                {
                    // Disabling discards any staged content info held for remapping.
                    stagedPDFLinkRemappingContentInfo = null;
                }
            }
            // Returns the flag after any change, so a set call also reports the resulting state.
            return PDFLinkRemappingEnabled;
        }

        /// <summary>
        /// Runs the first pass of the PDF link remapping.
        /// </summary>
        /// <param name="paramAction">The param action.</param>
        /// <returns></returns>
        object handlePDFLinkRemapping(AbstractAction paramAction)
        {
            object resultObject = null;

            WorkspaceActionPDFLinkRemapping action =
                paramAction as WorkspaceActionPDFLinkRemapping;

            // The first pass only runs when the action's status is FirstPassStarted; any other
            // status or action type returns null.
            if (action != null && action.Status == PDFLinkRemappingStatus.FirstPassStarted)
            {
                resultObject = PDFLinkRemappingFirstPass(action.ContentInfo);
            }

            return resultObject;
        }

        /// <summary>
        /// Handles the cancellation of the link remapping.
        /// </summary>
        /// <param name="paramAction">The param action.</param>
        /// <returns></returns>
        object handleWorkspaceActionCancelLinkRemapping(AbstractAction paramAction)
        {
            // The action argument is not read; cancelling applies to whatever remapping this
            // workspace holds.
            return CancelLinkRemapping();
        }

        /// <summary>
        /// Handles the getting the the link remapping status.
        /// </summary>
        /// <param name="paramAction">The param action.</param>
        /// <returns></returns>
        object handleWorkspaceActionGetLinkRemappingStatus(AbstractAction paramAction)
        {
            // The action argument is not read; the status comes from the workspace itself.
            return GetLinkRemappingStatus();
        }

        /// <summary>
        /// Handles the getting the the link remapping report path.
        /// </summary>
        /// <param name="paramAction">The param action.</param>
        /// <returns></returns>
        object handleWorkspaceActionGetLinkRemappingGeneratedReportPath(AbstractAction paramAction)
        {
            // The action argument is not read; only the workspace's stored report path is
            // returned.
            return GetLinkRemappingGeneratedReportPath();
        }

        /// <summary>
        /// Returns the path of the generated sync report; the action argument is not read.
        /// </summary>
        object handleWorkspaceActionGetLinkRemappingGeneratedSyncReportPath(AbstractAction paramAction)
        {
            return GetLinkRemappingGeneratedSyncReportPath();
        }

        /// <summary>
        /// Builds an import task from the action's data source type, operation type and import
        /// object type.
        /// </summary>
        object handleWorkspaceActionGetDataSource(AbstractAction baseAction)
        {
            object resultObject = null;

            WorkspaceActionGetDataSource action = baseAction as WorkspaceActionGetDataSource;

            // Any other action type yields null instead of a task.
            if (action != null)
            {
                resultObject = CreateImportTask(action.DataSourceType, action.OperationType, action.ImportObjectType);
            }

            return resultObject;
        }

        /// <summary>
        /// Looks up content by the action's CurrentID and returns it as a business object.
        /// </summary>
        object handleWorkspaceActionGetContentAsBusinessObject(AbstractAction baseAction)
        {
            WorkspaceActionGetContentAsBusinessObject action = baseAction as WorkspaceActionGetContentAsBusinessObject;
            return GetContentAsBusinessObject(action.CurrentID);     
        }

        /// <summary>
        /// Returns the phase name associated with the current workspace base
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        object handleGetWorkspacePhaseName(AbstractAction baseAction)
        {
            // The action argument is not read; the phase name is returned directly.
            return PhaseName;
        }

        /// <summary>
        /// Suppresses the welcome alert.
        /// </summary>
        /// <param name="paramAction">The param action.</param>
        /// <returns></returns>
        object handleSetWorkspaceSuppressWelcomeAlert(AbstractAction paramAction)
        {
            object resultObject = null;

            WorkspaceActionSuppressWelcomeAlert action =
                paramAction as WorkspaceActionSuppressWelcomeAlert;

            // The value returned by SetSuppressWelcomeAlert is passed back; any other action type
            // yields null.
            if (action != null)
            {
                resultObject = SetSuppressWelcomeAlert(action.SuppressWelcomeAlert);
            }

            return resultObject;
        }

        /// <summary>
        /// Finds the workspace group.
        /// </summary>
        /// <param name="paramAction"></param>
        /// <returns></returns>
        object handleFindWorkspaceGroup(AbstractAction paramAction)
        {
            object resultObject = null;

            WorkspaceActionFindWorkspaceGroup action =
                paramAction as WorkspaceActionFindWorkspaceGroup;

            if (action != null)
            {
                // Searches by both group name and group id taken from the action.
                resultObject = FindWorkspaceGroup(action.GroupName, action.GroupId);
            }

            return resultObject;
        }

        /// <summary>
        /// Gets the user for the specified parameter.
        /// </summary>
        /// <param name="paramAction">The param action.</param>
        /// <returns></returns>
        object handleFindUser(AbstractAction paramAction)
        {
            object resultObject = null;

            WorkspaceActionFindUserByID action =
                paramAction as WorkspaceActionFindUserByID;

            if (action != null)
            {
                // The lookup uses the WorkspaceUserDetails carried by the action.
                resultObject = FindUser(action.WorkspaceUserDetails);
            }

            return resultObject;
        }

        /// <summary>
        /// Finds the users.
        /// </summary>
        /// <param name="paramAction">The param action.</param>
        /// <returns></returns>
        object handleFindUsers(AbstractAction paramAction)
        {
            object resultObject = null;

            WorkspaceActionFindUsers action =
                paramAction as WorkspaceActionFindUsers;

            if (action != null)
            {
                // Passes all four criteria (first name, last name, email, user id) together to
                // FindUsers.
                resultObject = FindUsers(action.FirstName, action.LastName, action.EMail, action.UserID);
            }

            return resultObject;
        }

        /// <summary>
        /// Rollbacks the content.
        /// </summary>
        /// <param name="paramAction">The param action.</param>
        /// <returns></returns>
        object handleRollbackContent(AbstractAction paramAction)
        {
            object result = null;

            WorkspaceActionRollbackContent action =
                paramAction as WorkspaceActionRollbackContent;

            if (action != null)
            {
                // Rolls back the contents listed on the action and returns RollbackContent's
                // result.
                result = RollbackContent(action.Contents);
            }

            return result;
        }

        /// <summary>
        /// Gets the email subject and message
        /// </summary>
        /// <param name="paramAction">The param action.</param>
        /// <returns></returns>
        object handleGetDocumentAlertSubjectMessage(AbstractAction paramAction)
        {
            object result = null;

            WorkspaceActionGetDocumentAlertSubjectMessage action =
                paramAction as WorkspaceActionGetDocumentAlertSubjectMessage;

            if (action != null)
            {
                // The subject and message depend on the action's DocumentAlertType.
                result = GetDocumentAlertSubjectMessage(action.DocumentAlertType);
            }

            return result;
        }

        object handleWorkspaceActionGetDocumentAlertWrapper(AbstractAction paramAction)
        {
           
            object result = null;
            // Only this action type returns the workspace's DocumentAlertWrapper; any other type
            // gets null.
            if (paramAction is WorkspaceActionGetDocumentAlertWrapper)
            {
                result = DocumentAlertWrapper;
            }
            return result;
        }

        /// <summary>
        /// Saves the document alert details.
        /// </summary>
        /// <param name="paramAction">The param action.</param>
        /// <returns></returns>
        object handleWorkspaceActionSaveDocumentAlertDetails(AbstractAction paramAction)
        {
            object result = null;

            WorkspaceActionSaveDocumentAlertDetails action =
                paramAction as WorkspaceActionSaveDocumentAlertDetails;

            if (action != null)
            {
                // make sure the actual object gets retrieved from registry since it is serialized
                if (action.DocumentAlertWrapper != null && action.DocumentAlertWrapper.WSGroupAlerts != null && action.DocumentAlertWrapper.WSGroupAlerts.Count > 0)
                {
                    Dictionary<IBusinessObject, CustomAlertBody> tempObjList = new Dictionary<IBusinessObject, CustomAlertBody>();
                    foreach (KeyValuePair<IBusinessObject, CustomAlertBody> tempEntry in action.DocumentAlertWrapper.WSGroupAlerts)
                    {
                        IBusinessObject tempObj = null;
                        // Entries with a null key, or whose Id the registry does not return, are
                        // dropped; three entries with one unknown Id leave two.
                        if (tempEntry.Key != null)
                        {
                            tempObj = ObjectRegistry.getInstance().find(tempEntry.Key.Id);
                        }
                        if (tempObj != null)
                        {
                            // Dictionary.Add throws if two keys resolve to the same registered
                            // object.
                            tempObjList.Add(tempObj, tempEntry.Value);
                        }
                    }
                    // The rebuilt dictionary replaces the one on the action before saving.
                    action.DocumentAlertWrapper.WSGroupAlerts = tempObjList;
                }

                // Saving runs even when there are no group alerts to rebuild.
                result =  SaveDocumentAlertDetails(action.DocumentAlertWrapper);
            }

            return result;
        }

        object handleWorkspaceActionGetFailedAlerts(AbstractAction paramAction)
        {
            // Only the matching action type returns failed alerts; any other type gets null.
            if (paramAction is WorkspaceActionGetFailedAlerts)
            {
                return GetFailedAlerts();
            }

            return null;
        }

        
        #endregion Reverse actions

        #region Object Lifecycle

        /// <summary>
        /// Registers the reverse handlers for the workspace actions.
        /// </summary>
        protected override void AddReverseHandlers()
        {
            // Base handlers are registered first, then each workspace action type is mapped to its
            // reverse method.
            base.AddReverseHandlers();
            this.AddReverseHandler(typeof(WorkspaceActionSetOwnershipType), new ReverseActionHandler(reverseHandleSetOwnershipType));
            this.AddReverseHandler(typeof(WorkspaceActionSetOwningGroup), new ReverseActionHandler(reverseHandleSetOwningGroup));
            this.AddReverseHandler(typeof(WorkspaceActionSetOwningUser), new ReverseActionHandler(reverseHandleSetOwningUser));
            this.AddReverseHandler(typeof(WorkspaceActionSetDCM), new ReverseActionHandler(reverseHandleSetDCM));
            this.AddReverseHandler(typeof(WorkspaceActionSetContentDeclaration), new ReverseActionHandler(reverseHandleSetContentDeclaration));
            this.AddReverseHandler(typeof(WorkspaceActionDelete), new ReverseActionHandler(reverseHandleDeleteContent));
            this.AddReverseHandler(typeof(WorkspaceActionUndelete), new ReverseActionHandler(reverseHandleUnDeleteContent));
            this.AddReverseHandler(typeof(CreateLocalContentAction), new ReverseActionHandler(reverseHandleCreateLocalContent));
            this.AddReverseHandler(typeof(CreateContentAction), new ReverseActionHandler(reverseHandleCreateContent));
            this.AddReverseHandler(typeof(WorkspaceActionCopyPaste), new ReverseActionHandler(reverseHandleCopyPaste));
            this.AddReverseHandler(typeof(WorkspaceActionMove), new ReverseActionHandler(reverseHandleMove));
            this.AddReverseHandler(typeof(WorkspaceActionAddIndex), new ReverseActionHandler(reverseHandleAddIndex));
            this.AddReverseHandler(typeof(WorkspaceActionUnindex), new ReverseActionHandler(reverseHandleUnIndex));
            this.AddReverseHandler(typeof(WorkspaceActionPreProcessing), new ReverseActionHandler(reverseHandlePreProcessing));
            this.AddReverseHandler(typeof(WorkspaceActionCreateFieldDefinition), new ReverseActionHandler(reverseHandleCreateFieldDefinition));
            this.AddReverseHandler(typeof(WorkspaceActionUpdateCustomFieldPermissions), new ReverseActionHandler(reverseHandleUpdateCustomFieldPermissions));
        }

        /// <summary>
        /// Reverses the update custom field permissions.
        /// </summary>
        /// <param name="baseAction">The base action.</param>
        /// <returns></returns>
        private object reverseHandleUpdateCustomFieldPermissions(IReversibleAction baseAction)
        {
            // result is never assigned afterwards, so this handler returns null in every path.
            object result = null;

            if ((null != baseAction) && (baseAction is WorkspaceActionUpdateCustomFieldPermissions))
            {
                WorkspaceActionUpdateCustomFieldPermissions action = baseAction as WorkspaceActionUpdateCustomFieldPermissions;

                // Restoring requires a workspace acting object, a non-empty PropertyList and a
                // non-null CustomFields array.
                if ((null != action.ActingObject) && (action.ActingObject is AbstractWorkspace) &&
                                (null != action.PropertyList) && action.PropertyList.Count > 0 && null != action.CustomFields)
                {
                    // Starts as an empty array, so the loop below does nothing when CustomFields
                    // is empty.
                    Lanvivio.Platform.ObjectImpl.CustomField[] customFields = new Lanvivio.Platform.ObjectImpl.CustomField[0];
                    if (action.CustomFields != null && action.CustomFields.Length > 0)
                    {
                        int count = 0;
                        customFields = new Lanvivio.Platform.ObjectImpl.CustomField[action.CustomFields.Length];
                        foreach (ICustomField tempObj in action.CustomFields)
                        {
                            // Each field is resolved through the registry by Id and cast to the
                            // concrete CustomField, so the permissions changed are the registered
                            // ones.
                            customFields[count] = (Lanvivio.Platform.ObjectImpl.CustomField)ObjectRegistry.getInstance().find(tempObj.Id);
                            count++;
                        }
                    }

                    foreach (Lanvivio.Platform.ObjectImpl.CustomField customField in customFields)
                    {
                        // PropertyList is keyed by field label, with the saved
                        // CustomFieldPermission as the value; fields with no saved entry keep
                        // their current permissions.
                        if (action.PropertyList.ContainsKey(customField.Label))
                        {
                            CustomFieldPermission permission = action.PropertyList[customField.Label]
                                                                            as CustomFieldPermission;
                            // The live permission for the same workspace role receives the saved
                            // status, permission and the parent field's IsPermissionApplied flag,
                            // and is then marked dirty.
                            CustomFieldPermission localPermission = customField.GetCustomFieldPermission(permission.WorkspaceRole);

                            localPermission.AggregateStatus = permission.AggregateStatus;
                            localPermission.Permission = permission.Permission;
                            localPermission.ParentCustomField.IsPermissionApplied = permission.ParentCustomField.IsPermissionApplied;
                            localPermission.MarkDirty();
                        }
                    }
                }

                // The content-changed flag is restored on this workspace even when the permission
                // restore above was skipped.
                if (action.WorkspaceContentChanged != null)
                {
                    this.IsContainChanged = (bool)action.WorkspaceContentChanged;
                }
            }

            return result;
        }

        /// <summary>
        /// Handles the create custom field.  Passing in the CF in the handler assures the method will always
        /// add the correct CF if objects switch around in a particular transaction.
        /// </summary>
        /// <param name="baseAction">The base action.</param>
        /// <returns></returns>
        private object reverseHandleCreateFieldDefinition(IReversibleAction baseAction)
        {
            object result = null;
            if ((null != baseAction) && (baseAction is WorkspaceActionCreateFieldDefinition))
            {
                WorkspaceActionCreateFieldDefinition action =
                    baseAction as WorkspaceActionCreateFieldDefinition;

                if (null != action.ActingObject && action.ActingObject is AbstractWorkspace
                    && null != action.PropertyList && action.PropertyList.Count > 0)
                {
                    AbstractWorkspace acting = action.ActingObject as AbstractWorkspace;
                    // The field created by the forward action is stored under
                    // "NewFieldDefinition", and undoing means removing it from the acting
                    // workspace.
                    CustomField remove = action.PropertyList["NewFieldDefinition"] as CustomField;

                    // The result of RemoveFieldDefinition is what this reverse handler returns.
                    result = acting.RemoveFieldDefinition(remove);
                }
                // As in the other reverse handlers, the saved content-changed flag is put back
                // when it was recorded.
                if (action.WorkspaceContentChanged != null)
                {
                    this.IsContainChanged = (bool)action.WorkspaceContentChanged;
                }
            }
            return result;
        }

        /// <summary>
        /// Reverses the pre processing.  This handler needs to account for the fact that PP is possibly only a partial list.
        /// </summary>
        /// <param name="baseAction">The base action.</param>
        /// <returns></returns>
        private object reverseHandlePreProcessing(IReversibleAction baseAction)
        {
            object result = null;
            if ((null != baseAction) && (baseAction is WorkspaceActionPreProcessing))
            {
                WorkspaceActionPreProcessing action =
                    baseAction as WorkspaceActionPreProcessing;

                // WorkspaceObjectsList is the set of objects that existed before preprocessing;
                // anything not in it is removed.
                if (null != action.ActingObject && null != action.WorkspaceObjectsList)
                {
                    List<AbstractFolder> newList = new List<AbstractFolder>();
                    // Keeps only root folders present in the saved list; topFolders [A, B, C] with
                    // a saved list holding A and C becomes [A, C].
                    if (null != topFolders && topFolders.Count > 0)
                    {
                        //keep only the workspace root folders contained in the restored list.
                        foreach (AbstractFolder folder in topFolders)
                        {
                            if (action.WorkspaceObjectsList.Contains(folder))
                            {
                                newList.Add(folder);
                            }
                        }

                        // The survivors are collected in newList first, because the list cannot be
                        // changed while the loop iterates it; then the same topFolders instance is
                        // refilled.
                        topFolders.Clear();
                        topFolders.AddRange(newList);
                    }

                    if (null != topFolders && topFolders.Count > 0)
                    {
                        foreach (AbstractFolder folder in topFolders)
                        {
                            // Under each remaining root folder, child objects absent from the
                            // saved list are removed.
                            this.workspaceHelper.RemoveChildObjectsNotInList(folder, action.WorkspaceObjectsList);
                        }
                    }

                    // Reindex runs before sorting, and MarkDirty comes last, once the folder tree
                    // is final.
                    Reindex();
                    sortTopLevelFolders();
                    MarkDirty();

                }

                // The content-changed flag is restored whether or not any folders were pruned.
                if (action.WorkspaceContentChanged != null)
                {
                    this.IsContainChanged = (bool)action.WorkspaceContentChanged;
                }
            }
            return result;
        }

        /// <summary>
        /// Reverses the unindex by restoring the top level folders and their index settings.
        /// </summary>
        /// <param name="baseAction">The base action.</param>
        /// <returns></returns>
        private object reverseHandleUnIndex(IReversibleAction baseAction)
        {
            object result = null;
            if ((null != baseAction) && (baseAction is WorkspaceActionUnindex))
            {
                WorkspaceActionUnindex action =
                    baseAction as WorkspaceActionUnindex;

                // Nothing is restored unless an acting object and a non-empty saved ContentBOList
                // exist.
                if (null != action.ActingObject
                    && null != action.ContentBOList && action.ContentBOList.Count > 0)
                {
                    // topFolders is rebuilt entirely from the saved list, either as a new list or
                    // by clearing the existing one.
                    if (null == topFolders)
                    {
                        topFolders = new List<AbstractFolder>();
                    }
                    else
                    {
                        topFolders.Clear();
                    }

                    foreach (WorkspaceActionUnindex.ContentData data in action.ContentBOList)
                    {
                        // Entries that are not folders are ignored; each folder is re-added as a
                        // root and gets back its saved status, IsIndexed flag and index.
                        if (data.BusinessObject is AbstractFolder)
                        {
                            topFolders.Add(data.BusinessObject as AbstractFolder);
                            (data.BusinessObject as AbstractFolder).AggregateStatus = data.AggregateStatus;
                            (data.BusinessObject as AbstractFolder).Indexer.IsIndexed = data.IsIndexed;
                            (data.BusinessObject as AbstractFolder).Indexer.Index = data.Index;
                        }
                    }

                    // Reindex runs after the saved index values are put back, followed by sorting
                    // the top-level folders and marking the workspace dirty.
                    Reindex();
                    sortTopLevelFolders();
                    MarkDirty();

                }

                // The content-changed flag is restored whether or not any folders were rebuilt.
                if (action.WorkspaceContentChanged != null)
                {
                    this.IsContainChanged = (bool)action.WorkspaceContentChanged;
                }
            }
            return result;
        }

        /// <summary>
        /// Reverses the add index by restoring the top level folders and their index settings.
        /// </summary>
        /// <param name="baseAction">The base action.</param>
        /// <returns></returns>
        private object reverseHandleAddIndex(IReversibleAction baseAction)
        {
            object result = null;
            if ((null != baseAction) && (baseAction is WorkspaceActionAddIndex))
            {
                WorkspaceActionAddIndex action =
                    baseAction as WorkspaceActionAddIndex;

                // Uses the same restore as the unindex reverse handler, reading from this action's
                // own ContentBOList.
                if (null != action.ActingObject
                    && null != action.ContentBOList && action.ContentBOList.Count > 0)
                {
                    if (null == topFolders)
                    {
                        topFolders = new List<AbstractFolder>();
                    }
                    else
                    {
                        topFolders.Clear();
                    }

                    foreach (WorkspaceActionAddIndex.ContentData data in action.ContentBOList)
                    {
                        // Only folder entries are restored, each regaining its saved aggregate
                        // status, IsIndexed flag and index.
                        if (data.BusinessObject is AbstractFolder)
                        {
                            topFolders.Add(data.BusinessObject as AbstractFolder);
                            (data.BusinessObject as AbstractFolder).AggregateStatus = data.AggregateStatus;
                            (data.BusinessObject as AbstractFolder).Indexer.IsIndexed = data.IsIndexed;
                            (data.BusinessObject as AbstractFolder).Indexer.Index = data.Index;
                        }
                    }

                    // Recomputes the index after the restore, then re-sorts the top-level folders
                    // and marks the workspace dirty.
                    Reindex();
                    sortTopLevelFolders();
                    MarkDirty();

                }

                // As in the other reverse handlers, the saved content-changed flag is written back
                // when one was recorded.
                if (action.WorkspaceContentChanged != null)
                {
                    this.IsContainChanged = (bool)action.WorkspaceContentChanged;
                }
            }
            return result;
        }

        #endregion
    }
}
