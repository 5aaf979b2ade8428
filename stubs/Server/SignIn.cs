// Stands in for the classic sign-in services: the ILAuthentication SOAP call, the session service logoff, and the SAML assertion consumer that hands out open tokens.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Lanvivio.Platform.X5.PlatformX5WebProxies.ILCGLServices;

namespace ContentServer
{
    public class SignIn : Service
    {
        private const string SoapEnvelope = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string AuthenticationNamespace = "http://data.cgl.lanvivio.com";
        private const string SessionNamespace = "https://webservices.lanvivio.com/";

        /// <summary>
        /// Fault code the authentication service puts before "###" when the user name or password is wrong.
        /// </summary>
        private const string AuthenticationFault = "USER_AUTHENTICATION_EXCEPTION";

        public SignIn(Store store)
            : base(store)
        {
        }

        public override void Register(Router router)
        {
            router.Add("POST", "/ilauthentication", Authentication);
            router.Add("POST", "/x5/SessionService", SessionService);
            router.Add("POST", "/sp/ACS.saml2", AssertionConsumer);
        }

        private static XmlElement Operation(ServerCall call)
        {
            XmlDocument envelope = new XmlDocument();
            envelope.XmlResolver = null;
            envelope.LoadXml(call.BodyText);
            XmlNamespaceManager names = new XmlNamespaceManager(envelope.NameTable);
            names.AddNamespace("soap", SoapEnvelope);
            XmlElement body = envelope.SelectSingleNode("/soap:Envelope/soap:Body", names) as XmlElement;
            return body != null ? body.ChildNodes.OfType<XmlElement>().FirstOrDefault() : null;
        }

        private static string Envelope(string body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapEnvelope
                + "\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><soap:Body>"
                + body + "</soap:Body></soap:Envelope>";
        }

        /// <summary>
        /// A fault without a detail element, which the client raises as SoapHeaderException; the
        /// platform splits its message at "###" into code and text.
        /// </summary>
        private static void Fault(ServerCall call, string code, string text)
        {
            call.ReplyNote = code + " " + text;
            string fault = "<soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement(code + "###" + text) + "</faultstring></soap:Fault>";
            call.ReplyText(500, "text/xml; charset=utf-8", Envelope(fault));
        }

        private static string SecurityElement(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        private void Authentication(ServerCall call)
        {
            XmlElement operation = Operation(call);
            if (operation == null || operation.LocalName != "Authentication")
            {
                Fault(call, "UNSUPPORTED_OPERATION", "Only Authentication is served here.");
                return;
            }
            XmlElement requestElement = operation.ChildNodes.OfType<XmlElement>().FirstOrDefault();
            AuthenticationRequest request = null;
            if (requestElement != null)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(AuthenticationRequest), new XmlRootAttribute(requestElement.LocalName) { Namespace = requestElement.NamespaceURI });
                using (XmlNodeReader reader = new XmlNodeReader(requestElement))
                {
                    request = serializer.Deserialize(reader) as AuthenticationRequest;
                }
            }
            Account account = null;
            Logon logon = null;
            if (request != null && !string.IsNullOrEmpty(request.Password))
            {
                account = Store.FindUser(request.Username);
                if (account == null || account.Password != request.Password)
                {
                    Fault(call, AuthenticationFault, "Invalid user name or password.");
                    return;
                }
            }
            else if (request != null && !string.IsNullOrEmpty(request.Ticket))
            {
                logon = Store.Logons.FirstOrDefault(l => l.SessionToken == request.Ticket);
                if (logon == null)
                {
                    Fault(call, "TICKET_NOT_FOUND", "The remembered sign-in is no longer valid.");
                    return;
                }
            }
            else
            {
                Fault(call, AuthenticationFault, "Invalid user name or password.");
                return;
            }
            if (logon == null && account.SingleSession == "T" && !request.EndOtherSessions && Store.Logons.Any(l => l.UserId == account.Id))
            {
                Fault(call, "MULTI_LOGON_EXCEPTION", "The user is already signed in elsewhere.");
                return;
            }
            if (logon == null)
            {
                if (request.EndOtherSessions)
                {
                    Store.Logons.RemoveAll(l => l.UserId == account.Id);
                }
                logon = Store.StartLogon(account);
            }
            AuthenticationReply reply = new AuthenticationReply();
            reply.GlobalSessionID = logon.GlobalSessionId;
            reply.SessionID = logon.GlobalSessionId;
            reply.TicketNumber = request.DoNotRememberMe ? "" : logon.SessionToken;

            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add("", AuthenticationNamespace);
            StringBuilder result = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(result, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                new XmlSerializer(typeof(AuthenticationReply), new XmlRootAttribute("AuthenticationResult") { Namespace = AuthenticationNamespace })
                    .Serialize(writer, reply, namespaces);
            }
            call.ReplyText(200, "text/xml; charset=utf-8", Envelope("<AuthenticationResponse xmlns=\"" + AuthenticationNamespace + "\">" + result + "</AuthenticationResponse>"));
        }

