/*
 * Wraps two operations of the alert service as synchronous SOAP calls. prepareAlert returns an
 * apiAlertData for a resource URI and event type, which the caller can then pass to sendAlert
 * together with a context. Each method passes its arguments to Invoke in their declared order and
 * casts the first returned value.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.AlertService
{
    /// <summary>
    /// Client of the AlertService web service. The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "AlertServiceSoapBinding", Namespace = "https://webservices.lanvivio.com/")]
    public partial class AlertService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiAlertData prepareAlert(ilContext context, string resourceURI, string eventType)
        {
            // The argument order must match the operation's parameters. Faults reported by the
            // service surface as exceptions thrown from Invoke.
            object[] results = this.Invoke("prepareAlert", new object[] { context, resourceURI, eventType });
            return (apiAlertData)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public string[] sendAlert(ilContext context, apiAlertData alertData)
        {
            object[] results = this.Invoke("sendAlert", new object[] { context, alertData });
            return (string[])results[0];
        }
    }
}
