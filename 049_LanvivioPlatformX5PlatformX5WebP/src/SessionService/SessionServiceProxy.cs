/*
 * Synchronous SOAP client for the session life cycle. Direct logon calls turn a password
 * credential straight into an ilContext. The stepped flow starts with authenticateUser and
 * continues with continueUserLogonEndOtherSessions or acceptEULA, each returning an
 * ilLogonFlowContext that pairs the context with a step flag. The context obtained at logon is
 * what the remaining calls take, through to userLogoff.
 */
using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService
{
    /// <summary>
    /// Client of the SessionService web service. The caller sets Url before the first call.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "SessionServiceSoapBinding", Namespace = "https://webservices.lanvivio.com/")]
    public partial class SessionService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public ilContext userLogon(passwordCredential credential)
        {
            // The returned ilContext is the type the other calls of this service take as their
            // session argument.
            object[] results = this.Invoke("userLogon", new object[] { credential });
            return (ilContext)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public ilContext userLogonEndOtherSessions(passwordCredential credential)
        {
            // Same credential and result types as userLogon; only the operation name sent differs.
            object[] results = this.Invoke("userLogonEndOtherSessions", new object[] { credential });
            return (ilContext)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public ilContext userLogonUpdatePassword(passwordCredential credential, string newPassword)
        {
            // The new password travels as a separate string next to the current credential.
            object[] results = this.Invoke("userLogonUpdatePassword", new object[] { credential, newPassword });
            return (ilContext)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public ilLogonFlowContext authenticateUser(passwordCredential credential)
        {
            // Unlike userLogon, this returns the context wrapped together with a flag instead of a
            // bare ilContext.
            object[] results = this.Invoke("authenticateUser", new object[] { credential });
            return (ilLogonFlowContext)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public ilLogonFlowContext continueUserLogonEndOtherSessions(ilContext context)
        {
            // Takes the context from the previous flow step instead of a credential.
            object[] results = this.Invoke("continueUserLogonEndOtherSessions", new object[] { context });
            return (ilLogonFlowContext)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public ilLogonFlowContext acceptEULA(ilContext context)
        {
            // Also a flow step: it takes a context and returns a new flow context with its own
            // flag.
            object[] results = this.Invoke("acceptEULA", new object[] { context });
            return (ilLogonFlowContext)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public void userLogoff(ilContext context)
        {
            // No value is returned, so a failure can show only as an exception from Invoke.
            this.Invoke("userLogoff", new object[] { context });
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public bool isAlive(ilContext context)
        {
            // Unboxing cast: the first result must be a boxed bool, or the cast throws.
            object[] results = this.Invoke("isAlive", new object[] { context });
            return (bool)results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiChallengeQuestionData[] getAllSupportedChallengeQuestions(ilContext context)
        {
            // Even these lookup calls take a session context.
            object[] results = this.Invoke("getAllSupportedChallengeQuestions", new object[] { context });
            return (apiChallengeQuestionData[])results[0];
        }

        [SoapDocumentMethod(RequestNamespace = "https://webservices.lanvivio.com/", ResponseNamespace = "https://webservices.lanvivio.com/")]
        public apiCountryData[] getAllSupportedCountries(ilContext context)
        {
            // Returns country records carrying both a code and a numeric id.
            object[] results = this.Invoke("getAllSupportedCountries", new object[] { context });
            return (apiCountryData[])results[0];
        }
    }
}
