/*
 * Reads a contentDeclarationResponse document into a status and five settings of a workspace
 * content declaration. Each setting keeps its raw element text rather than being parsed into a
 * bool, and an element missing from the response leaves its property null.
 */
using System.Xml.Serialization;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject
{
    /// <summary>
    /// Mapped response object for Get Workspace content declaration request
    /// </summary>
    [XmlRootAttribute("contentDeclarationResponse")]
    public class ContentDeclarationResponse
    {
        private status m_status;
        /// <summary>
        /// These fields are strings, so any text the element holds is accepted without error.
        /// Interpreting that text, and handling null, falls to the code that reads the object.
        /// </summary>
        private string viewPrivatePreference;
        private string publicSideSelectable;
        private string privateSideSelectable;
        private string publicSideForcedByCG;
        private string contentDeclarationRequired;

        [XmlElement("status")]
        public status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }
        [XmlElement("viewPrivatePreference")]
        public string ViewPrivatePreference { get => viewPrivatePreference; set => viewPrivatePreference = value; }
        [XmlElement("publicSideSelectable")]
        public string PublicSideSelectable { get => publicSideSelectable; set => publicSideSelectable = value; }
        [XmlElement("privateSideSelectable")]
        public string PrivateSideSelectable { get => privateSideSelectable; set => privateSideSelectable = value; }
        [XmlElement("publicSideForcedByCG")]
        public string PublicSideForcedByCG { get => publicSideForcedByCG; set => publicSideForcedByCG = value; }
        [XmlElement("contentDeclarationRequired")]
        public string ContentDeclarationRequired { get => contentDeclarationRequired; set => contentDeclarationRequired = value; }
    }
}
