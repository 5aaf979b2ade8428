/*
 * Maps documentUpdateResponse XML onto a status and an array of DocumentPartial. The array
 * property uses XmlElement rather than XmlArray, so repeated documentPartial elements sit directly
 * under the root with no wrapper element.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region DocumentMethod
    [XmlRoot("documentUpdateResponse")]
    public class DocumentUpdateResponse
    {
        private status m_status;
        private DocumentPartial[] m_documentPartial;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        [XmlElement("documentPartial")]
        public DocumentPartial[] DocumentPartial
        {
            get { return m_documentPartial; }
            set { m_documentPartial = value; }
        }
    }
    #endregion
}
