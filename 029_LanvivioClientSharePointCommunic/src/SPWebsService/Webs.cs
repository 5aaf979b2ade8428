using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;

namespace Lanvivio.Client.SharePointCommunicator.SPWebsService
{
    /// <summary>
    /// Client of a SharePoint site's webs.asmx service. The caller sets Url to the site's
    /// _vti_bin/webs.asmx.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "WebsSoap", Namespace = "http://schemas.microsoft.com/sharepoint/soap/")]
    public class Webs : SoapHttpClientProtocol
    {
        /// <summary>
        /// Returns the Webs element, one Web child with Title and Url attributes per sub-site.
        /// </summary>
        [SoapDocumentMethod("http://schemas.microsoft.com/sharepoint/soap/GetWebCollection", RequestNamespace = "http://schemas.microsoft.com/sharepoint/soap/", ResponseNamespace = "http://schemas.microsoft.com/sharepoint/soap/")]
        public XmlNode GetWebCollection()
        {
            object[] results = this.Invoke("GetWebCollection", new object[0]);
            return (XmlNode)results[0];
        }
    }
}
