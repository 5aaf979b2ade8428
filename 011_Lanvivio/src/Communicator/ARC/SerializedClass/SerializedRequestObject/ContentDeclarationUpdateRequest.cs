/*
 * Sends the single string viewPrivatePreference under contentDeclarationUpdateRequest. The text is
 * passed through unchecked, and a null value omits the element.
 */
using System.Xml.Serialization;

namespace Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject
{
    [XmlRoot("contentDeclarationUpdateRequest")]
    public class ContentDeclarationUpdateRequest
    {
        private string viewPrivatePreference;

        [XmlElement("viewPrivatePreference")]
        public string ViewPrivatePreference
        {
            get { return viewPrivatePreference; }
            set { viewPrivatePreference = value; }
        }
    }
}
