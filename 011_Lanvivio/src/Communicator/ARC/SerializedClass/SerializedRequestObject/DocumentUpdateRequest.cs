/*
 * Writes documentUpdateRequest with one document element per array item directly under the root. A
 * single permissions element sits beside those documents rather than inside each one.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
	[XmlRoot("documentUpdateRequest")]
	public class DocumentUpdateRequest
	{
		[XmlElement("document")]
		public document[] documents;
		permission permission;
		[XmlElement("permissions")]
		public permission Permission
		{
			get { return permission; }
			set { permission = value; }
		}
	}
}
