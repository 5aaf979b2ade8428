using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvivio.Client.SharePointCommunicator.SPCopyService
{
    /// <summary>
    /// Client of a SharePoint site's copy.asmx service. Only its credentials are used; file
    /// content is read with a plain HTTP request.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "CopySoap", Namespace = "http://schemas.microsoft.com/sharepoint/soap/")]
    public class Copy : SoapHttpClientProtocol
    {
    }
}
