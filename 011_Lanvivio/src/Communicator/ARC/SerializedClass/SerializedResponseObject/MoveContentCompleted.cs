/*
 * Describes a movedContentResponse reply as a tree of public fields. A MoveStatus gives a code and
 * a message, and a moveDetail names the source folder and holds a movedContentList. Each
 * movedContent entry in that list gives the item's entityId, sort order at the source, name and
 * index number. Status uses its own MoveStatus type here instead of the status class.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    [XmlRoot("movedContentResponse")]
    public class ContentMovedResponse
    {
        [XmlElement("status")]
        public MoveStatus m_status;

        [XmlElement("moveDetail")]
        public moveDetail m_moveDetail;
    }

    [Serializable()]
    public class MoveStatus
    {
        /// <summary>
        /// XmlSerializer calls this constructor. Setting code and message to empty strings makes an
        /// absent element read as empty, not null.
        /// </summary>
        public MoveStatus()
        {
            code = "";
            message = "";
        }

        public MoveStatus(string code, string message)
        {
            this.code = code;
            this.message = message;
        }

        [XmlElement("code")]
        public string code;

        [XmlElement("message")]
        public string message;
    }

    [Serializable()]
    public class moveDetail
    {
        [XmlElement("sourceFolderId")]
        public string m_sourceFolderId;

        [XmlElement("movedContentList")]
        public movedContentList m_movedContentList;
    }
    
    [Serializable()]
    public class movedContentList
    {
        [XmlElement("movedContent")]
        public movedContent[] m_movedContent;
    }

    [Serializable()]
    public class movedContent
    {
        /// <summary>
        /// The type is fully qualified because entityId names both a namespace segment and the type
        /// inside it.
        /// </summary>
        [XmlElement("entityId")]
        public Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId m_entityId;

        [XmlElement("sortOrderAtSource")]
        public string sortOrderAtSource;

        [XmlElement("name")]
        public string name;

        [XmlElement("indexNumber")]
        public string indexNumber;
    }
}
