/*
 * SOAP client for folder reads. Each public method packs its arguments into an object array in
 * parameter order and hands them to SoapHttpClientProtocol.Invoke under the operation name. It
 * then casts the first element of the returned array to the declared result type. Calls are
 * synchronous and go to whatever Url the instance holds at the time of the call.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.FolderService
{
    /// <summary>
    /// Client of the FolderService web service. The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "FolderServiceSoapBinding", Namespace = "https://webservices.lanvivio.com/")]
    public partial class FolderService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiFolderPartial[] getFolders(ilContext context, string workspaceURI)
        {
            // Invoke matches the array positionally against this method's parameters, so the
            // element order must follow the signature.
            object[] results = this.Invoke("getFolders", new object[] { context, workspaceURI });
            return (apiFolderPartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiFolderData getFolderForView(ilContext context, string folderURI)
        {
            // A SOAP fault from the service is raised by Invoke as an exception before the cast is
            // reached.
            object[] results = this.Invoke("getFolderForView", new object[] { context, folderURI });
            return (apiFolderData)results[0];
        }
    }
}
