/*
 * Wraps the remote UserService as synchronous SOAP calls. Each method packs its arguments in order
 * into an object array and hands them to Invoke with the operation name, then casts the first
 * element of the returned array to its declared result type. Every call takes an ilContext, and
 * the calls share only the connection settings of the base class, such as Url. A SOAP fault or
 * transport error surfaces as an exception thrown from Invoke.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.UserService
{
    /// <summary>
    /// Client of the UserService web service. The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "UserServiceSoapBinding", Namespace = "https://webservices.lanvivio.com/")]
    public partial class UserService : SoapHttpClientProtocol
    {
        /// <summary>
        /// The call is document style, with request and response wrapper elements in the service
        /// namespace; with no Action given, the SOAPAction header is that namespace followed by the
        /// method name.
        /// </summary>
        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiUserData getMyUserData(ilContext context)
        {
            // The string must equal this method's own name, because Invoke uses it to find the
            // attribute and parameter names that shape the request; the array order must match the
            // parameter order.
            object[] results = this.Invoke("getMyUserData", new object[] { context });
            return (apiUserData)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiUserProfileData getMyUserProfileData(ilContext context)
        {
            object[] results = this.Invoke("getMyUserProfileData", new object[] { context });
            return (apiUserProfileData)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public ilLogonFlowContext setMyBasicUserProfileData(ilContext context, nameValueNode[] basicProfileData)
        {
            // The result is a logon flow context rather than the profile data, so the caller reads
            // its flag to learn which logon step follows.
            object[] results = this.Invoke("setMyBasicUserProfileData", new object[] { context, basicProfileData });
            return (ilLogonFlowContext)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public DateTime getLastLoginDate(ilContext context)
        {
            object[] results = this.Invoke("getLastLoginDate", new object[] { context });
            // results[0] is unboxed to DateTime, so a response that carries no value throws here
            // instead of giving a default date.
            return (DateTime)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiUserPartial[] getMasterUsers(ilContext context, string[] emails)
        {
            // The e-mail list goes as one array parameter, and the returned array is cast
            // directly, so a null result stays null.
            object[] results = this.Invoke("getMasterUsers", new object[] { context, emails });
            return (apiUserPartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiUserPartial[] getUsersFromWorkspace(ilContext context, string workspaceURI)
        {
            object[] results = this.Invoke("getUsersFromWorkspace", new object[] { context, workspaceURI });
            return (apiUserPartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiUserPartial[] getRemovedUsersFromWorkspace(ilContext context, string workspaceURI)
        {
            object[] results = this.Invoke("getRemovedUsersFromWorkspace", new object[] { context, workspaceURI });
            return (apiUserPartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiUserPartial[] getUsersFromGroup(ilContext context, string groupURI)
        {
            object[] results = this.Invoke("getUsersFromGroup", new object[] { context, groupURI });
            return (apiUserPartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiUserPartial[] getUsersFromGroupInWorkspace(ilContext context, string groupURI, string workspaceURI)
        {
            // Both URIs are plain strings sent in the order group, then workspace; swapping them
            // would compile but query the wrong resources.
            object[] results = this.Invoke("getUsersFromGroupInWorkspace", new object[] { context, groupURI, workspaceURI });
            return (apiUserPartial[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public DateTime?[] getParticipantAccessHistory(ilContext context, string userURI, string workspaceURI)
        {
            object[] results = this.Invoke("getParticipantAccessHistory", new object[] { context, userURI, workspaceURI });
            // Each entry is a nullable DateTime, so callers must handle null dates inside the
            // returned history.
            return (DateTime?[])results[0];
        }
    }
}
