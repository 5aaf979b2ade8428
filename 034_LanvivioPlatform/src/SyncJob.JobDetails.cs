/*
 * Holds the settings of one synchronization job and copies its upload options onto the job's
 * queued commands. SaveSyncJobDetails first validates the workspace's alert settings. It then
 * pushes permissions, the chosen workspace group, the PDF conversion flags and the alert options
 * onto each document, permission and move command, and onto publication folder commands when
 * ArcEnabled is false. Reordering and queueing are handed to the SynchronizationManager singleton
 * by job id. Other members decide whether users who removed themselves may be added back, and
 * collect the user details carried by the user commands.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System;
using Lanvivio.Common;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common.BusinessObject.PM;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Security;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Alerts;

namespace Lanvivio.Platform
{
	[Serializable]
	public class SyncJob : AbstractSyncJob
	{
		#region Atributes

		/// <summary>
		/// Static, so a single mutex is shared by every SyncJob in the process rather than one per
		/// job.
		/// </summary>
		public static Mutex syncJobMutex = new Mutex();
		/// <summary>
		/// The command lists start as null. SaveSyncJobDetails and GetSynchronizedUserDetails
		/// enumerate them without a null check, so each list they read must be assigned before
		/// either method is called.
		/// </summary>
		public List<SyncCreateDocumentCommand> createDocumentCommands = null;
		public List<SyncCreateFolderCommand> createFolderCommands = null;
		public List<SyncCreateUserCommand> createUserCommands = null;
		public List<SyncDeleteUserCommand> deleteUserCommands = null;
		public List<SyncMoveDocumentCommand> moveDocumentCommands = null;
		public List<SyncMoveFolderCommand> moveFolderCommands = null;
		public List<SyncUpdateDocumentCommand> updateDocumentCommands = null;
		public List<SyncUpdateFolderCommand> updateFolderCommands = null;
		public List<SyncUpdateUserCommand> updateUserCommands = null;
		public List<SyncUpdateFolderPermissionCommand> updFolPermCommands = null;
		public List<SyncUpdateDocumentPermissionCommand> updDocPermCommands = null;

		/// <summary>
		/// Keeps the permissions passed to the last SaveSyncJobDetails call; the commands receive
		/// the same list reference, not a copy.
		/// </summary>
		private List<Permissions> permissions = null;
		private bool convertOfficeDocsToPDF;
		private bool convertImagesToPDF;
		/// <summary>
		/// Taken from the workspace's SendImmediateAlert during SaveSyncJobDetails; it stays false
		/// when there is no workspace or no alert wrapper.
		/// </summary>
		private bool forceImmediateAlert = false;
		private KeyValuePair<string, string> selectedWorkspaceGroup;
		private bool allowReAddForSelfDeletedUsers = false;
		private bool isSentAnalyticsData = false;
		/// <summary>
		/// Static counters, shared by all SyncJob instances rather than kept per job.
		/// </summary>
		private static int documentIDCounter = 0;
		private static int replaceDocumentIDCounter = 0;

		#endregion Atributes

		#region Properties	
		/// <summary>
		/// Non-serializable property.
		/// This will be true if the users currently deleted from
		/// the workspace should be added back.
		/// </summary>
		public bool AllowReAddForSelfDeletedUsers
		{
			get { return this.allowReAddForSelfDeletedUsers; }
			set { this.allowReAddForSelfDeletedUsers = value; }
		}


		public bool ForceImmediateAlert
		{
			get { return this.forceImmediateAlert; }
			set { this.forceImmediateAlert = value; }
		}

		#endregion Properties

		#region Methods
		/// <summary>
		/// Saves workspace details.
		/// </summary>
		public override ISyncJob SaveSyncJobDetails(List<Permissions> uploadPermissions, KeyValuePair<string, string> selectedSyncJobWorkspaceGroup, bool convertOfficeDocsToPDF, bool convertImagesToPDF)
		{
			// Runs before anything else, so failed alerts are cleared even on the early-return
			// path below.
			if (null != Workspace)
				Workspace.ClearFailedAlerts();

			// These fields are stored before validation, so they are kept even when the method
			// returns early without updating any command.
			permissions = uploadPermissions;
			selectedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
			this.convertOfficeDocsToPDF = convertOfficeDocsToPDF;
			this.convertImagesToPDF = convertImagesToPDF;

			if (null != Workspace)
			{
				if (Workspace.DocumentAlertWrapper != null)
				{
					// We honor "Send Alert Immediately" setting of the workspace source for the whole upload
					forceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
				}

				// Validation runs after forceImmediateAlert has been read. If it leaves a subject
				// or message error code on the wrapper, the job is marked dirty and returned with
				// no command updated.
				AlertHelper.ValidateAlertSettings(Workspace);

				if (Workspace.DocumentAlertWrapper != null && (!String.IsNullOrEmpty(Workspace.DocumentAlertWrapper.SubjectErrorCode) || !String.IsNullOrEmpty(Workspace.DocumentAlertWrapper.MessageErrorCode)))
				{
					MarkDirty();
					return this;
				}
			}



			// Every document command gets the same permissions list, group and conversion flags.
			// Alert fields are copied only when the workspace has an alert wrapper. A custom note
			// or subject is copied only when the wrapper marks it as non-default, so a default
			// value leaves whatever the command already held.
			foreach (SyncCreateDocumentCommand createDoc in createDocumentCommands)
			{
				createDoc.Permissions = uploadPermissions;
				createDoc.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
				createDoc.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
				createDoc.ConvertImagesToPDF = this.convertImagesToPDF;
				createDoc.GroupsToSendAlert = GroupsToSendAlert;
				if (Workspace != null && Workspace.DocumentAlertWrapper != null)
				{
					createDoc.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
					if (!Workspace.DocumentAlertWrapper.IsDefaultMessage)
						createDoc.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
					if (!Workspace.DocumentAlertWrapper.IsDefaultSubject)
						createDoc.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
					createDoc.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
					createDoc.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
				}
			}

			// Update, document-permission, folder-permission and move commands below receive the
			// same values under the same rules as created documents.
			foreach (SyncUpdateDocumentCommand updateDoc in updateDocumentCommands)
			{
				updateDoc.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
				updateDoc.Permissions = uploadPermissions;
				updateDoc.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
				updateDoc.ConvertImagesToPDF = this.convertImagesToPDF;
				updateDoc.GroupsToSendAlert = GroupsToSendAlert;
				if (Workspace != null && Workspace.DocumentAlertWrapper != null)
				{
					updateDoc.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
					if (!Workspace.DocumentAlertWrapper.IsDefaultMessage)
						updateDoc.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
					if (!Workspace.DocumentAlertWrapper.IsDefaultSubject)
						updateDoc.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
					updateDoc.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
					updateDoc.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
				}
			}

			foreach (SyncUpdateDocumentPermissionCommand updDocPerm in updDocPermCommands)
			{
				updDocPerm.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
				updDocPerm.Permissions = uploadPermissions;
				updDocPerm.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
				updDocPerm.ConvertImagesToPDF = this.convertImagesToPDF;
				updDocPerm.GroupsToSendAlert = GroupsToSendAlert;
				if (Workspace != null && Workspace.DocumentAlertWrapper != null)
				{
					updDocPerm.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
					if (!Workspace.DocumentAlertWrapper.IsDefaultMessage)
						updDocPerm.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
					if (!Workspace.DocumentAlertWrapper.IsDefaultSubject)
						updDocPerm.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
					updDocPerm.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
					updDocPerm.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
				}
			}

			foreach (SyncUpdateFolderPermissionCommand updFolPerm in updFolPermCommands)
			{
				updFolPerm.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
				updFolPerm.Permissions = uploadPermissions;
				updFolPerm.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
				updFolPerm.ConvertImagesToPDF = this.convertImagesToPDF;
				updFolPerm.GroupsToSendAlert = GroupsToSendAlert;
				if (Workspace != null && Workspace.DocumentAlertWrapper != null)
				{
					updFolPerm.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
					if (!Workspace.DocumentAlertWrapper.IsDefaultMessage)
						updFolPerm.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
					if (!Workspace.DocumentAlertWrapper.IsDefaultSubject)
						updFolPerm.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
					updFolPerm.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
					updFolPerm.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
				}
			}

			foreach (SyncMoveFolderCommand moveFolder in moveFolderCommands)
			{
				moveFolder.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
				moveFolder.Permissions = uploadPermissions;
				moveFolder.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
				moveFolder.ConvertImagesToPDF = this.convertImagesToPDF;
				moveFolder.GroupsToSendAlert = GroupsToSendAlert;
				if (Workspace != null && Workspace.DocumentAlertWrapper != null)
				{
					moveFolder.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
					if (!Workspace.DocumentAlertWrapper.IsDefaultMessage)
						moveFolder.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
					if (!Workspace.DocumentAlertWrapper.IsDefaultSubject)
						moveFolder.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
					moveFolder.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
					moveFolder.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
				}
			}

			foreach (SyncMoveDocumentCommand moveDoc in moveDocumentCommands)
			{
				moveDoc.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
				moveDoc.Permissions = uploadPermissions;
				moveDoc.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
				moveDoc.ConvertImagesToPDF = this.convertImagesToPDF;
				moveDoc.GroupsToSendAlert = GroupsToSendAlert;
				if (Workspace != null && Workspace.DocumentAlertWrapper != null)
				{
					moveDoc.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
					if (!Workspace.DocumentAlertWrapper.IsDefaultMessage)
						moveDoc.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
					if (!Workspace.DocumentAlertWrapper.IsDefaultSubject)
						moveDoc.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
					moveDoc.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
					moveDoc.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
				}
			}

			// Folder commands are touched only when ArcEnabled is false, and then only publication
			// folders. Unlike the document commands, their note and subject are copied even when
			// they are the defaults.
			if (!this.ArcEnabled)
			{
				//publication folders
				foreach (SyncCreateFolderCommand createFolder in createFolderCommands)
				{
					if (createFolder.Folder.DisplayType == TypeCollection.PUBLICATION_TYPE)
					{
						createFolder.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
						createFolder.Permissions = uploadPermissions;
						createFolder.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
						createFolder.ConvertImagesToPDF = this.convertImagesToPDF;
						createFolder.GroupsToSendAlert = GroupsToSendAlert;
						if (Workspace != null && Workspace.DocumentAlertWrapper != null)
						{
							createFolder.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
							createFolder.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
							createFolder.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
							createFolder.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
							createFolder.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
						}
					}
				}

				//publication folders
				foreach (SyncUpdateFolderCommand updateFolder in updateFolderCommands)
				{
					if (updateFolder.Folder.DisplayType == TypeCollection.PUBLICATION_TYPE)
					{
						updateFolder.PermissionedWorkspaceGroup = selectedSyncJobWorkspaceGroup;
						updateFolder.Permissions = uploadPermissions;
						updateFolder.ConvertOfficeDocsToPDF = this.convertOfficeDocsToPDF;
						updateFolder.ConvertImagesToPDF = this.convertImagesToPDF;
						updateFolder.GroupsToSendAlert = GroupsToSendAlert;
						if (Workspace != null && Workspace.DocumentAlertWrapper != null)
						{
							updateFolder.SendAlertForPermissioning = Workspace.DocumentAlertWrapper.SendAlert;
							updateFolder.CustomAlertNote = Workspace.DocumentAlertWrapper.AlertMessage;
							updateFolder.CustomAlertSubject = Workspace.DocumentAlertWrapper.AlertSubject;
							updateFolder.WSGroupAlerts = Workspace.DocumentAlertWrapper.WSGroupAlerts;
							updateFolder.ForceImmediateAlert = Workspace.DocumentAlertWrapper.SendImmediateAlert;
						}
					}
				}
			}
			// Returns this instance, just as the early return does.
			return this;
		}

		/// <summary>
		/// Changes the order of the sync job in the list.
		/// </summary>
		/// <param name="newPosition">
		/// The new position of the sync job.
		/// </param>
		public override Boolean ChangeSyncJobOrder(int newPosition)
		{
			// Delegates to the manager using SyncJobId; the Boolean result comes straight from
			// that call.
			return SynchronizationManager.Instance.ChangeSyncJobOrder(this.SyncJobId, newPosition);
		}

		/// <summary>
		/// Adds the sync job to the syncjobs Queue for completion.
		/// </summary>
		public override void addToQueue()
		{
			// Only the job id is queued, not this object.
			SynchronizationManager.Instance.AddToQueue(syncJobId);
		}

		/// <summary>
		/// Returns true only when a user is given, a workspace is set, re-adding is not allowed,
		/// and CompareTo matches one of the workspace's self-deleted users; the scan stops at the
		/// first match. While AllowReAddForSelfDeletedUsers is true, the answer is false for every
		/// user.
		/// </summary>
		public bool IsSelfDeletedUser(WorkspaceUserDetails workspaceUserDetails)
		{
			bool isSelfDeleted = false;
			if (null != workspaceUserDetails && null != Workspace && false == this.AllowReAddForSelfDeletedUsers)
			{
				IList<AbstractWorkspaceUser> users = Workspace.GetSelfDeletedUsers();
				foreach (AbstractWorkspaceUser userDetail in users)
				{
					if (workspaceUserDetails.CompareTo(userDetail.UserDetails))
					{
						isSelfDeleted = true;
						break;
					}
				}
			}
			return isSelfDeleted;
		}

		/// <summary>
		/// Sets the flag indicating that it's OK to add back users
		/// who were previously deleted by themselves.
		/// </summary>
		/// <param name="allowReadd">
		/// Flag indicating whether or not "self deleted" users
		/// should be added back.
		/// </param>
		/// <returns>WSB response</returns>
		public override WSBResponse SetAdditionForSelfRemovedUsers(bool allowReadd)
		{
			// Always reports Success. It only stores the flag, which is the same field behind
			// AllowReAddForSelfDeletedUsers.
			var response = new WSBResponse();
			response.MainResponse = Response.Success;
			this.allowReAddForSelfDeletedUsers = allowReadd;
			return response;
		}

		/// <summary>
		/// Gets synchronized user details
		/// </summary>
		/// <returns>userDetails array</returns>
		public override WorkspaceUserDetails[] GetSynchronizedUserDetails()
		{
			// Commands are gathered in create, update, delete order, so the array follows that
			// order, and a user present in two commands appears twice. Example: two create
			// commands plus one delete command whose business object has no UserDetails give an
			// array of two.
			var allUsersForSync = new List<WorkspaceUserDetails>();

			List<SyncCommand> commands = new List<SyncCommand>();
			foreach (SyncCreateUserCommand createUserCommand in this.createUserCommands)
			{
				commands.Add(createUserCommand);
			}

			foreach (SyncUpdateUserCommand updateUserCommand in this.updateUserCommands)
			{
				commands.Add(updateUserCommand);
			}

			foreach (SyncDeleteUserCommand deleteUserCommand in this.deleteUserCommands)
			{
				commands.Add(deleteUserCommand);
			}

			if (commands != null)
			{
				foreach (var cmd in commands)
				{
					// Commands whose business object is not an IWorkspaceUser are skipped rather
					// than causing a failure.
					IWorkspaceUser user = cmd.InternalBusinessObject as IWorkspaceUser;
					if (user != null && user.UserDetails != null)
					{
						allUsersForSync.Add(user.UserDetails);
					}
				}
			}

			if (allUsersForSync != null)
			{
				return allUsersForSync.ToArray();
			}

			return null;
		}

		public override bool SetIsSentAnalyticsData(bool isSentAnalyticsData)
		{
			// The assignment expression yields the new value, so the method returns its own
			// argument.
			return this.isSentAnalyticsData = isSentAnalyticsData;
		}

		public override bool GetIsSentAnalyticsData()
		{
			return isSentAnalyticsData;
		}

		#endregion Methods
	}
}
