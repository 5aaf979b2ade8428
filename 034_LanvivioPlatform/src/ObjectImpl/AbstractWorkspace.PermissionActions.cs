/*
 * Translates action objects sent to a workspace into calls on AbstractWorkspace methods and
 * returns each result boxed as an object. Most handlers follow one path. They test or cast the
 * AbstractAction to its concrete type and replace each object reference it carries with the live
 * instance that the ObjectRegistry singleton finds by Id. They then call the matching workspace
 * method, or fall back to null, false or a WSBResponse whose MainResponse is Failure when the
 * action is of another type or lacks input. The content declaration, ownership type and owning
 * group handlers also store undo data on the action before changing documents. Afterwards the
 * content declaration handler pushes the action after a success, while the two ownership handlers
 * pop the user's last transactional action after a failure.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.PM;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;


namespace Lanvivio.Platform.ObjectImpl
{
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {

        #region AbstractWorkspace Handle Action Functions

        /// <summary>
        /// Takes no data from the action and returns whatever PreCallCheckForDownload reports for
        /// this workspace.
        /// </summary>
        private object handleWorkspaceActionPreCallCheckForDL(AbstractAction baseAction)
        {
            return this.PreCallCheckForDownload();
        }
        /// <summary>
        /// Returns null when the action is not a WSActionCreateContentWithDnD. Otherwise every
        /// content field is forwarded unchanged, and only the destination is replaced by its
        /// registered instance.
        /// </summary>
        private object handleWSActionCreateContentWithDnD(AbstractAction baseAction)
        {
            WSActionCreateContentWithDnD action = baseAction as WSActionCreateContentWithDnD;

            if (action != null)
            {
                IBusinessObject destinationObject = null;
                // With no DestinationObject on the action, null is passed as the destination
                // rather than skipping the call.
                if (action.DestinationObject != null)
                {
                    // Uses the instance held in the registry under the same Id, not the reference
                    // object the action carried.
                    destinationObject = ObjectRegistry.getInstance().find(action.DestinationObject.Id);
                }

                return CreateContentWithDragAndDrop(
                        action.ContentInfo,
                        destinationObject,
                        action.ContentLocation,
                        action.TrimIndexes,
                        action.ReplaceContent);
            }
            return null;
        }
        /// <summary>
        /// Falls back to a boxed false for other action types. For a matching action it always
        /// calls AssignCustomFieldsToDragAndDropContent, even when ContentList is null or empty, in
        /// which case an empty array is passed.
        /// </summary>
        private object handleWSActionAssignCFWithDnD(AbstractAction baseAction)
        {
            bool result = false;
            WSActionAssignCFWithDnD action = baseAction as WSActionAssignCFWithDnD;

            if (action != null)
            {
                List<IBusinessObject> businessObjects = new List<IBusinessObject>();
                //populate object and content id 

                if (action.ContentList != null && action.ContentList.Length > 0)
                {
                    foreach (IBusinessObject item in action.ContentList)
                    {
                        // Null entries in ContentList are skipped before the lookup; whatever the
                        // registry returns for a non-null entry is added as is.
                        if (item != null)
                        {
                            IBusinessObject curObj = ObjectRegistry.getInstance().find(item.Id); ;
                            businessObjects.Add(curObj);
                        }
                    }
                }
                return AssignCustomFieldsToDragAndDropContent(businessObjects.ToArray(), action.ApplyCustomFieldValues);
            }
            return result;
        }
        /// <summary>
        /// Yields null unless the action is a WorkspaceActionInitializeDownload, its Document is
        /// set and the registry returns an object for that Id; only then is the download started.
        /// </summary>
        private object handleWorkspaceActionInitializeDocumentDownload(AbstractAction baseAction)
        {
            IDownloadDocumentResponse result = null;

            if (baseAction != null)
            {
                if (baseAction is WorkspaceActionInitializeDownload)
                {
                    WorkspaceActionInitializeDownload action = baseAction as WorkspaceActionInitializeDownload;

                    if (action.Document != null)
                    {
                        IBusinessObject curObj = ObjectRegistry.getInstance().find(action.Document.Id);
                        if (curObj != null)
                        {
                            // The explicit cast requires the registered object to implement
                            // IDocument; any other type throws InvalidCastException instead of
                            // returning null.
                            result = this.InitializeDocumentDownload((IDocument)curObj);
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Carries no arguments; the limit comes from the workspace itself.
        /// </summary>
        private object handleWorkspaceActionGetMaxFolderNameLength(AbstractAction baseAction)
        {
            return this.GetMaxFolderNameLength();
        }
        private object handleWorkspaceActionGetCopyDocumentReviewResult(AbstractAction baseAction)
        {
            // Callers must pass a WorkspaceActionGetCopyDocumentReviewResult, since the cast
            // result is read without a null check; ReviewResult is forwarded unchanged.
            WorkspaceActionGetCopyDocumentReviewResult action = baseAction as WorkspaceActionGetCopyDocumentReviewResult;
            return this.GetCopyDocumentReviewResult(action.ReviewResult);
        }
        private object handleWorkSpaceActionSetCopyDocumentReviewResultCF(AbstractAction baseAction)
        {
            // Same precondition as the review result getter: the action must be a
            // WorkSpaceActionSetCopyDocumentReviewResultCF, whose uicustomFields are passed
            // straight through.
            WorkSpaceActionSetCopyDocumentReviewResultCF action = baseAction as WorkSpaceActionSetCopyDocumentReviewResultCF;
            return this.SetCopyDocumentReviewResultCF(action.uicustomFields);
        }

        /// <summary>
        /// This and the next three handlers ignore the action and simply return the result of the
        /// matching parameterless workspace method.
        /// </summary>
        private object handleWorkspaceActionGetMultiFactorEntry(AbstractAction baseAction)
        {
            return this.GetMultiFactorEntry();
        }

        private object handleWorkspaceActionIs2FAValidated(AbstractAction baseAction)
        {
            return this.IsExchange2FAValidated();
        }
        private object handleWorkspaceActionPreCallCheck(AbstractAction baseAction)
        {
            return this.PreCallCheck();
        }
        private object handleWorkspaceActionGetSourceWorkspaceId(AbstractAction baseAction)
        {
            return this.getSourceWorkSpaceID();
        }
        /// <summary>
        /// Sets the asset location.
        /// </summary>
        /// <param name="baseAction">The base action.</param>
        /// <returns></returns>
        private object handleWorkspaceActionSetAssetLocation(AbstractAction baseAction)
        {
            // The action supplies no data; SetAssetLocation works from the workspace's own state.
            return this.SetAssetLocation();
        }
        /// <summary>
        /// Gets mount point based on the given workspace id.
        /// </summary>
        /// <param name="baseAction">The base action.</param>
        /// <returns></returns>
        private object handleWorkspaceActionGetGeoMountPoint(AbstractAction baseAction)
        {
            // The workspace id comes from the action rather than from this instance, so the lookup
            // can target another workspace; the action must be a WorkspaceActionGetGeoMountPoint.
            WorkspaceActionGetGeoMountPoint workspaceActionGetGeoMountPoint = baseAction as WorkspaceActionGetGeoMountPoint;
            return this.GetGeoMountPoint(workspaceActionGetGeoMountPoint.WorkspaceId);
        }
        /// <summary>
        /// Returns a boxed false for other action types. For a matching action it returns true
        /// whatever GetTrancheGroupRelationship does, because that call's return value is
        /// discarded.
        /// </summary>
        private object handleWorkspaceActionGetTrancheGroupRelationship(AbstractAction baseAction)
        {
            object result = false;
            WorkspaceActionGetTrancheGroupRelationship workspaceActionGetTranceGroupRelationship = baseAction as WorkspaceActionGetTrancheGroupRelationship;
            if (workspaceActionGetTranceGroupRelationship != null)
            {
                result = true;
                // Only ProcessName is taken from the action; the outcome is visible only through
                // the method's side effects.
                this.GetTrancheGroupRelationship(workspaceActionGetTranceGroupRelationship.ProcessName);
            }
            return result;
        }
        /// <summary>
        /// For an AVMActionGetVoteCommitments, the ProcessName is forwarded to
        /// GenerateXmlDealReport and its result is returned; any other action type yields a boxed
        /// false.
        /// </summary>
        private object handleAVMActionGetVoteCommitments(AbstractAction baseAction)
        {
            object result = false;
            AVMActionGetVoteCommitments generateXmlDealReportAction = baseAction as AVMActionGetVoteCommitments;
            if (generateXmlDealReportAction != null)
            {
                result = this.GenerateXmlDealReport(generateXmlDealReportAction.ProcessName);
            }
            return result;
        }
        /// <summary>
        /// Returns the boxed IsAVEnabled value for a matching action and null otherwise, so a
        /// caller can tell a mismatched action from a disabled feature.
        /// </summary>
        private object handleWorkspaceActionGetIsAVEnabled(AbstractAction baseAction)
        {
            object result = null;
            if (baseAction is WorkspaceActionGetIsAVEnabled)
            {

                result = IsAVEnabled;
            }
            return result;
        }
        private object handleWorkspaceActionSynchronizeTrancheGroups(AbstractAction baseAction)
        {
            // The action must be a WorkspaceActionSynchronizeTrancheGroups; its TrancheGroupArray
            // is handed over as received, without registry lookups.
            WorkspaceActionSynchronizeTrancheGroups workspaceActionGetTrancheGroupList = baseAction as WorkspaceActionSynchronizeTrancheGroups;
            return SynchronizeTrancheGroups(workspaceActionGetTrancheGroupList.TrancheGroupArray);
        }
        private object handleWorkspaceActionGenerateDealReport(AbstractAction baseAction)
        {
            // Requires a WorkspaceActionGenerateDealReport, whose ProcessName is passed directly
            // to GenerateDealReport.
            WorkspaceActionGenerateDealReport generateDealReportAction = baseAction as WorkspaceActionGenerateDealReport;
            return GenerateDealReport(generateDealReportAction.ProcessName);
        }

        /// <summary>
        /// Starts from a Failure response, which is returned for null, mismatched or empty input.
        /// Objects that the registry cannot find are dropped. If none survive,
        /// PasteContentPermissions is still called with an empty array. For example, three content
        /// objects with one unknown Id lead to a call with two objects.
        /// </summary>
        private object handlePasteContentPermissions(AbstractAction baseAction)
        {
            WSBResponse response = new WSBResponse { MainResponse = Response.Failure };
            if (baseAction != null)
            {
                if (baseAction is WorkspaceActionPasteContentPermissions)
                {
                    WorkspaceActionPasteContentPermissions action = (baseAction as WorkspaceActionPasteContentPermissions);
                    if (action.ContentObjects != null && action.ContentObjects.Length > 0)
                    {
                        List<IBusinessObject> boList = new List<IBusinessObject>();
                        foreach (var item in action.ContentObjects)
                        {
                            IBusinessObject bo = ObjectRegistry.getInstance().find(item.Id);
                            if (bo != null)
                            {
                                boList.Add(bo);
                            }
                        }
                        response = PasteContentPermissions(boList.ToArray());
                    }
                }
            }
            return response;
        }
        #endregion

        #region Workspace public Action handlers

        /// <summary>
        /// Handles the export DocumentI metadata action.
        /// </summary>
        /// <param name="baseAction">The base action.</param>
        /// <returns></returns>
        private object HandleExportDocumentMetaDataIWorkspaceAction(AbstractAction baseAction)
        {
            ExportDocumentMetaDataIWorkspaceAction action = baseAction as ExportDocumentMetaDataIWorkspaceAction;
            return this.ExportDocumentMetaData(action.FilePath);
        }

        /// <summary>
        /// Replies with Failure unless the action names a workspace group whose Id resolves in the
        /// registry. The permission option type and value are forwarded as given.
        /// </summary>
        private object handleSetGroupPermissionApplied(AbstractAction baseAction)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (baseAction != null)
            {
                if (baseAction is WorkspaceActionSetGroupPermissionApplied)
                {
                    IWorkspaceUserGroup curWorkspaceUsergroup = null;
                    WorkspaceActionSetGroupPermissionApplied action =
                        baseAction as WorkspaceActionSetGroupPermissionApplied;
                    if (action.WorkspaceGroup != null)
                    {
                        // The explicit cast means a registered object of another type throws
                        // InvalidCastException rather than falling back to Failure.
                        curWorkspaceUsergroup = (IWorkspaceUserGroup)ObjectRegistry.getInstance().find(action.WorkspaceGroup.Id);
                        if (curWorkspaceUsergroup != null)
                        {
                            response = this.SetPermissionApplied(curWorkspaceUsergroup, action.PermissionOptionType, action.OptionValue);
                        }
                    }
                }
            }
            return response;
        }
        /// <summary>
        /// Returns null unless the action is a WorkspaceActionGenerateUserComparisonReport with at
        /// least one entry in DictUserDetails. An empty dictionary never reaches
        /// GenerateUserComparisonReport.
        /// </summary>
        private object handleGenerateUserComparisonReport(AbstractAction baseAction)
        {
            UserComparisonReport userComparisonReport = null;
            if (baseAction != null)
            {
                if (baseAction is WorkspaceActionGenerateUserComparisonReport)
                {
                    WorkspaceActionGenerateUserComparisonReport action =
                        baseAction as WorkspaceActionGenerateUserComparisonReport;

                    if (action.DictUserDetails != null && action.DictUserDetails.Count > 0)
                    {
                       
                        userComparisonReport = this.GenerateUserComparisonReport(action.DictUserDetails);
                                             
                    }                    
                }
            }

            return userComparisonReport;
        }
        /// <summary>
        /// Takes nothing from the action; returns the result of loading the custom field
        /// definitions.
        /// </summary>
        private object handleLazyLoadCFDefinitions(AbstractAction baseAction)
        {
            return LazyLoadCustomFieldDefinitions();
        }
        #endregion

        #region Workspace CustomField public actions

        /// <summary>
        /// A matching action returns GetActivePublishedCustomFieldsForEdit directly with its CFType
        /// and SelectAllForEdit flag. The result variable only supplies the null for other types.
        /// </summary>
        private object handleGetCustomFieldsForValueEdit(AbstractAction baseAction)
        {
            object result = null;
            WorkspaceActionGetCFsForValueEdit action = baseAction as WorkspaceActionGetCFsForValueEdit;

            if (action != null)
            {
                return GetActivePublishedCustomFieldsForEdit(action.CFType, action.SelectAllForEdit);
            }

            return result;
        }

        #endregion

        #region Workspace Session public actions

        /// <summary>
        /// Takes nothing from the action and returns the outcome of entering this workspace.
        /// </summary>
        private object handleEnterWorkspace(AbstractAction baseAction)
        {
            return this.EnterWorkspace();
        }

        #endregion

        #region Workspace Activity public actions


        /// <summary>
        /// Takes nothing from the action and returns the workspace's limit validation result.
        /// </summary>
        private object handleValidateLimits(AbstractAction baseAction)
        {
            return this.ValidateLimits();
        }
        #endregion

        #region Workspace Splash actions

        /// <summary>
        /// Only a WorkspaceActionGetSplashData produces data; any other action returns null.
        /// </summary>
        private object handleGetSplashData(AbstractAction baseAction)
        {
            object result = null;
            if (baseAction is WorkspaceActionGetSplashData)
            {

                result = GetSplashData();
            }

            return result;
        }

        /// <summary>
        /// Saves pending splash data changes held by the workspace; the action only selects the
        /// operation, and other types return null.
        /// </summary>
        private object handleSaveSplashDataChanges(AbstractAction baseAction)
        {
            object result = null;
            if (baseAction is WorkspaceActionSaveSplashDataChanges)
            {

                result = this.SaveSplashDataChanges();
            }

            return result;
        }

        #endregion

        #region Workspace Footer actions

        /// <summary>
        /// Only a WorkspaceActionGetFooterData produces data; any other action returns null.
        /// </summary>
        private object handleGetFooterData(AbstractAction baseAction)
        {
            object result = null;
            if (baseAction is WorkspaceActionGetFooterData)
            {

                result = GetFooterData();
            }

            return result;
        }

        /// <summary>
        /// Saves pending footer changes held by the workspace; other action types return null
        /// without saving.
        /// </summary>
        private object handleSaveFooterDataChanges(AbstractAction baseAction)
        {
            object result = null;
            if (baseAction is WorkspaceActionSaveFooterDataChanges)
            {

                result = this.SaveFooterDataChanges();
            }

            return result;
        }

        #endregion

        #region Workspace Content Declaration actions

        /// <summary>
        /// Replies with Failure for null, mismatched or empty input. Every entry in Documents is
        /// looked up without filtering, and old values are recorded when transactional actions are
        /// started or undo/redo is enabled. On success the action is pushed onto the user's
        /// transactional stack. The push depends only on success, so it also happens when no
        /// snapshot was recorded.
        /// </summary>
        private object handleSetContentDeclaration(AbstractAction baseAction)
        {
            WSBResponse _response = new WSBResponse();
            _response.MainResponse = Response.Failure;
            if (baseAction != null)
            {
                if (baseAction is WorkspaceActionSetContentDeclaration)
                {
                    WorkspaceActionSetContentDeclaration action = baseAction as WorkspaceActionSetContentDeclaration;

                    if (action.Documents != null && action.Documents.Length > 0)
                    {
                        List<IBusinessObject> documentList = new List<IBusinessObject>();

                        foreach (var item in action.Documents)
                        {
                            documentList.Add((IBusinessObject)ObjectRegistry.getInstance().find(item.Id));
                        }

                        // storing records if transaction/undo-redo flow is on
                        if (Context.currentContext.User.IsTransactionalActionsStarted || UndoRedoManager.Instance.IsUndoRedoEnabled())
                        {
                            // Records this workspace and its current IsContainChanged value on the
                            // action, before SetContentDeclaration can alter that flag.
                            action.ActingObject = this;
                            action.WorkspaceContentChanged = IsContainChanged;
                            action.BOPropertyList = new Dictionary<IBusinessObject, Dictionary<string, object>>();
                            // Only AbstractDocument items get a snapshot. Other resolved objects
                            // still reach SetContentDeclaration but leave no entry in
                            // BOPropertyList. Dictionary.Add throws ArgumentException if the same
                            // object appears twice in Documents.
                            foreach (var item in documentList)
                            {
                                // for documents
                                if (item is AbstractDocument)
                                {
                                    // add documents and properties
                                    Dictionary<string, object> propertyInfoList = new Dictionary<string, object>();
                                    // Captures IsPrivate and AggregateStatus before the
                                    // declaration changes them. Taking this snapshot after the
                                    // call at the next step would store the new values instead of
                                    // the old ones.
                                    propertyInfoList.Add("IsPrivate", (item as AbstractDocument).IsPrivate);
                                    propertyInfoList.Add("AggregateStatus", (item as AbstractDocument).AggregateStatus);
                                    ((Dictionary<IBusinessObject, Dictionary<string, object>>)action.BOPropertyList).Add(item, propertyInfoList);
                                }
                            }
                        }
                        // The action's IsPrivate is the value to apply, while the snapshot above
                        // holds each document's previous value.
                        _response = SetContentDeclaration(documentList.ToArray(), action.IsPrivate);
                    }

                    // When Documents was null or empty, the response is still Failure here, so
                    // nothing is pushed.
                    if (_response.MainResponse == Response.Success)
                    {
                        Context.currentContext.User.PushNextTransactionalAction(action);
                    }
                }
            }

            return _response;
        }

        /// <summary>
        /// Returns the workspace's content declaration only for a
        /// WorkspaceActionGetContentDeclaration; otherwise null.
        /// </summary>
        private object handleGetContentDeclaration(AbstractAction baseAction)
        {
            object result = null;
            if (baseAction is WorkspaceActionGetContentDeclaration)
            {

                result = GetContentDeclaration();
            }

            return result;
        }

        /// <summary>
        /// Forwards the ContentDeclaration carried by the action to UpdateContentDeclaration; null
        /// for any other action type.
        /// </summary>
        private object handleUpdateContentDeclaration(AbstractAction baseAction)
        {
            object result = null;
            WorkspaceActionUpdateContentDeclaration action = baseAction as WorkspaceActionUpdateContentDeclaration;

            if (action != null)
            {
                result = UpdateContentDeclaration(action.ContentDeclaration);
            }

            return result;
        }

        private object handleHasStatus(AbstractAction hasStatusAction)
        {
            // The hard cast throws InvalidCastException for anything but a ContentActionHasStatus;
            // its LocalChangeStatus is tested against this workspace.
            ContentActionHasStatus action = (ContentActionHasStatus)hasStatusAction;
            return this.hasStatus(action.LocalChangeStatus);
        }
        /// <summary>
        /// Replies with Failure unless the action is a WorkspaceActionSetCFValuesOnBO naming a
        /// BusinessObject. The target is whatever object the registry holds for that Id, not
        /// necessarily a workspace. FieldValues are passed through unchanged.
        /// </summary>
        private object handleWorkspaceActionSetCFValuesOnBO(AbstractAction baseAction)
        {
            WSBResponse _response = new WSBResponse();
            _response.MainResponse = Response.Failure;
            if (baseAction != null && baseAction is WorkspaceActionSetCFValuesOnBO)
            {
                List<ICustomField> cfDefnList = new List<ICustomField>();
                WorkspaceActionSetCFValuesOnBO action = baseAction as WorkspaceActionSetCFValuesOnBO;
                if (action.BusinessObject != null)
                {
                    IBusinessObject workspace = (IBusinessObject)ObjectRegistry.getInstance().find(action.BusinessObject.Id);

                    // A null or empty CustomFields array still leads to the call below, with an
                    // empty definition array.
                    if (action.CustomFields != null && action.CustomFields.Length > 0)
                    {
                        for (int idx = 0; idx < action.CustomFields.Length; idx++)
                        {
                            // Ids the registry does not know are dropped, so the definition array
                            // can be shorter than action.CustomFields.
                            ICustomField cf = (ICustomField)ObjectRegistry.getInstance().find(action.CustomFields[idx].Id);
                            if (cf != null)
                            {
                                cfDefnList.Add(cf);
                            }
                        }
                    }
                    _response = SetCustomFieldValuesOnBO(workspace, cfDefnList.ToArray(), action.FieldValues);
                }
            }
            return _response;
        }
        #endregion


        #region Workspace Permission actions

        /// <summary>
        /// Returns null unless at least one requested group permission resolves in the registry;
        /// unresolved ones are silently left out of the set passed to GetPermissionApplied.
        /// </summary>
        private object handleGetPermissionApplied(AbstractAction baseAction)
        {
            GroupPermissionSet permissionSetApplied = null;
            if (baseAction != null)
            {
                if (baseAction is WorkspaceActionGetPermissionApplied)
                {
                    List<IGroupPermission> curPermissions = new List<IGroupPermission>();
                    WorkspaceActionGetPermissionApplied action = baseAction as WorkspaceActionGetPermissionApplied;
                    if (action.GroupPermissions != null && action.GroupPermissions.Length > 0)
                    {
                        foreach (var item in action.GroupPermissions)
                        {
                            IGroupPermission curPermission = (IGroupPermission)ObjectRegistry.getInstance().find(item.Id);
                            if (curPermission != null)
                            {
                                curPermissions.Add(curPermission);
                            }
                        }
                        // Unlike the paste handler, an empty resolved list never reaches the
                        // workspace method, so a request whose Ids are all unknown yields null.
                        if (curPermissions.Count > 0)
                        {
                            permissionSetApplied = this.GetPermissionApplied(curPermissions.ToArray());
                        }
                    }
                }
            }
            return permissionSetApplied;
        }

        /// <summary>
        /// Mirrors the getter: returns Failure unless at least one group permission resolves, then
        /// applies OptionType and OptionValue to the resolved permissions only.
        /// </summary>
        private object handleSetPermissionApplied(AbstractAction baseAction)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (baseAction != null)
            {
                if (baseAction is WorkspaceActionSetPermissionApplied)
                {
                    List<IGroupPermission> curPermissions = new List<IGroupPermission>();
                    WorkspaceActionSetPermissionApplied action = baseAction as WorkspaceActionSetPermissionApplied;
                    if (action.GroupPermissions != null && action.GroupPermissions.Length > 0)
                    {
                        foreach (var item in action.GroupPermissions)
                        {
                            IGroupPermission curPermission = (IGroupPermission)ObjectRegistry.getInstance().find(item.Id);
                            if (curPermission != null)
                            {
                                curPermissions.Add(curPermission);
                            }
                        }
                        if (curPermissions.Count > 0)
                        {
                            response = this.SetPermissionApplied(curPermissions.ToArray(), action.OptionType, action.OptionValue);
                        }
                    }
                }
            }
            return response;
        }


        /// <summary>
        /// Returns null for null or mismatched actions. Otherwise it forwards the OnlyNew flag and
        /// returns the business objects that GetProtectionNonSupportedDocuments reports.
        /// </summary>
        private object handleGetProtectionNonSupportedDocuments(AbstractAction baseAction)
        {
            IBusinessObject[] protectionNonSupportedBos = null;
            if (baseAction != null)
            {
                if (baseAction is WorkspaceActionGetProtectionNonSupportedDocuments)
                {
                    WorkspaceActionGetProtectionNonSupportedDocuments action = baseAction as WorkspaceActionGetProtectionNonSupportedDocuments;
                    protectionNonSupportedBos = GetProtectionNonSupportedDocuments(action.OnlyNew);
                }
            }
            return protectionNonSupportedBos;
        }
        #endregion

        #region Workspace Document Ownership public actions

        /// <summary>
        /// For a matching action, ApplyCFValuesToCFDefinitions is always called. A null
        /// BusinessObject on the action is passed as a null object rather than producing Failure
        /// here.
        /// </summary>
        private object handleApplyCFValuesToCFDefinitions(AbstractAction baseAction)
        {
            WSBResponse responseForApplyCFDefinition = new WSBResponse();
            responseForApplyCFDefinition.MainResponse = Response.Failure;
            if (baseAction != null)
            {
                if (baseAction is WorkspaceActionApplyCFValuesToCFDefinitions)
                {
                    WorkspaceActionApplyCFValuesToCFDefinitions action = baseAction as WorkspaceActionApplyCFValuesToCFDefinitions;
                    IBusinessObject curObj= null;
                    if (action.BusinessObject != null)
                    {
                         curObj = ObjectRegistry.getInstance().find(action.BusinessObject.Id);
                        
                    }
                    responseForApplyCFDefinition = this.ApplyCFValuesToCFDefinitions(curObj);
                }
            }
            return responseForApplyCFDefinition;

        }

        /// <summary>
        /// The fallback is a DocumentOwnership with OwnershipType None instead of null, returned
        /// for null, mismatched or empty input.
        /// </summary>
        private object handleGetDocumentOwnership(AbstractAction baseAction)
        {
            DocumentOwnership result = new DocumentOwnership();
            result.OwnershipType = DocumentOwnershipType.None;
            if (baseAction != null)
            {
                if (baseAction is WorkspaceActionGetDocumentOwnership)
                {
                    WorkspaceActionGetDocumentOwnership action = baseAction as WorkspaceActionGetDocumentOwnership;

                    if (action.BusinessObjects != null && action.BusinessObjects.Length > 0)
                    {
                        List<IBusinessObject> documentList = new List<IBusinessObject>();

                        foreach (var item in action.BusinessObjects)
                        {
                            // Looked-up objects are added without a null check, so the array keeps
                            // one slot per requested item.
                            documentList.Add((IBusinessObject)ObjectRegistry.getInstance().find(item.Id));
                        }
                        result = GetDocumentOwnership(documentList.ToArray());
                    }
                }
            }
            return result;

        }

        /// <summary>
        /// Returns the member roles directly for a matching action; the roles variable only
        /// supplies the null for other types.
        /// </summary>
        private object handleGetWorkspaceGroupUserRoles(AbstractAction baseAction)
        {
            string[] roles = null;
            if (baseAction != null)
            {
                if (baseAction is WorkspaceActionGetWorkspaceGroupMemberRoles)
                {
                    return GetWorkspaceGroupMemberRoles();
                }
            }
            return roles;
        }

        /// <summary>
        /// Records old DocumentOwnership and AggregateStatus values only when transactional actions
        /// are started; unlike the content declaration handler it ignores the undo/redo setting. On
        /// a failed update it pops the user's last transactional action. That pop only happens when
        /// the document list was non-empty.
        /// </summary>
        private object handleSetOwnershipType(AbstractAction baseAction)
        {
            WSBResponse resultResponse = new WSBResponse();
            resultResponse.MainResponse = Response.Failure;
            if (baseAction != null)
            {
                if (baseAction is WorkspaceActionSetOwnershipType)
                {
                    WorkspaceActionSetOwnershipType action = baseAction as WorkspaceActionSetOwnershipType;

                    if (action.BusinessObjects != null && action.BusinessObjects.Length > 0)
                    {
                        List<IBusinessObject> documentList = new List<IBusinessObject>();

                        foreach (var item in action.BusinessObjects)
                        {
                            documentList.Add((IBusinessObject)ObjectRegistry.getInstance().find(item.Id));
                        }

                        // storing records if transaction/undo-redo flow is on
                        if (Context.currentContext.User.IsTransactionalActionsStarted)
                        {
                            action.ActingObject = this;
                            // Stores this workspace and its pre-change IsContainChanged flag on
                            // the action before SetDocumentOwnershipType runs.
                            action.WorkspaceContentChanged = IsContainChanged;
                            action.BOPropertyList = new Dictionary<IBusinessObject, Dictionary<string, object>>();
                            foreach (var item in documentList)
                            {
                                // for documents- owning group
                                if (item is AbstractDocument)
                                {
                                    Dictionary<string, object> propertyInfoList = new Dictionary<string, object>();
                                    // GetDocumentOwnership is read before the ownership type is
                                    // changed below, so the stored value is the one to restore.
                                    propertyInfoList.Add("DocumentOwnership", (item as AbstractDocument).GetDocumentOwnership());
                                    propertyInfoList.Add("AggregateStatus", (item as AbstractDocument).AggregateStatus);
                                    ((Dictionary<IBusinessObject, Dictionary<string, object>>)action.BOPropertyList).Add(item, propertyInfoList);
                                }
                            }
                        }
                        // OwnershipType is the new value applied to every resolved object.
                        resultResponse = SetDocumentOwnershipType(documentList.ToArray(), action.OwnershipType);

                        // No success should be re-added
                        if (resultResponse.MainResponse != Response.Success)
                        {
                            // Only reached after SetDocumentOwnershipType ran. Null, mismatched or
                            // empty input returns Failure without touching the stack.
                            Context.currentContext.User.PopLastTransactionalAction();
                        }
                    }
                }
            }
            return resultResponse;
        }

        /// <summary>
        /// Needs a non-empty BusinessObjects array and an OwningGroup. It records old ownership
        /// values when transactional actions are started, then sets the owning group. Unlike the
        /// ownership type handler, its pop runs on any failure of a matching action, including when
        /// those inputs are missing.
        /// </summary>
        private object handleSetOwningGroup(AbstractAction baseAction)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            if (baseAction != null)
            {
                if (baseAction is WorkspaceActionSetOwningGroup)
                {
                    WorkspaceActionSetOwningGroup action = baseAction as WorkspaceActionSetOwningGroup;

                    if (action.BusinessObjects != null && action.BusinessObjects.Length > 0
                        && action.OwningGroup != null)
                    {
                        List<IBusinessObject> documentList = new List<IBusinessObject>();

                        foreach (var item in action.BusinessObjects)
                        {
                            documentList.Add((IBusinessObject)ObjectRegistry.getInstance().find(item.Id));
                        }

                        // The as-cast gives null when the registered object is not an
                        // IWorkspaceUserGroup, and that null is passed on as the owner.
                        IWorkspaceUserGroup owner = ObjectRegistry.instance.find(action.OwningGroup.Id) as IWorkspaceUserGroup;


                        // storing records if transaction/undo-redo flow is on
                        if (Context.currentContext.User.IsTransactionalActionsStarted)
                        {
                            action.ActingObject = this;
                            action.WorkspaceContentChanged = IsContainChanged;
                            action.BOPropertyList = new Dictionary<IBusinessObject, Dictionary<string, object>>();
                            foreach (var item in documentList)
                            {
                                // for documents- owning group
                                if (item is AbstractDocument)
                                {
                                    Dictionary<string, object> propertyInfoList = new Dictionary<string, object>();
                                    // Snapshot is taken before SetDocumentOwnershipGroup changes
                                    // the owner, so the stored ownership is the previous one.
                                    propertyInfoList.Add("DocumentOwnership", (item as AbstractDocument).GetDocumentOwnership());
                                    propertyInfoList.Add("AggregateStatus", (item as AbstractDocument).AggregateStatus);
                                    ((Dictionary<IBusinessObject, Dictionary<string, object>>)action.BOPropertyList).Add(item, propertyInfoList);
                                }
                            }
                        }
                        // Every resolved object gets the same owner group.
                        response = SetDocumentOwnershipGroup(documentList.ToArray(), owner);
                    }
                    // No success should be re-added
                    if (response.MainResponse != Response.Success)
                    {
                        // Also runs when BusinessObjects was empty or OwningGroup was null,
                        // because the response is still Failure in those cases.
                        Context.currentContext.User.PopLastTransactionalAction();
                    }
                }
            }
            return response;
        }
        #endregion

    }
}
