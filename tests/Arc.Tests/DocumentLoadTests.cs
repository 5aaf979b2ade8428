using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.ObjectImpl;
using Xunit;

namespace Arc.Tests
{
    /// <summary>
    /// The communicator loading the documents of a workspace, against a server on 127.0.0.1 that
    /// answers every request with the XML a test sets.
    /// </summary>
    public class DocumentLoadTests : IDisposable
    {
        private static readonly string ProgramFolder = AppDomain.CurrentDomain.BaseDirectory;

        private readonly HttpListener listener = new HttpListener();
        private readonly string previousFolder;
        private string replyXml;

        public DocumentLoadTests()
        {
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
        public void LoadingTheDocumentsOfAWorkspaceAgainKeepsTheDocumentsItAlreadyHolds()
        {
            replyXml = "<documentListResponse><status><code>200</code><message>OK</message></status>"
                + "<document><id>501</id><name>Budget Summary.pdf</name><mimeType>application/pdf</mimeType><parentId>300</parentId><fileSize>120</fileSize></document>"
                + "<document><id>502</id><name>Audit Letter.pdf</name><mimeType>application/pdf</mimeType><parentId>300</parentId><fileSize>80</fileSize></document>"
                + "</documentListResponse>";
            ArcWorkspace workspace = new ArcWorkspace();
            workspace.ILuri = "urn:Lanvivio:WORKSPACE.42";
            workspace.WorkspaceSettings = new WorkspaceSettings();
            ARCCommunicator communicator = new ARCCommunicator();

            communicator.downloadDocumentsWithNotes(workspace);
            IBusinessObject budget = workspace.ServerObjectList["501"];
            ServerReport second = communicator.downloadDocumentsWithNotes(workspace);

            Assert.Equal("200", second.Code);
            Assert.Equal(2, workspace.ServerObjectList.Count);
            Assert.Same(budget, workspace.ServerObjectList["501"]);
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
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    reader.ReadToEnd();
                }
                byte[] reply = Encoding.UTF8.GetBytes(replyXml);
                context.Response.StatusCode = 200;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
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
