using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.AttachmentService
{
    /// <summary>
    /// Client of the AttachmentService web service. The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "AttachmentServiceSoapBinding", Namespace = "https://webservices.lanvivio.com/")]
    public partial class AttachmentService : SoapHttpClientProtocol
    {
    }
}
