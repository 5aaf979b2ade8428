/*
 * Builds permissionsFoldersCreateRequest from two parts: contentIdList, naming the target, and
 * permissions, listing FolderPermissionInfo entries as repeated permissionInfo elements.
 * FolderUpdateRequest reuses FolderPermissions.
 */
using System;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using System.Xml;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
	[Serializable]
	[XmlRoot("permissionsFoldersCreateRequest")]
	public class FolderPermissionUpdateRequest
	{
		ContentIdList m_contentIdList;
		[XmlElement("contentIdList")]
		public ContentIdList ContentIdList
		{
			get { return m_contentIdList; }
			set { m_contentIdList = value; }
		}
		FolderPermissions m_folderPermissions;
		[XmlElement("permissions")]
		public FolderPermissions Permissions
		{
			get { return m_folderPermissions; }
			set { m_folderPermissions = value; }
		}
	}
	#region Sub class
	/// <summary>
	/// Holds a single entityId, a PermissionEntity with id and type. This is a separate type from
	/// the lowercase contentIdList that MoveContent uses.
	/// </summary>
	[Serializable]
	public class ContentIdList
	{
		PermissionEntity m_PermissionEntity;
		[XmlElement("entityId")]
		public PermissionEntity Entity
		{
			get { return m_PermissionEntity; }
			set { m_PermissionEntity = value; }
		}
	}
	[Serializable]
	public class FolderPermissions
	{
		private FolderPermissionInfo[] m_permissionInfo;
		[XmlElement("permissionInfo")]
		public FolderPermissionInfo[] PermissionInfo
		{
			get { return m_permissionInfo; }
			set { m_permissionInfo = value; }
		}
	}
	#endregion
}
