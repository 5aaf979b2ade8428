/*
 * Maps a workspaceEntryResponse root with XmlSerializer into status, branding, content declaration
 * and splash entries. Branding and Splash are declared here. Every field in them is a string, so
 * flags such as splashRequired and hasImage are kept as text and the caller decides how to read
 * them.
 */
using System.Xml.Serialization;

namespace Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject
{
    [XmlRoot("workspaceEntryResponse")]
    public class NeedToAcceptWorkspaceAgreementGetResponse
    {

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        [XmlElement("status")]
        public status Status
        {
            get;
            set;
        }


        [XmlElement("branding")]
        public Branding Branding
        {
            get;
            set;
        }


        [XmlElement("contentDeclaration")]
        public ContentDeclaration ContentDeclaration
        {
            get;
            set;
        }


        /// <summary>
        /// Each splash element directly under the root adds one entry; there is no wrapper element
        /// around them.
        /// </summary>
        [XmlElement("splash")]
        public Splash[] Splash
        {
            get;
            set;
        }


    }


    public class Branding
    {
        [XmlElement("global")]
        public string Global { get; set; }
    }

    public class Splash
    {
        [XmlElement("splashRequired")]
        public string SplashRequired { get; set; }

        [XmlElement("acceptText")]
        public string AcceptText { get; set; }

        [XmlElement("hasImage")]
        public string HasImage { get; set; }

        [XmlElement("splashText")]
        public string SplashText { get; set; }

        [XmlElement("splashType")]
        public string SplashType { get; set; }

        [XmlElement("splashUrl")]
        public string SplashUrl { get; set; }
    }
}
