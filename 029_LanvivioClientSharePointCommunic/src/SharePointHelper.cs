/*
 * Builds a tree of sites, document libraries, folders and documents from a SharePoint server
 * through its webs.asmx and lists.asmx services, and downloads chosen nodes of that tree into
 * fresh temporary directories. The tree is built on construction or by ChangeServer: GetSites and
 * GetSubSites walk the webs, GetLists picks out the document libraries of each web, and
 * AddListsItems and AddSubFolderContent fill in their items recursively. Downloads go through
 * DownloadSiteContent, which hands folders to DownloadFolder and files to DownloadFile. Both of
 * these fetch each file with a plain HTTP GET carrying the same credentials. The fields serverUrl,
 * credentials and siteList are shared by all instance methods, and most service failures are
 * swallowed so that a partial tree or result is returned.
 */
using Lanvivio.Client.SharePointCommunicator.Common;
using Lanvivio.Client.SharePointCommunicator.SPCopyService;
using Lanvivio.Client.SharePointCommunicator.SPListService;
using Lanvivio.Client.SharePointCommunicator.SPWebsService;
using Lanvivio.Common.Utilities.Exceptions;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Xml;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Client.SharePointCommunicator
{
    /// <summary>
    /// Holds one server address and one credential set that every proxy this class creates is
    /// given, plus the content tree last read from that server.
    /// </summary>
    public class SharePointHelper
    {
        /// <summary>
        /// Lists whose ServerTemplate attribute equals this value are treated as document libraries
        /// by GetLists; all other lists are skipped.
        /// </summary>
        private const int DocumentLibraryTemplate = 101;

        /// <summary>
        /// Base address used both for enumerating webs and, after trimming its last path segment,
        /// as the host prefix for file downloads.
        /// </summary>
        private String serverUrl;
        private ICredentials credentials;
        /// <summary>
        /// Root of the enumerated content tree; it is an empty list until a GetSites call completes
        /// without throwing.
        /// </summary>
        private UISiteContentList siteList;

        public UISiteContentList SiteList
        {
            get { return siteList; }
            set
            {
                siteList = value;
            }
        }
        public ICredentials Credentials
        {
            get { return credentials; }
            set
            {
                credentials = value;
            }
        }
        /// <summary>
        /// Setting this only changes the stored address and does not rebuild SiteList; ChangeServer
        /// does both.
        /// </summary>
        public String ServerUrl
        {
            get { return serverUrl; }
            set
            {
                serverUrl = value;
            }
        }

        /// <summary>
        /// Enumerates the whole server at once, so construction costs one web-service round trip
        /// per web, per library and per folder.
        /// </summary>
        public SharePointHelper(String serverUrl, ICredentials credentials)
        {
            this.serverUrl = serverUrl;
            this.credentials = credentials;
            siteList = new UISiteContentList();
            try
            {
                // The field is replaced only if GetSites returns; when it throws, the exception
                // goes to ILCException.HandleException and SiteList stays the empty list created
                // just above.
                siteList = GetSites(serverUrl, credentials);
            }
            catch (Exception exc)
            {
                ILCException.HandleException(exc);
            }

        }
        /// <summary>
        /// Returns one ListItem per web that the service reports at the given address, each with
        /// its document libraries and, recursively, its sub-webs filled in.
        /// </summary>
        private UISiteContentList GetSites(string url, ICredentials credentials)
        {
            Webs webProxy = new Webs();
            webProxy.PreAuthenticate = true;
            webProxy.Credentials = credentials;

            // The service path is appended directly, so a url with a trailing slash yields a
            // doubled slash in the request address.
            webProxy.Url = url + @"/_vti_bin/webs.asmx";
            XmlNode webCollection = null;
            UISiteContentList siteslist = new UISiteContentList();
          
            try
            {
                webCollection = webProxy.GetWebCollection();
            }
            catch
            {
                // A failure to reach the webs service gives an empty list rather than an
                // exception, but failures inside GetLists are not caught here and do propagate.
                return siteslist;
            }
            if (webCollection != null && webCollection.ChildNodes != null && webCollection.ChildNodes.Count > 0)
            {
                foreach (XmlNode node in webCollection.ChildNodes)
                {
                    Console.WriteLine(node.Attributes["Url"].Value);
                    ListItem listSiteItem = new ListItem(node.Attributes["Title"].Value, true, node.Attributes["Url"].Value);
                    GetLists(node.Attributes["Url"].Value, credentials, listSiteItem);
                    siteslist.Add(listSiteItem);
                    // The item is added before its SubSites are filled; this is harmless because
                    // the list holds a reference and the property is set on the same object.
                    listSiteItem.SubSites = GetSubSites(node.Attributes["Url"].Value, credentials);
                }
            }
            else if (webCollection != null)
            {
                // When the service answers with no child webs, the url itself is taken as the only
                // site, using the url as both the title and the address.
                ListItem listSiteItem = new ListItem(url, true, url);
                GetLists(url, credentials, listSiteItem);
                siteslist.Add(listSiteItem);
                listSiteItem.SubSites = GetSubSites(url, credentials);
            }
            return siteslist;
        }
        /// <summary>
        /// Same walk as GetSites but without the fallback for an empty answer, so the recursion
        /// stops at a web that has no sub-webs or whose service call fails.
        /// </summary>
        private UISiteContentList GetSubSites(string url, ICredentials credentials)
        {
            Webs webProxy = new Webs();
            webProxy.PreAuthenticate = true;
            webProxy.Credentials = credentials;

            webProxy.Url = url + @"/_vti_bin/webs.asmx";
            XmlNode webCollection = null;
            UISiteContentList siteslist = new UISiteContentList();
            try
            {
                webCollection = webProxy.GetWebCollection();
            }
            catch
            {
                return siteslist;
            }
            if (webCollection != null && webCollection.ChildNodes != null && webCollection.ChildNodes.Count > 0)
            {
                foreach (XmlNode node in webCollection.ChildNodes)
                {
                    Console.WriteLine(node.Attributes["Url"].Value);
                    ListItem listSiteItem = new ListItem(node.Attributes["Title"].Value, true, node.Attributes["Url"].Value);
                    GetLists(node.Attributes["Url"].Value, credentials, listSiteItem);
                    siteslist.Add(listSiteItem);
                    // Recurses once per level of web nesting; each level makes a fresh call to the
                    // service of that child web.
                    listSiteItem.SubSites = GetSubSites(node.Attributes["Url"].Value, credentials);
                }
            }
            return siteslist;
        }
        /// <summary>
        /// Adds one folder item per document library of the web to listSiteItem.Folders; there is
        /// no exception handling, so a failed GetListCollection ends the whole enumeration.
        /// </summary>
        private void GetLists(string url, ICredentials credentials, ListItem listSiteItem)
        {
            Lists listProxy = new Lists();

            listProxy.PreAuthenticate = true;
            listProxy.Credentials = credentials;
            listProxy.Url = url + @"/_vti_bin/lists.asmx";


            foreach (XmlNode list in listProxy.GetListCollection().ChildNodes)
            {
                if (Convert.ToInt32(list.Attributes[@"ServerTemplate"].Value) == DocumentLibraryTemplate)
                {
                    string name = list.Attributes[@"Title"].Value;
                    string folder;
                    // The library folder comes from its default view address, e.g.
                    // "/sites/a/Shared Documents/Forms/AllItems.aspx" becomes "/sites/a/Shared
                    // Documents".
                    folder = list.Attributes[@"DefaultViewUrl"].Value.Replace(@"/Forms/AllItems.aspx", string.Empty);
                    ListItem listFolderItem = new ListItem(name, folder, true);
                    // Console output only, and it never feeds into the tree; a url with no '/'
                    // makes LastIndexOf return -1, and Substring then throws.
                    Console.WriteLine(url.Substring(0, url.LastIndexOf('/')) + folder + "/" + name);
                    // The library title, not its folder path, is what GetListItems and later the
                    // Folder query option are keyed on.
                    AddListsItems(url, name, credentials, listFolderItem);
                    listSiteItem.Folders.Add(listFolderItem);
                }
            }
        }

        /// <summary>
        /// Reads the root level of a library and sorts each row into a document or a subfolder of
        /// listFolderItem, descending into subfolders through AddSubFolderContent.
        /// </summary>
        private void AddListsItems(string url, string listName, ICredentials credentials, ListItem listFolderItem)
        {
            Lists listProxy = new Lists();

            listProxy.PreAuthenticate = true;
            listProxy.Credentials = credentials;
            listProxy.Url = url + @"/_vti_bin/lists.asmx";

            //fetch all items in the list in an XML object. GetListItems() in the Lists.asmx WS returns a list within an XmlNode object
            //inBuilt: uses CAML query under the hood

            XmlTextReader xtr = null;
            DataSet ds = null;
            try
            {
                // An empty view name asks the service for the list's default view; a failed call
                // is ignored and leaves xtr null.
                xtr = new XmlTextReader(listProxy.GetListItems(listName, null, null, null, null, null, string.Empty).OuterXml, XmlNodeType.Element, null);
            }
            catch
            { }
           
            //transform XML object to a DataSet for easy iteration
            ds = new DataSet();
            // ReadXml turns the returned XML into tables, and each list item ends up as a row in
            // the table named "row" with its fields as "ows_" columns.
            ds.ReadXml(xtr);

            // No "row" table means the library has no items at this level, so nothing is added.
            if (ds.Tables["row"] != null)
            {
                foreach (DataRow dr in ds.Tables["row"].Rows)
                {
                    //open the XML object for viewing and there must be 4 tables in the object. 'Row' tables is the one that holds the field names and field values

                    #region ALL_ITEMS in LIST


                    #region [Concepts] Key File Attributes
                    // For MultilingualWorkspace on SharePoint:
                    //      field "Path" refers to ows_URL of rows of the table "row" in XML
                    //      field "FileExtension" refers to ows_DocIcon
                    #endregion

                    string filePath = dr["ows_LinkFilename"].ToString();
                    // The part after the first '#' is kept, e.g. "x;#lib/a.docx" gives
                    // "lib/a.docx"; a value without '#' makes index 1 throw.
                    string url_ = dr["ows_FileRef"].ToString();
                    Char[] chars = { Convert.ToChar('#') };
                    url_ = url_.Split(chars)[1].ToString();
                    chars = new Char[] { Convert.ToChar('/') };
                    url_ = url.Split(chars)[0].ToString() + "//" + url.Split(chars)[2].ToString() + "/" + url_;
                    string fileExtension = string.Empty;
                    // If the DocIcon column is missing from the table, the DataRow indexer throws
                    // and the row is treated as having no extension.
                    try
                    {
                        fileExtension = dr["ows_DocIcon"].ToString();
                    }
                    catch
                    {
                        fileExtension = string.Empty;
                    }
                    Console.WriteLine(url_);
                    // A non-empty DocIcon marks a document, while an empty one is taken to be a
                    // folder and is walked recursively.
                    if (fileExtension.Length > 0)
                    {
                        if (listFolderItem.Documents == null)
                        {
                            listFolderItem.Documents = new UISiteContentList();
                        }
                        if (listFolderItem.Documents != null)
                        {
                            listFolderItem.Documents.Add(new ListItem(dr));
                        }
                    }
                    else
                    {
                        ListItem listItem = new ListItem(dr);
                        // The folder's own link name is passed as the path below the library, and
                        // AddSubFolderContent fills listItem before it is attached here.
                        AddSubFolderContent(url, listName, filePath, credentials, listItem);
                        if (listFolderItem.Folders == null)
                        {
                            listFolderItem.Folders = new UISiteContentList();
                        }
                        if (listFolderItem.Folders != null)
                        {
                            listFolderItem.Folders.Add(listItem);
                        }
                    }
                    #endregion
                } //for each loop  

            } //if check
        }

        /// <summary>
        /// Lists one folder level through the Folder query option and recurses into each subfolder,
        /// building up docLibName one segment at a time.
        /// </summary>
        private void AddSubFolderContent(string url, string listName, string docLibName, ICredentials credentials, ListItem subFolderItem)
        {
            #region ALL_ITEMS in LIST
            string filePath = string.Empty;
            XmlNode queryOptions = null;
            XmlTextReader reader = null;
            DataSet ds = null;
            XmlDocument xmldoc;
            // Every step, including the recursion, sits inside this try block, so any failure ends
            // this level quietly and keeps only the items added before it.
            try
            {
                Lists listProxy = new Lists();        //List proxy

                listProxy.PreAuthenticate = true;
                listProxy.Credentials = credentials;
                listProxy.Url = url + @"/_vti_bin/lists.asmx";
                xmldoc = new XmlDocument();
                queryOptions = xmldoc.CreateNode(XmlNodeType.Element, "QueryOptions", "");
                // Builds the folder path from the library title, e.g. "Documents" and "A/B" give
                // "Documents/A/B"; a leading '/' is dropped when listName is empty.
                string caml = listName + "/" + docLibName;
                if (caml.ToCharArray(0, 1)[0] == '/')
                {
                    caml = caml.Substring(1);
                }
                queryOptions.InnerXml = @"<Folder>" + caml + @"</Folder>";
                // Passing null for the view name here, instead of the empty string used for the
                // root level, still takes the list's default view, now limited to the given
                // folder.
                reader = new XmlTextReader(listProxy.GetListItems(listName, null, null, null, null, queryOptions, null).OuterXml, XmlNodeType.Element, null);
                ds = new DataSet();
                ds.ReadXml(reader);

                //open the XML object for viewing and there must be 4 tables in the object. 'Row' tables is the one that holds the field names and field values

                if (ds.Tables["row"] != null)
                {
                    foreach (DataRow dr in ds.Tables["row"].Rows)
                    {
                        #region [Concepts] Key File Attributes
                        // For MultilingualWorkspace on SharePoint:
                        //      field "Path" refers to ows_URL of rows of the table "row" in XML
                        //      field "FileExtension" refers to ows_DocIcon
                        #endregion

                        filePath = dr["ows_LinkFilename"].ToString();
                        string url_ = dr["ows_FileRef"].ToString();
                        Char[] chars = { Convert.ToChar('#') };
                        url_ = url_.Split(chars)[1].ToString();
                        chars = new Char[] { Convert.ToChar('/') };
                        // Same URL rebuilding as in AddListsItems, and again used only for console
                        // output.
                        url_ = url.Split(chars)[0].ToString() + "//" + url.Split(chars)[2].ToString() + "/" + url_;
                        string fileExtension = string.Empty;
                        try
                        {
                            fileExtension = dr["ows_DocIcon"].ToString();
                        }
                        catch
                        {
                            fileExtension = string.Empty;
                        }
                        Console.WriteLine(url_);
                        if (fileExtension.Length > 0)
                        {
                            if (subFolderItem.Documents == null)
                            {
                                subFolderItem.Documents = new UISiteContentList();
                            }
                            if (subFolderItem.Documents != null)
                            {
                                subFolderItem.Documents.Add(new ListItem(dr));
                            }
                        }
                        else
                        {
                            ListItem listItem = new ListItem(dr);
                            // Appending the child's link name extends the path by one level, so
                            // "A" becomes "A/B" for the next query.
                            AddSubFolderContent(url, listName, docLibName + "/" + filePath, credentials, listItem);
                            if (subFolderItem.Folders == null)
                            {
                                subFolderItem.Folders = new UISiteContentList();
                            }
                            if (subFolderItem.Folders != null)
                            {
                                subFolderItem.Folders.Add(listItem);
                            }
                        }
                    } //for each loop       
                } //if check
            }
            catch
            { }

            #endregion
        }


        /// <summary>
        /// Returns the local paths written for one tree node; a null item gives an empty list, and
        /// each call writes into a new random temporary directory.
        /// </summary>
        public List<String> DownloadSiteContent(ListItem itemToDownload)
        {
            List<string> downloadedTempPath = new List<String>();
            if (itemToDownload == null)
            {
                return downloadedTempPath;
            }
            if (itemToDownload.IsSite || itemToDownload.IsFolder)
            {
                //remove /sites/sitecollectionname from the end
                String tempPath0 = String.IsNullOrEmpty(serverUrl) || serverUrl.LastIndexOf('/') <= 6 ? serverUrl : serverUrl.Remove(serverUrl.LastIndexOf('/'));
                List<String> downloadedFolderPaths =DownloadFolder(tempPath0, itemToDownload, GetTempDirectory(LongPaths.Path.GetTempPath()), credentials);
                if (downloadedFolderPaths != null && downloadedFolderPaths.Count > 0)
                {
                    downloadedTempPath.AddRange(downloadedFolderPaths);
                }
  
            }
            else
            {
                //remove /sites/sitecollectionname from the end
                String tempPath1 = String.IsNullOrEmpty(serverUrl) || serverUrl.LastIndexOf('/') <= 6 ? serverUrl : serverUrl.Remove(serverUrl.LastIndexOf('/'));
                String downloadedTempFullPath = DownloadFile(tempPath1, itemToDownload, GetTempDirectory(LongPaths.Path.GetTempPath()), credentials);
                // DownloadFile returns null on any failure, so only a path that exists on disk is
                // reported.
                if (!String.IsNullOrEmpty(downloadedTempFullPath) && LongPaths.File.Exists(downloadedTempFullPath))
                {
                    downloadedTempPath.Add(downloadedTempFullPath);
                }
            }
            return downloadedTempPath;
        }

        /// <summary>
        /// Creates targetFolder\FileName, then downloads the node's documents into it and recurses
        /// into its subfolders; only that top folder path is returned, and the paths of nested
        /// files and folders are not collected.
        /// </summary>
        public static List<String> DownloadFolder(string url, ListItem fileToDownload, string targetFolder, ICredentials credentials)
        {
            List<String> downloadedTempPath = new List<String>();
            if (fileToDownload == null)
            {
                return downloadedTempPath;
            }
            //LinkFilenameNoMenu, DocIcon, File_x0020_Size, LinkFilename, Created, File_x0020_Type, otherparent, Created_x0020_Date, FSObjType,
            //Last_x0020_Modified, Picture_x0020_Thumbnail, Editor, FileRef, Modified,
            //Shared_x0020_With, _UIVersionString, permmask, Order, Shared_x0020_With_CWS, Shared_x0020_WithMenu,
            //Edit, LinkEditMenu, Author, LinkFilename2NoMenu, Shared_x0020_WithMultiDeco

            if (fileToDownload.IsSite || fileToDownload.IsFolder)
            {
                // The local folder name is taken from the item's FileName unchanged, and
                // CreateDirectory does nothing if it already exists.
                string folderName = targetFolder + @"\" + fileToDownload.FileName;
                LongPaths.Directory.CreateDirectory(folderName);
                downloadedTempPath.Add(folderName);
                if (fileToDownload.Documents != null && fileToDownload.Documents.Count > 0)
                {
                    foreach (ListItem item in fileToDownload.Documents)
                    {
                        // Each file's result is ignored, so one failed file does not stop the rest
                        // of the folder.
                        DownloadFile(url, item, folderName, credentials);
                    }
                }

                if (fileToDownload.Folders != null && fileToDownload.Folders.Count > 0)
                {
                    foreach (ListItem item in fileToDownload.Folders)
                    {
                        DownloadFolder(url, item, folderName, credentials);
                    }
                }
            }
            return downloadedTempPath;
        }

        /// <summary>
        /// Downloads one item to targetFolder\FileName and returns that path, or null when any step
        /// fails.
        /// </summary>
        public static String DownloadFile(string url, ListItem fileToDownload, string targetFolder, ICredentials credentials)
        {
            try
            {
                Copy copyProxy = new Copy();

                copyProxy.PreAuthenticate = true;
                copyProxy.Credentials = credentials;

                //SP 2010, FileRef will start with the date followed by #
                string fileRef = fileToDownload.FileRef;
                Char[] chars = { Convert.ToChar('#') };
                // Keeps the text after the first '#', e.g. "x;#lib/a.docx" gives "lib/a.docx",
                // which is then joined to url with "//".
                fileRef = fileRef.Split(chars)[1].ToString();

                //a request for the file content
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + "//" + fileRef);

                //pass the user credentials
                request.Credentials = credentials;

                //and get the response from the web request
                byte[] content;
                // Disposing the response closes its stream after the whole body has been read into
                // memory.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    //finally read the content into a byte aray from the stream of the web response
                    content = ReadFullyFromStream(response.GetResponseStream(), response.ContentLength);
                }
                // Only a null response stream gives null here; an empty body still writes a
                // zero-length file.
                if (content == null)
                {
                    return null;
                }
                //LinkFilenameNoMenu, DocIcon, File_x0020_Size, LinkFilename, Created, File_x0020_Type, otherparent, Created_x0020_Date, FSObjType,
                //Last_x0020_Modified, Picture_x0020_Thumbnail, Editor, FileRef, Modified,
                //Shared_x0020_With, _UIVersionString, permmask, Order, Shared_x0020_With_CWS, Shared_x0020_WithMenu,
                //Edit, LinkEditMenu, Author, LinkFilename2NoMenu, Shared_x0020_WithMultiDeco

                string downloadedFilePath = targetFolder + @"\" + fileToDownload.FileName;
                // CreateNew throws if the file already exists; the exception is caught below and
                // the method returns null for that item.
                FileStream writeStream = LongPaths.File.Create(downloadedFilePath, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.Read);

                //write to the stream
                writeStream.Write(content, 0, content.Length);

                //close the stream
                writeStream.Close();
                return downloadedFilePath;
            }
            catch (Exception)
            {
                //continue to download other files
            }
            // Reached only through the catch, which takes in network, parsing and file-system
            // errors alike.
            return null;
        }

        /// <summary>
        /// Create overwrites any existing file, and WriteTo copies the stream's whole buffer
        /// whatever its current Position.
        /// </summary>
        public static void SaveMemoryStream(MemoryStream ms, string FileName)
        {
            using (FileStream outStream = LongPaths.File.Create(FileName, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                ms.WriteTo(outStream);
                outStream.Flush();
                outStream.Close();
            }
        }

        //A function to convert a stream to a byte array
        public static byte[] ReadFullyFromStream(Stream stream, long contentLength)
        {
            // contentLength comes from the HTTP response and is -1 when the server sends no
            // length.
            if (stream == null)
            {
                return null;
            }

            //create a binary read buffer of content size
            byte[] readBuffer = new byte[contentLength >= 0 ? contentLength : 81920];
            // With an unknown length a fixed 81920-byte buffer is used; a ContentLength of zero
            // gives a zero-length buffer, so the loop ends at once and an empty array is returned.
            int bytesResult;

            //copy the response stream to the memory stream
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Read returns 0 only at the end of the stream, so the loop copies everything
                // regardless of the buffer size.
                while ((bytesResult = stream.Read(readBuffer, 0, readBuffer.Length)) > 0)
                {
                    //write the buffer to the memory stream
                    memoryStream.Write(readBuffer, 0, bytesResult);
                }
                //convert the memory stream to an array
                return memoryStream.ToArray();
            }
        }


        /// <summary>
        /// Uses the stored credentials but the given url, and does not change serverUrl or
        /// SiteList.
        /// </summary>
        public bool TestConnection(string url)
        {
            Webs webProxy = new Webs();
            XmlNode webCollection = null;
            try
            {
                webProxy.PreAuthenticate = true;
                webProxy.Credentials = credentials;
                webProxy.Url = url + @"/_vti_bin/webs.asmx";
                webCollection = webProxy.GetWebCollection();
            }
            catch
            {
                return false;
            }
            // Any child web in the answer counts as success without further checks.
            if (webCollection != null && webCollection.ChildNodes != null && webCollection.ChildNodes.Count > 0)
            {
                return true;
            }
            // An empty but non-null answer is checked again through the lists service; a null
            // answer skips this check and the method returns true.
            if (webCollection != null)
            {
                //server is running MOSS and it doesn't give error when URL doesn't belong to root Web application
                Lists listProxy = new Lists();
                XmlNode listCollection = null;
                try
                {
                    listProxy.PreAuthenticate = true;
                    listProxy.Credentials = credentials;
                    listProxy.Url = url + @"/_vti_bin/lists.asmx";
                    listCollection = listProxy.GetListCollection();
                }
                catch
                {
                    return false;
                }
                // Success here only needs a non-null list collection; an empty one still counts.
                if (listCollection == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// serverUrl and siteList are replaced before GetSites runs, so on failure the new address
        /// is kept with an empty tree and false is returned.
        /// </summary>
        public bool ChangeServer(string url)
        {
            try
            {
                serverUrl = url;
                siteList = new UISiteContentList();
                siteList = GetSites(serverUrl, credentials);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Combines the full temp path with a random name and creates that directory, so each call
        /// returns a new, empty folder.
        /// </summary>
        private string GetTempDirectory(string sourcePath)
        {
            string tempDirectory = LongPaths.Path.Combine(LongPaths.Path.GetFullPath(sourcePath), LongPaths.Path.GetRandomFileName());
            LongPaths.Directory.CreateDirectory(tempDirectory);
            return tempDirectory;
        }
    }
}
