/*
 * Target for a documentCreateResponse XML root: a status plus a single documentPartial element,
 * each behind a plain get/set property. There is no constructor, so either member stays null when
 * its element is absent.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    #region DocumentMethod
    [XmlRoot("documentCreateResponse")]
    public class DocumentCreateResponse
    {
        private status m_status;
        private DocumentPartial m_documentPartial;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        [XmlElement("documentPartial")]
        public DocumentPartial DocumentPartial
        {
            get { return m_documentPartial; }
            set { m_documentPartial = value; }
        }
    }
    #endregion
}
