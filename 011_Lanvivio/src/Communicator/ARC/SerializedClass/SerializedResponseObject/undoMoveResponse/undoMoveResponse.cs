/*
 * Declares an internal undoMoveResponse root type with no members and an internal contentIds type.
 * contentIds holds one id string, which its constructor sets to empty.
 */
using System;
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.undoMoveResponse
{
    #region UndoMove
    [XmlRoot("undoMoveResponse")]
    class undoMoveResponse
    {

       
    }

    [Serializable()]
    class contentIds
    {
        public contentIds()
        {
            m_id = "";
        }
        [XmlElement("id")]
        public string m_id;
    }
    #endregion
}
