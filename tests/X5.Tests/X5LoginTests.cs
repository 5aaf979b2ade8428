/*
 * Tests password and session sign-in of the login communicator against an HttpListener on a free
 * loopback port, served by a background thread with fixed SOAP and Arc XML replies. The
 * constructor moves the working folder to the program folder, forces the error-code class to
 * initialize, starts the server and points ConnectionParameters at it. Dispose reverses this: it
 * closes the listener, unbinds any context a sign-in bound and restores the folder. Parallel runs
 * are turned off for the assembly because the tests share static ConnectionParameters, the current
 * context and the process working folder.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.X5.CommunicationManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace X5.Tests
{
    /// <summary>
    /// Password sign-in through the login communicator, as SessionManager.login calls it, against a
    /// SOAP authentication service on 127.0.0.1 that knows one user, and the Arc session and user
    /// services the sign-in reads that user's profile from.
    /// </summary>
    public class X5LoginTests : IDisposable
    {
        /// <summary>
        /// The one user the stub knows. Serve compares the request's Username element with it and
        /// returns it as the Arc emailId, which the session test expects back as user.Name.
        /// </summary>
        private const string UserName = "ann@example.com";
        /// <summary>
        /// The only password the authentication stub accepts. Any other password gets the
        /// UserAuthenticationException fault.
        /// </summary>
        private const string RightPassword = "right-password";
        /// <summary>
        /// Base folder of the test run, where Config/WSB.config is expected.
        /// </summary>
        private static readonly string ProgramFolder = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Closing this in Dispose makes the blocked GetContext in Serve throw, which ends the
        /// server thread.
        /// </summary>
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread serverThread;
        /// <summary>
        /// Working folder before the test, restored in Dispose so later tests and the runner see it
        /// unchanged.
        /// </summary>
        private readonly string previousFolder;

        public X5LoginTests()
        {
            // The configuration is read from Config/WSB.config under the working folder.
            previousFolder = Environment.CurrentDirectory;
            // Must run before any communicator is created, since the configuration is located
            // relative to the working folder.
            Environment.CurrentDirectory = ProgramFolder;

            // Under Mono the appSettings of a test domain read empty once the SOAP client has
            // loaded its own configuration section, so the server error codes the sign-in compares
            // with are read first, as a program has them from its start.
            RuntimeHelpers.RunClassConstructor(typeof(MessageErrorCode).TypeHandle);

            // Port 0 on a probe socket lets the OS pick an unused port, so each test instance gets
            // its own listener address.
            int port = FreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // A background thread does not keep the process alive if a test ends without Dispose
            // stopping the loop.
            serverThread = new Thread(Serve) { IsBackground = true };
            serverThread.Start();

            // Both host names point at the same listener, and Serve tells the services apart only
            // by URL path. The listener is already started, so the first request finds it.
            ConnectionParameters.UrlScheme = "http";
            ConnectionParameters.ArcHostName = "127.0.0.1:" + port;
            ConnectionParameters.X5HostName = "127.0.0.1:" + port;
        }

        public void Dispose()
        {
            listener.Close();
            // A sign-in binds a current context. Unbinding it here means the next test starts
            // without one.
            if (Context.currentContext != null)
            {
                Context.currentContext.unbind();
            }
            Environment.CurrentDirectory = previousFolder;
        }

        [Fact]
        public void RightPasswordSignsInWithTheServerSessionIds()
        {
            ICommunicator communicator = (ICommunicator)Activator.CreateInstance(typeof(X5Communicator));
            User user = null;
            WProxy proxy = null;

            // The stub returns GSID-ann and SID-ann. The user's profile comes from the Arc stubs,
            // which answer only when the ssoGlobalSessionID=GSID-ann cookie is sent, so FirstName
            // "Ann" also shows that the global session id was passed on as that cookie.
            ISession session = communicator.login(Credentials(RightPassword), false, ref user, ref proxy);

            Assert.Equal("GSID-ann", session.getGlobalSessionID());
            Assert.Equal("SID-ann", session.getSessionID());
            Assert.Equal(NetWorkStatus.Online, user.NetWorkStatus);
            Assert.Equal("Ann", user.FirstName);
            Assert.NotNull(proxy);
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheAuthenticationErrorCode()
        {
            ICommunicator communicator = (ICommunicator)Activator.CreateInstance(typeof(X5Communicator));
            User user = null;
            WProxy proxy = null;

            // The stub answers with status 500 and faultstring
            // "UserAuthenticationException###Invalid user name or password". The expected
            // ErrorCode shows the sign-in maps the part before ### to IL_3_001_004 and keeps the
            // text after it in the message.
            LoginException refused = Assert.Throws<LoginException>(() => communicator.login(Credentials("wrong-password"), false, ref user, ref proxy));

            Assert.Equal("IL_3_001_004", refused.ErrorCode);
            Assert.Contains("Invalid user name or password", refused.Message);
        }

        [Fact]
        public void RealSessionSignInKeepsTheGivenIamTokens()
        {
            ICommunicator communicator = (ICommunicator)Activator.CreateInstance(typeof(X5Communicator));
            User user = null;
            WProxy proxy = null;
            // A password sign-in first binds the context that the profile call of the session
            // sign-in runs with.
            communicator.login(Credentials(RightPassword), false, ref user, ref proxy);

            // The Arc calls here still pass because the given global session id GSID-ann matches
            // the cookie the stub checks for. The IAM tokens are expected back unchanged, and the
            // user name comes from the users reply.
            ISession session = communicator.loginWithSession("GSID-ann", "IAM-ann", "CSID-ann", "ACCESS-ann", "REFRESH-ann", true, false, string.Empty, ref user, ref proxy);

            Assert.Equal("GSID-ann", session.getGlobalSessionID());
            Assert.Equal("ACCESS-ann", session.getIAMAccessToken());
            Assert.Equal("REFRESH-ann", session.getIAMRefreshToken());
            Assert.Equal(UserName, user.Name);
        }

        [Fact]
        public void SessionTheServerNoLongerKnowsIsNotReportedAlive()
        {
            ICommunicator communicator = (ICommunicator)Activator.CreateInstance(typeof(X5Communicator));
            User user = null;
            WProxy proxy = null;
            communicator.login(Credentials(RightPassword), false, ref user, ref proxy);

            // The SessionService stub answers every call with INVALID_SESSION_EXCEPTION, so even
            // right after a successful sign-in the check is expected to report false.
            Assert.False(communicator.IsServerAlive());
        }

        private static Credential Credentials(string password)
        {
            Credential credential = new Credential();
            credential.Email = UserName;
            credential.Password = password;
            return credential;
        }

        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            // The probe is stopped again so that HttpListener can bind the port it reserved.
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Answers the Authentication operation of /ILCGLServices/ilauthentication: the session ids
        /// for the known user and password, otherwise a SOAP fault "code###text" without detail.
        /// The Arc /services/sessions and /services/users calls of that session get the user's id
        /// and profile. The SOAP session service answers every call with its invalid-session fault.
        /// Every other request gets 404.
        /// </summary>
        private void Serve()
        {
            // One request is handled per pass. The loop ends once the listener is closed.
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    // Blocks until a request arrives. Closing the listener surfaces as either of
                    // the two exceptions below, and both end the thread quietly.
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                HttpListenerResponse response = context.Response;
                // Paths are matched by suffix, ignoring case, so any base path the client puts
                // before the service name is accepted.
                if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath.EndsWith("/ILCGLServices/ilauthentication", StringComparison.OrdinalIgnoreCase))
                {
                    XmlDocument request = new XmlDocument();
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        request.LoadXml(reader.ReadToEnd());
                    }
                    // Element matches by local name, so the prefixes and namespaces the SOAP
                    // client puts on Username and Password do not matter. An absent element gives
                    // null, which fails the check and yields the fault.
                    string user = Element(request, "Username");
                    string password = Element(request, "Password");
                    string body;
                    // Both values must match exactly (ordinal string equality). A right user with
                    // a wrong password and an unknown user get the same fault.
                    if (user == UserName && password == RightPassword)
                    {
                        response.StatusCode = 200;
                        body = "<AuthenticationResponse xmlns=\"http://data.cgl.lanvivio.com\"><AuthenticationResult>"
                            + "<GlobalSessionID>GSID-ann</GlobalSessionID><SessionID>SID-ann</SessionID><TicketNumber>T-ann</TicketNumber>"
                            + "</AuthenticationResult></AuthenticationResponse>";
                    }
                    else
                    {
                        // The fault has no detail element, only faultcode and a faultstring in the
                        // "code###text" form the sign-in splits.
                        response.StatusCode = 500;
                        body = "<soap:Fault><faultcode>soap:Client</faultcode>"
                            + "<faultstring>UserAuthenticationException###Invalid user name or password</faultstring></soap:Fault>";
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                        + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
                    response.ContentType = "text/xml; charset=utf-8";
                    // The length is set before writing so the response is sent with Content-Length
                    // rather than chunked.
                    response.ContentLength64 = bytes.Length;
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath.EndsWith("/x5/SessionService", StringComparison.OrdinalIgnoreCase))
                {
                    // The session service has no live sessions, so it answers with its invalid-session fault.
                    byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                        + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>"
                        + "<faultcode>soap:INVALID_SESSION_EXCEPTION</faultcode><faultstring>Session is not valid</faultstring></soap:Fault></soap:Body></soap:Envelope>");
                    response.StatusCode = 500;
                    response.ContentType = "text/xml; charset=utf-8";
                    response.ContentLength64 = bytes.Length;
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath.EndsWith("/services/sessions", StringComparison.OrdinalIgnoreCase) && SignedIn(context.Request))
                {
                    // userId 7 here is the id that the users reply below describes, tying the
                    // session to the profile.
                    ArcReply(response, "<sessionsGetResponse><status><code>200</code></status>"
                        + "<authenticatedUserId><userId>7</userId></authenticatedUserId></sessionsGetResponse>");
                }
                else if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath.EndsWith("/services/users", StringComparison.OrdinalIgnoreCase) && SignedIn(context.Request))
                {
                    ArcReply(response, "<userResponse><status><code>200</code></status><users><user>"
                        + "<userId>7</userId><firstName>Ann</firstName><lastName>Lee</lastName><emailId>" + UserName + "</emailId><userLocale />"
                        + "</user></users></userResponse>");
                }
                else
                {
                    response.StatusCode = 404;
                }
                // Closing each response sends it and frees the connection for the next request.
                response.Close();
            }
        }

        private static bool SignedIn(HttpListenerRequest request)
        {
            string cookies = request.Headers["Cookie"];
            // A plain substring test: any Cookie header containing the pair passes, whatever other
            // cookies come with it.
            return cookies != null && cookies.Contains("ssoGlobalSessionID=GSID-ann");
        }

        private static void ArcReply(HttpListenerResponse response, string xml)
        {
            // Arc replies are bare XML with a declaration, not wrapped in a SOAP envelope.
            byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml);
            response.StatusCode = 200;
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private static string Element(XmlDocument document, string localName)
        {
            // "*" lists every element in document order, so the first element with that local name
            // wins and its InnerText is returned.
            foreach (XmlNode node in document.GetElementsByTagName("*"))
            {
                if (node.LocalName == localName)
                {
                    return node.InnerText;
                }
            }
            return null;
        }
    }
}
