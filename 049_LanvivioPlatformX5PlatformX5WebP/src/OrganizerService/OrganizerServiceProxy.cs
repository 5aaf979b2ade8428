/*
 * SOAP client for the organizer. One call reads a numeric threshold for a workspace. The other
 * submits a batch of actions for that workspace and returns result records. Both take the session
 * context first and run synchronously through Invoke.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.OrganizerService
{
    /// <summary>
    /// Client of the OrganizerService web service. The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "OrganizerServiceSoapBinding", Namespace = "https://webservices.lanvivio.com/")]
    public partial class OrganizerService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public long getOrganizerThreshold(ilContext context, string workspaceURI)
        {
            object[] results = this.Invoke("getOrganizerThreshold", new object[] { context, workspaceURI });
            // Unboxing cast: the first result must be a boxed long, or the cast throws
            // InvalidCastException.
            return (long)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiOrganizerResultData[] organize(ilContext context, string workspaceURI, apiOrganizerActionData[] actions)
        {
            // The actions array is sent as one parameter, so the whole batch goes in a single
            // request.
            object[] results = this.Invoke("organize", new object[] { context, workspaceURI, actions });
            return (apiOrganizerResultData[])results[0];
        }
    }
}
