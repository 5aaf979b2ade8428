/*
 * Maps an xmlCommentaryCreateResponse XML document to a status element and a commentaries list of
 * commentary entries read as CommentaryResponse objects.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region XmlRoot
    [XmlRoot("xmlCommentaryCreateResponse")]
    public class CommentaryCreateResponse
    {
        #region XmlElement
        [XmlElement("status")]
        public status Status { get; set; }

        /// <summary>
        /// Each commentary element inside the wrapper becomes one array entry, in document order.
        /// </summary>
        [XmlArray("commentaries")]
        [XmlArrayItem("commentary")]
        public CommentaryResponse[] CommentaryItems { get; set; }
        #endregion XmlElement
    }
    #endregion XmlRoot
}
