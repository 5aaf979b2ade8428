/*
 * Lists note entity ids under contentNotesRequest, each as a repeated entityId element with no
 * wrapper.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [XmlRoot("contentNotesRequest")]
    public class ContentNotesRequest
    {
        [XmlElement("entityId")]
        public NoteEntityId[] entityIds;
    }
}
