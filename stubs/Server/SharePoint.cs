// Stands in for a SharePoint site collection at /sites: its webs.asmx and lists.asmx calls and the files of its document libraries.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ContentServer
{
    /// <summary>
    /// A site: its sub-sites, document libraries and other lists.
    /// </summary>
    public class SharePointWeb
    {
        [XmlAttribute("title")]
        public string Title;

        /// <summary>
        /// The last segment of the site's address.
        /// </summary>
        [XmlAttribute("name")]
        public string Name;

        [XmlElement("site")]
        public List<SharePointWeb> SubSites = new List<SharePointWeb>();

        [XmlElement("list")]
        public List<SharePointList> Lists = new List<SharePointList>();
    }

    /// <summary>
    /// A list of a site; template 101 is a document library, whose folders and files live below its address.
    /// </summary>
    public class SharePointList
    {
        public const int DocumentLibrary = 101;

        [XmlAttribute("title")]
        public string Title;

        [XmlAttribute("name")]
        public string Name;

        [XmlAttribute("template")]
        public int Template = DocumentLibrary;

        [XmlElement("folder")]
        public List<SharePointItem> Folders = new List<SharePointItem>();

        [XmlElement("document")]
        public List<SharePointItem> Documents = new List<SharePointItem>();
    }

    /// <summary>
    /// A folder (with its own folders and documents) or a document (with its text as content).
    /// </summary>
    public class SharePointItem
    {
        [XmlAttribute("name")]
        public string Name;

        [XmlAttribute("created")]
        public string Created = "";

        [XmlAttribute("modified")]
        public string Modified = "";

        [XmlAttribute("editorId")]
        public int EditorId = 1;

        [XmlAttribute("editor")]
        public string Editor = "";

        [XmlElement("folder")]
        public List<SharePointItem> Folders = new List<SharePointItem>();

        [XmlElement("document")]
        public List<SharePointItem> Documents = new List<SharePointItem>();

        [XmlElement("text")]
        public string Text;

        /// <summary>
        /// The item's number in its list, given when the seed is read.
        /// </summary>
        [XmlIgnore]
        public int ItemId;

        public string Extension
        {
            get
            {
                int dot = Name.LastIndexOf('.');
                return dot > 0 ? Name.Substring(dot + 1) : "";
            }
        }
    }

    public class SharePoint : Service
    {
        public const string CollectionPath = "/sites";
        private const string Soap = "http://schemas.microsoft.com/sharepoint/soap/";
        private const string ServiceFolder = "/_vti_bin/";

        public SharePoint(Store store)
            : base(store)
        {
            foreach (SharePointWeb web in AllWebs(store.SharePointSites))
            {
                foreach (SharePointList list in web.Lists)
                {
                    // Item IDs are numbered once, when the stub starts, and each list counts from
                    // 1. The numbering goes depth-first in seed order, with each folder's number
                    // coming before the numbers of its contents. SharePoint instead gives an item
                    // its ID when the item is created.
                    int next = 0;
                    Number(list.Folders, list.Documents, ref next);
                }
            }
        }

        private static void Number(List<SharePointItem> folders, List<SharePointItem> documents, ref int next)
        {
            foreach (SharePointItem item in folders.Concat(documents))
            {
                item.ItemId = ++next;
                Number(item.Folders, item.Documents, ref next);
            }
        }

        private static IEnumerable<SharePointWeb> AllWebs(IEnumerable<SharePointWeb> webs)
        {
            foreach (SharePointWeb web in webs)
            {
                yield return web;
                foreach (SharePointWeb sub in AllWebs(web.SubSites))
                {
                    yield return sub;
                }
            }
        }

        public override void Register(Router router)
        {
            router.Add("POST", CollectionPath + "*", Service);
            router.Add("GET", CollectionPath + "/*", File);
        }

        /// <summary>
        /// The deepest site a path names (null for the collection itself) and the segments after it.
        /// </summary>
        private void FindWeb(string path, out SharePointWeb web, out string webPath, out List<string> rest)
        {
            web = null;
            webPath = CollectionPath;
            rest = path.Substring(CollectionPath.Length).Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            List<SharePointWeb> children = Store.SharePointSites;
            while (rest.Count > 0)
            {
                string name = rest[0];
                SharePointWeb next = children.FirstOrDefault(w => string.Equals(w.Name, name, StringComparison.OrdinalIgnoreCase));
                if (next == null)
                {
                    break;
                }
                web = next;
                webPath += "/" + next.Name;
                children = next.SubSites;
                rest.RemoveAt(0);
            }
        }

        /// <summary>
        /// The SOAP calls of webs.asmx and lists.asmx below a site's _vti_bin folder.
        /// </summary>
        private void Service(ServerCall call)
        {
            int at = call.FullPath.IndexOf(ServiceFolder, StringComparison.OrdinalIgnoreCase);
            if (at < 0)
            {
                call.ReplyText(404, "text/plain; charset=utf-8", "Not found: " + call.FullPath);
                return;
            }
            string service = call.FullPath.Substring(at + ServiceFolder.Length).ToLowerInvariant();
            SharePointWeb web;
            string webPath;
            List<string> rest;
            FindWeb(call.FullPath.Substring(0, at), out web, out webPath, out rest);
            XmlElement operation = null;
            try
            {
                XmlDocument request = new XmlDocument();
                request.XmlResolver = null;
                request.LoadXml(call.BodyText);
                XmlNodeList body = request.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/");
                // The operation is read from the first element inside the SOAP body, and the
                // SOAPAction header is never consulted. ASP.NET web services such as SharePoint's
                // route SOAP 1.1 calls by that header by default.
                operation = body.Count > 0 ? body[0].ChildNodes.OfType<XmlElement>().FirstOrDefault() : null;
            }
            catch (XmlException)
            {
            }
            if (rest.Count > 0 || operation == null)
            {
                SoapFault(call, rest.Count > 0 ? "There is no Web named \"" + call.FullPath.Substring(0, at) + "\"." : "The request is not a SOAP call.");
                return;
            }
            string host = call.Request.Url.GetLeftPart(UriPartial.Authority);
            if (service == "webs.asmx" && operation.LocalName == "GetWebCollection")
            {
                IEnumerable<SharePointWeb> subSites = web != null ? web.SubSites : Store.SharePointSites;
                StringBuilder webs = new StringBuilder("<Webs>");
                foreach (SharePointWeb sub in subSites)
                {
                    webs.Append("<Web Title=\"" + SecurityElement.Escape(sub.Title) + "\" Url=\"" + SecurityElement.Escape(host + webPath + "/" + sub.Name) + "\" />");
                }
                SoapResult(call, "GetWebCollection", webs.Append("</Webs>").ToString());
            }
            else if (service == "lists.asmx" && operation.LocalName == "GetListCollection")
            {
                StringBuilder lists = new StringBuilder("<Lists>");
                // The collection address itself has no lists in this stub. A SharePoint site
                // collection always has a root web, and that root web holds lists of its own.
                foreach (SharePointList list in web != null ? web.Lists : new List<SharePointList>())
                {
                    string view = list.Template == SharePointList.DocumentLibrary
                        ? webPath + "/" + list.Name + "/Forms/AllItems.aspx"
                        : webPath + "/Lists/" + list.Name + "/AllItems.aspx";
                    // Each List element carries only Title, ServerTemplate and DefaultViewUrl
                    // here. SharePoint also returns further attributes, such as the list's ID and
                    // Name.
                    lists.Append("<List Title=\"" + SecurityElement.Escape(list.Title) + "\" ServerTemplate=\"" + list.Template + "\" DefaultViewUrl=\"" + SecurityElement.Escape(view) + "\" />");
                }
                SoapResult(call, "GetListCollection", lists.Append("</Lists>").ToString());
            }
            else if (service == "lists.asmx" && operation.LocalName == "GetListItems")
            {
                ListItems(call, operation, web, webPath);
            }
            else
            {
                SoapFault(call, "The operation " + operation.LocalName + " is not offered by " + service + ".");
            }
        }

        /// <summary>
        /// The folders and documents directly in a list, or in the folder its query options name
        /// (relative to the site, starting with the list).
        /// </summary>
        private void ListItems(ServerCall call, XmlElement operation, SharePointWeb web, string webPath)
        {
            XmlElement listName = operation.GetElementsByTagName("listName", Soap).OfType<XmlElement>().FirstOrDefault();
            SharePointList list = web == null || listName == null ? null : web.Lists.FirstOrDefault(l =>
                string.Equals(l.Title, listName.InnerText, StringComparison.OrdinalIgnoreCase) || string.Equals(l.Name, listName.InnerText, StringComparison.OrdinalIgnoreCase));
            if (list == null)
            {
                SoapFault(call, "List does not exist.");
                return;
            }
            List<SharePointItem> folders = list.Folders;
            List<SharePointItem> documents = list.Documents;
            string folderPath = webPath + "/" + list.Name;
            // Only the Folder query option is honoured. The call's query, view fields and row
            // limit are ignored, so every item at that level is returned. SharePoint applies those
            // options when it builds the rows.
            XmlElement folder = operation.GetElementsByTagName("Folder").OfType<XmlElement>().FirstOrDefault();
            if (folder != null && folder.InnerText.Trim().Length > 0)
            {
                string relative = folder.InnerText.Trim().TrimStart('/');
                string siteRelative = webPath.TrimStart('/') + "/";
                if (relative.StartsWith(siteRelative, StringComparison.OrdinalIgnoreCase))
                {
                    relative = relative.Substring(siteRelative.Length);
                }
                List<string> names = relative.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).ToList();
                foreach (string name in names)
                {
                    SharePointItem next = folders.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                    if (next == null)
                    {
                        SoapFault(call, "The folder " + folder.InnerText + " does not exist.");
                        return;
                    }
                    folders = next.Folders;
                    documents = next.Documents;
                    folderPath += "/" + next.Name;
                }
            }
            StringBuilder rows = new StringBuilder("<listitems xmlns:s=\"uuid:BDC6E3F0-6DA3-11d1-A2A3-00AA00C14882\" xmlns:dt=\"uuid:C2F41010-65B3-11d1-A29F-00AA00C14882\" xmlns:rs=\"urn:schemas-microsoft-com:rowset\" xmlns:z=\"#RowsetSchema\">");
            rows.Append("<rs:data ItemCount=\"" + (folders.Count + documents.Count) + "\">");
            foreach (SharePointItem item in folders)
            {
                rows.Append(Row(item, folderPath, false));
            }
            foreach (SharePointItem item in documents)
            {
                rows.Append(Row(item, folderPath, true));
            }
            SoapResult(call, "GetListItems", rows.Append("</rs:data></listitems>").ToString());
        }

        private static string Row(SharePointItem item, string folderPath, bool isDocument)
        {
            string fileRef = (folderPath + "/" + item.Name).TrimStart('/');
            StringBuilder row = new StringBuilder("<z:row");
            // Each row carries only a handful of ows_ fields. SharePoint returns many more per
            // item, for example the fields of the default view.
            row.Append(" ows_ID=\"" + item.ItemId + "\"");
            row.Append(" ows_LinkFilename=\"" + SecurityElement.Escape(item.Name) + "\"");
            row.Append(" ows_FileRef=\"" + item.ItemId + ";#" + SecurityElement.Escape(fileRef) + "\"");
            row.Append(" ows_FSObjType=\"" + item.ItemId + ";#" + (isDocument ? "0" : "1") + "\"");
            if (isDocument && item.Extension.Length > 0)
            {
                row.Append(" ows_DocIcon=\"" + SecurityElement.Escape(item.Extension) + "\"");
            }
            row.Append(" ows_Created=\"" + SecurityElement.Escape(item.Created) + "\"");
            row.Append(" ows_Modified=\"" + SecurityElement.Escape(item.Modified) + "\"");
            row.Append(" ows_Editor=\"" + item.EditorId + ";#" + SecurityElement.Escape(item.Editor) + "\"");
            return row.Append(" />").ToString();
        }

        private static void SoapResult(ServerCall call, string operation, string content)
        {
            call.ReplyText(200, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<" + operation + "Response xmlns=\"" + Soap + "\"><" + operation + "Result>" + content
                + "</" + operation + "Result></" + operation + "Response></soap:Body></soap:Envelope>");
        }

        private static void SoapFault(ServerCall call, string message)
        {
            call.ReplyNote = "fault " + message;
            // The fault holds only faultcode and faultstring. SharePoint's faults also carry a
            // detail element with its own error string and error code.
            call.ReplyText(500, "text/xml; charset=utf-8", "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault>"
                + "<faultcode>soap:Server</faultcode><faultstring>" + SecurityElement.Escape(message) + "</faultstring>"
                + "</soap:Fault></soap:Body></soap:Envelope>");
        }

        /// <summary>
        /// A document of a library, by its address.
        /// </summary>
        private void File(ServerCall call)
        {
            SharePointWeb web;
            string webPath;
            List<string> rest;
            FindWeb(call.FullPath, out web, out webPath, out rest);
            SharePointList list = web != null && rest.Count >= 2
                ? web.Lists.FirstOrDefault(l => l.Template == SharePointList.DocumentLibrary && string.Equals(l.Name, rest[0], StringComparison.OrdinalIgnoreCase))
                : null;
            SharePointItem document = null;
            if (list != null)
            {
                List<SharePointItem> folders = list.Folders;
                List<SharePointItem> documents = list.Documents;
                for (int i = 1; i < rest.Count - 1 && folders != null; i++)
                {
                    SharePointItem next = folders.FirstOrDefault(f => string.Equals(f.Name, rest[i], StringComparison.OrdinalIgnoreCase));
                    folders = next != null ? next.Folders : null;
                    documents = next != null ? next.Documents : null;
                }
                document = documents != null ? documents.FirstOrDefault(d => string.Equals(d.Name, rest[rest.Count - 1], StringComparison.OrdinalIgnoreCase)) : null;
            }
            if (document == null)
            {
                call.ReplyText(404, "text/plain; charset=utf-8", "Not found: " + call.FullPath);
                call.ReplyNote = "not found";
                return;
            }
            // Every document is served as application/octet-stream, and its body is the UTF-8
            // bytes of its seeded text. SharePoint serves the stored file content with a content
            // type taken from the file.
            call.Reply(200, "application/octet-stream", Encoding.UTF8.GetBytes(document.Text ?? ""));
        }
    }
}
