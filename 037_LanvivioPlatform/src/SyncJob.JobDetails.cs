/*
 * Stores upload permissions, the chosen workspace group and the PDF conversion flags on a sync
 * job, then copies them onto its pending document and folder commands together with the
 * workspace's document alert settings. The same partial class forwards reordering and queueing to
 * the SynchronizationManager singleton using this job's id. It also keeps the flag for re-adding
 * users who removed themselves, and builds a list of user details from the queued create, update
 * and delete user commands. SaveSyncJobDetails copies settings only onto commands already in the
 * lists when it runs; it does not update commands added after the call.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Alerts;

namespace Lanvivio.Platform
{
    public partial class SyncJob : AbstractSyncJob
    {
        /// <summary>
        /// Returns this job on every path, so the result can be chained or ignored. The new values
        /// are written to the job's fields before alert validation. If validation then leaves an
        /// error code, the method returns early: the job holds the new settings, but every command
        /// keeps what it had before. Callers can detect that case by checking the alert wrapper's
        /// error codes, not the return value.
        /// </summary>
        public override ISyncJob SaveSyncJobDetails(List<Permissions> uploadPermissions,
            KeyValuePair<string, string> selectedSyncJobWorkspaceGroup, bool convertOfficeDocsToPDF,
            bool convertImagesToPDF)
        {
            if (Workspace != null)
            {
                // Clears alerts that failed earlier, before this save stores and validates new
                // settings.
                Workspace.ClearFailedAlerts();
            }

            // These fields are set before the validation below, so they persist even when the
            // method returns early without touching any command.
            this.permissions = uploadPermissions;
            this.selectedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
            this.convertOfficeDocsToPDF = convertOfficeDocsToPDF;
            this.convertImagesToPDF = convertImagesToPDF;

            if (this.Workspace != null)
            {
                if (this.Workspace.DocumentAlertWrapper != null)
                {
                    // Taken before validation runs, so the job records the immediate-alert choice
                    // even when validation later stops the method.
                    this.forceImmediateAlert = this.Workspace.DocumentAlertWrapper.SendImmediateAlert;
                }

                // The check right after this call reads SubjectErrorCode and MessageErrorCode. A
                // non-empty value in either one stops all copying onto commands.
                AlertHelper.ValidateAlertSettings(this.Workspace);
                if (this.Workspace.DocumentAlertWrapper != null &&
                    (!string.IsNullOrEmpty(this.Workspace.DocumentAlertWrapper.SubjectErrorCode) ||
                    !string.IsNullOrEmpty(this.Workspace.DocumentAlertWrapper.MessageErrorCode)))
                {
                    // The job is marked dirty on this early exit. The caller still gets the same
                    // job back, with no exception thrown.
                    this.MarkDirty();
                    return this;
                }
            }

            // Every create-document command gets the same permissions, group, conversion flags and
            // GroupsToSendAlert. Alert fields are copied only when the workspace has an alert
            // wrapper. The custom note and subject are copied only when the wrapper marks them as
            // non-default, so a default message leaves the command's existing note or subject
            // unchanged.
            foreach (SyncManager.SyncCreateDocumentCommand dc in createDocumentCommands)
            {
                dc.Permissions = uploadPermissions;
                dc.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
                dc.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
                dc.ConvertImagesToPDF = this.convertImagesToPDF;
                dc.GroupsToSendAlert = this.GroupsToSendAlert;
                if (Workspace != null && Workspace.DocumentAlertWrapper != null)
                {
                    dc.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
                    if (!Workspace.DocumentAlertWrapper.IsDefaultMessage)
                    {
                        dc.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
                    }

                    if (!Workspace.DocumentAlertWrapper.IsDefaultSubject)
                    {
                        dc.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
                    }

                    dc.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
                    dc.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
                }
            }

            // Update-document commands get exactly the same treatment as the create-document
            // commands above, including the non-default check for note and subject.
            foreach (SyncManager.SyncUpdateDocumentCommand dc in updateDocumentCommands)
            {
                dc.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
                dc.Permissions = uploadPermissions;
                dc.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
                dc.ConvertImagesToPDF = this.convertImagesToPDF;
                dc.GroupsToSendAlert = this.GroupsToSendAlert;
                if (Workspace != null && Workspace.DocumentAlertWrapper != null)
                {
                    dc.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
                    if (!Workspace.DocumentAlertWrapper.IsDefaultMessage)
                    {
                        dc.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
                    }

                    if (!Workspace.DocumentAlertWrapper.IsDefaultSubject)
                    {
                        dc.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
                    }

                    dc.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
                    dc.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
                }
            }

            // Document-permission commands get the same fields, including the PDF conversion
            // flags, even though these commands change permissions rather than content.
            foreach (SyncManager.SyncUpdateDocumentPermissionCommand dc in updDocPermCommands)
            {
                dc.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
                dc.Permissions = uploadPermissions;
                dc.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
                dc.ConvertImagesToPDF = this.convertImagesToPDF;
                dc.GroupsToSendAlert = this.GroupsToSendAlert;
                if (Workspace != null && Workspace.DocumentAlertWrapper != null)
                {
                    dc.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
                    if (!Workspace.DocumentAlertWrapper.IsDefaultMessage)
                    {
                        dc.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
                    }

                    if (!Workspace.DocumentAlertWrapper.IsDefaultSubject)
                    {
                        dc.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
                    }

                    dc.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
                    dc.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
                }
            }

            // Folder-permission commands are handled the same way. Unlike the create and update
            // folder commands further down, they are not filtered by folder type or by ArcEnabled.
            foreach (SyncManager.SyncUpdateFolderPermissionCommand dc in updFolPermCommands)
            {
                dc.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
                dc.Permissions = uploadPermissions;
                dc.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
                dc.ConvertImagesToPDF = this.convertImagesToPDF;
                dc.GroupsToSendAlert = this.GroupsToSendAlert;
                if (Workspace != null && Workspace.DocumentAlertWrapper != null)
                {
                    dc.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
                    if (!Workspace.DocumentAlertWrapper.IsDefaultMessage)
                    {
                        dc.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
                    }

                    if (!Workspace.DocumentAlertWrapper.IsDefaultSubject)
                    {
                        dc.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
                    }

                    dc.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
                    dc.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
                }
            }

            // Move-folder commands get the same permission, group, conversion and alert settings,
            // with no folder-type filter.
            foreach (SyncManager.SyncMoveFolderCommand dc in moveFolderCommands)
            {
                dc.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
                dc.Permissions = uploadPermissions;
                dc.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
                dc.ConvertImagesToPDF = this.convertImagesToPDF;
                dc.GroupsToSendAlert = this.GroupsToSendAlert;
                if (Workspace != null && Workspace.DocumentAlertWrapper != null)
                {
                    dc.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
                    if (!Workspace.DocumentAlertWrapper.IsDefaultMessage)
                    {
                        dc.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
                    }

                    if (!Workspace.DocumentAlertWrapper.IsDefaultSubject)
                    {
                        dc.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
                    }

                    dc.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
                    dc.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
                }
            }

            // Move-document commands are the last of the unfiltered lists. Each receives the same
            // settings as the other document commands.
            foreach (SyncManager.SyncMoveDocumentCommand dc in moveDocumentCommands)
            {
                dc.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
                dc.Permissions = uploadPermissions;
                dc.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
                dc.ConvertImagesToPDF = this.convertImagesToPDF;
                dc.GroupsToSendAlert = this.GroupsToSendAlert;
                if (Workspace != null && Workspace.DocumentAlertWrapper != null)
                {
                    dc.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
                    if (!Workspace.DocumentAlertWrapper.IsDefaultMessage)
                    {
                        dc.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
                    }

                    if (!Workspace.DocumentAlertWrapper.IsDefaultSubject)
                    {
                        dc.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
                    }

                    dc.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
                    dc.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
                }
            }

            // Folder create and update commands are handled only when ArcEnabled is false. Even
            // then, only folders whose DisplayType equals PUBLICATION_TYPE are changed; every
            // other folder command keeps its settings.
            if (!this.ArcEnabled)
            {
                foreach (SyncManager.SyncCreateFolderCommand dc in createFolderCommands)
                {
                    if (dc.Folder.DisplayType == TypeCollection.PUBLICATION_TYPE)
                    {
                        dc.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
                        dc.Permissions = uploadPermissions;
                        dc.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
                        dc.ConvertImagesToPDF = this.convertImagesToPDF;
                        dc.GroupsToSendAlert = this.GroupsToSendAlert;
                        if (Workspace != null && Workspace.DocumentAlertWrapper != null)
                        {
                            // Unlike the document commands, the note and subject are copied here
                            // whether or not they are the default text.
                            dc.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
                            dc.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
                            dc.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
                            dc.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
                            dc.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
                        }
                    }
                }

                foreach (SyncManager.SyncUpdateFolderCommand dc in updateFolderCommands)
                {
                    if (dc.Folder.DisplayType == TypeCollection.PUBLICATION_TYPE)
                    {
                        dc.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
                        dc.Permissions = uploadPermissions;
                        dc.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
                        dc.ConvertImagesToPDF = this.convertImagesToPDF;
                        dc.GroupsToSendAlert = this.GroupsToSendAlert;
                        if (Workspace != null && Workspace.DocumentAlertWrapper != null)
                        {
                            dc.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
                            dc.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
                            dc.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
                            dc.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
                            dc.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
                        }
                    }
                }
            }

            return this;
        }

        /// <summary>
        /// Passes this job's SyncJobId to the singleton and returns its boolean result unchanged.
        /// </summary>
        public override bool ChangeSyncJobOrder(int newPosition)
        {
            return SynchronizationManager.Instance.ChangeSyncJobOrder(SyncJobId, newPosition);
        }

        public override void addToQueue()
        {
            // The order is: persist the local job list first, then run the user's PreCallCheck
            // when a context user exists, then add this job to the queue by id. The PreCallCheck
            // step is skipped when there is no current context or no user.
            SynchronizationManager.Instance.PersistSyncJobsLocally();
            // This follows the established pattern for setting the context method.
            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                Context.currentContext.User.PreCallCheck();
            }

            // This calls the platform API since we need to set the platform context for sync.
            SynchronizationManager.Instance.AddToQueue(this.syncJobId);
        }

        /// <summary>
        /// Returns false when the details are null, the workspace is null, or re-adding
        /// self-deleted users is allowed. Otherwise it returns true at the first self-deleted user
        /// whose details match according to CompareTo, and false if none match.
        /// </summary>
        public bool IsSelfDeletedUser(WorkspaceUserDetails workspaceUserDetails)
        {
            bool flag = false;
            if (workspaceUserDetails != null && this.Workspace != null && this.AllowReAddForSelfDeletedUsers == false)
            {
                foreach (AbstractWorkspaceUser user in this.Workspace.GetSelfDeletedUsers())
                {
                    // Here CompareTo is used as a boolean equality test, not as an ordering
                    // comparison.
                    if (workspaceUserDetails.CompareTo(user.UserDetails))
                    {
                        flag = true;
                        break;
                    }
                }
            }

            return flag;
        }

        public override WSBResponse SetAdditionForSelfRemovedUsers(bool allowReadd)
        {
            // The response always reports Success; the only effect is storing the flag, which
            // IsSelfDeletedUser reads to decide whether to search.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;
            this.allowReAddForSelfDeletedUsers = allowReadd;
            return response;
        }

        /// <summary>
        /// Gathers user commands in the order create, update, delete, and keeps user details only
        /// from commands whose internal business object is an IWorkspaceUser with non-null
        /// UserDetails. If no command qualifies, the method returns an empty array. A user that
        /// appears in several commands is listed once per command.
        /// </summary>
        public override WorkspaceUserDetails[] GetSynchronizedUserDetails()
        {
            List<WorkspaceUserDetails> workspaceUserDetailsList = new List<WorkspaceUserDetails>();
            List<SyncManager.SyncCommand> syncCommadsList = new List<SyncManager.SyncCommand>();
            // Each foreach casts to the named command type, so each list is expected to contain
            // only that type.
            foreach (SyncManager.SyncCreateUserCommand item in createUserCommands)
            {
                syncCommadsList.Add(item);
            }

            foreach (SyncManager.SyncUpdateUserCommand item in updateUserCommands)
            {
                syncCommadsList.Add(item);
            }

            foreach (SyncManager.SyncDeleteUserCommand item in deleteUserCommands)
            {
                syncCommadsList.Add(item);
            }

            if (syncCommadsList != null)
            {
                foreach (SyncManager.SyncCommand syncCommand in syncCommadsList)
                {
                    IWorkspaceUser user = syncCommand.InternalBusinessObject as IWorkspaceUser;
                    if (user != null && user.UserDetails != null)
                    {
                        workspaceUserDetailsList.Add(user.UserDetails);
                    }
                }
            }

            if (workspaceUserDetailsList != null)
            {
                return workspaceUserDetailsList.ToArray();
            }

            return null;
        }
        public override bool SetIsSentAnalyticsData(bool isSentAnalyticsData)
        {
            // The assignment expression returns the stored value, so this method always returns
            // its own argument.
            return this.isSentAnalyticsData=isSentAnalyticsData;
        }
        public override bool GetIsSentAnalyticsData()
        {
            return isSentAnalyticsData;
        }
    }
}
