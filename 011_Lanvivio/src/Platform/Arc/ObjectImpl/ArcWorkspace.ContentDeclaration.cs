/*
 * Implements workspace-level operations for this partial class. It writes custom-field values onto
 * business objects and reads, updates and sets public/private content declarations. It also lazily
 * loads top-level folders and custom-field definitions, checks exchange size limits, builds a user
 * comparison report, copies and pastes content permissions, and assembles a copy-document review
 * result. Some state is shared across calls: the cached declaration details, which
 * UpdateContentDeclaration clears so the next GetContentDeclaration refetches them; the loaded
 * flag guarded by thisLock; and the IsWorkspaceLazyLoaded flag set by LazyGetTopLevelFolders,
 * which LazyLoadCustomFieldDefinitions requires. Most server work goes through getCommunicator(),
 * and results are reported as WSBResponse values carrying an error code on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    using Lanvivio.Common;
    using Lanvivio.Common.ILResources;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.BusinessObject.Interface.CustomFields;
    using Lanvivio.Common.BusinessObject.PM;
    using Lanvivio.Common.BusinessObject.Workspace;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
    using Lanvivio.Common.Utilities.Logging;
    using Lanvivio.Platform.Arc.CommunicationManager;
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Platform.ObjectImpl.CustomFields;

    public partial class ArcWorkspace : AbstractWorkspace, ISerializable
    {	
        public override WSBResponse SetCustomFieldValuesOnBO(IBusinessObject businessObject, ICustomField[] customFields, string[] fieldValues)
        {
            // The response starts as Failure but is set to Success at the end on every path that
            // returns normally.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Failure;
            // Collects exactly the value objects that will replace the object's custom-field set,
            // in the same order as customFields.
            List<CustomFieldValue> tempCustomFields = new List<CustomFieldValue>();
            var existingCFValues = businessObject.CustomFields;
            if (customFields != null && customFields.Length > 0)
            {
                // customFields and fieldValues are parallel arrays: the value at index i belongs
                // to the field at index i.
                for (int cfIndex = 0; cfIndex < customFields.Length; cfIndex++)
                {
                    if (customFields[cfIndex] != null)
                    {
                        bool newCFValue = false;
                        string fieldValue = string.Empty;
                        // When fieldValues is null or shorter than customFields, the remaining
                        // fields get an empty string. For example, three fields and two values
                        // give the third field "".
                        if (fieldValues != null && fieldValues.Length >= cfIndex + 1)
                        {
                            fieldValue = fieldValues[cfIndex];
                        }
                        //If ‘--Select One--’ is sent as the CF value then copy null instead of '--Select One--'.
                        if (!(fieldValue.ToUpper() == ILResources.GetString("CF_SelectOptionItem").ToUpper() && customFields[cfIndex].DataType == DataTypes.ComboBox))
                        {
                            // Without any existing values on the object, every field needs a new
                            // value object.
                            if (existingCFValues == null || existingCFValues.Length == 0)
                            {
                                newCFValue = true;
                            }
                            else
                            {
                                // An existing value is matched to the incoming field by FieldId
                                // only. If several existing values share that FieldId, the first
                                // one found is updated.
                                var existingCFValue = Array.Find(existingCFValues, cfValObj => cfValObj.CustomField.FieldId == customFields[cfIndex].FieldId);
                                if (existingCFValue == null)
                                {
                                    newCFValue = true;
                                }
                                else
                                {
                                    // The existing value object is updated in place and reused.
                                    // OldFieldValue is set to the same new value, so old and new
                                    // agree after this call.
                                    existingCFValue.UpdateFieldValue(fieldValue);
                                    (existingCFValue as CustomFieldValue).OldFieldValue = fieldValue;
                                    tempCustomFields.Add(existingCFValue as CustomFieldValue);
                                }
                            }
                            // Create new CF entry.
                            if (newCFValue)
                            {
                                // A new value object is brought online and registered under this
                                // workspace's id before its field, owner and value are set, the
                                // same sequence LazyGetTopLevelFolders uses for folders.
                                CustomFieldValue customFieldValue = new CustomFieldValue(this);
                                customFieldValue.online();
                                customFieldValue.register(this.Id.WorkspaceId);
                                customFieldValue.CustomField = customFields[cfIndex];
                                customFieldValue.AppliedTo = businessObject as AbstractBusinessObject;
                                customFieldValue.SetFieldValue(fieldValue);
                                customFieldValue.OldFieldValue = fieldValue;
                                tempCustomFields.Add(customFieldValue);
                            }
                        }
                    }
                }
            }
            // Dispatches on the runtime type. The collected list replaces the whole custom-field
            // set, so any existing values whose fields were not passed in are dropped for these
            // types.
            if (businessObject is MnADocument)
            {
                (businessObject as MnADocument).SetCustomFields(tempCustomFields);
            }
            else if (businessObject is ArcWorkspaceUserGroup)
            {
                (businessObject as ArcWorkspaceUserGroup).SetCustomFieldValues(tempCustomFields);
            }
            else if (businessObject is ArcWorkspace)
            {
                // For a workspace, the list is stored on this instance's customFields field.
                this.customFields = tempCustomFields;
            }

            (businessObject as AbstractBusinessObject).setStatus(ChangeStatus.Updated);
            (businessObject as AbstractBusinessObject).MarkDirty();
            response.MainResponse = Response.Success;
            return response;
        }        public ContentDeclarationDetails UserContentDeclarationDetails
        {
            // Null means the details were never fetched or were invalidated by
            // UpdateContentDeclaration.
            get { return userContentDeclarationDetails; }
            set { userContentDeclarationDetails = value; }
        }

        public override ContentDeclarationDetails GetContentDeclaration()
        {
            // Fetches from the server only when nothing is cached and the user is online. Offline
            // with an empty cache, this returns null.
            if (UserContentDeclarationDetails == null && Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                UserContentDeclarationDetails = getCommunicator().GetContentDeclaration(this);
            }
            return UserContentDeclarationDetails;
        }

        /// <summary>
        /// The checks run in this order: None is rejected, the role is resolved if unknown, Public
        /// is refused for restricted roles, and only then is the server updated when online.
        /// </summary>
        public override WSBResponse UpdateContentDeclaration(UserPvPDeclaration contentDeclaration)
        {
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Failure;
            // None is never accepted as a declaration and yields the error code given here.
            if (contentDeclaration == UserPvPDeclaration.None)
            {
                wsbResponse.ErrorCode = "PVP_Cannot_Set_Content_Declartion_None";
                return wsbResponse;
            }

            if (WorkspaceUserRole == WorkspaceUserRoleType.UNKNOWN)
            {
                // Asks the communicator for the current user's role, so the Public check below
                // does not compare against UNKNOWN.
                getCommunicator().GetLoginUserRole(this, Context.currentContext.User.GetUserId());
            }

            if (contentDeclaration == UserPvPDeclaration.Public)
            {
                // These six roles may not declare content Public. Any other role, including one
                // that is still UNKNOWN after the lookup, passes this check.
                if (WorkspaceUserRole == WorkspaceUserRoleType.Observer || WorkspaceUserRole == WorkspaceUserRoleType.Viewer || WorkspaceUserRole == WorkspaceUserRoleType.Collaborator || WorkspaceUserRole == WorkspaceUserRoleType.BOTextFactor || WorkspaceUserRole == WorkspaceUserRoleType.PublicCollaborator || WorkspaceUserRole == WorkspaceUserRoleType.Viewer2)
                {
                    wsbResponse.ErrorCode = "PVP_Cannot_Set_Content_Declartion_Public";
                    return wsbResponse;
                }
            }
            
            // Offline, nothing is sent and the response stays Failure with no error code.
            if (Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online)
            {
                getCommunicator().UpdateContentDeclaration(this, contentDeclaration);
                // Clearing the cache forces the next GetContentDeclaration call to fetch the new
                // declaration from the server.
                UserContentDeclarationDetails = null;
                wsbResponse.MainResponse = Response.Success;                
            }
            return wsbResponse;            
        }

        public override Response IsPublicPrivateEnabled()
        {
            Response rs = Response.Failure;
            // Reloads exchange settings first, so the flag read below reflects the current
            // settings.
            LoadExchangeSettings();
            if (WorkspaceSettings.IsPublicPrivateEnable)
            {
                rs = Response.Success;
            }
            else
            {
                rs = Response.Failure;
            }
            return rs;
        }

        /// <summary>
        /// Unlike IsPublicPrivateEnabled, this reads WorkspaceSettings without reloading them, so
        /// the settings must already be loaded.
        /// </summary>
        public override WSBResponse SetContentDeclaration(IBusinessObject[] documents, bool isPrivate)
        {
            WSBResponse wsbResponse = new WSBResponse();
            wsbResponse.MainResponse = Response.Failure;
            if (WorkspaceSettings.IsPublicPrivateEnable == false)
            {
                wsbResponse.ErrorCode = "PVP_Exchange_Not_Public_Private";
                return wsbResponse;
            }
            
            // Each element is cast to AbstractDocument by the foreach. An element of any other
            // type throws InvalidCastException, and a null array throws before any document
            // changes.
            foreach (AbstractDocument document in documents)
            {
                // Documents before a failing element keep their new declaration, since there is no
                // rollback.
                document.SetContentDeclaration(isPrivate);
            }
            wsbResponse.MainResponse = Response.Success;
            return wsbResponse;            
        }

        public override void Dispose()
        {
            // Disposes every folder that is also AbstractContent before clearing the workspace
            // objects and disposing the base, so the folders are released while the list still
            // exists.
            if (this.folderList != null)
            {
                foreach (IFolder folder in folderList)
                {
                    AbstractContent content = folder as AbstractContent;
                    if (content != null)
                        content.Dispose();
                }
            }
            ClearWorkspaceObjects();
            base.Dispose();
        }

        public override IFolder[] LazyGetTopLevelFolders()
        {
            // The whole load and the filtering run under thisLock, so concurrent callers cannot
            // interleave the clear-and-reload of topFolders.
            lock (thisLock)
            {
                ILCLogging.HandleLogging("Entered ArcWorkspace LazyGetTopLevelFolders ", LogMessageType.Information, LogMessagePriority.Medium);
                try
                {
                    // Loading happens only once. Later calls skip straight to filtering the cached
                    // topFolders.
                    if (!isLoaded())
                    {
                        MarkForBulkDocumentUpload = false;
                        (getCommunicator() as ARCCommunicator).GetWorkspaceUserRights(this, Context.currentContext.User.GetUserId());
                        IsWorkspaceLazyLoaded = true;
                        if (topFolders == null)
                            topFolders = new System.Collections.Generic.List<AbstractFolder>();

                        // Both topFolders and the staging group-permission list are emptied before
                        // the reload, so stale entries from an earlier state do not survive.
                        topFolders.Clear();
                        this.stagingGroupPermissionList.Clear();
                        List<AbstractFolder> returnedFolders = getCommunicator().LazyLoadGetTopLevelFolders(this);

                        if (returnedFolders != null && returnedFolders.Count > 0)
                        {
                            // Each returned folder is brought online and registered under this
                            // workspace's id. Its children are flagged as not loaded so they are
                            // fetched on demand.
                            foreach (AbstractFolder folder in returnedFolders)
                            {
                                folder.online();
                                folder.register(Id.WorkspaceId);
                                folder.IsChildrenLoaded = false;
                            }
                            sortTopLevelFolders();
                        }
                    }
                    // The flag is set even when the server returned no folders. If an exception is
                    // thrown above, it stays unset and the next call retries the load.
                    loaded = true;
                }
                catch (ILCBaseApplicationException ilBaseEx)
                {
                    // Exceptions are logged and rethrown, so callers still see the failure.
                    ILCException.HandleException(ilBaseEx, LogMessageType.Error);
                    throw ilBaseEx;
                }
                catch (System.Exception ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                    throw ex;
                }
                List<AbstractFolder> finalList = new List<AbstractFolder>();
                // Folders marked Deleted are hidden from callers but remain in topFolders.
                foreach (AbstractFolder folder in topFolders)
                {
                    if (!folder.hasStatus(ChangeStatus.Deleted))
                    {
                        finalList.Add(folder);
                    }
                }
                ILCLogging.HandleLogging("Exiting X5Workspace getToplevelFolders ", LogMessageType.Information, LogMessagePriority.Medium);
                return finalList.ToArray(); 
            }
        }

        public override EnterWorkspaceFlags EnterWorkspace()
        {
            return getCommunicator().EnterWorkspace(this);
        }

        public override String ValidateLimits()
        {
            // Returns null when no statistics are available, and an empty string when they are
            // within limits.
            ExchangeStatisticsDetails exchangeStatistics = GetStatistics();
            if (exchangeStatistics != null)
            {
                return ValidateStatistics(exchangeStatistics);
            }
            return null;
        }

        /// <summary>
        /// A message is produced only when the permission count exceeds its limit AND at least one
        /// of the documents, folders, users or groups counts exceeds its own limit.
        /// </summary>
        public string ValidateStatistics(ExchangeStatisticsDetails exchangeStatistics)
        {
            string message = string.Empty;
            // The limits come back as strings and are parsed with int.Parse at each comparison. A
            // non-numeric configured value throws FormatException.
            var maxDocsAllowed = BusinessConfiguration.GetComparedOptimalConfigValue("MaxSupportedNumOfDocs");
            var maxFoldersAllowed = BusinessConfiguration.GetComparedOptimalConfigValue("MaxSupportedNumOfFolders");
            var maxUsersAllowed = BusinessConfiguration.GetComparedOptimalConfigValue("MaxSupportedNumOfUsers");
            var maxGroupsAllowed = BusinessConfiguration.GetComparedOptimalConfigValue("MaxSupportedNumOfGroups");
            var maxPermissionsAllowed = BusinessConfiguration.GetComparedOptimalConfigValue("MaxSupportedNumOfPermissions");

            // Worked example: with a permission limit of 1000 and 1200 permissions, and a document
            // limit of 5000 and 6000 documents, one document line is produced. With 900
            // permissions, nothing is produced regardless of the other counts.
            if (exchangeStatistics.NumOfPermissionsForWS > int.Parse(maxPermissionsAllowed))
            {
                if (exchangeStatistics.NumOfDocuments > int.Parse(maxDocsAllowed) || exchangeStatistics.NumOfFolder > int.Parse(maxFoldersAllowed)
                || exchangeStatistics.NumOfUsers > int.Parse(maxUsersAllowed) || exchangeStatistics.NumOfGroups > int.Parse(maxGroupsAllowed))
                {
                    // The analytics event is sent only when the message will be non-empty. It
                    // records each exceeded count with its limit, plus the permission figures,
                    // exchange id, mode and action.
                    Dictionary<string, object> analyticsDetails = new Dictionary<string, object>();

                    if (exchangeStatistics.NumOfDocuments > int.Parse(maxDocsAllowed))
                    {
                        // Each exceeded limit appends a line that starts with a newline. The
                        // resource text has its count and limit placeholders replaced.
                        message = message + System.Environment.NewLine + ILResources.GetString("Filesplit_ExceededDocumentsLimit").Replace("<Exchange_Doc_Count>", exchangeStatistics.NumOfDocuments.ToString()).Replace("<Max_document_limit>", maxDocsAllowed);
                        analyticsDetails.Add("Document Count", exchangeStatistics.NumOfDocuments);
                        analyticsDetails.Add("Document Limit", maxDocsAllowed);
                    }

                    if (exchangeStatistics.NumOfFolder > int.Parse(maxFoldersAllowed))
                    {
                        message = message + System.Environment.NewLine + ILResources.GetString("Filesplit_ExceededFoldersLimit").Replace("<exchange_folder_count>", exchangeStatistics.NumOfFolder.ToString()).Replace("<Max_folder_limit>", maxFoldersAllowed);
                        analyticsDetails.Add("Folder Count", exchangeStatistics.NumOfFolder);
                        analyticsDetails.Add("Folder Limit", maxFoldersAllowed);
                    }

                    if (exchangeStatistics.NumOfUsers > int.Parse(maxUsersAllowed))
                    {
                        message = message + System.Environment.NewLine + ILResources.GetString("Filesplit_ExceededUsersLimit").Replace("<exchange_user_count>", exchangeStatistics.NumOfUsers.ToString()).Replace("<Max_user_limit>", maxUsersAllowed);
                        analyticsDetails.Add("User Count", exchangeStatistics.NumOfUsers);
                        analyticsDetails.Add("User Limit", maxUsersAllowed);
                    }

                    if (exchangeStatistics.NumOfGroups > int.Parse(maxGroupsAllowed))
                    {
                        message = message + System.Environment.NewLine + ILResources.GetString("Filesplit_ExceededGroupsLimit").Replace("<exchange_group_count>", exchangeStatistics.NumOfGroups.ToString()).Replace("<Max_group_limit>", maxGroupsAllowed);
                        analyticsDetails.Add("Group Count", exchangeStatistics.NumOfGroups);
                        analyticsDetails.Add("Group Limit", maxGroupsAllowed);
                    }

                    analyticsDetails.Add("Permission Count", exchangeStatistics.NumOfPermissionsForWS);
                    analyticsDetails.Add("Permission Limit", maxPermissionsAllowed);
                    analyticsDetails.Add("Exchange ID", getWorkSpaceID());
                    analyticsDetails.Add("Mode", Context.currentContext.User.FileSplitMode.ToString());
                    analyticsDetails.Add("Action", "Exchange Limits Exceeded");
                    Context.currentContext.User.TrackAnalytics(AnalyticsEventType_DALVIRIA.FileSplit, analyticsDetails);
                }
            }

            if (!string.IsNullOrEmpty(message))
            {
                // The header is prepended only when at least one limit line was built. Otherwise
                // the empty string is returned.
                message = ILResources.GetString("DALVIRIA_ExchangeLimitMessage") + System.Environment.NewLine + message;
            }
            return message;
        }


        public override ICustomField[] GetActivePublishedCustomFieldsForEdit(CustomFieldType customFieldType, bool selectAllForEdit)
        {
            // The objects returned by GetActivePublishedCustomFields are modified and returned as
            // they are, not copied.
            ICustomField[] customFields = GetActivePublishedCustomFields(customFieldType);
            if (customFields != null && customFields.Length > 0)
            {
                foreach (ICustomField customField in customFields)
                {
                    CustomField cf = customField as CustomField;
                    if (cf != null)
                    {
                        // Sets the same edit-selection flag on each top-level CustomField and on
                        // all of its children. Entries that are not CustomField are left
                        // unchanged.
                        cf.IsSelectedForValueEdit = selectAllForEdit;
                        if (cf.AllChildrens != null && cf.AllChildrens.Count > 0)
                        {
                            foreach (CustomField childCF in cf.AllChildrens)
                            {
                                if (childCF != null)
                                {
                                    childCF.IsSelectedForValueEdit = selectAllForEdit;
                                }
                            }
                        }
                    }
                }
            }
            return customFields;
        }

        public override WSBResponse LazyLoadCustomFieldDefinitions()
        {
            // Always returns Success. Skipped loads and unpublished status are not reported as
            // failures.
            var response = new WSBResponse();
            response.MainResponse = Response.Success; 
            if (IsCustomFieldEnabled)
            {
                // Runs only after LazyGetTopLevelFolders has set IsWorkspaceLazyLoaded, and only
                // once per workspace.
                if (this.IsWorkspaceLazyLoaded && !isCFDefinitionsLazyLoaded)
                {
                    var communicator = this.getCommunicator() as ARCCommunicator;
                    // Refreshes CustomFieldStatus and the server-published flag checked on the
                    // next line.
                    communicator.GetCustomFieldStatus(this);
                    if (this.CustomFieldStatus == Common.CustomFieldStatus.Publish && this.IsCustomFieldStatusServerPublished)
                    {
                        // Definitions are fetched only when the status is Publish and the server
                        // reports it published. Otherwise FieldDefinitions keeps its previous
                        // value.
                        this.FieldDefinitions = new List<CustomField>();
                        isAgreementCallDone = true;
                        this.FieldDefinitions = communicator.GetCustomFieldDefinitions(this);

                        if (this.FieldDefinitions != null)
                        {
                            // Display orders are made unique before the ComboBox processing below.
                            CustomFieldHelper.AssignUniqueDisplayOrder(this.FieldDefinitions.ToArray());
                            //It is assumed that None option is not part of the MasterItemDefinitions but subcategory definitions and thus
                            //for ComboBox fields we need to process the MasterItemDefinition to add the None option.
                            for (int i = 0; i <= this.FieldDefinitions.Count - 1; i++)
                            {
                                CustomField cf = this.FieldDefinitions[i];
                                if (cf.DataType == DataTypes.ComboBox)
                                {
                                    cf = this.ProcessCustomFieldNoneOption(cf, ILResources.GetString("CF_SelectOptionItem"));
                                }
                            }
                        }
                    }
                    // The flag is set even when definitions were not fetched, so an unpublished
                    // status is not queried again.
                    isCFDefinitionsLazyLoaded = true;
                }
            }
            return response;
        }

        public override UserComparisonReport GenerateUserComparisonReport(Dictionary<WorkspaceUserDetails, Dictionary<string, string>> dicUserDetails)
        {
            UserComparisonReport report = new UserComparisonReport();
            try
            {
                // The workspace agreement is accepted before the workspace data is read.
                AcceptWorkspaceAgreement();
                List<WorkspaceData> workspaceData = GetWorkspaceData();

                // Uses the "G" general date/time format of the current culture, followed by the
                // local time zone's display name.
                report.ReportDateTime = DateTime.Now.ToString("G") + " " + TimeZoneInfo.Local.DisplayName;
                report.Exchange = new ExchangeUserComp();
                report.Exchange.Id = getWorkSpaceID();
                report.Exchange.Host = getHost();
                report.Exchange.Name = getName();
                report.Exchange.Phase = PhaseName;
                if (workspaceData != null && workspaceData.Count > 0)
                {
                    // The organization is taken from the property whose name, lowercased, is
                    // "workspaceorg". The first match wins, and if there is no match, Organization
                    // stays unset.
                    WorkspaceData org = workspaceData.Find(wd => wd.PropertyName.ToLower() == "workspaceorg");
                    if (org != null)
                    {
                        report.Exchange.Organization = org.PropertyValue;
                    }
                }
                if (this.CustomFields != null && this.CustomFields.Length > 0)
                {
                    report.Exchange.CustomFields = workspaceHelper.BuildCFsUserComparison(this.CustomFields);
                }
                // Custom fields are added to the exchange section only when the workspace has any.
                // The helper then fills the rest of the report through the ref parameter.
                workspaceHelper.GenerateUserComparisonReport(dicUserDetails, ref report);
            }
            catch (System.Exception ex)
            {
                // Any failure is logged and rethrown, so callers get no partial report.
                ILCException.HandleException(ex);
                throw ex;
            }
            return report;
        }

        public override WSBResponse PasteContentPermissions(IBusinessObject[] contentObjects)
        {
            // Stays Failure if the array is null or empty, or if it contains no AbstractContent.
            var response = new WSBResponse() { MainResponse = Response.Failure };
            if (contentObjects != null && contentObjects.Length > 0)
            {
                foreach (IBusinessObject subObj in contentObjects)
                {
                    // Objects that are not AbstractContent are skipped. The response returned is
                    // the last one produced.
                    if (subObj is AbstractContent)
                    {
                        response = (subObj as AbstractContent).PastePermissions();
                        // Pasting stops at the first failure. For example, with three contents
                        // where the second fails, the third is not pasted and the second's
                        // response is returned.
                        if (response.MainResponse == Response.Failure)
                            break;
                    }
                }
            }
            return response;
        }

        /// <summary>
        /// Copy the permissions of the supplied <paramref name="contentObject"/>.
        /// </summary>
        /// <param name="contentObject">Content object whose permissions are to be copied.</param>
        /// <returns>Returns Success if permissions on the folder are copied successfully to the clipboard.</returns>
        internal WSBResponse CopyContentPermissions(AbstractContent contentObject)
        {
            var response = new WSBResponse() { MainResponse = Response.Failure };
            if (contentObject == null)
            {
                return response;
            }

            // Nothing is copied unless group permissions are applied. In that case the response
            // carries the error code set below.
            if (contentObject.IsGroupPermissionApplied())
            {
                // With folder permissioning, inherited and staged groups are kept separate.
                // Without it, all staged groups are stored as a single list with null for the
                // second list.
                if (WorkspaceSettings.FolderPermissioningEnabled)
                {
                    List<IGroupPermission> inheritedGroupPermissions = new List<IGroupPermission>();
                    List<IGroupPermission> stagedGroupPermissions = new List<IGroupPermission>();

                    // Add inherited groups.
                    if (contentObject.GroupPermissionList != null && contentObject.GroupPermissionList.Count > 0)
                    {
                        // Every inherited entry is copied into the first list as it is.
                        foreach (GroupPermission inheritedGroup in contentObject.GroupPermissionList)
                        {
                            inheritedGroupPermissions.Add(inheritedGroup);
                        }
                    }

                    // Add staged groups.
                    IGroupPermission[] stagedGroups = contentObject.GetGroupPermissions();
                    if (stagedGroups != null && stagedGroups.Length > 0)
                    {
                        foreach (IGroupPermission stagedGroup in stagedGroups)
                        {
                            GroupPermission inheritedGroupRemoved = null;
                            if (contentObject.GroupPermissionList != null)
                            {
                                //Check if this staged group is already there in the inherited groups list
                                inheritedGroupRemoved = contentObject.GroupPermissionList.Find(gp => gp.WorkspaceUserGroup.Id.Index == stagedGroup.WorkspaceUserGroup.Id.Index && gp.WorkspaceUserGroup.Id.WorkspaceId == stagedGroup.WorkspaceUserGroup.Id.WorkspaceId);
                            }

                            if (inheritedGroupRemoved == null)
                            {
                                stagedGroupPermissions.Add(stagedGroup);
                            }
                        }
                    }

                    ContentPermissionsClipboard.Instance.SetContentPermissions(contentObject, inheritedGroupPermissions.ToArray(), stagedGroupPermissions.ToArray());
                }
                else
                {
                    IGroupPermission[] stagedGroups = contentObject.GetGroupPermissions();

                    ContentPermissionsClipboard.Instance.SetContentPermissions(contentObject, stagedGroups, null);
                }
                response.MainResponse = Response.Success;
            }
            else
            {
                response.ErrorCode = "Permissions_Copy_NoPermissions_Error";
            }

            return response;
        }

        public override CopyDocumentReviewResult GetCopyDocumentReviewResult(CopyDocumentReviewResult reviewResult)
        {
            // A null reviewResult is returned as null, unchanged.
            if (reviewResult != null)
            {
                bool isCustomFieldsAreMandating = false;
                // CustomFields is always replaced with a new list, so it is never null in the
                // checks below.
                reviewResult.CustomFields = new List<CopyDocumentReviewResultCF>();
                var orgCF=this.GetActivePublishedCustomFields(CustomFieldType.ORG);
                if (orgCF != null && orgCF.Length > 0)
                {
                    foreach (ICustomField cField in orgCF)
                    {
                        // Only active fields with a non-empty value are considered. A required
                        // field without a value therefore does not set the mandating flag.
                        if (cField != null && cField.IsActive && !string.IsNullOrEmpty(cField.FieldValue))
                        {
                            if (cField.IsRequired)
                            {
                                isCustomFieldsAreMandating = true;
                            }
                            //If ‘--Select One--’ is sent as the CF value then copy null instead of '--Select One--'.
                            if (!(cField.DataType == DataTypes.ComboBox && string.Compare(cField.FieldValue, ILResources.GetString("CF_SelectOptionItem"), true) == 0))
                            {
                                CopyDocumentReviewResultCF parentCF = new CopyDocumentReviewResultCF
                                {
                                    CustomFieldName = cField.Label,
                                    CustomFieldValue = cField.FieldValue
                                };
                                // Children are looked up for the parent's current value. A
                                // required child sets the mandating flag whenever it is active,
                                // even if it has no value.
                                var childCfs = cField.GetChildrens(cField.FieldValue);
                                if (childCfs != null && childCfs.Length > 0)
                                {
                                    parentCF.ChildCustomField = new List<CopyDocumentReviewResultCF>();
                                    foreach (var childCf in childCfs)
                                    {
                                        if (childCf != null)
                                        {
                                            if (childCf.IsActive && childCf.IsRequired)
                                            {
                                                isCustomFieldsAreMandating = true;
                                            }
                                            // A child is listed only if it is active, has a
                                            // non-empty value and is not the ComboBox placeholder.
                                            if (childCf.IsActive && !string.IsNullOrEmpty(childCf.FieldValue))
                                            {
                                                if (!(childCf.DataType == DataTypes.ComboBox && string.Compare(childCf.FieldValue, ILResources.GetString("CF_SelectOptionItem"), true) == 0))
                                                {
                                                    CopyDocumentReviewResultCF childViewResult = new CopyDocumentReviewResultCF
                                                    {
                                                        CustomFieldName = childCf.Label,
                                                        CustomFieldValue = childCf.FieldValue
                                                    };
                                                    parentCF.ChildCustomField.Add(childViewResult);
                                                }
                                            }
                                        }

                                    }
                                }

                                reviewResult.CustomFields.Add(parentCF);
                            }
                        }
                    }
                }
                // Document-type fields get the same treatment as ORG fields and are appended after
                // them to the same list.
                var docCF=this.GetActivePublishedCustomFields(CustomFieldType.Document);
                if (docCF != null && docCF.Length > 0)
                {
                    foreach (ICustomField cField in docCF)
                    {
                        if (cField != null && cField.IsActive && !string.IsNullOrEmpty(cField.FieldValue))
                        {
                            if (cField.IsRequired)
                            {
                                isCustomFieldsAreMandating = true;
                            }
                            //If ‘--Select One--’ is sent as the CF value then copy null instead of 'Select One'.
                            if (!(cField.DataType == DataTypes.ComboBox && string.Compare(cField.FieldValue, ILResources.GetString("CF_SelectOptionItem"), true) == 0))
                            {
                                CopyDocumentReviewResultCF parentCF = new CopyDocumentReviewResultCF
                                {
                                    CustomFieldName = cField.Label,
                                    CustomFieldValue = cField.FieldValue
                                };
                                var childCfs = cField.GetChildrens(cField.FieldValue);
                                if (childCfs != null && childCfs.Length > 0)
                                {
                                    parentCF.ChildCustomField = new List<CopyDocumentReviewResultCF>();
                                    foreach (var childCf in childCfs)
                                    {
                                        if (childCf != null)
                                        {
                                            if (childCf.IsActive && childCf.IsRequired)
                                            {
                                                isCustomFieldsAreMandating = true;
                                            }
                                            if (childCf.IsActive && !string.IsNullOrEmpty(childCf.FieldValue))
                                            {
                                                if (!(childCf.DataType == DataTypes.ComboBox && string.Compare(childCf.FieldValue, ILResources.GetString("CF_SelectOptionItem"), true) == 0))
                                                {
                                                    CopyDocumentReviewResultCF childViewResult = new CopyDocumentReviewResultCF
                                                    {
                                                        CustomFieldName = childCf.Label,
                                                        CustomFieldValue = childCf.FieldValue
                                                    };
                                                    parentCF.ChildCustomField.Add(childViewResult);
                                                }
                                            }
                                        }
                                    }
                                }
                                reviewResult.CustomFields.Add(parentCF);
                            }
                        }
                    }
                }
                // All three text outputs are reset before the outcome below fills them in.
                reviewResult.Comment = "";
                reviewResult.DetailedComment = "";
                reviewResult.CustomFieldsErrorMessage = "";
                // Worked cases: if no field is required, the result is true. If a field is
                // required but nothing was listed, the result is false with the required-field
                // error.
                if (isCustomFieldsAreMandating)
                {
                    // The effective-date error, when present, is appended after the required-field
                    // error in Comment.
                    if (reviewResult.CustomFields == null || reviewResult.CustomFields.Count == 0)
                    {
                        reviewResult.Result = false;
                        reviewResult.CustomFieldsErrorMessage = ILResources.GetString("CDW_ExchangeCFRequiredError");
                        if (!string.IsNullOrEmpty(reviewResult.EffectiveDateErrorMessage))
                        {
                            reviewResult.Comment = ILResources.GetString("CDW_ExchangeCFRequiredError") + " " + reviewResult.EffectiveDateErrorMessage;
                        }
                        else
                        {
                            reviewResult.Comment = ILResources.GetString("CDW_ExchangeCFRequiredError");
                        }

                    }

                    else if (reviewResult.CustomFields != null && reviewResult.CustomFields.Count > 0)
                    {
                        bool setFoundForIncompleteRequiredCF = false;
                        bool setFoundForCFSProcessingError = false;


                        // Only the ORG fields are passed to the check, alongside the collected
                        // list. Without a current user, both flags stay false and the result is
                        // true.
                        if (Context.currentContext.User != null)
                        {
                            Context.currentContext.User.IsRequiredCFSetForCopyDocuments(reviewResult.CustomFields, orgCF, ref setFoundForIncompleteRequiredCF, ref setFoundForCFSProcessingError);
                        }

                        // An incomplete required set takes priority over a processing error.
                        if (setFoundForIncompleteRequiredCF)
                        {
                            reviewResult.Result = false;
                            if (!string.IsNullOrEmpty(reviewResult.EffectiveDateErrorMessage))
                            {
                                reviewResult.Comment = ILResources.GetString("CDW_ExchangeCFRequiredError") + " " + reviewResult.EffectiveDateErrorMessage;
                            }
                            else
                            {
                                reviewResult.Comment = ILResources.GetString("CDW_ExchangeCFRequiredError");
                            }
                        }
                        else if (!setFoundForIncompleteRequiredCF && setFoundForCFSProcessingError)
                        {
                            reviewResult.Result = false;
                            if (!string.IsNullOrEmpty(reviewResult.EffectiveDateErrorMessage))
                            {
                                reviewResult.Comment = ILResources.GetString("CDW_CFProcessingError") + " " + reviewResult.EffectiveDateErrorMessage;
                            }
                            else
                            {
                                reviewResult.Comment = ILResources.GetString("CDW_CFProcessingError");
                            }
                            // On a processing error, the detailed comment lists the fields that
                            // were not found. The effective-date error is appended to it only when
                            // both are non-empty.
                            reviewResult.DetailedComment = Context.currentContext.User.GetCopyDocDetailedComment(reviewResult.NotFoundCustomFields, reviewResult.CustomFields);

                            if (!string.IsNullOrEmpty(reviewResult.DetailedComment) && !string.IsNullOrEmpty(reviewResult.EffectiveDateErrorMessage))
                            {
                                reviewResult.DetailedComment = reviewResult.DetailedComment + " " + reviewResult.EffectiveDateErrorMessage;
                            }
                        }
                        else if (!setFoundForIncompleteRequiredCF && !setFoundForCFSProcessingError)
                        {
                            // With no problems found, any effective-date error still fills both
                            // comments, but the result stays true.
                            if (!string.IsNullOrEmpty(reviewResult.EffectiveDateErrorMessage))
                            {
                                reviewResult.Comment = reviewResult.EffectiveDateErrorMessage;
                                reviewResult.DetailedComment = reviewResult.EffectiveDateErrorMessage;
                            }
                            reviewResult.Result = true;
                        }
                    }
                }
                else
                {
                    // When no field is required, the effective-date error is passed through to
                    // both comments, but it does not make the result false.
                    if (!string.IsNullOrEmpty(reviewResult.EffectiveDateErrorMessage))
                    {
                        reviewResult.Comment = reviewResult.EffectiveDateErrorMessage;
                        reviewResult.DetailedComment = reviewResult.EffectiveDateErrorMessage;
                    }
                    reviewResult.Result = true;
                }
            }
            return reviewResult;
        }
    }
}
