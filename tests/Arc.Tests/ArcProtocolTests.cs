using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Arc.Tests
{
    /// <summary>
    /// Requests sent the way ARCCommunicator sends them (the configured communicator's Invoke), to a
    /// server on 127.0.0.1 that records what arrives and answers with the XML a test sets.
    /// </summary>
    public class ArcProtocolTests : IDisposable
    {
        private static readonly string ProgramFolder = AppDomain.CurrentDomain.BaseDirectory;

        private readonly HttpListener listener = new HttpListener();
        private readonly string previousFolder;
        private string replyXml;
        private string receivedMethod;
        private string receivedPath;
        private string receivedQuery;
        private string receivedBody;

        public ArcProtocolTests()
        {
            // The configuration is read from Config/WSB.config under the working folder.
            previousFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = ProgramFolder;

            int port = FreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();

            ConnectionParameters.UrlScheme = "http";
            ConnectionParameters.ArcHostName = "127.0.0.1:" + port;
        }

        public void Dispose()
        {
            listener.Close();
            Environment.CurrentDirectory = previousFolder;
        }

        [Fact]
        public void FlagsRequestTunnelsGetInAFormPostAndReadsTheReply()
        {
            replyXml = "<flagsResponse><status><code>200</code><message>OK</message></status></flagsResponse>";
            GetFlagRequest request = new GetFlagRequest();
            request.PrepareFlagsRequest();

            GetFlagResponse response = CommunicatorFactory.Instance.ConfiguredCommunicator.Invoke(request) as GetFlagResponse;

            Assert.Equal("POST", receivedMethod);
            Assert.Equal("/services/flags", receivedPath);
            Dictionary<string, string> fields = Form(receivedBody);
            Assert.Equal("GET", fields["method"]);
            Assert.Equal(ConnectionParameters.GetClientId(), fields["client"]);
            Assert.NotNull(response);
            Assert.Null(response.failureResponse);
            Assert.Equal("200", response.serializedGetFlagResponse.Status.code);
        }

        [Fact]
        public void ErrorStatusInTheReplyBodyIsReadAsAFailureResponse()
        {
            replyXml = "<xmlResponse><status><code>400</code><errorId>E1</errorId><message>No such workspace</message><subcode>3-1</subcode></status>"
                + "<errors><error><code>400</code><message>No such workspace</message><subCode>3-1</subCode></error></errors></xmlResponse>";
            GetFlagRequest request = new GetFlagRequest();
            request.PrepareFlagsRequest();

            GetFlagResponse response = CommunicatorFactory.Instance.ConfiguredCommunicator.Invoke(request) as GetFlagResponse;

            Assert.NotNull(response.failureResponse);
            Assert.Equal("400", response.failureResponse.m_status.code);
            Assert.Equal("No such workspace", response.failureResponse.m_status.message);
            Assert.Null(response.serializedGetFlagResponse);
        }

        [Fact]
        public void ExpiredSessionReplyIsRaisedAsSessionExpiredException()
        {
            replyXml = "<xmlResponse><status><code>403</code><message>Session expired</message><subcode>1-1-3-1</subcode></status></xmlResponse>";
            GetFlagRequest request = new GetFlagRequest();
            request.PrepareFlagsRequest();

            SessionExpiredException ex = Assert.Throws<SessionExpiredException>(() => CommunicatorFactory.Instance.ConfiguredCommunicator.Invoke(request));

            Assert.Equal("IL_3_002_001", ex.ErrorCode);
        }

        [Fact]
        public void PartnerLookupSendsAnEmailWithAPlusSignUnchanged()
        {
            replyXml = "<getPartnerIdpIdResponse><status><code>200</code><message>OK</message></status><partnerIdpId>idp-7</partnerIdpId></getPartnerIdpIdResponse>";
            GetSSOPartnerIdpIdRequest request = new GetSSOPartnerIdpIdRequest();
            request.EmailAddress = "first+last@example.com";

            GetSSOPartnerIdpIdResponse response = CommunicatorFactory.Instance.ConfiguredCommunicator.Invoke(request) as GetSSOPartnerIdpIdResponse;

            Assert.Equal("GET", receivedMethod);
            Assert.Equal("first+last@example.com", Form(receivedQuery)["email"]);
            Assert.Equal("idp-7", response.serializedGetSSOPartnerIdpIdResponse.PartnerIdpId);
        }

        [Fact]
        public void ResponseWaitThatTimesOutClosesItsConnection()
        {
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                int port = ((IPEndPoint)silent.LocalEndpoint).Port;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + port + "/services/flags");
                request.Proxy = null;
                IAsyncResult accepted = silent.BeginAcceptSocket(null, null);

                WebException ex = Assert.Throws<WebException>(() => request.GetResponseWithTimeout(1000));

                Assert.Equal(WebExceptionStatus.Timeout, ex.Status);
                using (Socket server = silent.EndAcceptSocket(accepted))
                {
                    // The server never answers; once the wait has timed out the client must have
                    // given the connection up, so reading reaches its end instead of waiting.
                    bool closed = false;
                    byte[] buffer = new byte[4096];
                    while (!closed && server.Poll(10000000, SelectMode.SelectRead))
                    {
                        try
                        {
                            closed = server.Receive(buffer) == 0;
                        }
                        catch (SocketException)
                        {
                            closed = true;
                        }
                    }
                    Assert.True(closed);
                }
            }
            finally
            {
                silent.Stop();
            }
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                receivedMethod = context.Request.HttpMethod;
                receivedPath = context.Request.Url.AbsolutePath;
                int query = context.Request.RawUrl.IndexOf('?');
                receivedQuery = query < 0 ? string.Empty : context.Request.RawUrl.Substring(query + 1);
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    receivedBody = reader.ReadToEnd();
                }
                byte[] reply = Encoding.UTF8.GetBytes(replyXml);
                context.Response.StatusCode = 200;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        private static Dictionary<string, string> Form(string body)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string pair in body.Split('&'))
            {
                if (pair.Length == 0)
                {
                    continue;
                }
                int equals = pair.IndexOf('=');
                string name = equals < 0 ? pair : pair.Substring(0, equals);
                string value = equals < 0 ? string.Empty : HttpUtility.UrlDecode(pair.Substring(equals + 1));
                fields[name] = value;
            }
            return fields;
        }

        private static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
