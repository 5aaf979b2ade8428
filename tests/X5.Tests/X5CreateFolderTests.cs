using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Platform;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.X5;
using Lanvivio.Platform.X5.CommunicationManager;
using Lanvivio.Platform.X5.ObjectImpl;
using Lanvivio.Platform.X5.PlatformX5WebProxies.SessionService;
using Xunit;

namespace X5.Tests
{
    /// <summary>
    /// Folder creation through the communicator, one organize call per folder, against an
    /// organizer service on 127.0.0.1 that refuses the folder named "Alpha" and creates the others.
    /// </summary>
    public class X5CreateFolderTests : IDisposable
    {
        private static readonly string ProgramFolder = AppDomain.CurrentDomain.BaseDirectory;

        private readonly HttpListener listener = new HttpListener();
        private readonly Thread serverThread;
        private readonly string previousFolder;

        public X5CreateFolderTests()
        {
            // The configuration is read from Config/WSB.config under the working folder.
            previousFolder = Environment.CurrentDirectory;
            Environment.CurrentDirectory = ProgramFolder;
            // The server error codes are read before the SOAP client loads, as in X5LoginTests.
            RuntimeHelpers.RunClassConstructor(typeof(MessageErrorCode).TypeHandle);

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            serverThread = new Thread(Serve) { IsBackground = true };
            serverThread.Start();

            ConnectionParameters.UrlScheme = "http";
            ConnectionParameters.ArcHostName = "127.0.0.1:" + port;
            ConnectionParameters.X5HostName = "127.0.0.1:" + port;
        }

        public void Dispose()
        {
            listener.Close();
            if (Context.currentContext != null)
            {
                Context.currentContext.unbind();
            }
            Environment.CurrentDirectory = previousFolder;
        }

        [Fact]
        public void RefusedFolderFailsAloneAndTheNextFolderIsCreated()
        {
            X5Workspace workspace = new X5Workspace();
            workspace.ILuri = "workspace.1";
            SyncCreateFolderCommand alpha = new SyncCreateFolderCommand() { Folder = new X5Folder(workspace) { Name = "Alpha" } };
            SyncCreateFolderCommand beta = new SyncCreateFolderCommand() { Folder = new X5Folder(workspace) { Name = "Beta" } };
            ilContext session = new ilContext() { globalSessionID = "GSID-ann", sessionID = "SID-ann" };
            new Context(new X5Session(session), null, null).bind();

            new X5Communicator().createFolder(new List<SyncCreateFolderCommand>() { alpha, beta }, false);

            Assert.True(alpha.hasStatus(SyncCommandStatus.Error));
            Assert.False(string.IsNullOrEmpty(alpha.WSBErrorCode));
            Assert.NotEqual(alpha.WSBErrorCode, beta.WSBErrorCode);
            Assert.True(beta.hasStatus(SyncCommandStatus.Complete));
            Assert.Equal("folder.Beta", beta.Folder.CurrentID);
        }

        [Fact]
        public void EachFolderGetsItsOwnReport()
        {
            X5Workspace workspace = new X5Workspace();
            workspace.ILuri = "workspace.1";
            SyncCreateFolderCommand beta = new SyncCreateFolderCommand() { Folder = new X5Folder(workspace) { Name = "Beta" } };
            SyncCreateFolderCommand gamma = new SyncCreateFolderCommand() { Folder = new X5Folder(workspace) { Name = "Gamma" } };
            new Context(new X5Session(new ilContext() { globalSessionID = "GSID-ann", sessionID = "SID-ann" }), null, null).bind();

            List<ServerReport> reports = new X5Communicator().createFolder(new List<SyncCreateFolderCommand>() { beta, gamma }, false);

            Assert.Equal(2, reports.Count);
            Assert.Equal("folder.Beta", reports[0].Id);
            Assert.Null(reports[0].FaultDescription);
            Assert.Equal("Name refused", reports[1].FaultDescription);
        }

        /// <summary>
        /// Answers the organize operation of /x5/OrganizerService: a SOAP fault without detail for
        /// an action that names "Alpha", a refused result for "Gamma", otherwise one created result
        /// with the URI "folder.Beta".
        /// Every other request gets 404.
        /// </summary>
        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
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
                if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath.EndsWith("/x5/OrganizerService", StringComparison.OrdinalIgnoreCase))
                {
                    string request;
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        request = reader.ReadToEnd();
                    }
                    string body;
                    if (request.Contains("Alpha"))
                    {
                        response.StatusCode = 500;
                        body = "<soap:Fault><faultcode>soap:DUPLICATE_NAME_EXCEPTION</faultcode><faultstring>Name already used</faultstring></soap:Fault>";
                    }
                    else if (request.Contains("Gamma"))
                    {
                        response.StatusCode = 200;
                        body = "<organizeResponse xmlns=\"https://webservices.lanvivio.com/\"><organizeResult><apiOrganizerResultData>"
                            + "<faultCode>409</faultCode><faultDescription>Name refused</faultDescription>"
                            + "</apiOrganizerResultData></organizeResult></organizeResponse>";
                    }
                    else
                    {
                        response.StatusCode = 200;
                        body = "<organizeResponse xmlns=\"https://webservices.lanvivio.com/\"><organizeResult><apiOrganizerResultData>"
                            + "<faultCode>0</faultCode><resourceURI>folder.Beta</resourceURI>"
                            + "</apiOrganizerResultData></organizeResult></organizeResponse>";
                    }
                    byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                        + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>");
                    response.ContentType = "text/xml; charset=utf-8";
                    response.ContentLength64 = bytes.Length;
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                else
                {
                    response.StatusCode = 404;
                }
                response.Close();
            }
        }
    }
}
