using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// Request body for creating categories in one call.
    /// </summary>
    [XmlRootAttribute("categoryCreateRequest")]
    public class CategoryCreateRequest
    {
        private Category[] m_Category;
        /// <summary>
        /// This element should be repeated if you are sending more than one categories
        /// </summary>
        [XmlElement("category")]
        public Category[] Category
        {
            get
            { return m_Category; }
            set
            { m_Category = value; }
        }
    }
}
