using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Platform;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Xunit;

namespace Arc.Tests
{
    /// <summary>
    /// A chunked document upload run the way the communicator's upload worker runs it, against a
    /// server on 127.0.0.1 that answers each step of the chunked upload.
    /// </summary>
    public class ChunkedUploadTests : IDisposable
    {
        private static readonly string ProgramFolder = AppDomain.CurrentDomain.BaseDirectory;

        private readonly HttpListener listener = new HttpListener();
        private readonly string previousFolder;
        private readonly string file;
        private string statusReply;

        public ChunkedUploadTests()
        {
            previousFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = ProgramFolder;

            int port = FreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();

            ConnectionParameters.UrlScheme = "http";
            ConnectionParameters.ArcHostName = "127.0.0.1:" + port;

            file = Path.Combine(Path.GetTempPath(), "Plan " + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllText(file, "%PDF-1.4 plan");
        }

        public void Dispose()
        {
            listener.Close();
            File.Delete(file);
            Environment.CurrentDirectory = previousFolder;
        }

        [Fact]
        public void ChunkedUploadWhoseAssemblyCheckFailsEndsAsAnError()
        {
            statusReply = "<xmlResponse><status><code>400</code><errorId>E1</errorId><message>Assembly failed</message><subcode>3-1</subcode></status>"
                + "<errors><error><code>400</code><message>Assembly failed</message><subCode>3-1</subCode></error></errors></xmlResponse>";
            SyncCreateDocumentCommand command = Command();

            Assert.True(Upload(command), "the upload was still waiting for the assembled file");
            Assert.True(command.hasStatus(SyncCommandStatus.Error));
            Assert.Equal("Assembly failed", command.ErrorReason);
            Assert.Equal(100, command.Progress);
        }

        private SyncCreateDocumentCommand Command()
        {
            ArcWorkspace workspace = new ArcWorkspace();
            workspace.ILuri = "workspace.5";
            MnADocument document = new MnADocument(workspace);
            document.Name = Path.GetFileName(file);
            document.Extension = ".pdf";
            document.ParentID = "7";
            document.setMimeType("application/pdf");
            document.setDisplayType("PDF");
            document.SysFilePath = file;
            document.setSize(new FileInfo(file).Length);
            SyncCreateDocumentCommand command = new SyncCreateDocumentCommand();
            command.Document = document;
            return command;
        }

        /// <summary>
        /// Runs the upload worker on its own thread and reports whether it ended within half a
        /// minute; the worker checks the assembly again only after 30 seconds.
        /// </summary>
        private bool Upload(SyncCreateDocumentCommand command)
        {
            new ARCCommunicator();
            User user = new User();
            user.setName("ann@example.com");
            Type createDocument = typeof(ARCCommunicator).GetNestedType("CreateDocument", BindingFlags.NonPublic);
            Type callParam = typeof(ARCCommunicator).GetNestedType("CreateDocCallParam", BindingFlags.NonPublic);
            object param = Activator.CreateInstance(callParam, true);
            callParam.GetField("syncCreateDoc").SetValue(param, command);
            object call = Activator.CreateInstance(createDocument, new object[] { new Context(new Session(), user, null) });
            Thread worker = new Thread(() => createDocument.GetMethod("UploadChunkedDocCall").Invoke(call, new object[] { param })) { IsBackground = true };
            worker.Start();
            return worker.Join(TimeSpan.FromSeconds(30));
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
                string path = context.Request.Url.AbsolutePath;
                string replyXml;
                if (path.EndsWith("/document/chunkedFile"))
                {
                    replyXml = "<createFileChunkingResponse><status><code>200</code><message>OK</message></status><chunkedFileId>CF1</chunkedFileId></createFileChunkingResponse>";
                }
                else if (path.EndsWith("/document/file/status"))
                {
                    replyXml = statusReply;
                }
                else if (path.EndsWith("/document/file"))
                {
                    replyXml = "<fileCreateResponse><status><code>200</code><message>OK</message></status></fileCreateResponse>";
                }
                else
                {
                    replyXml = "<xmlResponse><status><code>200</code><message>OK</message></status></xmlResponse>";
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

        private class Session : ISession
        {
            public string getGlobalSessionID() { return string.Empty; }
            public string getSessionID() { return string.Empty; }
            public string getCsfToken() { return string.Empty; }
            public UserAuthenticationFlag getUserAuthenticationFlag() { return default(UserAuthenticationFlag); }
            public string getIAMToken() { return string.Empty; }
            public string getConnectSid() { return string.Empty; }
            public string getIAMAccessToken() { return string.Empty; }
            public string getIAMRefreshToken() { return string.Empty; }
        }
    }
}
