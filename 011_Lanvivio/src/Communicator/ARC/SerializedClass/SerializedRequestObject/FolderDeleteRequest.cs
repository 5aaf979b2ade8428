/*
 * Wraps the entityId of the folder to delete in a folderDeleteRequest root.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
	[XmlRoot("folderDeleteRequest")]
	public class FolderDeleteRequest
	{
		[XmlElement("entityId")]
		public CommonSerializeClass.entityId.entityId EntityId
		{
			get
			{
				return m_entityId;
			}
			set
			{
				m_entityId = value;
			}
		}
		/// <summary>
		/// Starts as a new entityId, so the element is written even if EntityId is never set.
		/// Assigning null removes it.
		/// </summary>
		private CommonSerializeClass.entityId.entityId m_entityId = new CommonSerializeClass.entityId.entityId();
	}
}
