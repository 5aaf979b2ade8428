using System;

namespace Lanvivio.Common
{
	/// <summary>
	/// The members are numbered 0 to 8 in sequence, and FolderCreate is 0. Each value is one right,
	/// not a bit mask.
	/// </summary>
	[Serializable]
	[Flags]
	public enum WorkspaceUserRights
	{
		FolderCreate = 0,
		DocumentCreate = 1,
		DocumentCreateLimited = 2,
		FolderUpdate = 3,
		DocumentUpdate = 4,
		DocumentPermission = 5,
		FolderPermission = 6,
		FolderCreateLimited = 7,
		FolderCFUpdateLimited = 8
	}
}
