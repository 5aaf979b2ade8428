/*
 * Smart folder kinds with explicit, gapped ids from 13 to 54. A default value of 0 names no
 * member, and casting any unlisted integer also gives an unnamed value.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	public enum SmartFolderType
	{
		WorkspaceKeyContacts = 13,
		NewSinceLastLogin = 23,
		NewSinceLastWeek = 25,
		NewSinceLastMonth = 26,
		UnreadDocuments = 27,
		DeletedDocuments = 49,
		SmartFolder_Id_RECENCY = 50,
		SmartFolder_Id_RECENTLY_UPDATED = 51,
		SmartFolder_Id_POPULAR = 52,
		SmartFolder_Id_MY_DOCUMENTS = 53,
		Documents = 54
	}
}
