/*
 * Implements workspace operations that act on the workspace's content tree, the signed-in user's
 * context and its custom field definitions. The operations are deleting newly created content,
 * re-queuing batch documents in the bulk operation job, deciding whether content carries group
 * permissions, loading the workspace for download, reporting link remapping state, multi-factor
 * entry and editing custom field definitions. The permission checks walk top folders, recurse into
 * subfolders and use GetFlatContentList to reach descendants, ending at the first match. The
 * multi-factor methods all set isSecuredWorkspace and call GetMultiFactorEntry with a different
 * mix of password, answer and delivery method, then map its exceptions to a WSBResponse. Custom
 * field edits collect in fieldDefinitions and dirty flags until they are pushed to the server,
 * saved as local preferences, or reverted by the Discard methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Platform.ObjectImpl.CustomFields;
using ILResources = Lanvivio.Common.ILResources;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Code Conventions      
    ///     1-Fieilds i.e assigned with value - ?InitialE.g, runMode = RUN_MODE_TEST
    /// </summary>
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
    {
        /// <summary>
        /// Delete newly Created Content Recursively
        /// </summary>
        /// <param name="contentObjects">Content Objects</param> 
        /// <returns>Response</returns>
        public Response DeleteNewlyCreatedContent(IBusinessObject[] contentObjects)
        {
            // The result starts as Failure and only becomes Success once a non-empty array has
            // been walked, so a null or empty array returns Failure and deletes nothing.
            Response result = Response.Failure;
            if (contentObjects != null && contentObjects.Length > 0)
            {
                foreach (IBusinessObject ibo in contentObjects)
                {
                    if (ibo is AbstractDocument)
                    {
                        // A document is deleted only when it carries Created status; documents
                        // that already existed are left alone.
                        if (ibo.hasStatus(ChangeStatus.Created))
                        {
                            (ibo as AbstractDocument).Delete();
                        }
                    }
                    else if (ibo is AbstractFolder)
                    {
                        // A newly created folder is deleted as a whole, while an existing folder
                        // goes to workspaceHelper, which receives the folder and handles the new
                        // content beneath it.
                        if (ibo.hasStatus(ChangeStatus.Created))
                        {
                            (ibo as AbstractFolder).Delete();
                        }
                        else
                        {
                            workspaceHelper.DeleteNewlyCreatedContent(ibo as AbstractFolder);
                        }
                    }
                    else if (ibo is AbstractWorkspace)
                    {
                        // For a workspace object, every one of its top folders goes to
                        // workspaceHelper, whatever that folder's own status is; nothing is
                        // deleted directly at this level.
                        AbstractWorkspace abstractWorkspace = ibo as AbstractWorkspace;
                        if (abstractWorkspace.topFolders != null && abstractWorkspace.topFolders.Count > 0)
                        {
                            foreach (AbstractFolder folder in abstractWorkspace.topFolders)
                            {
                                workspaceHelper.DeleteNewlyCreatedContent(folder);
                            }
                        }
                    }
                }
                // Success is reported once the loop ends, whatever the individual deletes did, and
                // objects that are not documents, folders or workspaces are skipped without any
                // error.
                result = Response.Success;
            }
            return result;
        }

        /// <summary>
        /// Forwards to workspaceHelper and adds no logic of its own.
        /// </summary>
        public long GetNewlyCreatedContentSize()
        {
            return workspaceHelper.GetNewlyCreatedContentSize();
        }

        /// <summary>
        /// Remove and ReAdd BatchItems
        /// </summary>
        protected void RemoveAndReAddBatchItems()
        {
            // Each batch document is paired with its server copy, looked up in ServerObjectList by
            // CurrentID. The bulk job's queue then drops every batch document and takes back the
            // server copies. Example: three batch documents, two of which have server entries,
            // means three objects are removed from the queue and two are added. Every item in
            // BatchItems must be an AbstractDocument, because the foreach casts each one.
            if (BatchItems != null && BatchItems.Count > 0)
            {
                List<IBusinessObject> oldBOs = new List<IBusinessObject>();
                List<IBusinessObject> newBOs = new List<IBusinessObject>();

                foreach (AbstractDocument document in BatchItems)
                {
                    // Documents with no entry in ServerObjectList are only removed from the queue;
                    // nothing replaces them.
                    if (ServerObjectList != null && ServerObjectList.Count > 0 && ServerObjectList.ContainsKey(document.CurrentID))
                    {
                        oldBOs.Add(ServerObjectList[document.CurrentID]);
                    }
                    newBOs.Add(document);
                }

                IBulkOperationJob job = SynchronizationManager.Instance.BulkOperationJob;
                if (job != null && newBOs.Count > 0)
                {
                    // Removal runs before re-adding, so the server copies are queued after the
                    // local versions have been dropped.
                    job.DeleteByContentFromQueue(newBOs);
                    if (oldBOs.Count > 0)
                    {
                        job.AddToQueue(oldBOs);
                    }
                }
                // BatchItems is cleared even when no bulk job exists, so in that case the items
                // are discarded without any queue change.
                BatchItems.Clear();
            }
        }

        /// <summary>
        /// Method to Get the Permission status of WS
        /// </summary>
        /// <returns>Boolean to specify whether the ws has permission applied or not</returns>
        public bool IsAnyContentPermissioned()
        {
            // When neither folder permissioning nor limited publishing is enabled, only the
            // flattened descendants of each top folder are checked. Otherwise a top folder counts
            // if it has PermissionChanged status and a Full group permission; failing that, its
            // subfolders and then its descendants are checked. The loop ends at the first top
            // folder that yields true. topFolders must be non-null, since it is enumerated without
            // a check.
            var isAnyContentPermissioned = false;

            foreach (var folderObj in topFolders)
            {
                if (!workspaceSettings.FolderPermissioningEnabled && !workspaceSettings.LimitedPublishingEnabled)
                {
                    isAnyContentPermissioned = IsAnyDocumentPermissionChanged(folderObj);
                }
                else if (workspaceSettings.FolderPermissioningEnabled || workspaceSettings.LimitedPublishingEnabled)
                {
                    if (folderObj.hasStatus(ChangeStatus.PermissionChanged) && HasContentAnyPermissionedGroup(folderObj))
                    {
                        isAnyContentPermissioned = true;
                        break;
                    }
                    else
                    {
                        isAnyContentPermissioned = IsAnySubfolderPermissionChanged(folderObj);
                        if (!isAnyContentPermissioned)
                        {
                            isAnyContentPermissioned = IsAnyDocumentPermissionChanged(folderObj);
                        }
                    }
                }
                // Without this break, the next top folder's result would overwrite a true found
                // earlier.
                if (isAnyContentPermissioned)
                {
                    break;
                }
            }
            return isAnyContentPermissioned;
        }

        /// <summary>
        /// Content counts only if it is non-null, has IsPermissionApplied set and has a group with
        /// Full See or Create permission. A qualifying document returns true at once, while a
        /// qualifying folder returns true only if HasAnyDocumentChild finds a matching descendant.
        /// </summary>
        public bool IsAnyContentPermissioned(AbstractContent content)
        {
            var isAnyContentPermissioned = false;
            if (content != null && content.IsPermissionApplied && HasContentAnyPermissionedGroup(content))
            {
                isAnyContentPermissioned = true;
                if (content is AbstractFolder)
                {
                    isAnyContentPermissioned = HasAnyDocumentChild((AbstractFolder)content);
                }
            }
            return isAnyContentPermissioned;
        }

        /// <summary>
        /// Any Document exist
        /// </summary>
        /// <param name="folder">Folder</param>
        /// <returns>Boolean</returns>
        private bool HasAnyDocumentChild(AbstractFolder folder)
        {
            // A folder with null or empty Children returns false without building the flat list.
            bool isAnyDocumentPresent = false;

            if (folder.Children != null && folder.Children.Length > 0)
            {
                IList<IBusinessObject> allChildrens = this.GetFlatContentList(new IBusinessObject[] { folder });

                foreach (IBusinessObject childObj in allChildrens)
                {
                    // With ArcEnabled, any IDocument descendant is enough; otherwise only a
                    // descendant folder whose DisplayType equals PUBLICATION_TYPE counts, and
                    // plain documents are ignored.
                    if (ArcEnabled)
                    {
                        if (!(childObj is IDocument))
                            continue;
                    }
                    else
                    {
                        if (!(childObj is IFolder))
                            continue;

                        if ((childObj as AbstractFolder).DisplayType != TypeCollection.PUBLICATION_TYPE)
                            continue;
                    }
                    isAnyDocumentPresent = true;
                    break;
                }
            }
            return isAnyDocumentPresent;
        }

        /// <summary>
        /// Whether any content have permission changed
        /// </summary>
        /// <param name="folderObj">Folder object</param>
        /// <returns>Returns Boolean value</returns>
        private bool IsAnyDocumentPermissionChanged(IFolder folderObj)
        {
            // Each flattened descendant is tested in order. PermissionChanged status with a Full
            // group gives true. Created status gives true only with a Full group, otherwise the
            // next item is tested. fromServerStatus gives true when the folder passed in, not the
            // child itself, has IsPermissionApplied set.
            var isAnyDocumentPermissionChanged = false;
            IBusinessObject[] allChildrens = this.GetFlatContentList(new IBusinessObject[] { folderObj });
            if (allChildrens != null && allChildrens.Length > 0)
            {
                foreach (IBusinessObject childObj in allChildrens)
                {
                    // A child that is not IContent becomes null here, and
                    // HasContentAnyPermissionedGroup returns false for null.
                    if (childObj.hasStatus(ChangeStatus.PermissionChanged) && this.HasContentAnyPermissionedGroup(childObj as IContent))
                    {
                        isAnyDocumentPermissionChanged = true;
                        break;
                    }
                    else if (childObj.hasStatus(ChangeStatus.Created))
                    {
                        if (HasContentAnyPermissionedGroup(childObj as IContent))
                        {
                            isAnyDocumentPermissionChanged = true;
                            break;
                        }
                        continue;
                    }
                    else if (childObj.hasStatus(ChangeStatus.fromServerStatus))
                    {
                        // The cast requires the folder argument to implement IContent as well as
                        // IFolder.
                        if (((IContent)folderObj).IsPermissionApplied)
                        {
                            isAnyDocumentPermissionChanged = true;
                            break;
                        }
                    }
                }
            }
            return isAnyDocumentPermissionChanged;
        }

        /// <summary>
        /// Method to find whether a content has any permissioned group
        /// </summary>
        /// <param name="contentObj">Document/Folder object</param>
        /// <returns>Boolean value to specify whether folder has any permissioned group</returns>
        private bool HasContentAnyPermissionedGroup(IContent contentObj)
        {
            // Returns true as soon as any group grants Full See or Full Create permission. Null
            // content, or a null or empty permission array, gives false. The content must be an
            // AbstractContent because of the cast on the next line.
            bool hasFolderAnyPermissionedGroup = false;
            if (contentObj != null)
            {
                IGroupPermission[] permissionArray = ((AbstractContent)contentObj).GetGroupPermissions();
                if (permissionArray != null && permissionArray.Length > 0)
                {
                    foreach (IGroupPermission permission in permissionArray)
                    {
                        if (permission.SeeAllowed == PermissionApplied.Full || permission.CreateAllowed == PermissionApplied.Full)
                        {
                            hasFolderAnyPermissionedGroup = true;
                            break;
                        }
                    }
                }
            }
            return hasFolderAnyPermissionedGroup;
        }

        /// <summary>
        /// Whether any sub-folder's permission changed
        /// </summary>
        /// <param name="folderObj">Folder Object</param>
        /// <returns>Returns Boolean Value</returns>
        private bool IsAnySubfolderPermissionChanged(IFolder folderObj)
        {
            // Searches depth-first through folder children only, ignoring documents. Example:
            // folder A holds B, which holds C; if only C has PermissionChanged status and a Full
            // group, the call on A recurses into B, then into C, and returns true.
            bool isAnySubfolderPermissionChanged = false;
            if (folderObj != null && folderObj.Children != null && folderObj.Children.Length > 0)
            {
                foreach (IBusinessObject childObj in folderObj.Children)
                {
                    if (childObj is IFolder)
                    {
                        if (childObj.hasStatus(ChangeStatus.PermissionChanged))
                        {
                            if (HasContentAnyPermissionedGroup((IContent)childObj))
                            {
                                isAnySubfolderPermissionChanged = true;
                                break;
                            }
                        }
                        // This recursion also runs when a child had PermissionChanged status but
                        // no Full group, so that child's own subfolders are still searched.
                        isAnySubfolderPermissionChanged = this.IsAnySubfolderPermissionChanged(childObj as IFolder);
                        if (isAnySubfolderPermissionChanged)
                        {
                            break;
                        }
                    }
                }
            }
            return isAnySubfolderPermissionChanged;
        }

        /// <summary>
        /// Get whether the workspace agreement has to accept or not
        /// </summary>
        /// <returns></returns>
        public bool NeedToAcceptWorkspaceAgreement()
        {
            // Because of short-circuit evaluation, the server is asked through the communicator
            // only when AgreementAccepted is false.
            return !AgreementAccepted && (this.getCommunicator().NeedToAcceptWorkspaceAgreement(this.ILuri));
        }

        #region IWorkspace Members

        public bool HasAllParticipantPermissionDisabled
        {
            get { return hasAllParticipantPermissionDisabled; }
        }

        /// <summary>
        /// Load the workspace anyway
        /// </summary>
        protected void LoadWorkspaceForDownload(DateTime retrievalDate)
        {
            // Top folders are always cleared, but they are reloaded only when the user is online;
            // offline, the workspace is left with no top folders and loaded keeps its previous
            // value.
            if (topFolders != null)
            {
                topFolders.Clear();
            }

            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                SynchronizationManager.Instance.LoadWorkspaceWithComments(this, retrievalDate);
                loaded = true;

                this.online();
                // After the load each top folder is switched online and registered under this
                // workspace's id, following the same online-then-register order used for the
                // workspace itself.
                foreach (AbstractFolder folderTemp in topFolders)
                {
                    AbstractFolder folder = (AbstractFolder)folderTemp;
                    folder.online();
                    folder.register(this.Id.WorkspaceId);
                }
            }
        }

        /// <summary>
        /// Resets the bulk upload mark, the change flag and the loaded flag before reloading. It
        /// marks the workspace dirty and returns Success even when the user is offline and nothing
        /// was loaded.
        /// </summary>
        public virtual Response RetrieveWorkspaceFromServerForDownload(System.DateTime retrievalDate)
        {
            MarkForBulkDocumentUpload = false;

            IsContainChanged = false;

            loaded = false;

            if (topFolders != null)
            {
                topFolders.Clear();
            }

            //Retrieve Ws XML and make a workspace Object.
            LoadWorkspaceForDownload(retrievalDate);

            MarkDirty();
            return Response.Success;
        }

        #region Link Remapping Operations

        /// <summary>
        /// Returns the stored status object without asking the controller for a fresh one.
        /// </summary>
        public StageProgress GetLinkRemappingStatus()
        {
            return linkRemappingProcessStatus;
        }

        public WSBResponse CancelLinkRemapping()
        {
            return linkRemappingMainController.CancelLinkRemapping(this);
        }

        public string GetLinkRemappingGeneratedReportPath()
        {
            // ProcessStage holds a localized string, so it is compared with the localized text of
            // the Error stage; a report path is returned for any other stage, and null when the
            // stage is Error.
            if (linkRemappingProcessStatus.ProcessStage != ILResources.ILResources.GetString(LinkRemappingProcessStage.Error.ToString()))
            {
                return linkRemappingMainController.GetGeneratedReportFilePath();
            }
            else
            {
                return null;
            }
        }

        public string GetLinkRemappingGeneratedSyncReportPath()
        {
            // Reads the controller's field directly, with no stage check like the one in
            // GetLinkRemappingGeneratedReportPath.
            return linkRemappingMainController.syncReportFilePath;
        }

        #endregion

        /// <summary>
        /// function to return the laguage preferences
        /// </summary>
        /// <returns></returns>
        public string[] GetLanguagePreferences()
        {
            // Builds a new array on each call, so callers may change it without affecting the
            // source list.
            return new List<string>(LanguagePreferences.GetAvailableLanguages()).ToArray();
        }

        /// <summary>
        /// Five roles (closing binder participant, project binder participant, tender box
        /// participant, tender box party and general) are valid only when the phase is "open",
        /// compared case-insensitively through ToLower. Five others are always valid, and any other
        /// role is not. Example: GENERAL with "Open" gives true and with "Closed" gives false. A
        /// null phase throws only for the roles that test it.
        /// </summary>
        protected bool IsRoleValidForActiveStatus(WorkspaceUserRoleType role, string phase)
        {
            switch (role)
            {
                case WorkspaceUserRoleType.CLOSING_BINDER_PARTICIPANT:
                    if (!phase.ToLower().Equals("open"))
                    {
                        return false;
                    }
                    return true;

                case WorkspaceUserRoleType.PROJECT_BINDER_PARTICIPANT:
                    if (!phase.ToLower().Equals("open"))
                    {
                        return false;
                    }
                    return true;

                case WorkspaceUserRoleType.TENDER_BOX_PARTICIPANT:
                    if (!phase.ToLower().Equals("open"))
                    {
                        return false;
                    }
                    return true;

                case WorkspaceUserRoleType.TENDER_BOX_PARTY:
                    if (!phase.ToLower().Equals("open"))
                    {
                        return false;
                    }
                    return true;

                case WorkspaceUserRoleType.MARKET_PARTICIPANT:
                    return true;

                case WorkspaceUserRoleType.CONTENT_MANAGEMENT_SYSTEM:
                    return true;

                case WorkspaceUserRoleType.GENERAL:
                    if (!phase.ToLower().Equals("open"))
                    {
                        return false;
                    }
                    return true;

                case WorkspaceUserRoleType.MARKETPLACE_SPECIALIST:
                    return true;

                case WorkspaceUserRoleType.OFFLINE:
                    return true;

                case WorkspaceUserRoleType.PARTNER:
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        #region Multi factor Authentication

        /// <summary>
        /// Get MFA Security information
        /// </summary>
        public WorkspaceSettings GetWorkspaceSettings()
        {
            // Exchange settings are reloaded on every call before the cached workspaceSettings
            // object is returned.
            LoadExchangeSettings();

            return workspaceSettings;
        }

        /// <summary>
        /// Function to validate challenge answer
        /// </summary>
        /// <param name="challengeAnswer">Plain challenge answer</param>
        /// <returns>Success/Failure</returns>
        public WSBResponse ValidateChallengeAnswer(string challengeAnswer)
        {
            // The answer is passed as the second argument of GetMultiFactorEntry. A
            // MultiFactorAuthenticationException or PermissionException becomes Failure with the
            // same error code, and any other exception propagates to the caller.
            isSecuredWorkspace = true;

            WSBResponse result = default(WSBResponse);
            result.MainResponse = Response.Success;

            try
            {
                GetMultiFactorEntry(null, challengeAnswer, null);
            }
            catch (MultiFactorAuthenticationException)
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "MFA_InvalidChallengeAnswer";
            }
            catch (PermissionException)
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "MFA_InvalidChallengeAnswer";
            }

            return result;
        }

        /// <summary>
        /// Function to validate OTP
        /// </summary>
        /// <param name="oneTimePassword">OTP</param>
        /// <returns>Success/Failure</returns>
        public WSBResponse ValidateOneTimePassword(string oneTimePassword)
        {
            // The password goes in the first argument; both handled exception types map to the
            // same invalid-password code.
            isSecuredWorkspace = true;

            WSBResponse result = default(WSBResponse);
            result.MainResponse = Response.Success;

            try
            {
                GetMultiFactorEntry(oneTimePassword, null, null);
            }
            catch (MultiFactorAuthenticationException)
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "MFA_InvalidPassword";
            }
            catch (PermissionException)
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "MFA_InvalidPassword";
            }
            return result;
        }

        /// <summary>
        /// To Validate OTP by Delivery method value
        /// </summary>
        /// <param name="oneTimePassword">OTP</param>
        /// <param name="deliveryMethodValue">Delivery Method value</param>
        /// <returns>Success/Failure</returns>
        public WSBResponse ValidateOneTimePasswordByDeliveryMethod(string oneTimePassword, string deliveryMethodValue)
        {
            isSecuredWorkspace = true;

            WSBResponse result = default(WSBResponse);
            result.MainResponse = Response.Success;

            try
            {
                GetMultiFactorEntry(oneTimePassword, null, deliveryMethodValue);
            }
            catch (MultiFactorAuthenticationException)
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "MFA_InvalidPassword";
                // The failure flag set here is read by SendOneTimePasswordToDeliveryMethod, which
                // then does not send a new password when the entry view reloads.
                Context.currentContext.User.IsOTPAuthenticationFailed = true;
            }
            catch (PermissionException)
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "MFA_InvalidPassword";
                Context.currentContext.User.IsOTPAuthenticationFailed = true;
            }
            return result;
        }

        /// <summary>
        /// Function to get delivery methods to send OTP
        /// </summary>
        /// <returns>Success/Failure</returns>
        public WSBResponse GetDeliveryMethodsToSendOneTimePassword()
        {
            // Calling with all arguments null asks only for the multi-factor state. A
            // MultiFactorAuthenticationException is not turned into a response: its error code is
            // replaced and it is rethrown, so callers receive the delivery options through the
            // exception. A PermissionException becomes Failure.
            isSecuredWorkspace = true;

            WSBResponse result = default(WSBResponse);
            result.MainResponse = Response.Success;

            try
            {
                GetMultiFactorEntry(null, null, null);
            }
            catch (MultiFactorAuthenticationException merEx)
            {
                result.MainResponse = Response.Failure;
                merEx.ErrorCode = "MultiFactorAuthentication_OtpDeliveryOption";
                // Setting result.MainResponse above has no effect on this path, because the method
                // exits by throwing.
                throw merEx;
            }
            catch (PermissionException)
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "MultiFactorAuthentication_OneTimePassword";
            }
            return result;
        }

        /// <summary>
        /// Function to send OTP to the delivery method
        /// </summary>
        /// <param name="deliveryMethodValue">Delivery method value</param>
        /// <param name="isViewLoadRequired">Decides whether the view should be loaded or not</param>
        /// <returns>Success/Failure</returns>
        public WSBResponse SendOneTimePasswordToDeliveryMethod(string deliveryMethodValue, bool isViewLoadRequired)
        {
            // Example traces: if the previous OTP attempt did not fail, a password is requested
            // for the delivery method. If it failed and a view is required, an exception is thrown
            // and caught below, which reapplies the view code, clears the flag and rethrows it. If
            // it failed and no view is required, nothing is sent, Success is returned and the flag
            // stays set.
            WSBResponse result = default(WSBResponse);
            result.MainResponse = Response.Success;

            try
            {
                isSecuredWorkspace = true;
                if (!Context.currentContext.User.IsOTPAuthenticationFailed) // If OTP authentication failed -> to avoid double email we are not sending password when loading the OTP entry page.
                {
                    GetMultiFactorEntry(null, null, deliveryMethodValue);
                }
                else if (isViewLoadRequired)
                {
                    // WorkspaceId is set only on this path; the catch below rethrows the same
                    // instance, so it keeps the id.
                    var merEx = new MultiFactorAuthenticationException();
                    merEx.ErrorCode = "MultiFactorAuthentication_OtpDeliveryOptionView";
                    merEx.AdditionalInfo = deliveryMethodValue;
                    Context.currentContext.User.IsOTPAuthenticationFailed = false;
                    merEx.WorkspaceId = getWorkSpaceID();
                    throw merEx;
                }
            }
            catch (MultiFactorAuthenticationException merEx)
            {
                // When no view is required, the exception is swallowed and the result, still
                // Success, is returned.
                if (isViewLoadRequired)
                {
                    result.MainResponse = Response.Failure;
                    merEx.ErrorCode = "MultiFactorAuthentication_OtpDeliveryOptionView";
                    merEx.AdditionalInfo = deliveryMethodValue;
                    Context.currentContext.User.IsOTPAuthenticationFailed = false;
                    throw merEx;
                }
            }
            catch (PermissionException)
            {
                result.MainResponse = Response.Failure;
                result.ErrorCode = "MultiFactorAuthentication_OneTimePassword";
            }

            return result;
        }

        /// <summary>
        /// Function to find the muti factor authentication mode
        /// </summary>
        /// <returns>MFA Mode</returns>
        public WorkspaceEntryResponse GetMultiFactorAuthenticationMode()
        {
            // Reads the state held on the current user; no server call is made.
            return Context.currentContext.User.WorkspaceEntryState;
        }

        public string GetMultiFactorChallengeQuestion()
        {
            // The result stays empty unless the context, user, challenge question and language
            // preference are all present and a culture name and resource bundle are obtained.
            string challengeQuestion = string.Empty, cultureName = string.Empty;

            if (Context.currentContext != null &&
                Context.currentContext.User != null && !string.IsNullOrEmpty(Context.currentContext.User.ChallengeQuestion)
                && !string.IsNullOrEmpty(Context.currentContext.User.LanguagePreference))
            {
                cultureName = LanguagePreferences.GetCultureNameFromLanguage(LanguagePreferences.GetUserLangEnumFormCulture(Context.currentContext.User.LanguagePreference));
                if (!string.IsNullOrEmpty(cultureName))
                {
                    // Resource bundles are requested with underscore-separated culture names; for
                    // example, "en-US" becomes "en_US".
                    cultureName = cultureName.Replace('-', '_');
                }

                if (!string.IsNullOrEmpty(cultureName))
                {
                    ICommunicator communicator = this.getCommunicator();
                    if (communicator != null)
                    {
                        var resourceBundle = communicator.GetResourceBundle(CommonUtilities.RESOURCE_BUNDLE_CHALLENGE_QUESTION, cultureName);

                        if (resourceBundle != null)
                        {
                            string challengeQuestionKey = Context.currentContext.User.ChallengeQuestion.ToLower();
                            // The stored question is lowercased to form the lookup key, and the
                            // out argument replaces the empty default even when the key is not
                            // found.
                            resourceBundle.TryGetValue(challengeQuestionKey, out challengeQuestion);
                        }
                    }
                }
            }

            return challengeQuestion;
        }

        public string[] GetUserMobileNumbers()
        {
            string[] mobileNos = null;

            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                // Returns null when there is no current context or user.
                mobileNos = Context.currentContext.User.MobileNummbers;
            }

            return mobileNos;
        }

        public string GetUserEmail()
        {
            string email = null;
            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                email = Context.currentContext.User.Email;
            }
            return email;
        }
        #endregion

        #region Custom Fields

        /// <summary>
        /// Gets the Custom Status of the Filed Definition.
        /// </summary>
        /// <returns></returns>
        public CustomFieldStatus? GetCustomFieldsStatus()
        {
            // The server is asked only when no status is cached and the user is online. The call's
            // result is not used, and the value returned is whatever customFieldStatus holds
            // afterwards, so offline with nothing cached gives null.
            if (!customFieldStatus.HasValue && Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                this.getCommunicator().GetCustomFieldStatus(this);
            }
            return customFieldStatus;
        }

        /// <summary>
        /// Sets / Retrieves the Ws's Field Definition Status
        /// </summary>
        public bool IsCustomFieldEnabled
        {
            get { return isCustomFieldEnabled; }
            set { isCustomFieldEnabled = value; }
        }

       /// <summary>
        /// Add a new custom field to Ws
        /// </summary>
        /// <param name="newCustomField">Filed Definition that needs to Add/Update</param>
        /// <returns></returns>
        public WSBResponse AddCustomField(FieldDefinition newCustomField)
        {
            // Copies the definition's properties into a new CustomField, marks it dirty, creates
            // the list on first use and appends the field. There is no duplicate check, so adding
            // the same FieldId twice gives two entries. Display order is not renumbered here, and
            // Success is always returned.
            WSBResponse result = default(WSBResponse);

            CustomField cf = new CustomField();

            cf.DataType = newCustomField.DataType;

            cf.DefaultValue = newCustomField.DefaultValue;

            cf.DisplayOrder = newCustomField.DisplayOrder;

            cf.ErrorCode = newCustomField.ErrorCode;

            cf.FieldId = newCustomField.FieldId;

            cf.FieldType = newCustomField.FieldType;

            cf.IsActive = newCustomField.IsActive;

            cf.IsReadOnly = newCustomField.IsReadOnly;

            cf.IsUserSelected = newCustomField.IsUserSelected;

            cf.IsRequired = newCustomField.IsRequired;

            cf.Label = newCustomField.Label;

            cf.MarkDirty();

            if (fieldDefinitions == null)
            {
                fieldDefinitions = new List<CustomField>();
            }

            fieldDefinitions.Add(cf);

            this.MarkDirty();

            result.MainResponse = Response.Success;

            return result;
        }

        /// <summary>
        /// Method to check whether the selected boid Arrays are eligible to perform delete operation or not
        /// </summary>
        /// <param name="customFields">boid Array representing CustomFields</param>
        /// <returns>Success/Failure</returns>
        public bool CanDeleteCustomFields(IBusinessObject[] customFields)
        {
            // A null or empty array is deletable; the first active field makes the answer false.
            // Every element must be a CustomField because of the foreach cast.
            var result = true;
            if (customFields == null)
            {
                return result;
            }
            foreach (CustomField customField in customFields)
            {
                if (customField.IsActive)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Method is called to Delete Filed Definition from WS.
        /// </summary>
        /// <param name="customFields">Filed Definition Boid</param>
        public WSBResponse DeleteCustomFields(ICustomField[] customFields)
        {
            WSBResponse wsbResponse = default(WSBResponse);

            // Because of short-circuit evaluation, IsCustomFieldStatusServerPublished, whose
            // getter may call the server, is read only when no selected field is active.
            if (!CanDeleteCustomFields(customFields) || this.IsCustomFieldStatusServerPublished)
            {
                wsbResponse.MainResponse = Response.Failure;
                return wsbResponse;
            }

            if (customFields != null)
            {
                foreach (CustomField customField in customFields)
                {
                    customField.Delete();
                    // A child field is renumbered among its parent's children for its parent
                    // value; a top-level field is renumbered among the definitions of the same
                    // FieldType.
                    if (customField.ParentCustomField != null)
                    {
                        customField.ParentCustomField.ReWiredDisplayOrderForChildren(customField.CFParentDetails.ParentFieldValue);
                    }
                    else
                    {
                        this.ReWiredDisplayOrderForFieldDefinitions(customField.FieldType);
                    }
                }
            }

            this.MarkDirty();

            wsbResponse.MainResponse = Response.Success;

            return wsbResponse;
        }

        public void ReWiredDisplayOrderForFieldDefinitions(CustomFieldType custFieldType)
        {
            if (FieldDefinitions != null && FieldDefinitions.Count > 0)
            {
                // Only fields that are not marked Deleted and have the requested type are kept,
                // and list order decides the new numbering.
                List<CustomField> cfList = FieldDefinitions.FindAll(delegate(CustomField custField)
                {
                    return !custField.hasStatus(ChangeStatus.Deleted) && custField.FieldType == custFieldType;
                });
                if (cfList != null && cfList.Count > 0)
                {
                    // Display orders are reassigned from 1 without gaps; for example, if a type
                    // had orders 1, 2 and 3 and the second is deleted, the remaining two become 1
                    // and 2.
                    for (int value = 0; value < cfList.Count; value++)
                    {
                        cfList[value].SetDisplayOrder(value + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Method is used to update the Custom Field Active status at one go
        /// </summary>
        /// <param name="parActiveStatus"></param>
        public WSBResponse UpdateCustomFielsActiveStauts(bool parActiveStatus)
        {
            WSBResponse result = default(WSBResponse);

            // Every definition receives the same active flag. FieldDefinitions must be non-null,
            // and Success is always returned.
            foreach(CustomField cf in this.FieldDefinitions) {
                ((ICustomField)cf).UpdateCustomFieldActive(parActiveStatus);
            }

            result.MainResponse = Response.Success;

            return result;
        }

        /// <summary>
        /// Method is used to synchronize the custom fields
        /// </summary>
        /// <param name="cfStatus">Status of the custom fields</param>
        public void ProcessCustomFieldChanges(CustomFieldStatus cfStatus)
        {
            // The job's progress goes to 0 InProgress, then definitions are deleted, updated and
            // created, and finally the status is updated. A step whose report is not Complete sets
            // progress to 1 NotStarted with "SyncRpt_UpdateFailed" and stops the sequence. On
            // success the workspace is reloaded and progress goes to 100 Completed. With a null
            // communicator, progress stays at 0 InProgress.
            try
            {
                this.CurrentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 0, ProcessingStatus.InProgress);
                CustomFieldStatus? oldCFStatus = customFieldStatus;
                // The new status is set before the server calls, so the workspace passed to each
                // communicator call already carries it; the old value is put back only when the
                // status update step fails.
                customFieldStatus = cfStatus;
                ICommunicator communicator = getCommunicator();

                // Snapshots the current field properties through UpdateCleanCustomFieldProperties
                // before any server call.
                CustomFieldHelper.UpdateCleanCustomFieldProperties(fieldDefinitions.ToArray());

                if (communicator != null)
                {
                    // Need to call is 2FA validated before doing any operation which changes Exchange2 dot XML. Otherwise current exchange2 dot XML will override the 2FA settings during commit changes.
                    is2FAValidated = false;
                    GetMultiFactorEntry(null, null, null);

                    ServerReport serverRpt = communicator.DeleteCustomFieldDefinitions(this);

                    // A null report from the delete, update or create step counts as success, and
                    // the sequence continues.
                    if (serverRpt != null && serverRpt.CommandStatus != SyncCommandStatus.Complete)
                    {
                        this.CurrentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 1,
                                                       ProcessingStatus.NotStarted, "SyncRpt_UpdateFailed");
                        return;
                    }

                    serverRpt = communicator.UpdateCustomFieldDefinitions(this);

                    if (serverRpt != null && serverRpt.CommandStatus != SyncCommandStatus.Complete)
                    {
                        this.CurrentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 1, ProcessingStatus.NotStarted,
                                                     "SyncRpt_UpdateFailed");
                        return;
                    }

                    serverRpt = communicator.CreateCustomFieldDefinitions(this);

                    if (serverRpt != null && serverRpt.CommandStatus != SyncCommandStatus.Complete)
                    {
                        this.CurrentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 1,
                                                       ProcessingStatus.NotStarted, "SyncRpt_UpdateFailed");
                        return;
                    }

                    serverRpt = communicator.UpdateCustomFieldStatus(this);

                    if (serverRpt.CommandStatus != SyncCommandStatus.Complete)
                    {
                        this.CurrentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 1,
                                                       ProcessingStatus.NotStarted, "SyncRpt_UpdateFailed");
                        customFieldStatus = oldCFStatus;
                        return;
                    }

                    // After every step succeeds, the full workspace is reloaded from the server so
                    // the local definitions match the committed state.
                    this.RetrieveWorkspaceFromServer();

                    this.CurrentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Completed);

                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex);

                //We should not go and mark the documents as WS sync failed, since the session has already been expired.
                if (ex is WebServiceCommunicationException || ex is SessionExpiredException || ex is MultiFactorAuthenticationException || ex is PermissionException)
                {
                    // These exception types are reported with the exception attached and no
                    // "SyncRpt_UpdateFailed" code; any other application exception gets that code
                    // instead.
                    this.CurrentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 1,
                                                 ProcessingStatus.NotStarted, null, ex);
                }
                else
                {
                    this.CurrentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 1,
                                                 ProcessingStatus.NotStarted, "SyncRpt_UpdateFailed");
                }
            }
            catch (System.Exception ex)
            {
                ILCException.HandleException(ex);
                // Any non-application exception is logged and reported with both the failure code
                // and the exception.
                this.CurrentJob.UpdateStatus(ILResources.ILResources.GetString("ProcessingInformation"), 1,
                                             ProcessingStatus.NotStarted, "SyncRpt_UpdateFailed", ex);
            }
        }

        /// <summary>
        /// Method to save Custom field modifications which are not committed to the server
        /// </summary>
        /// <param name="parCustomFieldStatus">Value indicating status of the custom field</param>
        public IJob SaveCustomFieldChanges(CustomFieldStatus parCustomFieldStatus)
        {
            // The job is given the workspace and status, switched online and registered under this
            // workspace's id, and is returned only after Process has been called on it.
            SaveCustomFieldsJob saveCustFieldJob = new SaveCustomFieldsJob();
            saveCustFieldJob.Workspace = this;
            saveCustFieldJob.CFStatus = parCustomFieldStatus;
            saveCustFieldJob.online();
            saveCustFieldJob.register(this.Id.WorkspaceId);
            saveCustFieldJob.Process();
            return saveCustFieldJob;
        }

        /// <summary>
        /// Discard modifications to the Custom Fields of a Workspace
        /// </summary>
        public WSBResponse DiscardCustomFieldChanges()
        {
            // Field properties are restored from their clean snapshot, definitions are re-sorted
            // by display order, and the change flag is cleared unconditionally.
            WSBResponse wsbResponse = default(WSBResponse);
            //Revert custom Field Properties
            if (fieldDefinitions != null)
            {
                CustomFieldHelper.RevertCleanCustomFieldProperties(fieldDefinitions.ToArray());
            }

            //Revert DisplayOrder FD
            if (FieldDefinitions != null && FieldDefinitions.Count > 0)
            {
                FieldDefinitions.Sort(new SortByDisplayOrder());
            }
            IsContainChanged = false;
            wsbResponse.MainResponse = Response.Success;
            return wsbResponse;
        }

        /// <summary>
        /// Persist modifications to Custom Field Exchanges of a Workspace made by the implementing Device.
        /// </summary>
        public WSBResponse SaveCustomFieldPreferences()
        {
            WSBResponse wsbResponse = default(WSBResponse);

            // If FieldDefinitions is null, the retrieved preferences are saved unchanged.
            WorkspacePreferences wsOptions = RetrieveWorkspaceOption();

            if (FieldDefinitions != null)
            {
                CustomFieldHelper.UpdateCleanCustomFieldProperties(FieldDefinitions.ToArray());

                FieldDefinitions.Sort(new SortByDisplayOrder());

                // The CustomField array is converted to ICustomField[] by array covariance, so the
                // preferences hold the same objects in display order.
                wsOptions.CustomFieldDefinitions = (ICustomField[])FieldDefinitions.ToArray();
            }

            SaveWorkspaceOption(wsOptions);

            IsExchangeDirtyFlagSet = false;

            wsbResponse.MainResponse = Response.Success;

            return wsbResponse;
        }

        /// <summary>
        /// Discard modifications to the Custom Field Preferences of a Workspace
        /// </summary>
        public WSBResponse DiscardCustomFieldPreferences()
        {
            // Unlike DiscardCustomFieldChanges, this restores IsContainChanged from
            // TempVarWasExchangeDirty instead of clearing it, and it does not re-sort the
            // definitions.
            WSBResponse wsbResponse = default(WSBResponse);
            //Revert custom Field Properties
            if (fieldDefinitions != null)
            {
                CustomFieldHelper.RevertCleanCustomFieldProperties(fieldDefinitions.ToArray());
            }
            IsContainChanged = TempVarWasExchangeDirty;
            IsExchangeDirtyFlagSet = false;
            wsbResponse.MainResponse = Response.Success;
            return wsbResponse;
        }

        /// <summary>
        /// Discard modifications to the Custom Field Values of a Workspace
        /// </summary>
        public WSBResponse DiscardCustomFieldValues()
        {
            WSBResponse wsbResponse = default(WSBResponse);

            // Works on the array from GetFieldDefinitions rather than on the fieldDefinitions
            // field, which this local shadows.
            ICustomField[] fieldDefinitions = GetFieldDefinitions();

            ClearFieldDefinitionValues(fieldDefinitions);

            IsContainChanged = TempVarWasExchangeDirty;

            IsExchangeDirtyFlagSet = false;

            wsbResponse.MainResponse = Response.Success;

            return wsbResponse;
        }

        /// <summary>
        /// For each field, the value is set to null and MarkDirty(false) is called, then the
        /// children are cleared recursively. Only the children in Childrens at that moment are
        /// cleared; afterwards Childrens is replaced with AllChildrens when AllChildrens is
        /// non-null.
        /// </summary>
        private void ClearFieldDefinitionValues(ICustomField[] fieldDefinitions)
        {
            if (fieldDefinitions != null && fieldDefinitions.Length > 0)
            {
                foreach (CustomField customField in fieldDefinitions)
                {
                    customField.FieldValue = null;
                    customField.MarkDirty(false);
                    ClearFieldDefinitionValues(customField.Childrens);
                    if (customField.AllChildrens != null)
                    {
                        customField.SetChildrens(customField.AllChildrens);
                    }
                }
            }
        }

        /// <summary>
        /// Checks whether any of the '_Custom _field definitions are from the server. 
        /// </summary>
        public bool IsCustomFieldStatusServerPublished
        {
            get
            {
                // The server is queried only when no status is cached, the workspace is not newly
                // created, the user is online, custom fields are enabled and at least one
                // definition exists. A freshly created workspace therefore returns the stored flag
                // without a server call.
                if (!customFieldStatus.HasValue && !hasStatus(ChangeStatus.Created)
                    && Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online
                    && IsCustomFieldEnabled && FieldDefinitions != null && FieldDefinitions.Count > 0)
                {
                    this.getCommunicator().GetCustomFieldStatus(this);
                }
                return isCustomFieldStatusServerPublished;
            }
            set { isCustomFieldStatusServerPublished = value; }
        }
        #endregion
        #region Stub Methods To Be Implemented
        /// <summary>
        /// The base implementation returns null, so callers must handle null unless a subclass
        /// overrides it.
        /// </summary>
        public virtual IDocument[] PopulateDeletedDocuments()
        {
            return null;
        }
        #endregion
    }
}
