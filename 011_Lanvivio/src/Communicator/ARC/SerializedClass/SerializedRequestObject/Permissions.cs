/*
 * Builds permissionsUpdateRequest holding one permissionUpdate. That element names the target
 * entity through entityId and lists one permissionInfo element per array item directly beneath it,
 * with no wrapper.
 */
using System;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [Serializable]
	[XmlRoot("permissionsUpdateRequest")]
	public class PermissionUpdateRequest
	{
		private PermissionUpdate m_PermissionUpdate;
		[XmlElement("permissionUpdate")]
		public PermissionUpdate PermissionUpdate
		{
			get { return m_PermissionUpdate; }
			set { m_PermissionUpdate = value; }
		}
	}
	[Serializable]
	public class PermissionUpdate
	{
		private PermissionEntity m_PermissionEntity;
		[XmlElement("entityId")]
		public PermissionEntity Entity
		{
			get { return m_PermissionEntity; }
			set { m_PermissionEntity = value; }
		}
		private permissionInfo[] m_permissionInfo;
		[XmlElement("permissionInfo")]
		public permissionInfo[] PermissionInfo
		{
			get { return m_permissionInfo; }
			set  { m_permissionInfo = value;  }
		}
	}
	/// <summary>
	/// Identifies an entity by id and type strings, with EntityType written as type. ContentIdList
	/// also uses it, as Entity, when folder permissions are updated.
	/// </summary>
	[Serializable]
	public class PermissionEntity
	{
		private string m_Id;
		[XmlElement("id")]
		public string Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}
		private string m_Type;
		[XmlElement("type")]
		public string EntityType
		{
			get { return m_Type; }
			set { m_Type = value; }
		}

	}
}
