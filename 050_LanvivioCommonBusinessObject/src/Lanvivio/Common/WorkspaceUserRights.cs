/*
 * Serializable workspace user rights marked [Flags] but numbered 0 to 36 in steps of one rather
 * than as single bits. A bitwise OR of two members can therefore equal a third: DocumentCreate (1)
 * | DocumentCreateLimited (2) gives 3, the value of FolderUpdate.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	[Flags]
	public enum WorkspaceUserRights
	{
		/// <summary>
		/// Being 0, FolderCreate makes HasFlag(FolderCreate) true for every value, so test this
		/// member with == instead.
		/// </summary>
		FolderCreate = 0,
		DocumentCreate = 1,
		DocumentCreateLimited = 2,
		FolderUpdate = 3,
		DocumentUpdate = 4,
		DocumentPermission = 5,
		FolderPermission = 6,
		FolderCreateLimited = 7,
		FolderCFUpdateLimited = 8,
		WORKSPACE_LEAD = 9,
		Participant = 10,
		FolderAdministrator = 11,
		DocumentManager = 12,
		Administrator = 13,
		FolderPermissionAdministrator = 14,
		LibraryManager = 15,
		CanViewAndSetSecurity = 16,
		CanChangeSettings = 17,
		LIMITED_PUBLISHER_ACCESS_FROM_FOLDERS = 18,
		ADD_FOLDER_AND_UPDATE_FOLDER_PERMISSION = 19,
		LIMITED_PUBLISHER_ACCESS_CONTENT_FLOW = 20,
		ACCESS_FROM_FOLDERS = 21,
		MANAGE_WORKSPACE = 22,
		ACCESS_CONTENT_FLOW = 23,
		MANAGE_ALL_FOLDER_PERMISSIONS = 24,
		MANAGE_FOLDER_PERMISSIONS = 25,
		MANAGE_WORKSPACE_GROUP = 26,
		EnterCreateContent = 27,
		CreateContentAllowed = 28,
		isAdminUser = 29,
		MNAAdmin = 30,
		manageWorkSpaceUsers = 31,
		Content_Permission_Rights = 32,
		Content_Control_Permission_Rights = 33,
		EXECUTE = 34,
		MODIFY_CONTENT = 35,
		CreateFolderandFILE = 36
	}
}
