/*
 * Writes documentCreateRequest with one documentCreate element per array item, so a single request
 * can carry several copies.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
	[XmlRoot("documentCreateRequest")]
	public class DocumentCopyRequest
	{
		[XmlElement("documentCreate")]
		public documentCreate[] m_documentsCopy;
	}
}
