/*
 * Turns workspace action objects into calls on the workspace's own methods. Each private handler
 * takes an AbstractAction, tests or casts it to the concrete action type it serves, unpacks that
 * action's properties and returns the called method's result as object. Where an action carries
 * business objects, the handler swaps each client-supplied reference for the instance the
 * ObjectRegistry finds by its Id before passing it on. A missing or mismatched action gets a
 * fallback that varies by handler: false, null, or a WSBResponse whose MainResponse is
 * RESPONSE_INVALID_ACTION. Only the content declaration handler records extra state, storing
 * per-document properties on the action and handing it to the current user's
 * PushNextTransactionalAction after a successful call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.PM;
using Lanvivio.Common.BusinessObject.Action.QA;
using Lanvivio.Common.BusinessObject.Action.Workspace;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CLM;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.BusinessObject.Interface.MSE;
using Lanvivio.Common.BusinessObject.Interface.QA;
using Lanvivio.Common.Config;
using Lanvivio.Common.CustomBooleanExpression;
using Lanvivio.Common.Error;
using Lanvivio.Common.Event;
using Lanvivio.Common.Remote;
using Lanvivio.Common.Remote.Protocol;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Work;
using Lanvivio.Common.BusinessObject.Action.TS;
using Lanvivio.Common.BusinessObject.Interface.TS;
using Lanvivio.Common.BusinessObject.Action.MSE;
using Lanvivio.Common.WorkspaceSettings;
using System.Management;

namespace Lanvivio.Platform.ObjectImpl
{
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {
        #region WSB Action Handlers

        #region SyncProcessing

        /// <summary>
        /// Returns false when the action is not a WorkspaceActionSetSyncProcessingStatus. Otherwise
        /// it passes the operation type and the started flag to SetWorkspaceSyncProcessing and
        /// returns whatever that reports, so false can mean either a rejected action or a failed
        /// update.
        /// </summary>
        private object handleSetSyncProcessingStatus(AbstractAction baseAction)
        {
            WorkspaceActionSetSyncProcessingStatus action = baseAction as WorkspaceActionSetSyncProcessingStatus;
            if (action != null)
            {
                return SetWorkspaceSyncProcessing(action.OperationType, action.SyncProcessingStarted);
            }
            return false;
        }

        /// <summary>
        /// Reads nothing from the action; the operation type comes from the workspace's own sync
        /// state.
        /// </summary>
        private object handleGetSyncOperationType(AbstractAction baseAction)
        {
            return GetSyncOperationType();
        }

        /// <summary>
        /// Like the operation type handler, this ignores the action and reports the workspace's
        /// current sync processing status.
        /// </summary>
        private object handleGetSyncProcessingStatus(AbstractAction baseAction)
        {
            return GetSyncProcessingStatus();
        }
        /// <summary>
        /// Passes all of the order's recipient and shipping fields to OrderShippingArchive in one
        /// call. A null or mismatched action gets an invalid-action WSBResponse rather than an
        /// exception.
        /// </summary>
        private object handleOrderShippingArchive(AbstractAction baseAction)
        {
            // The null test adds nothing at run time, because an is check on null is already
            // false.
            if ((baseAction != null) && (baseAction is WorkspaceActionOrderShippingArchive))
            {
                WorkspaceActionOrderShippingArchive action = baseAction as WorkspaceActionOrderShippingArchive;
                return OrderShippingArchive(action.IncludeAuditInfo, action.ViewpointUser, action.ArchiveType, action.ArchiveDeliveryFormat, action.RecipientEmail,
                   action.ShippedUSBQuantity, action.ShippingFirstName, action.ShippingLastName, action.ShippingCompany, action.ShippingAddress1, action.ShippingAddress2,
                   action.ShippingCity, action.ShippingState, action.ShippingPostalCode, action.ShippingCountryId, action.ShippingPhone);
            }
            return new WSBResponse { MainResponse = Response.RESPONSE_INVALID_ACTION };
        }

        /// <summary>
        /// Same pattern as the shipping order, but only the recipient email and country id are
        /// forwarded and no postal address.
        /// </summary>
        private object handleOrderDownloadableArchive(AbstractAction baseAction)
        {
            if ((baseAction != null) && (baseAction is WorkspaceActionOrderDownloadableArchive))
            {
                WorkspaceActionOrderDownloadableArchive action = baseAction as WorkspaceActionOrderDownloadableArchive;
                return OrderDownloadableArchive(action.IncludeAuditInfo, action.ViewpointUser, action.ArchiveType, action.ArchiveDeliveryFormat, action.RecipientEmail, action.CountryId);
            }
            return new WSBResponse { MainResponse = Response.RESPONSE_INVALID_ACTION };
        }
        #endregion

        #region ValuationReview

        /// <summary>
        /// Returns the ContentPermissionsOverLimit property as it stands; the action is not
        /// inspected.
        /// </summary>
        private object handleGetContentPermissionsOverLimit(AbstractAction baseAction)
        {
            return ContentPermissionsOverLimit;
        }
        #endregion

        #region Exchange Termination
        /// <summary>
        /// Validation takes no input from the action, so any action type routed here gets the same
        /// result.
        /// </summary>
        private object handleValidateExchangeTermination(AbstractAction baseAction)
        {
            return ValidateExchangeTermination();
        }

        /// <summary>
        /// Forwards the deal completion flag, currency, range and closing date; anything other than
        /// a WorkspaceActionExchangeTermination gets the invalid-action response.
        /// </summary>
        private object handleExchangeTermination(AbstractAction baseAction)
        {
            if ((baseAction != null) && (baseAction is WorkspaceActionExchangeTermination))
            {
                WorkspaceActionExchangeTermination action = baseAction as WorkspaceActionExchangeTermination;
                return ExchangeTermination(action.DealComplete, action.DealCurrency, action.DealCompleteRange, action.DealClosingDate);
            }
            return new WSBResponse { MainResponse = Response.RESPONSE_INVALID_ACTION };
        }
        #endregion

        #region LEG
        /// <summary>
        /// Handler to save Workspace Settings
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleWSActionSaveSettings(AbstractAction baseAction)
        {
            // Nothing is read from the action; SaveWorkspaceSettings takes no arguments and works
            // from the workspace's own state.
            return SaveWorkspaceSettings();
        }
        #endregion
        #region WelcomeAlert
        /// <summary>
        /// The action is not inspected; the answer depends only on the workspace.
        /// </summary>
        private object handleWSActionIsWelcomeAlertForCloningSuppressed(AbstractAction baseAction)
        {
            return IsWelcomeAlertForCloningSuppressed();
        }

        private object handleWSActionUpdateWelcomeAlert(AbstractAction baseAction)
        {
            WSActionUpdateWelcomeAlert ac = baseAction as WSActionUpdateWelcomeAlert;
            // Forwards only the SendAlert flag; which users are updated is decided inside
            // UpdateWelcomeAlertForUsers.
            return UpdateWelcomeAlertForUsers(ac.SendAlert);
        }
        private object handleWSActionIsDCNExchange(AbstractAction baseAction)
        {
            // No data from the action is used.
            return IsDCNExchange();
        }
        #endregion WelcomeAlert
        #region FileLimits
        /// <summary>
        /// Returns null, not false, for a mismatched action, so a caller must treat null as "not
        /// checked" rather than "within limit".
        /// </summary>
        private object handleWSActionCheckFilesExceedsMaxLimit(AbstractAction baseAction)
        {
            WorkspaceActionCheckFilesExceedsMaxLimit action = baseAction as WorkspaceActionCheckFilesExceedsMaxLimit;
            if (action != null)
            {
                return CheckFilesExceedsMaxLimit(action.ContentInfo);
            }
            return null;
        }

        #endregion

        #region ForcefulLogout

        private object handleWorkspaceActionPreCallCheckForDL(AbstractAction baseAction)
        {
            // The download pre-check takes no input from the action.
            return PreCallCheckForDownload();
        }
        #endregion

        #region DragAndDrop

        /// <summary>
        /// Returns null when the action is not a WSActionCreateContentWithDnD.
        /// </summary>
        private object handleWSActionCreateContentWithDnD(AbstractAction baseAction)
        {
            WSActionCreateContentWithDnD action = baseAction as WSActionCreateContentWithDnD;
            if (action != null)
            {
                // Stays null when the action names no destination, so CreateContentWithDragAndDrop
                // receives null both for "no destination given" and for an Id the registry does
                // not know.
                IBusinessObject destinationObject = null;
                if (action.DestinationObject != null)
                {
                    // Replaces the client-sent destination with the registry's instance for the
                    // same Id, so the workspace acts on its own object.
                    destinationObject = ObjectRegistry.getInstance().find(action.DestinationObject.Id);
                }
                return CreateContentWithDragAndDrop(action.ContentInfo, destinationObject, action.ContentLocation, action.TrimIndexes, action.ReplaceContent);
            }
            return null;
        }

        private object handleWSActionAssignCFWithDnD(AbstractAction baseAction)
        {
            // This false is returned only when the action is of another type; a matched action
            // returns AssignCustomFieldsToDragAndDropContent's result.
            bool result = false;
            WSActionAssignCFWithDnD action = baseAction as WSActionAssignCFWithDnD;
            if (action != null)
            {
                var objectList = new List<IBusinessObject>();
                if (action.ContentList != null && action.ContentList.Length > 0)
                {
                    // Null entries in ContentList are skipped before lookup. For example, a list
                    // of three items with one null gives two lookups and an array of two.
                    foreach (IBusinessObject contentItem in action.ContentList)
                    {
                        if (contentItem != null)
                        {
                            var retobject = ObjectRegistry.getInstance().find(contentItem.Id);
                            objectList.Add(retobject);
                        }
                    }
                }
                // A null or empty ContentList still reaches this call, with an empty array.
                return AssignCustomFieldsToDragAndDropContent(objectList.ToArray(), action.ApplyCustomFieldValues);
            }
            return result;
        }
        #endregion

        #region Download

        /// <summary>
        /// Null comes back in every failure case: wrong action type, no document on the action, or
        /// a document Id the registry cannot find.
        /// </summary>
        private object handleWorkspaceActionInitializeDocumentDownload(AbstractAction baseAction)
        {
            IDownloadDocumentResponse response = null;
            if ((baseAction != null) && (baseAction is WorkspaceActionInitializeDownload))
            {
                WorkspaceActionInitializeDownload action = baseAction as WorkspaceActionInitializeDownload;
                if (action.Document != null)
                {
                    var document = ObjectRegistry.getInstance().find(action.Document.Id);
                    if (document != null)
                    {
                        // The registry result is cast to IDocument because
                        // InitializeDocumentDownload takes a document, not a general business
                        // object.
                        response = InitializeDocumentDownload((IDocument)document);
                    }
                }
            }
            return response;
        }
        #endregion

        #region NonImpersonationOperation
        private object handleWorkspaceActionGetMaxFolderNameLength(AbstractAction baseAction)
        {
            // The action is not inspected; the limit comes from the workspace.
            return GetMaxFolderNameLength();
        }

        #endregion

        #region Copy from Previous Workspace

        private object handleWorkspaceActionGetCopyDocumentReviewResult(AbstractAction baseAction)
        {
            WorkspaceActionGetCopyDocumentReviewResult action = baseAction as WorkspaceActionGetCopyDocumentReviewResult;
            // Forwards only the ReviewResult value of the action.
            return GetCopyDocumentReviewResult(action.ReviewResult);
        }

        private object handleWorkSpaceActionSetCopyDocumentReviewResultCF(AbstractAction baseAction)
        {
            WorkSpaceActionSetCopyDocumentReviewResultCF action = baseAction as WorkSpaceActionSetCopyDocumentReviewResultCF;
            // Forwards the action's uicustomFields unchanged.
            return SetCopyDocumentReviewResultCF(action.uicustomFields);
        }
        #endregion Copy from Previous Workspace

        #region WorkspaceOptions
        private object handleWorkspaceActionGetMultiFactorEntry(AbstractAction baseAction)
        {
            // Reads nothing from the action.
            return GetMultiFactorEntry();
        }

        private object handleWorkspaceActionIs2FAValidated(AbstractAction baseAction)
        {
            // Reports the workspace's own two-factor validation state; the action carries no data
            // used here.
            return IsExchange2FAValidated();
        }
        private object handleWorkspaceActionPreCallCheck(AbstractAction baseAction)
        {
            // The pre-call check takes no input from the action.
            return PreCallCheck();
        }
        #endregion
        #region geoorchestration
        private object handleWorkspaceActionGetSourceWorkspaceId(AbstractAction baseAction)
        {
            // Returns the source workspace Id held by this workspace; the action is ignored.
            return getSourceWorkSpaceID();
        }
        private object handleWorkspaceActionSetAssetLocation(AbstractAction baseAction)
        {
            // The asset location is set from the workspace's own data, since SetAssetLocation
            // takes no arguments.
            return SetAssetLocation();
        }
        private object handleWorkspaceActionGetGeoMountPoint(AbstractAction baseAction)
        {
            WorkspaceActionGetGeoMountPoint action = baseAction as WorkspaceActionGetGeoMountPoint;
            // Looks up the mount point for the workspace Id carried on the action, which need not
            // be this workspace's Id.
            return GetGeoMountPoint(action.WorkspaceId);
        }
        #endregion
        #region UDG_AVM
        /// <summary>
        /// TG relationship...
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleWorkspaceActionGetTrancheGroupRelationship(AbstractAction baseAction)
        {
            // True only tells the caller that the action type matched. Whatever
            // GetTrancheGroupRelationship returns for the process name is not passed back.
            object result = false;
            WorkspaceActionGetTrancheGroupRelationship action = baseAction as WorkspaceActionGetTrancheGroupRelationship;
            if (action != null)
            {
                result = true;
                GetTrancheGroupRelationship(action.ProcessName);
            }
            return result;
        }

        /// <summary>
        /// Handler to get all the vote commitments.
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleAVMActionGetVoteCommitments(AbstractAction baseAction)
        {
            // Returns false on a mismatched action; otherwise it returns the XML deal report that
            // GenerateXmlDealReport builds for the action's process name.
            object result = false;
            AVMActionGetVoteCommitments action = baseAction as AVMActionGetVoteCommitments;
            if (action != null)
            {
                result = GenerateXmlDealReport(action.ProcessName);
            }
            return result;
        }

        /// <summary>
        /// Returns null rather than false on a mismatch, so a caller can tell an unrecognised
        /// action apart from a disabled flag.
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
        /// <summary>
        /// Handler to synchronize Tranche Groups
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleWorkspaceActionSynchronizeTrancheGroups(AbstractAction baseAction)
        {
            WorkspaceActionSynchronizeTrancheGroups action = baseAction as WorkspaceActionSynchronizeTrancheGroups;
            // Passes the tranche group array from the action through as it is.
            return SynchronizeTrancheGroups(action.TrancheGroupArray);
        }

        /// <summary>
        /// Handler for populating data for showing report
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleWorkspaceActionGenerateDealReport(AbstractAction baseAction)
        {
            WorkspaceActionGenerateDealReport action = baseAction as WorkspaceActionGenerateDealReport;
            // Report data is built for the process name carried on the action.
            return GenerateDealReport(action.ProcessName);
        }
        #endregion UDG_AVM

        #region Content Permissions
        private object handlePasteContentPermissions(AbstractAction baseAction)
        {
            // This default covers a null action, a wrong action type and an empty or null
            // ContentObjects array alike.
            WSBResponse response = new WSBResponse { MainResponse = Response.RESPONSE_INVALID_ACTION };
            if ((baseAction != null) && (baseAction is WorkspaceActionPasteContentPermissions))
            {
                WorkspaceActionPasteContentPermissions action = baseAction as WorkspaceActionPasteContentPermissions;
                if (action.ContentObjects != null && action.ContentObjects.Length > 0)
                {
                    List<IBusinessObject> contentList = new List<IBusinessObject>();
                    foreach (IBusinessObject content in action.ContentObjects)
                    {
                        // Objects the registry cannot find are dropped. For example, three objects
                        // with one unknown Id paste permissions onto two; if none are found, an
                        // empty array is still passed to PasteContentPermissions.
                        IBusinessObject businessObject = ObjectRegistry.getInstance().find(content.Id);
                        if (businessObject != null)
                        {
                            contentList.Add(businessObject);
                        }
                    }
                    response = PasteContentPermissions(contentList.ToArray());
                }
            }
            return response;
        }
        #endregion Content Permissions

        #region Export

        private object HandleExportDocumentMetaDataIWorkspaceAction(AbstractAction baseAction)
        {
            ExportDocumentMetaDataIWorkspaceAction action = baseAction as ExportDocumentMetaDataIWorkspaceAction;
            // Forwards the target file path from the action; the export itself happens in
            // ExportDocumentMetaData.
            return ExportDocumentMetaData(action.FilePath);
        }
        #endregion Export

        #region Group Permissions
        private object handleSetGroupPermissionApplied(AbstractAction baseAction)
        {
            // Starts as an invalid-action response, which is returned unless a known group is
            // resolved.
            WSBResponse result = new WSBResponse();
            result.MainResponse = Response.RESPONSE_INVALID_ACTION;
            if ((baseAction != null) && (baseAction is WorkspaceActionSetGroupPermissionApplied))
            {
                IWorkspaceUserGroup workspaceGroup = null;
                WorkspaceActionSetGroupPermissionApplied action = baseAction as WorkspaceActionSetGroupPermissionApplied;
                if (action.WorkspaceGroup != null)
                {
                    // The group is resolved through the registry by Id; if it is unknown,
                    // SetPermissionApplied is not called and the invalid response stands.
                    workspaceGroup = (IWorkspaceUserGroup)ObjectRegistry.getInstance().find(action.WorkspaceGroup.Id);
                    if (workspaceGroup != null)
                    {
                        result = SetPermissionApplied(workspaceGroup, action.PermissionOptionType, action.OptionValue);
                    }
                }
            }
            return result;
        }
        #endregion Group Permissions

        #region UserImportComparison
        private object handleGenerateUserComparisonReport(AbstractAction baseAction)
        {
            // Stays null when the action is mismatched or its user-details dictionary is null or
            // empty, so GenerateUserComparisonReport never receives an empty dictionary.
            UserComparisonReport result = null;
            if ((baseAction != null) && (baseAction is WorkspaceActionGenerateUserComparisonReport))
            {
                WorkspaceActionGenerateUserComparisonReport action = baseAction as WorkspaceActionGenerateUserComparisonReport;
                if (action.DictUserDetails != null && action.DictUserDetails.Count > 0)
                {
                    result = GenerateUserComparisonReport(action.DictUserDetails);
                }
            }
            return result;
        }
        #endregion UserImportComparison

        #region WorkspaceSettings
        private object handleLazyLoadCFDefinitions(AbstractAction baseAction)
        {
            // No action data is used; loading is driven by the workspace.
            return LazyLoadCustomFieldDefinitions();
        }

        private object handleGetCustomFieldsForValueEdit(AbstractAction baseAction)
        {
            // Null is returned for any action other than WorkspaceActionGetCFsForValueEdit.
            object result = null;
            WorkspaceActionGetCFsForValueEdit wsa = baseAction as WorkspaceActionGetCFsForValueEdit;
            if (wsa != null)
            {
                // Forwards the custom field type and the select-all flag that govern which active,
                // published fields come back.
                return GetActivePublishedCustomFieldsForEdit(wsa.CFType, wsa.SelectAllForEdit);
            }
            return result;
        }
        #endregion

        #region Splash Screen

        private object handleEnterWorkspace(AbstractAction baseAction)
        {
            // The action carries no data used here; entry is handled by the workspace.
            return EnterWorkspace();
        }
        #endregion

        #region DataLimitation

        private object handleValidateLimits(AbstractAction baseAction)
        {
            // Limits are validated against the workspace's own state; the action is ignored.
            return ValidateLimits();
        }
        #endregion DataLimitation

        #region SplashData
        /// <summary>
        /// The splash and footer handlers only check the action's type, return null when it does
        /// not match, and read no data from the action.
        /// </summary>
        private object handleGetSplashData(AbstractAction baseAction)
        {
            object splashData = null;
            if (baseAction is WorkspaceActionGetSplashData)
            {
                splashData = GetSplashData();
            }
            return splashData;
        }

        /// <summary>
        /// Saves changes already held by the workspace; the action supplies only its type.
        /// </summary>
        private object handleSaveSplashDataChanges(AbstractAction baseAction)
        {
            object returnResult = null;
            if (baseAction is WorkspaceActionSaveSplashDataChanges)
            {
                returnResult = SaveSplashDataChanges();
            }
            return returnResult;
        }
        #endregion
        #region Footer
        /// <summary>
        /// Same type-only check as the splash data handler.
        /// </summary>
        private object handleGetFooterData(AbstractAction baseAction)
        {
            object footerData = null;
            if (baseAction is WorkspaceActionGetFooterData)
            {
                footerData = GetFooterData();
            }
            return footerData;
        }

        /// <summary>
        /// Returns null on a mismatch; otherwise it returns SaveFooterDataChanges' result.
        /// </summary>
        private object handleSaveFooterDataChanges(AbstractAction baseAction)
        {
            object returnResult = null;
            if (baseAction is WorkspaceActionSaveFooterDataChanges)
            {
                returnResult = SaveFooterDataChanges();
            }
            return returnResult;
        }
        #endregion
        #region Content Declaration
        /// <summary>
        /// Changes the declaration of the given documents and, when transactional actions or
        /// undo/redo are active, records each document's state before the change on the action. The
        /// action is pushed to the current user's transactional actions only on success.
        /// </summary>
        private object handleSetContentDeclaration(AbstractAction baseAction)
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.RESPONSE_INVALID_ACTION;
            if ((baseAction != null) && (baseAction is WorkspaceActionSetContentDeclaration))
            {
                WorkspaceActionSetContentDeclaration action = baseAction as WorkspaceActionSetContentDeclaration;
                if (action.Documents != null && action.Documents.Length > 0)
                {
                    List<IBusinessObject> documentList = new List<IBusinessObject>();
                    foreach (IBusinessObject document in action.Documents)
                    {
                        // Unlike the paste handler, registry misses are not filtered out here, so
                        // each entry in Documents gives exactly one slot in the list.
                        documentList.Add(ObjectRegistry.getInstance().find(document.Id) as IBusinessObject);
                    }

                    // The snapshot is taken only when the user has started transactional actions
                    // or undo/redo is enabled. It runs before SetContentDeclaration, so the
                    // recorded values are those from before the change.
                    if (Context.currentContext.User.IsTransactionalActionsStarted || UndoRedoManager.Instance.IsUndoRedoEnabled())
                    {
                        action.ActingObject = this;
                        // Records whether the workspace was already marked as changed before this
                        // declaration.
                        action.WorkspaceContentChanged = IsContainChanged;
                        action.BOPropertyList = new Dictionary<IBusinessObject, Dictionary<String, Object>>();
                        foreach (IBusinessObject docIB in documentList)
                        {
                            // Only AbstractDocument entries get a property snapshot; other objects
                            // in the list are still passed to SetContentDeclaration but are not
                            // recorded.
                            if (docIB is AbstractDocument)
                            {
                                var propertyList = new Dictionary<String, Object>();
                                propertyList.Add("IsPrivate", ((AbstractDocument)docIB).IsPrivate);
                                propertyList.Add("AggregateStatus", ((AbstractDocument)docIB).AggregateStatus);
                                action.BOPropertyList.Add(docIB, propertyList);
                            }
                        }
                    }

                    // The new declaration is given by the action's IsPrivate flag and is applied
                    // to all resolved documents in one call.
                    response = SetContentDeclaration(documentList.ToArray(), action.IsPrivate);
                }
                // When Documents is null or empty, the response is still the invalid-action
                // default, so nothing is pushed.
                if (response.MainResponse == Response.RESPONSE_SUCCESS)
                {
                    Context.currentContext.User.PushNextTransactionalAction(action);
                }
            }
            return response;
        }

        /// <summary>
        /// Returns null on a mismatched action.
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
        /// Null comes back for a mismatched action; otherwise this returns
        /// UpdateContentDeclaration's result for the declaration the action carries.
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
        #endregion

        /// <summary>
        /// Uses a direct cast, so unlike the as-based handlers an action of another type raises
        /// InvalidCastException instead of producing a fallback value.
        /// </summary>
        private object handleHasStatus(AbstractAction hasStatusAction)
        {
            var action = (ContentActionHasStatus)hasStatusAction;
            return hasStatus(action.LocalChangeStatus);
        }

        /// <summary>
        /// Sets field values on one business object and returns an invalid-action response unless
        /// the action names an object.
        /// </summary>
        private object handleWorkspaceActionSetCFValuesOnBO(AbstractAction baseAction)

        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.RESPONSE_INVALID_ACTION;
            if ((baseAction != null) && (baseAction is WorkspaceActionSetCFValuesOnBO))
            {
                List<ICustomField> CFList = new List<ICustomField>();
                WorkspaceActionSetCFValuesOnBO action = baseAction as WorkspaceActionSetCFValuesOnBO;
                if (action.BusinessObject != null)
                {
                    // The target is resolved by Id and passed on even if the registry returns
                    // null.
                    IBusinessObject businessObject = ObjectRegistry.getInstance().find(action.BusinessObject.Id);
                    if (action.CustomFields != null && action.CustomFields.Length > 0)
                    {
                        for (int i = 0; i < action.CustomFields.Length; i++)
                        {
                            // Custom fields the registry cannot find are skipped, so CFList can be
                            // shorter than the action's array. For example, four fields with one
                            // unknown give three.
                            var retCF = (ICustomField)ObjectRegistry.getInstance().find(action.CustomFields[i].Id);
                            if (retCF != null)
                            {
                                CFList.Add(retCF);
                            }
                        }
                    }
                    // Runs whenever the action names a business object, even with no custom
                    // fields, in which case an empty array is passed together with the action's
                    // FieldValues.
                    response = SetCustomFieldValuesOnBO(businessObject, CFList.ToArray(), action.FieldValues);
                }
            }
            return response;
        }
        #region Permissions
        /// <summary>
        /// Null comes back for a mismatched action, for an empty or null permission array, and when
        /// none of the permissions are found in the registry.
        /// </summary>
        private object handleGetPermissionApplied(AbstractAction baseAction)
        {
            GroupPermissionSet result = null;
            if ((baseAction != null) && (baseAction is WorkspaceActionGetPermissionApplied))
            {
                List<IGroupPermission> groupPermissionList = new List<IGroupPermission>();
                WorkspaceActionGetPermissionApplied action = baseAction as WorkspaceActionGetPermissionApplied;
                if (action.GroupPermissions != null && action.GroupPermissions.Length > 0)
                {
                    foreach (IGroupPermission groupPermission in action.GroupPermissions)
                    {
                        IGroupPermission retGroupPermission = (IGroupPermission)ObjectRegistry.getInstance().find(groupPermission.Id);
                        if (retGroupPermission != null)
                        {
                            groupPermissionList.Add(retGroupPermission);
                        }
                    }
                    // GetPermissionApplied is called only when at least one permission resolved,
                    // so it never receives an empty array.
                    if(groupPermissionList.Count > 0)
                        result = GetPermissionApplied(groupPermissionList.ToArray());
                }
            }
            return result;
        }

        /// <summary>
        /// Mirrors the get handler: unknown permissions are dropped, and the invalid-action
        /// response stands unless at least one permission resolves.
        /// </summary>
        private object handleSetPermissionApplied(AbstractAction baseAction)
        {
            WSBResponse result = new WSBResponse();
            result.MainResponse = Response.RESPONSE_INVALID_ACTION;
            if ((baseAction != null) && (baseAction is WorkspaceActionSetPermissionApplied))
            {
                List<IGroupPermission> groupPermissionList = new List<IGroupPermission>();
                WorkspaceActionSetPermissionApplied action = baseAction as WorkspaceActionSetPermissionApplied;
                if (action.GroupPermissions != null && action.GroupPermissions.Length > 0)
                {
                    foreach (IGroupPermission groupPermission in action.GroupPermissions)
                    {
                        IGroupPermission retGroupPermission = (IGroupPermission)ObjectRegistry.getInstance().find(groupPermission.Id);
                        if (retGroupPermission != null)
                        {
                            groupPermissionList.Add(retGroupPermission);
                        }

                    }
                    // The option type and value are applied to every resolved permission in a
                    // single SetPermissionApplied call.
                    if (groupPermissionList.Count > 0)
                        result = SetPermissionApplied(groupPermissionList.ToArray(), action.OptionType, action.OptionValue);
                }
            }
            return result;
        }
        #endregion Permissions

        private object handleGetProtectionNonSupportedDocuments(AbstractAction baseAction)
        {
            // Stays null for a null or mismatched action.
            IBusinessObject[] result = null;
            if ((baseAction != null) && (baseAction is WorkspaceActionGetProtectionNonSupportedDocuments))
            {
                WorkspaceActionGetProtectionNonSupportedDocuments action = baseAction as WorkspaceActionGetProtectionNonSupportedDocuments;
                // OnlyNew is forwarded to narrow which documents
                // GetProtectionNonSupportedDocuments reports.
                result = GetProtectionNonSupportedDocuments(action.OnlyNew);
            }
            return result;
        }

        private object handleApplyCFValuesToCFDefinitions(AbstractAction baseAction)
        {
            // Starts as an invalid-action response, which is replaced only when the action type
            // matches.
            WSBResponse result = new WSBResponse();
            result.MainResponse = Response.RESPONSE_INVALID_ACTION;
            if ((baseAction != null) && (baseAction is WorkspaceActionApplyCFValuesToCFDefinitions))
            {
                WorkspaceActionApplyCFValuesToCFDefinitions action = baseAction as WorkspaceActionApplyCFValuesToCFDefinitions;
                IBusinessObject bo = null;
                if (action.BusinessObject != null)
                {
                    bo = ObjectRegistry.getInstance().find(action.BusinessObject.Id);
                }
                // Called even when no business object is named or the registry finds none, in
                // which case bo is null.
                result = ApplyCFValuesToCFDefinitions(bo);
            }
            return result;
        }

        #region DocumentOwnership

        private object handleGetDocumentOwnership(AbstractAction baseAction)
        {
            // The default ownership is NONE, returned for a null or mismatched action or an empty
            // object list.
            DocumentOwnership result = new DocumentOwnership();
            result.OwnershipType = DocumentOwnershipType.NONE;
            if ((baseAction != null) && (baseAction is WorkspaceActionGetDocumentOwnership))
            {
                WorkspaceActionGetDocumentOwnership action = baseAction as WorkspaceActionGetDocumentOwnership;
                if (action.BusinessObjects != null && action.BusinessObjects.Length > 0)
                {
                    List<IBusinessObject> propertyObjects = new List<IBusinessObject>();
                    foreach (IBusinessObject content in action.BusinessObjects)
                    {
                        // Registry results are added without a null check, so the array has one
                        // entry per object on the action.
                        propertyObjects.Add(ObjectRegistry.getInstance().find(content.Id) as IBusinessObject);
                    }
                    result = GetDocumentOwnership(propertyObjects.ToArray());
                }
            }
            return result;
        }

        #endregion DocumentOwnership

        #region WorkspaceGroupMemberRoles
        /// <summary>
        /// Get Workspace Group Member Roles
        /// </summary>
        /// <param name="baseAction"></param>
        /// <returns></returns>
        private object handleGetWorkspaceGroupUserRoles(AbstractAction baseAction)
        {
            // Null comes back for a null or mismatched action; the roles come from the workspace,
            // not from the action.
            string[] result = null;
            if ((baseAction != null) && (baseAction is WorkspaceActionGetWorkspaceGroupMemberRoles))
            {
                result = GetWorkspaceGroupMemberRoles();
            }
            return result;
        }
        #endregion WorkspaceGroupMemberRoles
        #endregion
    }
}
