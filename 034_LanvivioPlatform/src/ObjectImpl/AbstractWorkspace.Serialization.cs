/*
 * Saves and restores a workspace's state through .NET binary serialization and adds lookup,
 * cloning, business-process, workspace-data and settings-copy operations on that state.
 * GetObjectData writes each field under a string key, and the serialization constructor reads the
 * same keys back. Absent booleans fall back to a default through SetSerializedBoolValue. The
 * constructor also rebuilds derived state: the change flag, a default rights list, the current
 * user name and a helper object. Several of the API methods load their data lazily on first call
 * and cache it in fields, so later calls reuse it until something resets those fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Platform.ObjectImpl.BusinessProcesses;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Diagnostics;
using System.Linq.Expressions;
using Lanvivio.Common.BusinessObject.Interface.WorkspaceClonnig;
using Lanvivio.Platform.ObjectImpl.WorkspaceClone;


namespace Lanvivio.Platform.ObjectImpl
{
    public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace, ISerializable
    {
        #region ISerializable Methods

        /// <summary>
        /// Implements the <see cref="M:System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo,System.Runtime.Serialization.StreamingContext)"/> method and is called when serializing a cached <see cref="T:Lanvivio.Platform.ObjectImpl.AbstractWorkspace"/> object.
        /// </summary>
        /// <param name="info">A <see cref="T:System.Runtime.Serialization.SerializationInfo"/> object holding all the information needed to serialize the object.</param>
        /// <param name="context">A <see cref="T:System.Runtime.Serialization.StreamingContext"/> object containing source and destination information for the serialized stream.</param>
        [SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Any failure while writing values is passed to ILCException.HandleException and then
            // rethrown as SaveRetrievePersistedDataException, so callers see one exception type
            // for save errors.
            try
            {
                // Each key written here must be read under exactly the same spelling in the
                // serialization constructor below; renaming a key on one side only makes the value
                // come back as missing.
                info.AddValue("Id", Id);
                info.AddValue("WorkspaceGroups", workspaceGroups);
                info.AddValue("WorkspaceUsers", workspaceUsers);
                info.AddValue("WorkspaceRoles", workspaceRoles);
                info.AddValue("SelfDeletedUsers", selfDeletedUsers);
                // This key is lower-case "removedUsers", unlike most keys here, and the
                // constructor reads it with the same spelling.
                info.AddValue("removedUsers", removedUsers);
                info.AddValue("IsDRMEnabled", isDRMEnabled);
                info.AddValue("HasAllParticipantPermissionDisabled", hasAllParticipantPermissionDisabled);
                info.AddValue("isCustomFieldStatusServerPublished", isCustomFieldStatusServerPublished);
                info.AddValue("CustomFieldStatus", customFieldStatus);
                info.AddValue("CustomFieldCollectionId", customFieldCollectionId);
                info.AddValue("IsCustomFieldEnabled", isCustomFieldEnabled);
                info.AddValue("TopFolders", topFolders);
                info.AddValue("PublicPrivateContent", publicPrivateContent);
                info.AddValue("WorkspaceSettings", workspaceSettings);
                info.AddValue("Description", Description);
                info.AddValue("IsSecuredWorkspace", IsSecuredWorkspace);
                // The key is "IsHTMLViewEnabled" while the value comes from
                // IsHTMLViewEnabledWorkspace; the constructor maps it back to that same property.
                info.AddValue("IsHTMLViewEnabled", IsHTMLViewEnabledWorkspace);
                info.AddValue("IsHTMLViewEnabledSecuredWorkspace", IsHTMLViewEnabledSecuredWorkspace);
                info.AddValue("FieldDefinitions", FieldDefinitions);
                info.AddValue("BuyerGroupEnabled", BuyerGroupEnabled);
                info.AddValue("CollaborationGroupEnabled", CollaborationGroupEnabled);
                info.AddValue("HasSortedForEffectiveDate", HasSortedForEffectiveDate);
                info.AddValue("IsIRMEnabled", isIRMEnabled);
                info.AddValue("ArcEnabled", arcEnabled);
                info.AddValue("ILhost", iLhost);
                info.AddValue("ILLastUpdatedDate", iLLastUpdatedDate);
                info.AddValue("ILname", iLname);
                info.AddValue("ILuri", iLuri);
                info.AddValue("ILSourceuri", iLSourceuri);
                info.AddValue("PhaseName", phaseName);
                info.AddValue("ConvertIRMDocsToPDF", convertIRMDocsToPDF);
                info.AddValue("LastUpdatedDate", LastUpdatedDate);
                info.AddValue("FreezeIndex", freezeIndex);
                info.AddValue("WasIndexFrozen", wasIndexFrozen);
                info.AddValue("WorkSpaceID", workSpaceID);
                info.AddValue("WorkspaceTemplateId", WorkspaceTemplateId);
                info.AddValue("CloneWorkspaceTemplateId", CloneWorkspaceTemplateId);
                info.AddValue("HasAnyChangesToBeUploaded", HasAnyChangesToBeUploaded);
                info.AddValue("Host", host);
                info.AddValue("AgreementAccepted", AgreementAccepted);
                info.AddValue("NeedToSetPublicPrivatePreferences", needToSetPublicPrivatePreferences);
                info.AddValue("PublicPrivatePreferencesSet", publicPrivatePreferencesSet);
                info.AddValue("AreWorkspaceSettingsSet", areWorkspaceSettingsSet);
                info.AddValue("EffectiveDateEnabled", effectiveDateEnabled);
                info.AddValue("PublicPrivateEnabled", publicPrivateEnabled);
                info.AddValue("DisableForWork", disableForWork);
                info.AddValue("AggregateStatus", aggregateStatus);
                info.AddValue("BulkDownloadEnabled", bulkDownloadEnabled);
                info.AddValue("PdfLinkRemappingEnabled", pdfLinkRemappingEnabled);
                info.AddValue("PreProcessingSettingEnable", preProcessingSettingEnable);
                // The rights list is stored as it stands; the constructor rebuilds a default list
                // when it comes back null or empty.
                info.AddValue("WorkspaceUserRights", WorkspaceUserRights);

                info.AddValue("Is2FAValidatedForClone", Is2FAValidatedForClone);

                info.AddValue("MarkForBulkDocumentUpload", MarkForBulkDocumentUpload);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error saving AbstractWorkspace", ex);
            }
        }

        /// <summary>
        /// Called when [deserialization].
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        // Bug 70808: Changed the get methods to handle the case when a attribute is missing
        public AbstractWorkspace(SerializationInfo info, StreamingContext context)
        {
            // Failures while reading are logged through ILCException.HandleException and rethrown
            // as SaveRetrievePersistedDataException, the same pattern GetObjectData uses.
            try
            {
                Id = (ObjectId)PersistenceUtility.GetObjectPropertyValue(info, "Id", typeof(ObjectId));
                // This call goes through PersistenceUtility rather than the private
                // SetSerializedBoolValue helper that the other boolean reads use.
                HasAnyChangesToBeUploaded = PersistenceUtility.SetSerializedBoolValue(info, "HasAnyChangesToBeUploaded", false);
                // A workspace restored with pending uploads is flagged as changed again, so the
                // pending work is not treated as already saved.
                if (hasAnyChangesToBeUploaded)
                {
                    IsContainChanged = true;
                }                
                workspaceGroups = (List<WorkspaceUserGroup>)PersistenceUtility.GetObjectPropertyValue(info, "WorkspaceGroups", typeof(List<WorkspaceUserGroup>));
                workspaceUsers = (List<AbstractWorkspaceUser>)PersistenceUtility.GetObjectPropertyValue(info, "WorkspaceUsers", typeof(List<AbstractWorkspaceUser>));
                removedUsers = (List<AbstractWorkspaceUser>)PersistenceUtility.GetObjectPropertyValue(info, "removedUsers", typeof(List<AbstractWorkspaceUser>));
                workspaceRoles = (string[])PersistenceUtility.GetObjectPropertyValue(info, "WorkspaceRoles", typeof(string[]));
                selfDeletedUsers = (List<AbstractWorkspaceUser>)PersistenceUtility.GetObjectPropertyValue(info, "SelfDeletedUsers", typeof(List<AbstractWorkspaceUser>));
                // Boolean reads go through SetSerializedBoolValue, so a key missing from older
                // serialized data yields false instead of an error.
                isDRMEnabled = SetSerializedBoolValue(info, "IsDRMEnabled", false);
                hasAllParticipantPermissionDisabled= SetSerializedBoolValue(info, "HasAllParticipantPermissionDisabled", false);
                isCustomFieldStatusServerPublished = SetSerializedBoolValue(info, "isCustomFieldStatusServerPublished", false);
                customFieldStatus = (CustomFieldStatus?)PersistenceUtility.GetObjectPropertyValue(info, "CustomFieldStatus", typeof(CustomFieldStatus?));
                customFieldCollectionId = PersistenceUtility.GetStringPropertyValue(info, "CustomFieldCollectionId");
                isCustomFieldEnabled = SetSerializedBoolValue(info, "IsCustomFieldEnabled", false);
                topFolders = (List<AbstractFolder>)PersistenceUtility.GetObjectPropertyValue(info, "TopFolders", typeof(List<AbstractFolder>));
                // The cast is applied to whatever GetObjectPropertyValue returns for this key, so
                // a stored value of another type fails here and is wrapped by the catch.
                publicPrivateContent = (PublicPrivateContent)PersistenceUtility.GetObjectPropertyValue(info, "PublicPrivateContent", typeof(PublicPrivateContent));
                workspaceSettings = (WorkspaceSettings)PersistenceUtility.GetObjectPropertyValue(info, "WorkspaceSettings", typeof(WorkspaceSettings));
                Description = PersistenceUtility.GetStringPropertyValue(info, "Description");
                IsSecuredWorkspace = SetSerializedBoolValue(info, "IsSecuredWorkspace", false);
                IsHTMLViewEnabledWorkspace = SetSerializedBoolValue(info, "IsHTMLViewEnabled", false);
                IsHTMLViewEnabledSecuredWorkspace = SetSerializedBoolValue(info, "IsHTMLViewEnabledSecuredWorkspace", false);
                FieldDefinitions = (List<CustomField>)PersistenceUtility.GetObjectPropertyValue(info, "FieldDefinitions", typeof(List<CustomField>));
                BuyerGroupEnabled = SetSerializedBoolValue(info, "BuyerGroupEnabled", false);
                CollaborationGroupEnabled = SetSerializedBoolValue(info, "CollaborationGroupEnabled", false);
                HasSortedForEffectiveDate = SetSerializedBoolValue(info, "HasSortedForEffectiveDate", false);
                isIRMEnabled = SetSerializedBoolValue(info, "IsIRMEnabled", false);
                arcEnabled = SetSerializedBoolValue(info, "ArcEnabled", false);
                // The second ARC flag is not serialized on its own; it is set from the restored
                // arcEnabled value, so both start out equal after loading.
                iLArcEnabled = arcEnabled;
                iLhost = PersistenceUtility.GetStringPropertyValue(info, "ILhost");
                iLLastUpdatedDate = PersistenceUtility.GetDatePropertyValue(info, "ILLastUpdatedDate");
                iLname = PersistenceUtility.GetStringPropertyValue(info, "ILname");
                iLuri = PersistenceUtility.GetStringPropertyValue(info, "ILuri");
                iLSourceuri = PersistenceUtility.GetStringPropertyValue(info, "ILSourceuri");
                phaseName = PersistenceUtility.GetStringPropertyValue(info, "PhaseName");
                convertIRMDocsToPDF = SetSerializedBoolValue(info, "ConvertIRMDocsToPDF", false);
                
                lastUpdatedDate = PersistenceUtility.GetDatePropertyValue(info, "LastUpdatedDate");
                freezeIndex = SetSerializedBoolValue(info, "FreezeIndex", false);
                wasIndexFrozen = SetSerializedBoolValue(info, "WasIndexFrozen", false);
                workSpaceID = PersistenceUtility.GetStringPropertyValue(info, "WorkSpaceID");
                WorkspaceTemplateId = PersistenceUtility.GetStringPropertyValue(info, "WorkspaceTemplateId");
                CloneWorkspaceTemplateId = PersistenceUtility.GetStringPropertyValue(info, "CloneWorkspaceTemplateId");
                host = PersistenceUtility.GetStringPropertyValue(info, "Host");
                AgreementAccepted = SetSerializedBoolValue(info, "AgreementAccepted", false);
                needToSetPublicPrivatePreferences = SetSerializedBoolValue(info, "NeedToSetPublicPrivatePreferences", false);
                publicPrivatePreferencesSet = SetSerializedBoolValue(info, "PublicPrivatePreferencesSet", false);
                areWorkspaceSettingsSet = SetSerializedBoolValue(info, "AreWorkspaceSettingsSet", false);
                effectiveDateEnabled = SetSerializedBoolValue(info, "EffectiveDateEnabled", false);
                publicPrivateEnabled = SetSerializedBoolValue(info, "PublicPrivateEnabled", false);
                disableForWork = SetSerializedBoolValue(info, "DisableForWork", false);
                // The cast to the ChangeStatus enum assumes GetObjectPropertyValue returns a value
                // for this key; a null here would throw and be wrapped by the catch.
                aggregateStatus = (ChangeStatus)PersistenceUtility.GetObjectPropertyValue(info, "AggregateStatus", typeof(ChangeStatus));
                bulkDownloadEnabled = SetSerializedBoolValue(info, "BulkDownloadEnabled", false);
                pdfLinkRemappingEnabled = SetSerializedBoolValue(info, "PdfLinkRemappingEnabled", false);
                preProcessingSettingEnable = SetSerializedBoolValue(info, "PreProcessingSettingEnable", false);
                WorkspaceUserRights = (List<WorkspaceUserRights>)PersistenceUtility.GetObjectPropertyValue(info, "WorkspaceUserRights", typeof(List<WorkspaceUserRights>));
                // When no rights were stored, or the list is empty, a default list is built whose
                // order depends on folder permissioning. With FolderPermissioningEnabled false the
                // five entries are Participant, FolderAdministrator, DocumentManager,
                // Administrator, LibraryManager. With it true they are Participant,
                // DocumentManager, Administrator, FolderPermissionAdministrator, LibraryManager.
                if (WorkspaceUserRights == null || WorkspaceUserRights.Count == 0)
                {
                    WorkspaceUserRights = new List<WorkspaceUserRights>();
                    WorkspaceUserRights.Add(Lanvivio.Common.WorkspaceUserRights.Participant);
                    // workspaceSettings is dereferenced here, so this branch needs it to have been
                    // restored above; if it is null the exception is caught and wrapped like any
                    // other read failure.
                    if (!workspaceSettings.FolderPermissioningEnabled)
                    {
                        WorkspaceUserRights.Add(Lanvivio.Common.WorkspaceUserRights.FolderAdministrator);
                    }
                    WorkspaceUserRights.Add(Lanvivio.Common.WorkspaceUserRights.DocumentManager);
                    WorkspaceUserRights.Add(Lanvivio.Common.WorkspaceUserRights.Administrator);
                    if (workspaceSettings.FolderPermissioningEnabled)
                    {
                        WorkspaceUserRights.Add(Lanvivio.Common.WorkspaceUserRights.FolderPermissionAdministrator);
                    }
                    WorkspaceUserRights.Add(Lanvivio.Common.WorkspaceUserRights.LibraryManager);
                }
                Is2FAValidatedForClone = SetSerializedBoolValue(info, "Is2FAValidatedForClone", false);
                MarkForBulkDocumentUpload = SetSerializedBoolValue(info, "MarkForBulkDocumentUpload", false);
                // The restored object starts as not loaded, so its loaded state comes only from
                // what runs after deserialization.
                loaded = false;
                // The user name is taken from the current runtime context rather than from the
                // stream, so it reflects whoever deserializes the object.
                userName = Context.currentContext.User.Name;

                // A new helper is created for this instance on every deserialization; it is not
                // part of the serialized data.
                workspaceHelper = new AbstractWorkspaceHelper(this);

                // After deserialization workspaceUsers is never null, unlike the other restored
                // lists, which can still be null if their keys were absent.
                if (workspaceUsers == null)
                {
                    workspaceUsers = new List<AbstractWorkspaceUser>();
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                throw new SaveRetrievePersistedDataException("Error retrieving AbstractWorkspace", ex);
            }
        }

        #region Private/Helper methods
        /// <summary>
        /// Turns the nullable result of GetBoolPropertyValue into a plain bool. A null result, for
        /// example when the key is missing, returns defaultValue; otherwise the stored value is
        /// returned. Every caller in this file passes false as the default.
        /// </summary>
        private bool SetSerializedBoolValue(SerializationInfo info, string propertyName, bool defaultValue)
        {
            bool result = false;
            bool? nullResult = PersistenceUtility.GetBoolPropertyValue(info, propertyName);
            if (nullResult == null)
            {
                result = defaultValue;
            }
            else
            {
                result = (bool)nullResult;
            }

            return result;
        }
        #endregion

        #endregion

        #region Workspace API implementations
        /// <summary>
        /// Looks up a group among the workspace groups, first by id, then by name only if the id
        /// search found nothing. All comparisons ignore case. The method returns null when neither
        /// search matches or when both arguments are empty.
        /// </summary>
        public IWorkspaceUserGroup FindWorkspaceGroup(string groupName, string groupId)
        {
            IWorkspaceUserGroup selectedGroup = null;
            IWorkspaceUserGroup[] groups = GetWorkspaceGroups(false);

            // Search by group id first
            if (!string.IsNullOrEmpty(groupId))
            {
                foreach (IWorkspaceUserGroup wsGroup in groups)
                {
                    // Groups that are null or have no current id are skipped, so an id search can
                    // only match groups that carry an id.
                    if (wsGroup == null || String.IsNullOrEmpty(((IUserGroup)wsGroup).CurrentID))
                    {
                        continue;
                    }

                    if (((IUserGroup)wsGroup).CurrentID.Equals(groupId, StringComparison.CurrentCultureIgnoreCase))
                    {
                        selectedGroup = wsGroup;
                        break;
                    }

                    // try search again using groupid alone
                    // domain may be PRIVATE (or other)
                    if (!groupId.StartsWith("URN", StringComparison.CurrentCultureIgnoreCase)
                        && ((IUserGroup)wsGroup).CurrentID.StartsWith("URN", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (((IUserGroup)wsGroup).CurrentID.Equals("URN:LANVIVIO:GROUP.PRIVATE." + groupId, StringComparison.CurrentCultureIgnoreCase) ||
                              ((IUserGroup)wsGroup).CurrentID.Equals("URN:LANVIVIO:GROUP.PUBLIC." + groupId, StringComparison.CurrentCultureIgnoreCase) ||
                              ((IUserGroup)wsGroup).CurrentID.Equals("URN:LANVIVIO:GROUP.WORKSPACE." + groupId, StringComparison.CurrentCultureIgnoreCase) ||
                              ((IUserGroup)wsGroup).CurrentID.Equals("URN:LANVIVIO:GROUP.BUYER." + groupId, StringComparison.CurrentCultureIgnoreCase) ||
                              ((IUserGroup)wsGroup).CurrentID.Equals("URN:LANVIVIO:GROUP.COLLABORATION." + groupId, StringComparison.CurrentCultureIgnoreCase))
                        {
                            selectedGroup = wsGroup;
                            break;
                        }
                    }
                }
            }

            // search by group name
            if (selectedGroup == null && !string.IsNullOrEmpty(groupName))
            {
                // The name search uses the first group whose GroupDetails.GroupName equals
                // groupName, ignoring case, and skips groups without details or a name.
                foreach (IWorkspaceUserGroup wsGroup in groups)
                {
                    if (wsGroup == null || wsGroup.GroupDetails == null || string.IsNullOrEmpty(wsGroup.GroupDetails.GroupName))
                    {
                        continue;
                    }

                    if (string.Compare(wsGroup.GroupDetails.GroupName, groupName, true) == 0)
                    {
                        selectedGroup = wsGroup;
                        break;
                    }
                }
            }

            return selectedGroup;
        }


        /// <summary>
        /// Returns the first workspace user whose UserDetails.CompareTo reports a match with the
        /// given details. A lookup with an empty email is allowed only for placeholder users;
        /// otherwise it returns null at once. Null is also returned when the workspace has no users
        /// or none match.
        /// </summary>
        public IWorkspaceUser FindUser(WorkspaceUserDetails workspaceUserDetails)
        {
            if ((string.IsNullOrEmpty(workspaceUserDetails.EmailId)) && workspaceUserDetails.IsPlaceHolderUser == false)
            {
                return null;
            }

            IWorkspaceUser[] users = GetWorkspaceUsers();

            if (users == null || users.Length == 0)
            {
                return null;
            }
            foreach (IWorkspaceUser workspaceUser in users)
            {
                if (workspaceUser.UserDetails != null)
                {
                    if (workspaceUser.UserDetails.CompareTo(workspaceUserDetails))
                    {
                        return workspaceUser;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Filters users by every non-empty criterion together, each compared without regard to
        /// case. It returns null when all four criteria are empty, but an empty array when criteria
        /// are given and nothing matches.
        /// </summary>
        public IWorkspaceUser[] FindUsers(string first, string last, string email, string userId)
        {
            if (string.IsNullOrEmpty(first) && string.IsNullOrEmpty(last) &&
                string.IsNullOrEmpty(email) && string.IsNullOrEmpty(userId))
            {
                return null;
            }

            // check for users
            IWorkspaceUser[] users = GetWorkspaceUsers();

            List<AbstractWorkspaceUser> foundUsers = new List<AbstractWorkspaceUser>();
            // The loop walks the workspaceUsers field directly, and users without UserDetails can
            // never match.
            foreach (AbstractWorkspaceUser user in workspaceUsers)
            {
                if (user.UserDetails == null)
                {
                    continue;
                }

                if (!string.IsNullOrEmpty(first))
                {
                    if (string.Compare(user.UserDetails.FirstName, first, true) != 0)
                    {
                        continue;
                    }
                }

                if (!string.IsNullOrEmpty(last))
                {
                    if (string.Compare(user.UserDetails.LastName, last, true) != 0)
                    {
                        continue;
                    }
                }

                if (!string.IsNullOrEmpty(email))
                {
                    if (string.Compare(user.UserDetails.EmailId, email, true) != 0)
                    {
                        continue;
                    }
                }

                if (!string.IsNullOrEmpty(userId))
                {
                    // The user id comes from getUserId() on the user rather than from UserDetails.
                    if (string.Compare(user.getUserId(), userId, true) != 0)
                    {
                        continue;
                    }
                }

                foundUsers.Add(user);

                // stop at the first match when no first or last name is given
                if (string.IsNullOrEmpty(first) && string.IsNullOrEmpty(last))
                {
                    break;
                }
            }

            return foundUsers.ToArray();
        }

        /// <summary>
        /// True only when ARC is enabled and the current role is LimitedPublisher or
        /// LimitedPublishingAdministrator; any other role, or ARC disabled, gives false.
        /// </summary>
        public bool IsUserLimitedPublisher()
        {
            bool result = false;
            if (ArcEnabled)
            {
                if ((WorkspaceUserRole == WorkspaceUserRoleType.LimitedPublisher) ||
                    (WorkspaceUserRole == WorkspaceUserRoleType.LimitedPublishingAdministrator))
                {
                    result = true;
                }
            }
            return result;

        }

        /// <summary>
        /// The cloning options object is created lazily, brought online and registered under this
        /// workspace's id on the first call. Later calls return the same instance until
        /// CancelCloningWorkspace clears it.
        /// </summary>
        public IWorkspaceCloningOptions GetApplicableCloningOptions()
        {
            if (wsCloningOptions == null)
            {
                wsCloningOptions = new WorkspaceCloningOptions(this);
                wsCloningOptions.online();
                wsCloningOptions.register(this.Id.WorkspaceId);                
            }           
            return wsCloningOptions;
        }

        /// <summary>
        /// Dropping the cached options makes the next GetApplicableCloningOptions call build and
        /// register a fresh instance.
        /// </summary>
        public void CancelCloningWorkspace()
        {
            wsCloningOptions = null;
            //reset workspace template
            CloneWorkspaceTemplateId = WorkspaceTemplateId;
            ResetUsersForCloning();             
            ResetGroupsForCloning();

            // The change flag is cleared last, after users and groups have been reset, so those
            // resets do not leave the workspace marked as changed.
            IsContainChanged = false;
        }

        /// <summary>
        /// Business processes are fetched from the communicator only while the businessProcesses
        /// field is null; once set, later calls skip the fetch and return the cached result. The
        /// return value is null when BusinessProcesses is null.
        /// </summary>
        public IBusinessProcess[] GetBusinessProcesses()
        {
            if (businessProcesses == null)
            {
                // The field is assigned before the remote calls, so it is already non-null when
                // the fetch below runs.
                businessProcesses = new List<ObjectImpl.BusinessProcesses.BusinessProcess>();
                ICommunicator communicator = getCommunicator();
                WSBResponse response = GetMultiFactorEntry(null, null, null);
                // The workspace agreement is accepted through the communicator at most once per
                // instance; isAgreementCallDone is then set whether or not the call was made here.
                if (!isAgreementCallDone)
                {
                    communicator.acceptWorkspaceAgreement(ILuri);
                }
                isAgreementCallDone = true;
                BusinessProcesses = communicator.GetBusinessProcesses(this);
                // Workspace options are retrieved after the processes, as part of the same
                // one-time load.
                RetrieveWorkspaceOption();
            }

            return BusinessProcesses != null ? BusinessProcesses.ToArray() : null;

        }
        /// <summary>
        /// Prepares this workspace's business processes for copying into the target workspace. It
        /// records the target id, loads the processes if needed, marks each one Added, marks the
        /// workspace dirty and reports Success. As written, the response is Success whenever no
        /// exception is thrown.
        /// </summary>
        public WSBResponse CopyBusinessProcesses(string TargetWorkspaceId) 
        {
            WSBResponse response = default(WSBResponse);
            ClonedWorkspaceId = TargetWorkspaceId;
            GetBusinessProcesses();
            
            if (null != businessProcesses && businessProcesses.Count > 0)
            {
                foreach (var activity in businessProcesses)
                {
                    // Setting every process to Added makes each one a new item in the pending
                    // changes, not an update to an existing one.
                    activity.setStatus(ChangeStatus.Added);
                }
            }

            this.MarkDirty();
            response.MainResponse = Response.Success;
            return response;
        }

        /// <summary>
        /// The workspace data is reloaded when the cached list is null or empty, so a workspace
        /// with no data triggers a reload on every call.
        /// </summary>
        public List<WorkspaceData> GetWorkspaceData()
        {
            if (workspaceDatas == null || workspaceDatas.Count == 0)
            {
                workspaceDatas = new List<WorkspaceData>();
                Load5xWorksapceData();
            }
            return workspaceDatas;
        }

        /// <summary>
        /// Saves the workspace data.
        /// </summary>
        /// <param name="workspaceData">The workspace data.</param>
        public IJob SaveWorkspaceData(List<WorkspaceData> workspaceData)
        {
            SaveWorkspaceDataJob job = new SaveWorkspaceDataJob();
            job.Workspace = this;
            job.WorkspaceData = workspaceData;
            job.online();
            job.register(Id.WorkspaceId);
            job.Process();
            return job;
        }

        /// <summary>
        /// Returns only the entries whose current value differs from their original value, or an
        /// empty list when nothing has been loaded; it never returns null.
        /// </summary>
        public List<WorkspaceData> getUpdatedWorkspaceData()
        {
            List<WorkspaceData> dataList = new List<WorkspaceData>();

            if (workspaceDatas != null)
            {
                foreach (WorkspaceData wdata in workspaceDatas)
                {   
                    if (wdata.PropertyOriginalValue != wdata.PropertyValue)
                    {
                        dataList.Add(wdata);
                    }
                }
            }

            return dataList;
        }

        

        /// <summary>
        /// Builds one array that gives each workspace setting a copy status for cloning, gathered
        /// in a fixed order. First come not-copied settings tagged with reasons: disabled on the
        /// template, data loss, IL admin only, then manager-plus settings. After them come copied
        /// IL admin settings, enabled then disabled, and finally the plain copied settings. Despite
        /// its name, lstNotCopiedSettings collects all of these groups.
        /// </summary>
        public IWorkspaceSetting[] GetWorkspaceSettingsWithCopyStatus()
        {
            List<WorkspaceSetting> lstNotCopiedSettings = new List<WorkspaceSetting>();
            List<WorkspaceSetting> lstEnabledILAdminSettings = new List<WorkspaceSetting>();
            List<WorkspaceSetting> lstDisabledILAdminSettings = new List<WorkspaceSetting>();
            List<WorkspaceSetting> lstWSSettinngs = GetNotCopiedWSSettings();
            // The IL admin settings are taken from the not-copied settings list; everything inside
            // the following block runs only when that selection is non-empty.
            List<WorkspaceSetting> lstILAdminSettings = GetILAdminSettings(lstWSSettinngs);

            if (lstILAdminSettings != null && lstILAdminSettings.Count > 0)
            {
                // The IL admin list is passed by ref to each Get helper, so any helper may change
                // it, and the order of these calls decides what is still in it for the later ones.
                lstEnabledILAdminSettings = GetCopiedEnableILAdminSettings(ref lstILAdminSettings);
                lstDisabledILAdminSettings = GetCopiedDisableILAdminSettings(ref lstILAdminSettings);

                List<WorkspaceSetting> lstDisabledTemplateSettings = GetDisabledTemplateSettings(ref lstILAdminSettings);
                if (lstDisabledTemplateSettings != null && lstDisabledTemplateSettings.Count > 0)
                {
                    foreach (WorkspaceSetting wsSetting in lstDisabledTemplateSettings)
                    {
                        wsSetting.CopyStatus = SettingCopyStatus.NotCopied;
                        wsSetting.NotCopiedReason = "ES_NotCopied_Reason_Disable_On_Template";
                    }
                    lstNotCopiedSettings.AddRange(lstDisabledTemplateSettings);
                }

                // Settings whose copy would lose data are tagged with their own reason string and
                // added after the template-disabled ones.
                List<WorkspaceSetting> lstDataLossSettings = GetDataLossSettings(ref lstILAdminSettings);
                if (lstDataLossSettings != null && lstDataLossSettings.Count > 0)
                {
                    foreach (WorkspaceSetting wsSetting in lstDataLossSettings)
                    {
                        wsSetting.CopyStatus = SettingCopyStatus.NotCopied;
                        wsSetting.NotCopiedReason = "ES_NotCopied_Reason_Data_Loss"; 
                    }
                    lstNotCopiedSettings.AddRange(lstDataLossSettings);
                }

                //the rest of ILadmin settings
                if (lstILAdminSettings.Count > 0)
                {
                    foreach (WorkspaceSetting wsSetting in lstILAdminSettings)
                    {
                        wsSetting.CopyStatus = SettingCopyStatus.NotCopied;
                        wsSetting.NotCopiedReason = "ES_NotCopied_Reason_ILAdmin_Only";
                    }
                    lstNotCopiedSettings.AddRange(lstILAdminSettings);
                }
                
                // Manager-plus settings are worked out from the full not-copied list, not the IL
                // admin list. They are only gathered when IL admin settings exist, and they are
                // tagged with the API-issue reason.
                List<WorkspaceSetting> lstMgrPlusSettings = GetMgrPlusSettings(lstWSSettinngs);
                if (lstMgrPlusSettings != null && lstMgrPlusSettings.Count > 0)
                {
                    foreach (WorkspaceSetting wsSetting in lstMgrPlusSettings)
                    {
                        wsSetting.CopyStatus = SettingCopyStatus.NotCopied;
                        wsSetting.NotCopiedReason = "ES_NotCopied_Reason_API_Issue"; 
                    }
                    lstNotCopiedSettings.AddRange(lstMgrPlusSettings);
                }
            }

            // The enabled and disabled IL admin settings returned by the helpers keep whatever
            // CopyStatus those helpers gave them and are appended without change.
            if (lstEnabledILAdminSettings != null && lstEnabledILAdminSettings.Count > 0)
            {
                lstNotCopiedSettings.AddRange(lstEnabledILAdminSettings);
            }
            if (lstDisabledILAdminSettings != null && lstDisabledILAdminSettings.Count > 0)
            {
                lstNotCopiedSettings.AddRange(lstDisabledILAdminSettings);
            }
            // The copied settings are read separately and appended last, so they follow every
            // not-copied entry in the returned array.
            List<WorkspaceSetting> lstCopiedSettings = GetCopiedWSSettings();
            if (lstCopiedSettings != null && lstCopiedSettings.Count > 0)
            {
                lstNotCopiedSettings.AddRange(lstCopiedSettings);
            }
            return lstNotCopiedSettings.ToArray();
        }

        #endregion
    }
}
