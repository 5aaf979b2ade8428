using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Platform;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.CommunicationManager.SerializedRequestObject;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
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
        private Func<string, string> replyFor;
        private string statusReply;
        private string file;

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
            if (file != null)
            {
                File.Delete(file);
            }
            Environment.CurrentDirectory = previousFolder;
            Context.currentContext = null;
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
        public void ExpiredSessionReplyToAReportReadThroughAReaderIsRaisedAsSessionExpiredException()
        {
            replyXml = "<xmlResponse><status><code>403</code><message>Session expired</message><subcode>1-1-3-1</subcode></status></xmlResponse>";
            ArcWorkspace workspace = new ArcWorkspace();
            workspace.ILuri = "workspace.5";
            MnADocument document = new MnADocument(workspace);
            document.CurrentID = "501";

            SessionExpiredException ex = Assert.Throws<SessionExpiredException>(() => new ARCCommunicator().GetDocumentAccessReport(document));

            Assert.Equal("IL_3_002_001", ex.ErrorCode);
        }

        [Fact]
        public void FlagsRequestOfAContextWithoutASessionSendsNoToken()
        {
            replyXml = "<flagsResponse><status><code>200</code><message>OK</message></status></flagsResponse>";
            new Context(null, new User(), null).bind();
            GetFlagRequest request = new GetFlagRequest();
            request.PrepareFlagsRequest();

            GetFlagResponse response = CommunicatorFactory.Instance.ConfiguredCommunicator.Invoke(request) as GetFlagResponse;

            Assert.False(Form(receivedBody).ContainsKey("csfToken"));
            Assert.Equal("200", response.serializedGetFlagResponse.Status.code);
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
        public void CourierProfileReplyKeepsTheUsersDetails()
        {
            GetMyCourierProfileResponse response = new GetMyCourierProfileResponse();
            response.processResponseXML("<getMyCourierProfileReponse><status><code>200</code><message>OK</message></status><courierProfile><user>"
                + "<country>GB</country><emailId>ann@example.com</emailId><firstName>Ann</firstName><userId>77</userId></user></courierProfile></getMyCourierProfileReponse>");

            string xml = Serialize(response.courierProfileResponse.CourierProfile.User);

            Assert.Contains("<country>GB</country><emailId>ann@example.com</emailId><firstName>Ann</firstName><userId>77</userId>", xml);
        }

        [Fact]
        public void FolderDeleteReplyIsReadWithItsStatus()
        {
            DeleteFolderResponse response = new DeleteFolderResponse();

            response.processResponseXML("<xmlWorkspaceContainedResponse><status><code>200</code><message>OK</message></status></xmlWorkspaceContainedResponse>");

            Assert.Equal("200", response.m_deleteResponse.Status.code);
        }

        [Fact]
        public void AggregatorRequestWritesTheDocumentAndTheFolderCallAsRequestElements()
        {
            SerializeAggregatorRequest aggregator = new SerializeAggregatorRequest();
            aggregator.request = new AggregatorDocumentCreateRequest { RelativeURL = "/services/workspaces/documents" };
            aggregator.aggregatorRequest = new AggregatorFolderCreateRequest { RelativeURL = "/services/workspaces/folders" };

            string xml = Serialize(aggregator);

            Assert.Contains("<request><relativeURL>/services/workspaces/documents</relativeURL></request><request><relativeURL>/services/workspaces/folders</relativeURL></request>", xml);
        }

        [Fact]
        public void DocumentIdsAreWrittenUnderTheirLowercaseNames()
        {
            documentIds ids = new documentIds();
            ids.Id = "501";
            ids.Version = "2";

            string xml = Serialize(ids);

            Assert.Contains("<id>501</id><version>2</version>", xml);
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

        [Fact]
        public void DocumentListForDownloadIsAskedWhenTheExchangeCountSettingIsMissing()
        {
            replyXml = "<workspaceDocumentsResponse><status><code>200</code><message>OK</message></status><documents>"
                + "<modifiedDocument><documentId>501</documentId><workspaceId>5</workspaceId></modifiedDocument></documents></workspaceDocumentsResponse>";
            DocumentParameter parameter = new DocumentParameter { ExchangeID = new[] { "5", "6" }, FromDate = "2024-01-01", ToDate = "2024-02-01", DocumentType = "ALL" };
            List<DocumentInfo> documents = null;

            WithSetting("NumberOfExchange", "", () => documents = new ARCCommunicator().GetDocumentListForDownLoad(parameter));

            Assert.Equal("501", Assert.Single(documents).DocumentId);
        }

        [Fact]
        public void FolderTreeSentInGroupsGivesEachFolderTheIdFromItsOwnGroupsReply()
        {
            int trees = 0;
            replyFor = path => "<folderTreeCreateResponse><status><code>200</code><message>OK</message></status><folderNode><name>Folder</name><id>"
                + (700 + ++trees) + "</id><parentId>300</parentId></folderNode></folderTreeCreateResponse>";
            ArcWorkspace workspace = new ArcWorkspace();
            workspace.ILuri = "workspace.5";
            workspace.WorkspaceSettings = new WorkspaceSettings();
            List<SyncCreateFolderCommand> commands = new List<SyncCreateFolderCommand>();
            foreach (string name in new[] { "Budget", "Audit" })
            {
                MnAFolder folder = new MnAFolder(workspace);
                folder.Name = name;
                SyncCreateFolderCommand command = new SyncCreateFolderCommand();
                command.Folder = folder;
                commands.Add(command);
            }

            WithSetting("ChunkFolderTree", "TRUE", () => new ARCCommunicator().createFolderTree(commands));

            Assert.Equal(2, trees);
            Assert.Equal("701", commands[0].Folder.CurrentID);
            Assert.Equal("702", commands[1].Folder.CurrentID);
            Assert.True(commands[1].hasStatus(SyncCommandStatus.Complete));
        }

        [Fact]
        public void DocumentMovedUnderLimitedPublishingTakesEachSourceFolderGroupOnce()
        {
            ArcWorkspace workspace = new ArcWorkspace();
            workspace.Id = new ObjectId(5, 5);
            workspace.WorkspaceSettings = new WorkspaceSettings();
            workspace.WorkspaceSettings.LimitedPublishingEnabled = true;
            MnAFolder source = new MnAFolder(workspace);
            MnAFolder target = new MnAFolder(workspace);
            ArcWorkspaceUserGroup group = new ArcWorkspaceUserGroup(workspace);
            group.Id = new ObjectId(5, 3);
            source.GroupPermissionList.Add(GroupPermissionGenerator.Instance.GenerateGroupPermission(workspace, group, ProtectionType.Do_Not_Protect,
                PermissionApplied.Full, PermissionApplied.Full, PermissionApplied.Full, PermissionApplied.Full, PermissionApplied.Full));
            MnADocument document = new MnADocument(workspace);
            document.Name = "Budget Summary.pdf";
            source.addChild(document);

            workspace.Move(new IBusinessObject[] { document }, target, ContentLocation.OnOrAfter);

            Assert.Single(document.GroupPermissionList);
        }

        [Fact]
        public void SettingTheGroupPermissionsOfADocumentInAFolderReportsSuccess()
        {
            ArcWorkspace workspace = new ArcWorkspace();
            workspace.Id = new ObjectId(5, 5);
            MnAFolder folder = new MnAFolder(workspace);
            ArcWorkspaceUserGroup group = new ArcWorkspaceUserGroup(workspace);
            group.Id = new ObjectId(5, 3);
            MnADocument document = new MnADocument(workspace);
            document.Name = "Budget Summary.pdf";
            folder.addChild(document);
            GroupPermissionObject permission = new GroupPermissionObject();
            permission.WorkspaceGroup = group;
            permission.SeeAllowed = true;

            WSBResponse response = document.SetContentGroupPermissions(new[] { permission }, false);

            Assert.Equal(Response.Success, response.MainResponse);
            Assert.Single(document.GroupPermissionList);
        }

        [Theory]
        [InlineData("SECURITY_QUESTION", "MultiFactorAuthentication_SecurityQuestion")]
        [InlineData("ONE_TIME_PASSWORD", "MultiFactorAuthentication_OneTimePassword")]
        public void SecuredWorkspaceEntryAsksForTheFactorTheServerNames(string state, string errorCode)
        {
            replyXml = "<workspaceEntryAuthResponse><status><code>200</code><message>OK</message></status><state>" + state + "</state></workspaceEntryAuthResponse>";
            ArcWorkspace workspace = new ArcWorkspace();
            workspace.ILuri = "workspace.5";
            workspace.IsSecuredWorkspace = true;
            User user = new User();
            user.setNetWorkStatus(NetWorkStatus.Online);
            new Context(new Session(), user, null).bind();

            MultiFactorAuthenticationException ex = Assert.Throws<MultiFactorAuthenticationException>(() => workspace.GetMultiFactorEntry(null, null, null));

            Assert.Equal(errorCode, ex.ErrorCode);
        }

        [Fact]
        public void DeleteReportsAfterAReplyWithoutAStatusKeepTheLaterDeletesOutcome()
        {
            int deletes = 0;
            replyFor = path => ++deletes == 1
                ? "<xmlResponse></xmlResponse>"
                : "<xmlWorkspaceContainedResponse><status><code>200</code><message>OK</message></status></xmlWorkspaceContainedResponse>";
            ArcWorkspace workspace = new ArcWorkspace();
            workspace.ILuri = "workspace.5";
            List<SyncDeleteDocumentCommand> commands = new List<SyncDeleteDocumentCommand>();
            foreach (string id in new[] { "501", "502" })
            {
                MnADocument document = new MnADocument(workspace);
                document.CurrentID = id;
                document.Name = "Report " + id + ".pdf";
                SyncDeleteDocumentCommand command = new SyncDeleteDocumentCommand();
                command.Document = document;
                commands.Add(command);
            }

            List<ServerReport> reports = new ARCCommunicator().deleteDocument(commands);

            Assert.Equal(2, reports.Count);
            Assert.Equal("400", reports[0].Code);
            Assert.Equal("200", reports[1].Code);
            Assert.Equal("OK", reports[1].Message);
        }

        [Fact]
        public void FooterCopyWhoseSourceFooterCannotBeReadKeepsTheDestinationFooter()
        {
            List<string> methods = new List<string>();
            replyFor = path =>
            {
                Dictionary<string, string> fields = Form(receivedBody);
                methods.Add(fields["method"]);
                return fields["workspaceId"] == "7"
                    ? "<xmlResponse><status><code>403</code><message>Session expired</message><subcode>1-1-3-1</subcode></status></xmlResponse>"
                    : "<workspaceFooterListResponse><status><code>200</code><message>OK</message></status><workspaceFooters>"
                        + "<footer><id>31</id><orderNo>1</orderNo><type>TEXT</type><name>Confidential</name></footer></workspaceFooters></workspaceFooterListResponse>";
            };
            ArcWorkspace source = new ArcWorkspace();
            source.ILuri = "workspace.7";
            ArcWorkspace destination = new ArcWorkspace();
            destination.ILuri = "workspace.5";
            destination.ILSourceuri = source.ILuri;
            BindUserWith(source);
            SyncCopyFooterSettingsCommand command = new SyncCopyFooterSettingsCommand();
            command.Workspace = destination;

            Assert.Throws<SessionExpiredException>(() => new ARCCommunicator().CopyFooterSettings(new List<SyncCopyFooterSettingsCommand> { command }));

            Assert.DoesNotContain("DELETE", methods);
        }

        [Fact]
        public void BPMProcessCopyMarksACommandThatFailsAfterAnotherSucceededAsAnError()
        {
            int lists = 0;
            replyFor = path => ++lists == 1
                ? "<bpmConfigurations><status><code>200</code><message>OK</message></status></bpmConfigurations>"
                : "<xmlResponse><status><code>400</code><errorId>E1</errorId><message>No such process</message><subcode>3-1</subcode></status>"
                    + "<errors><error><code>400</code><message>No such process</message><subCode>3-1</subCode></error></errors></xmlResponse>";
            ArcWorkspace source = RolesLoaded("workspace.7");
            BindUserWith(source);
            List<SyncCopyBPMProcessesCommand> commands = new List<SyncCopyBPMProcessesCommand>();
            foreach (string clone in new[] { "workspace.5", "workspace.6" })
            {
                ArcWorkspace workspace = RolesLoaded(clone);
                workspace.ILSourceuri = source.ILuri;
                SyncCopyBPMProcessesCommand command = new SyncCopyBPMProcessesCommand();
                command.Workspace = workspace;
                commands.Add(command);
            }

            new ARCCommunicator().CopyBPMProcesses(commands);

            Assert.Equal(2, lists);
            Assert.True(commands[0].hasStatus(SyncCommandStatus.Complete));
            Assert.True(commands[1].hasStatus(SyncCommandStatus.Error));
        }

        [Fact]
        public void ChunkedUploadWhoseAssemblyCheckFailsEndsAsAnError()
        {
            statusReply = "<xmlResponse><status><code>400</code><errorId>E1</errorId><message>Assembly failed</message><subcode>3-1</subcode></status>"
                + "<errors><error><code>400</code><message>Assembly failed</message><subCode>3-1</subCode></error></errors></xmlResponse>";
            replyFor = ChunkedUploadReply;
            file = Path.Combine(Path.GetTempPath(), "Plan " + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllText(file, "%PDF-1.4 plan");
            SyncCreateDocumentCommand command = Command();

            Assert.True(Upload(command), "the upload was still waiting for the assembled file");
            Assert.True(command.hasStatus(SyncCommandStatus.Error));
            Assert.Equal("Assembly failed", command.ErrorReason);
            Assert.Equal(100, command.Progress);
        }

        [Fact]
        public void ChunkedUploadWhileTheServerIsDownEndsAsAnError()
        {
            ConnectionParameters.ArcHostName = "127.0.0.1:" + FreePort();
            file = Path.Combine(Path.GetTempPath(), "Plan " + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllText(file, "%PDF-1.4 plan");
            SyncCreateDocumentCommand command = Command();

            Assert.True(Upload(command), "the upload was still trying to start the chunking");
            Assert.True(command.hasStatus(SyncCommandStatus.Error));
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
        /// Binds a context on this thread whose user already holds the given workspaces.
        /// </summary>
        private static void BindUserWith(params IWorkspace[] workspaces)
        {
            User user = new User();
            typeof(User).GetField("workspaceList", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(user, workspaces);
            new Context(new Session(), user, null).bind();
        }

        /// <summary>
        /// Runs with a WSB.config value as an installation sets it (each value is read once and
        /// kept), and puts the shipped value back.
        /// </summary>
        private static void WithSetting(string key, string value, Action action)
        {
            Dictionary<string, string> cache = (Dictionary<string, string>)typeof(Lanvivio.Common.Utilities.BusinessConfiguration)
                .GetField("configValuesCache", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string shipped = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue(key);
            cache[key] = value;
            try
            {
                action();
            }
            finally
            {
                cache[key] = shipped;
            }
        }

        /// <summary>
        /// A workspace whose roles have already been loaded (it has none).
        /// </summary>
        private static ArcWorkspace RolesLoaded(string uri)
        {
            ArcWorkspace workspace = new ArcWorkspace();
            workspace.ILuri = uri;
            typeof(AbstractWorkspace).GetField("workspaceRoles", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(workspace, new string[0]);
            return workspace;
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

        /// <summary>
        /// The reply to each step of a chunked upload, by the request's path.
        /// </summary>
        private string ChunkedUploadReply(string path)
        {
            if (path.EndsWith("/document/chunkedFile"))
            {
                return "<createFileChunkingResponse><status><code>200</code><message>OK</message></status><chunkedFileId>CF1</chunkedFileId></createFileChunkingResponse>";
            }
            else if (path.EndsWith("/document/file/status"))
            {
                return statusReply;
            }
            else if (path.EndsWith("/document/file"))
            {
                return "<fileCreateResponse><status><code>200</code><message>OK</message></status></fileCreateResponse>";
            }
            else
            {
                return "<xmlResponse><status><code>200</code><message>OK</message></status></xmlResponse>";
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
                byte[] reply = Encoding.UTF8.GetBytes(replyFor != null ? replyFor(receivedPath) : replyXml);
                context.Response.StatusCode = 200;
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = reply.Length;
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        private static string Serialize(object value)
        {
            StringBuilder xml = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(xml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
            }
            return xml.ToString();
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
