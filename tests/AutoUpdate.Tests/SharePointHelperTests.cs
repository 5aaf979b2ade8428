/*
 * Drives SharePointHelper against a small HTTP server in the test process that answers the SOAP
 * calls for enumerating webs, lists and list items, and serves one file for download. The fixture
 * picks a free loopback port and listens on it. A background thread parses each POST body as a
 * SOAP envelope and uses the request path and the operation element's name to choose a fixed
 * reply; a GET is answered only for the one document path. Tests build a helper on the /sites
 * address and check the ListItem tree it builds, the download of a document to a local file, and
 * the connection test for an unknown address.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using Lanvivio.Client.SharePointCommunicator;
using Lanvivio.Client.SharePointCommunicator.Common;
using Xunit;

namespace AutoUpdate.Tests
{
    /// <summary>
    /// Answers the webs.asmx and lists.asmx calls of a SharePoint server whose collection at
    /// /sites holds one site, "Team", with a document library ("Documents", holding plan.docx
    /// and the folder Drafts with draft.txt) and a task list. Files are served at their path.
    /// </summary>
    public sealed class SharePointSite : IDisposable
    {
        private const string Soap = "http://schemas.microsoft.com/sharepoint/soap/";
        private readonly HttpListener listener = new HttpListener();

        public SharePointSite()
        {
            // Binding to port 0 lets the operating system choose a free port. The probe is stopped
            // right away so that HttpListener can bind the same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Web URLs in the replies are built from Host, so the helper's follow-up calls come
            // back to this listener.
            Host = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Host + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Host { get; private set; }

        public static readonly byte[] PlanContent = Encoding.UTF8.GetBytes("quarterly plan");

        private void Serve()
        {
            while (true)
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
                // TrimStart removes every leading slash and one is put back, so for example
                // //sites/x becomes /sites/x before it is matched.
                string path = "/" + context.Request.Url.AbsolutePath.TrimStart('/');
                byte[] body = null;
                if (context.Request.HttpMethod == "POST")
                {
                    XmlDocument request = new XmlDocument();
                    // A POST body is parsed as a SOAP envelope before Answer looks at the request
                    // path.
                    request.Load(context.Request.InputStream);
                    // A null result means no reply matched, and the request falls through to the
                    // 404 below.
                    string result = Answer(path, request);
                    if (result != null)
                    {
                        // The operation's result is wrapped in a SOAP 1.1 envelope.
                        body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                            + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                            + result + "</soap:Body></soap:Envelope>");
                        context.Response.ContentType = "text/xml; charset=utf-8";
                    }
                }
                else if (path == "/sites/team/Documents/plan.docx")
                {
                    body = PlanContent;
                }
                // Unmatched SOAP calls, unknown paths and any request other than POST for other
                // paths all end here with an empty 404.
                if (body == null)
                {
                    context.Response.StatusCode = 404;
                }
                else
                {
                    // The length is set before the body is written, so the response is sent with a
                    // fixed length rather than chunked.
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                context.Response.Close();
            }
        }

        private string Answer(string path, XmlDocument request)
        {
            // The first child of soap:Body is taken as the operation element. Its local name,
            // together with the path, selects the reply.
            XmlElement call = (XmlElement)request.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].FirstChild;
            // The collection root lists one web whose Url is absolute under Host, so the helper's
            // next calls go to /sites/team.
            if (path == "/sites/_vti_bin/webs.asmx" && call.LocalName == "GetWebCollection")
            {
                return Result("GetWebCollection", "<Webs><Web Title=\"Team\" Url=\"" + Host + "/sites/team\" /></Webs>");
            }
            if (path == "/sites/team/_vti_bin/webs.asmx" && call.LocalName == "GetWebCollection")
            {
                // The team site reports no subwebs, which the test sees as an empty SubSites.
                return Result("GetWebCollection", "<Webs />");
            }
            if (path == "/sites/team/_vti_bin/lists.asmx" && call.LocalName == "GetListCollection")
            {
                // Two lists are returned, but the test asserts a single folder, Documents, so the
                // Tasks list is expected to be left out of the site's Folders.
                return Result("GetListCollection", "<Lists>"
                    + "<List Title=\"Documents\" ServerTemplate=\"101\" DefaultViewUrl=\"/sites/team/Documents/Forms/AllItems.aspx\" />"
                    + "<List Title=\"Tasks\" ServerTemplate=\"107\" DefaultViewUrl=\"/sites/team/Lists/Tasks/AllItems.aspx\" />"
                    + "</Lists>");
            }
            // The indexer returns the listName child in the SOAP namespace. Only the Documents
            // library has items; other list names get 404.
            if (path == "/sites/team/_vti_bin/lists.asmx" && call.LocalName == "GetListItems" && call["listName", Soap].InnerText == "Documents")
            {
                // Folder is looked up by name anywhere inside the call. A call without a Folder
                // element lists the library root.
                XmlNodeList folder = call.GetElementsByTagName("Folder");
                if (folder.Count == 0)
                {
                    // The root holds one row with a DocIcon and one folder row without it. The
                    // test expects the first as a document and Drafts as a folder. Editor values
                    // have the id;#name form, and the test expects ModifiedBy to hold only the
                    // name part.
                    return Result("GetListItems", Rows(
                        "<z:row ows_LinkFilename=\"plan.docx\" ows_FileRef=\"1;#sites/team/Documents/plan.docx\" ows_DocIcon=\"docx\" ows_Modified=\"2024-03-01 09:30:00\" ows_Editor=\"7;#Ann Lee\" />"
                        + "<z:row ows_LinkFilename=\"Drafts\" ows_FileRef=\"2;#sites/team/Documents/Drafts\" ows_Modified=\"2024-02-01 08:00:00\" ows_Editor=\"7;#Ann Lee\" />"));
                }
                // The subfolder is asked for by its path relative to the site. Any other folder
                // gets no reply and so a 404.
                if (folder[0].InnerText == "Documents/Drafts")
                {
                    return Result("GetListItems", Rows(
                        "<z:row ows_LinkFilename=\"draft.txt\" ows_FileRef=\"3;#sites/team/Documents/Drafts/draft.txt\" ows_DocIcon=\"txt\" ows_Modified=\"2024-02-02 08:00:00\" ows_Editor=\"9;#Bo Chan\" />"));
                }
            }
            return null;
        }

        private static string Result(string operation, string content)
        {
            // For example, GetListItems yields a GetListItemsResponse in the SOAP namespace that
            // wraps a GetListItemsResult holding the content.
            return "<" + operation + "Response xmlns=\"" + Soap + "\"><" + operation + "Result>" + content
                + "</" + operation + "Result></" + operation + "Response>";
        }

        private static string Rows(string rows)
        {
            // The rs and z prefixes are declared here so the z:row elements passed in parse as
            // rowset rows.
            return "<listitems xmlns:rs=\"urn:schemas-microsoft-com:rowset\" xmlns:z=\"#RowsetSchema\"><rs:data>" + rows + "</rs:data></listitems>";
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    /// <summary>
    /// The one site server is shared by all tests. The tests only read from it.
    /// </summary>
    public class SharePointHelperTests : IClassFixture<SharePointSite>
    {
        private readonly SharePointSite site;

        public SharePointHelperTests(SharePointSite site)
        {
            this.site = site;
        }

        [Fact]
        public void SiteListShowsTheSitesLibrariesFoldersAndDocuments()
        {
            // Default credentials are passed, but the server never checks any authentication.
            SharePointHelper helper = new SharePointHelper(site.Host + "/sites", CredentialCache.DefaultNetworkCredentials);

            // Assert.Single returns the only element, and it fails if there are zero or several.
            ListItem team = Assert.Single(helper.SiteList);
            Assert.True(team.IsSite);
            Assert.Equal("Team", team.FileName);
            Assert.Equal(site.Host + "/sites/team", team.Url);
            Assert.Empty(team.SubSites);

            ListItem library = Assert.Single(team.Folders);
            Assert.Equal("Documents", library.FileName);
            // The expected Url is the list's DefaultViewUrl with its /Forms/AllItems.aspx tail
            // removed.
            Assert.Equal("/sites/team/Documents", library.Url);

            ListItem plan = Assert.Single(library.Documents);
            Assert.False(plan.IsFolder);
            Assert.Equal("plan.docx", plan.FileName);
            // FileRef is expected exactly as sent, with its id;# prefix.
            Assert.Equal("1;#sites/team/Documents/plan.docx", plan.FileRef);
            Assert.Equal("Ann Lee", plan.ModifiedBy);

            ListItem drafts = Assert.Single(library.Folders);
            Assert.True(drafts.IsFolder);
            Assert.Equal("Drafts", drafts.FileName);
            // To get here, the helper must have made the GetListItems call scoped to the
            // Documents/Drafts folder.
            ListItem draft = Assert.Single(drafts.Documents);
            Assert.Equal("draft.txt", draft.FileName);
            Assert.Equal("Bo Chan", draft.ModifiedBy);
        }

        [Fact]
        public void DroppedDocumentIsDownloadedToATemporaryFile()
        {
            SharePointHelper helper = new SharePointHelper(site.Host + "/sites", CredentialCache.DefaultNetworkCredentials);
            // The path is site, then library, then its only document.
            ListItem plan = helper.SiteList[0].Folders[0].Documents[0];

            List<string> downloaded = helper.DownloadSiteContent(plan);

            // Exactly one local path is expected. It is deleted in finally, so a failed comparison
            // does not leave the file behind.
            string file = Assert.Single(downloaded);
            try
            {
                Assert.Equal(SharePointSite.PlanContent, File.ReadAllBytes(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AddressWithoutSharePointFailsTheConnectionTest()
        {
            SharePointHelper helper = new SharePointHelper(site.Host + "/sites", CredentialCache.DefaultNetworkCredentials);

            Assert.True(helper.TestConnection(site.Host + "/sites"));
            // Nothing under /nothing has a reply, so every request the helper sends there gets a
            // 404.
            Assert.False(helper.TestConnection(site.Host + "/nothing"));
        }
    }
}
