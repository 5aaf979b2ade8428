/*
 * Reads a categoryCreateResponse document into a status and a set of category entries.
 * CategoryPartial uses XmlElement on an array, so each categoryPartial element sits directly under
 * the root with no wrapper. Three such elements give a three-item array.
 */
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{   
    [XmlRootAttribute("categoryCreateResponse")]
    public class CategoryCreateResponse
    {
        private status m_status;
        private Category[] m_CategoryPartial;

        [XmlElement("status")]
        public status Status
        {
            get
            { return m_status; }
            set
            { m_status = value; }
        }
        [XmlElement("categoryPartial")]
        public Category[] CategoryPartial
        {
            get
            { return m_CategoryPartial; }
            set
            { m_CategoryPartial = value; }
        }
    }
}
