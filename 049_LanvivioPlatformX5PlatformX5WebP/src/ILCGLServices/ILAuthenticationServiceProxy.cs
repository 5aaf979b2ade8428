/*
 * SOAP client for sign-in and password reset. Both methods send one request object and call Invoke
 * synchronously with the operation name. Each then casts the first element of the result array to
 * its reply type.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.ILCGLServices
{
    /// <summary>
    /// Client of the ILAuthenticationService web service. The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "ILAuthenticationServiceSoapBinding", Namespace = "http://data.cgl.lanvivio.com")]
    public partial class ILAuthenticationService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod(RequestNamespace = "http://data.cgl.lanvivio.com", ResponseNamespace = "http://data.cgl.lanvivio.com")]
        public AuthenticationReply Authentication(AuthenticationRequest request)
        {
            // The request is serialized as a single body element, and XmlSerializer omits any of
            // its string fields that are null.
            object[] results = this.Invoke("Authentication", new object[] { request });
            return (AuthenticationReply)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "http://data.cgl.lanvivio.com", ResponseNamespace = "http://data.cgl.lanvivio.com")]
        public ResetPasswordReply resetPassword(ResetPasswordRequest request)
        {
            // Shares only the pattern with Authentication: it takes its own request type and
            // returns a ResetPasswordReply.
            object[] results = this.Invoke("resetPassword", new object[] { request });
            return (ResetPasswordReply)results[0];
        }
    }
}
