/*
 * documentCreateRequest carries exactly one documentCreate. DocumentCopyRequest uses the same root
 * name but repeats documentCreate, so for a single item both produce the same XML shape.
 */
using System;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
	[XmlRoot("documentCreateRequest")]
	public class DocumentCreateRequest
	{
		[XmlElement("documentCreate")]
		public documentCreate m_documentCreate;
	}
	#region Sub class Array Definition
	[Serializable]
	public class documentCreate
	{
		private string sourceDocumentId;
		[XmlElement("sourceDocumentId")]
		public string SourceDocumentId
		{
			get { return sourceDocumentId; }
			set { sourceDocumentId = value; }
		}
		[XmlElement("document")]
		public document document;
		/// <summary>
		/// XmlSerializer skips this private field; it is written only through the Permission
		/// property, under the element name permissions.
		/// </summary>
		permission permission;
		[XmlElement("permissions")]
		public permission Permission
		{
			get { return permission; }
			set { permission = value; }
		}
		[XmlElement("destination")]
		public destination destination;
	}
	#endregion
}