        /// <summary>
        /// userLogoff ends the logon the context names; isAlive tells whether it still lives.
        /// </summary>
        private void SessionService(ServerCall call)
        {
            XmlElement operation = Operation(call);
            if (operation == null)
            {
                Fault(call, "UNSUPPORTED_OPERATION", "No operation in the request.");
                return;
            }
            string globalSessionId = operation.GetElementsByTagName("globalSessionID").OfType<XmlElement>().Select(e => e.InnerText).FirstOrDefault();
            Logon logon = Store.FindLogon(new[] { globalSessionId });
            switch (operation.LocalName)
            {
                case "userLogoff":
                    if (logon != null)
                    {
                        Store.Logons.Remove(logon);
                    }
                    call.ReplyText(200, "text/xml; charset=utf-8", Envelope("<userLogoffResponse xmlns=\"" + SessionNamespace + "\" />"));
                    break;
                case "isAlive":
                    call.ReplyText(200, "text/xml; charset=utf-8", Envelope("<isAliveResponse xmlns=\"" + SessionNamespace + "\"><isAliveResult>"
                        + (logon != null ? "true" : "false") + "</isAliveResult></isAliveResponse>"));
                    break;
                default:
                    Fault(call, "UNSUPPORTED_OPERATION", operation.LocalName + " is not served here.");
                    break;
            }
        }

        /// <summary>
        /// Takes the posted SAML response, signs in the user its Email attribute (or subject) names, and
        /// redirects with an open token that a later logon call exchanges for a session.
        /// </summary>
        private void AssertionConsumer(ServerCall call)
        {
            string email = null;
            try
            {
                XmlDocument assertion = new XmlDocument();
                assertion.XmlResolver = null;
                assertion.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(call["SAMLResponse"] ?? "")));
                foreach (XmlElement attribute in assertion.GetElementsByTagName("Attribute", "urn:oasis:names:tc:SAML:2.0:assertion").OfType<XmlElement>())
                {
                    if (attribute.GetAttribute("Name") == "Email")
                    {
                        email = attribute.InnerText.Trim();
                    }
                }
                if (string.IsNullOrEmpty(email))
                {
                    email = assertion.GetElementsByTagName("NameID", "urn:oasis:names:tc:SAML:2.0:assertion").OfType<XmlElement>().Select(e => e.InnerText.Trim()).FirstOrDefault();
                }
            }
            catch (Exception)
            {
                email = null;
            }
            Account account = Store.FindUser(email);
            if (account == null)
            {
                call.ReplyText(403, "text/plain; charset=utf-8", "The assertion names no known user.");
                return;
            }
            Logon logon = Store.StartLogon(account);
            logon.OpenToken = Store.NewToken();
            string location = "http://" + call.Request.Url.Authority + "/?opentoken=" + logon.OpenToken;
            call.ReplyText(302, "text/plain; charset=utf-8", location, new System.Collections.Generic.Dictionary<string, string> { { "Location", location } });
        }
    }
}
