using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    /// <summary>
    /// This class is used to create a Commentary.
    /// </summary>
    [Serializable]
    [XmlRoot("xmlCommentaryCreateRequest")]
    public class CommentaryCreateRequest
    {
        /// <summary>
        /// Commentaries go in a "commentaries" wrapper, with one "commentary" element each.
        /// </summary>
        [XmlArray("commentaries"), XmlArrayItem("commentary")]
        public CommentaryContent[] CommentaryContent { get; set; }
    }
}
