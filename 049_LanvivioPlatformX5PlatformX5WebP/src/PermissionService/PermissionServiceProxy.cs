/*
 * SOAP client with a single synchronous call that lists the permission records for a resource URI,
 * sent along with the session context.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.PermissionService
{
    /// <summary>
    /// Client of the PermissionService web service. The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "PermissionServiceSoapBinding", Namespace = "https://webservices.lanvivio.com/")]
    public partial class PermissionService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiPermissionData[] getPermissions(ilContext context, string resourceURI)
        {
            object[] results = this.Invoke("getPermissions", new object[] { context, resourceURI });
            // The cast expects this namespace's apiPermissionData, which is a separate type from
            // the identically named record in the publication namespace.
            return (apiPermissionData[])results[0];
        }
    }
}
