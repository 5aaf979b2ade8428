/*
 * Copies a local folder tree into a temporary staged copy of a workspace and points the links
 * inside the copied PDF, XML, XSL, DTD and MOD files at the matching workspace documents on the
 * server. It also writes one tab-separated report row per link. The constructor makes a fresh temp
 * folder and opens the report with its header row. The string overload of CopyAllFiles copies the
 * raw tree, finds the matching top-level workspace folder, and hands off to the DirectoryInfo
 * overload. That overload walks source folders and workspace folders in step, updates document
 * properties, and sends each file to UpdatePDFAnnotationActionURLs or UpdateXMLURLs. Those
 * rewriters resolve each link through GenerateNewActionURL and SetChildObject, and they share the
 * folder cursor, the LinkStatus row and the counters, so calls run one after another on an
 * instance.
 */
using System;
using System.Text;
using System.Collections.Generic;
using pdftron.PDF;
using pdftron.PDF.Annots;
using pdftron.SDF;
using Action = pdftron.PDF.Action;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
namespace Lanvivio.Platform.PDFLinkRemapping
{
    /// <summary>
    /// Instance fields act as cursors and a scratch report row that the methods read and overwrite
    /// as the walk goes on, so calls on one instance interleave through them.
    /// </summary>
    public class LinkRemappingHelper
    {
        /// <summary>
        /// ARCSERVERURL is read two ways in GenerateNewActionURL. It is a format string filled with
        /// the scheme and host values in the normal branch. In the smart-mount branch only its last
        /// "/" segment is kept.
        /// </summary>
        private const string ARCSERVERURL = "ArcServerURL";
        private const string URLSCHEME = "URLScheme";
        private const string HOSTNAME = "ArcHostName";

        #region Members

        /// <summary>
        /// The target folder of the file being processed. GetTargetPathOfTargetLeaf makes leaf
        /// paths relative to this folder, so it must be set before a file's links are rewritten.
        /// </summary>
        private DirectoryInfo currentDirectoryInfo;
        /// <summary>
        /// The staged workspace whose folder tree is mapped. Its ID goes into every generated URL.
        /// </summary>
        private readonly Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace;
        /// <summary>
        /// The document last matched by SetChildObject or by CopyAllFiles. GenerateNewActionURL
        /// puts its CurrentID into the documentId query parameter.
        /// </summary>
        private Lanvivio.Platform.ObjectImpl.AbstractDocument currentMappedObject;
        /// <summary>
        /// Cursor into the workspace folder tree that mirrors the source folder being walked.
        /// CopyAllFiles restores it after each subfolder, and GenerateNewActionURL moves it while
        /// resolving a path and then puts it back.
        /// </summary>
        private Lanvivio.Platform.ObjectImpl.AbstractFolder currentMappedFolder;
        /// <summary>
        /// Holds the cursor position saved at the start of a path walk in GenerateNewActionURL, so
        /// it can be restored afterwards.
        /// </summary>
        private Lanvivio.Platform.ObjectImpl.AbstractFolder updatingMappedFolder;
        /// <summary>
        /// Static, so one value is shared by every instance. The constructor overwrites it with its
        /// own random subfolder, and any later call to GetLinkRemappingProcessTempFolderPath resets
        /// it to the base LM folder. That changes the prefix InsertRecord strips from report paths.
        /// </summary>
        public static string linkRemappingProcessTempFolderPath;
        /// <summary>
        /// Summed by CopyFolder over every source folder, including files it skips. It is the
        /// divisor for the progress percentage.
        /// </summary>
        public int totalFiles;
        public int noOfFilesProcessed;
        /// <summary>
        /// noOfLinksScanned counts every InsertRecord call and noOfNonWorkingLinks counts the
        /// failed ones. GenerateReportSummary derives the replaced count from the two.
        /// </summary>
        public int noOfLinksScanned;
        public int noOfNonWorkingLinks;
        /// <summary>
        /// The action currently examined on an annotation or bookmark. It is overwritten for each
        /// one and reassigned to the newly built action before SetAction.
        /// </summary>
        private Action link_action;
        /// <summary>
        /// A mutable struct held in a field, so member assignments change it in place. Members a
        /// caller does not set keep the values left by the previous record.
        /// </summary>
        private LinkRemappingRecord LinkStatus;
        /// <summary>
        /// Opened by the constructor and written by InsertRecord and GenerateReportSummary.
        /// </summary>
        public System.IO.TextWriter reportWriter;
        public string reportFilePath = string.Empty;

        /// <summary>
        /// Instance accessor over the static field, so setting it through one helper changes the
        /// path every helper uses.
        /// </summary>
        public string LinkRemappingProcessTempFolderPath
        {
            get { return linkRemappingProcessTempFolderPath; }
            set { linkRemappingProcessTempFolderPath = value; }
        }

        /// <summary>
        /// One report row. InsertRecord writes FilePath, PageNo, LinkNo, OldURL, NewURL,
        /// ObjectType, a status and ErrorDescription, in that column order.
        /// </summary>
        private struct LinkRemappingRecord
        {
            public string FilePath;
            public int PageNo;
            public int LinkNo;
            public string LinkCaption;
            public string OldURL;
            public string NewURL;
            public string ActionType;
            /// <summary>
            /// InsertRecord recomputes this from GetLinkComment before writing, so a value assigned
            /// by a caller is replaced.
            /// </summary>
            public bool LinkWorking;
            public string ObjectType;
            public string WorkspaceId;
            public string ErrorDescription;
        }

        #endregion Members

        #region Constructor

        /// <summary>
        /// Needs Context.currentContext.User to be non-null, since it is dereferenced without a
        /// check. Each construction creates a new random temp subfolder and a new report file.
        /// </summary>
        public LinkRemappingHelper(Lanvivio.Platform.ObjectImpl.AbstractWorkspace stagedWorkspace)
        {
            // GetLinkRemappingProcessTempFolderPath sets the static field to the base LM folder
            // and returns it. GetTempDirectory adds a random subfolder, and the result overwrites
            // the static field.
            linkRemappingProcessTempFolderPath = GetTempDirectory(GetLinkRemappingProcessTempFolderPath());
            workspace = stagedWorkspace;
            LinkStatus.WorkspaceId = stagedWorkspace.getWorkSpaceID();

            #region---Create Link Remapping Report Excel File---
            UserPreferences userPreferences = Context.currentContext.User.RetrieveUserOption();
            // The report goes to the user's SynchReportPath only when that folder exists.
            // Otherwise it goes under the user's app data path.
            if ((userPreferences != null) && 
                (userPreferences.General != null) && 
                (userPreferences.General.SynchReportPath != null) && 
                Lanvivio.Common.Utilities.LongPaths.Directory.Exists(userPreferences.General.SynchReportPath))
            {
                reportFilePath = userPreferences.General.SynchReportPath;
                // The name is the cleaned workspace display name, a localized label, " - ", and
                // the local time with "/" and ":" turned into "." so the time can sit in a file
                // name. For example, a time shown as d/m/y h:m:s becomes d.m.y h.m.s.
                reportFilePath = reportFilePath + @"\" + Lanvivio.Common.Utilities.CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(stagedWorkspace.getDisplayName()) +
                " " + Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_Log") + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".xls";
            }
            else
            {
                reportFilePath = Lanvivio.Platform.PersistenceHelper.PersistenceHelper.GetAppDataPath(Context.currentContext.User.Name,
                Lanvivio.Common.Utilities.CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(stagedWorkspace.getDisplayName()) + " " +
                Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_Log") + " - " + DateTime.SpecifyKind(DateTime.Now, DateTimeKind.Local).ToString().Replace("/", ".").Replace(":", ".") + ".xls");
            }
            reportFilePath = CommonUtilities.VerifyFilePathForMSProducts(reportFilePath,
                Lanvivio.Common.Utilities.CommonUtilities.RemoveInvalidCharactersFromWorkspaceName(stagedWorkspace.getDisplayName()));
            // The report is tab-separated text written in UTF-32, even though it has an .xls
            // extension.
            reportWriter = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamWriter(reportFilePath, false, new UTF32Encoding());
            // Header row of eight tab-separated columns. Its order must match the format string in
            // InsertRecord.
            reportWriter.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_PDFFilePath") + "\t" +
                Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_PageNo") + "\t" +
                Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_LinkNo") + "\t" +
                Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_OldURL") + "\t" +
                Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_NewURL") + "\t" +
                Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_ObjectType") + "\t" +
                Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_Status") + "\t" +
                Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_ErrorDescription"));
            #endregion
        }

        #endregion Constructor

        #region Public Methods

        #region ---Copy Files/Folders from Local to Staged Copy of Workspace---
        /// <summary>
        /// Returns Failure without processing links unless a top-level workspace folder matches the
        /// source folder's name. When one matches, the result comes from the DirectoryInfo
        /// overload, which throws instead of returning Failure.
        /// </summary>
        public Lanvivio.Common.WSBResponse CopyAllFiles(string sourceDirectory, string targetDirectory, bool recursive)
        {
            Lanvivio.Common.WSBResponse response = new Lanvivio.Common.WSBResponse();
            response.MainResponse = Lanvivio.Common.Response.Failure;

            if (sourceDirectory == null) 
            {
                throw new ArgumentNullException("sourceDirectory");
            }
            if (targetDirectory == null) 
            {
                throw new ArgumentNullException("targetDirectory");
            }
            
            // The copy lands in a subfolder named after the source. For example, source ...\0001
            // and target T give T\0001.
            DirectoryInfo newtTargetDirInfo = new DirectoryInfo(Path.Combine(targetDirectory, new DirectoryInfo(sourceDirectory).Name.Trim()));
            if (newtTargetDirInfo.Exists)
            {
                // A copy left from an earlier run is removed recursively, so none of its files
                // survive into this run.
                newtTargetDirInfo.Delete(true);
            }
            // CopyFolder copies every file up front and fills totalFiles. The later walk therefore
            // mostly finds its targets already present and only processes them.
            CopyFolder(sourceDirectory, newtTargetDirInfo.FullName);

            // The comparison is trimmed and case-sensitive. If no name matches,
            // currentMappedFolder keeps its previous value, which is null on a fresh instance.
            foreach (Lanvivio.Platform.ObjectImpl.AbstractFolder folder in workspace.TopLevelFolders)
            {
                if (folder.Name.Trim() == newtTargetDirInfo.Name.Trim())
                {
                    currentMappedFolder = folder;
                    break;
                }
            }
            if (currentMappedFolder != null)
            {
                return CopyAllFiles(new DirectoryInfo(sourceDirectory), newtTargetDirInfo, recursive);
            }
            return response;

           
        }

        /// <summary>
        /// Copies a folder tree recursively. Each folder's file count is added to totalFiles before
        /// copying, so skipped files still count toward progress.
        /// </summary>
        private void CopyFolder(string sourceFolder, string destFolder)
        {
            if (!Lanvivio.Common.Utilities.LongPaths.Directory.Exists(destFolder))
            {
                Lanvivio.Common.Utilities.LongPaths.Directory.CreateDirectory(destFolder);
            }

            #region Create File to Target Folder
            string[] files = Lanvivio.Common.Utilities.LongPaths.Directory.GetFiles(sourceFolder);
            if (files != null)
            {
                totalFiles += files.Length;
                foreach (string file in files)
                {
                    string name = Path.GetFileName(file);
                    string dest = Path.Combine(destFolder, name);
                    try
                    {
                        // A file whose destination path is 260 characters or longer is skipped
                        // without a report row.
                        if (dest.Length < 260)
                        {
                            try
                            {
                                Lanvivio.Common.Utilities.LongPaths.File.Copy(file, dest);
                            }
                            catch (UnauthorizedAccessException ex)
                            {
                                ILCException.HandleException(ex, Lanvivio.Common.Utilities.LogMessageType.DEBUG);
                            }
                        }
                    }
                    catch (System.IO.IOException ex)
                    {
                        ILCException.HandleException(ex);
                        if (!String.IsNullOrEmpty(name) && name.IndexOf("~") >= 0)
                        {
                            DirectoryInfo folder = new DirectoryInfo(destFolder);
                            if (folder != null)
                            {
                                folder.Delete(true);
                                Lanvivio.Common.Utilities.LongPaths.Directory.CreateDirectory(destFolder);
                                // All entries share one source folder, so sorting by full path
                                // length copies the shortest file names first.
                                Array.Sort<string>(files, delegate(string file1, string file2) { return file1.Length.CompareTo(file2.Length); });
                                foreach (string file1 in files)
                                {
                                    string name1 = Path.GetFileName(file1);
                                    string dest1 = Path.Combine(destFolder, name1);
                                    if (dest1.Length < 260)
                                    {
                                        try
                                        {
                                            Lanvivio.Common.Utilities.LongPaths.File.Copy(file1, dest1);
                                        }
                                        catch (Exception copyEx)
                                        {
                                            ILCException.HandleException(copyEx, Lanvivio.Common.Utilities.LogMessageType.DEBUG);
                                        }
                                    }
                                }
                            }
                            // Leaves the file loop for this folder only. The subfolder section
                            // below still runs.
                            break;
                        }
                        else
                        {
                            throw ex;
                        }
                    }
                }
            }
            #endregion

            #region Create Sub-Folders to Target Folder
            // Subfolders are copied after the files, depth first, and each adds its own file
            // count.
            string[] folders = Lanvivio.Common.Utilities.LongPaths.Directory.GetDirectories(sourceFolder);
            if (folders != null)
            {
                foreach (string folder in folders)
                {
                    string name = Path.GetFileName(folder);
                    string dest = Path.Combine(destFolder, name);
                    CopyFolder(folder, dest);
                }
            }
            #endregion
        }

        /// <summary>
        /// Walks source and target in step with currentMappedFolder. For each listed file type it
        /// matches a document, updates its properties, rewrites links, and logs a "File" row when
        /// no document matched. Progress moves on for every file, whatever its type.
        /// </summary>
        public Lanvivio.Common.WSBResponse CopyAllFiles(DirectoryInfo source, DirectoryInfo target, bool recursive)
        {
            Lanvivio.Common.WSBResponse response = new Lanvivio.Common.WSBResponse();
            response.MainResponse = Lanvivio.Common.Response.Success;
            try
            {
                if (source == null)      //Other validations have already done when copied in one format
                {
                    throw new ArgumentNullException("source");
                }

                if (target == null)
                {
                    throw new ArgumentNullException("target");
                }

                if (!source.Exists)
                {
                    throw new System.IO.DirectoryNotFoundException("Source directory not found: " + source.FullName);
                }

                if (!target.Exists)
                {
                    target.Create();
                }

                #region --Copy the files from Local to Staged Copy of Workspace--
                // The extension tests ignore case. Other file types are not matched or rewritten,
                // only counted for progress.
                foreach (Lanvivio.Common.Utilities.LongPaths.FileInfo fileInfo in source.GetFiles())
                {
                    bool isNewContent = false;
                    if ((String.Compare(fileInfo.Extension, ".PDF", true) == 0) ||
                        (String.Compare(fileInfo.Extension, ".XML", true) == 0) ||
                        (String.Compare(fileInfo.Extension, ".XSL", true) == 0) ||
                        (String.Compare(fileInfo.Extension, ".DTD", true) == 0) ||
                        (String.Compare(fileInfo.Extension, ".MOD", true) == 0))
                    {
                        // Set before rewriting, because GetTargetPathOfTargetLeaf makes leaf paths
                        // relative to this folder.
                        currentDirectoryInfo = new DirectoryInfo(target.FullName);
                        string fileCopyTarget = Path.Combine(target.FullName, fileInfo.Name.Trim());
                        // Set before rewriting. GenerateNewActionURL reads its extension to decide
                        // escaping, ProcessBookmark compares against it, and InsertRecord uses it
                        // as the row's path.
                        LinkStatus.FilePath = fileCopyTarget;
                        // CopyFolder has usually copied the file already. Only files it skipped
                        // are copied here.
                        if (!Lanvivio.Common.Utilities.LongPaths.File.Exists(fileCopyTarget))
                        {
                            fileInfo.CopyTo(fileCopyTarget, true);
                        }

                        #region--Set Content Properties in Staged Copy of Workspace--
                        foreach (Lanvivio.Platform.ObjectImpl.AbstractContent content in currentMappedFolder.ChildrenObjects)
                        {
                            // The case-insensitive match is against the full file name, extension
                            // included. The document's Name is then cut to the name without
                            // extension, which SetChildObject accounts for by comparing Name plus
                            // Extension.
                            if ((content is Lanvivio.Platform.ObjectImpl.AbstractDocument) && (fileInfo.Name.ToUpper() == content.Name.ToUpper()))
                            {
                                isNewContent = true;
                                currentMappedObject = (Lanvivio.Platform.ObjectImpl.AbstractDocument)content;
                                ((Lanvivio.Platform.ObjectImpl.AbstractDocument)content).SysFilePath = fileCopyTarget;
                                ((Lanvivio.Platform.ObjectImpl.AbstractDocument)content).setSize(fileInfo.Length);
                                ((Lanvivio.Platform.ObjectImpl.AbstractDocument)content).Extension = Path.GetExtension(fileInfo.FullName);
                                ((Lanvivio.Platform.ObjectImpl.AbstractDocument)content).setDisplayType(ExtensionToDisplayType.GetExtensionToDisplayType(Path.GetExtension(fileInfo.FullName).Replace(".", "")));
                                ((Lanvivio.Platform.ObjectImpl.AbstractDocument)content).setMimeType(Path.GetExtension(fileInfo.FullName));
                                ((Lanvivio.Platform.ObjectImpl.AbstractDocument)content).Name = Path.GetFileNameWithoutExtension(fileInfo.FullName);
                                ((Lanvivio.Platform.ObjectImpl.AbstractDocument)content).setStatus(ChangeStatus.Updated);
                                ((Lanvivio.Platform.ObjectImpl.AbstractDocument)content).MarkDirty();
                                break;
                            }
                        }
                        #endregion

                        #region -- Update PDF/XML Content Links --
                        // Clears attributes such as read-only on the copy so the rewriters can
                        // save over it.
                        Lanvivio.Common.Utilities.LongPaths.File.SetAttributes(fileCopyTarget, System.IO.FileAttributes.Normal);
                        // XML, XSL, DTD and MOD files all go through the same text rewriter.
                        if (String.Compare(fileInfo.Extension, ".PDF", true) == 0)
                        {
                            UpdatePDFAnnotationActionURLs(fileCopyTarget);
                        }
                        else
                        {
                            UpdateXMLURLs(fileCopyTarget);
                        }
                        // With no matched document, the row has empty old and new URLs.
                        // GetLinkComment sees "" equal to "" and reports the target as not found,
                        // so it is counted as a non-working link.
                        if (!isNewContent)
                        {
                            LinkStatus.LinkWorking = false;
                            LinkStatus.ActionType = "";
                            LinkStatus.LinkNo = 0;
                            LinkStatus.ObjectType = "File";
                            LinkStatus.OldURL = "";
                            LinkStatus.PageNo = 0;
                            LinkStatus.FilePath = fileCopyTarget;
                            LinkStatus.NewURL = "";
                            InsertRecord();
                        }
                        #endregion
                    }

                    // Integer percentage, so 3 of 8 files gives 300 / 8 = 37. Needs totalFiles
                    // above zero, which CopyFolder provides.
                    workspace.linkRemappingProcessStatus.Progress = (((++noOfFilesProcessed) * 100) / totalFiles);

                }
                #endregion

                #region--Iterate for all the folders in the Source Directory--
                // The folder cursor is saved so each subfolder starts from this folder, whatever
                // the recursion and link resolution left behind.
                Lanvivio.Platform.ObjectImpl.AbstractFolder moreMappedFolder = currentMappedFolder;
                foreach (Lanvivio.Common.Utilities.LongPaths.DirectoryInfo dir in source.GetDirectories())
                {
                    // The result is ignored. If no child folder matches, the cursor stays on the
                    // current folder and the subfolder's files are matched against its children.
                    SetChildObject(dir.Name, true);
                    CopyAllFiles(dir, new DirectoryInfo(Path.Combine(target.FullName, dir.Name.Trim())), true);
                    currentMappedFolder = moreMappedFolder;
                }
                #endregion
            }
            catch (Exception ex)
            {
                response.MainResponse = Lanvivio.Common.Response.Failure;
                ILCException.HandleException(ex);
                // LinkStatus.FilePath names the last file reached before the failure.
                PDFLinkRemappingException pdfLinkRemappingException = new PDFLinkRemappingException("Exception occurred while processing file:" + LinkStatus.FilePath, ex);
                pdfLinkRemappingException.ErrorCode = "IL_3_46_001";
                throw pdfLinkRemappingException;
            }
            return response;
        }
        #endregion

        #region ---Update Links in ECTD Files---

        #region Update XML Content Links
        /// <summary>
        /// Reads the whole file, rewrites its link targets, makes system identifiers public, and
        /// writes the text back. Any failure is logged and swallowed. The file is written only if
        /// every step before the write succeeds.
        /// </summary>
        private void UpdateXMLURLs(string targetFilePath)
        {
            System.IO.StreamWriter xmlWriter = null;
            try
            {
                System.IO.StreamReader xmlReader = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader(targetFilePath);
                string fileText = xmlReader.ReadToEnd();
                xmlReader.Close();

                fileText = ReplaceInFile(fileText, "href=\"", "\"");
                fileText = ReplaceInFile(fileText, "href='", "'");
                // Quoted SYSTEM identifiers are remapped before MakeDocTypesPublic runs. A
                // declaration then reads PUBLIC "DTDCATALOG" followed by the new URL as its system
                // literal.
                fileText = ReplaceInFile(fileText, "SYSTEM \"", "\"");
                fileText = MakeDocTypesPublic(fileText);

                FileSystemInfo info = new FileInfo(targetFilePath);
                if (info.Extension.ToLower() == ".xsl")
                {
                    fileText = ReplaceEctdJs(fileText);
                }
                if (info.Extension.ToLower() == ".dtd")
                {
                    // In a DTD, every remaining "SYSTEM" in the text is replaced, not only the one
                    // in a DOCTYPE declaration.
                    fileText = fileText.Replace("SYSTEM", "PUBLIC \"DTDCATALOG\"");
                }

                xmlWriter = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamWriter(targetFilePath);
                xmlWriter.Write(fileText);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            finally
            {
                // Runs whether or not the rewrite succeeded, before the writer is closed.
                Lanvivio.Common.Utilities.LongPaths.File.SetAttributes(targetFilePath, System.IO.FileAttributes.Normal);
                if (xmlWriter != null)
                {
                    xmlWriter.Close();
                }
            }
        }

        #region Utility Methods
        /// <summary>
        /// Only the first DOCTYPE is handled, and only when SYSTEM appears before that
        /// declaration's first "&gt;". For example, &lt;!DOCTYPE ectd SYSTEM "x.dtd"&gt; becomes
        /// &lt;!DOCTYPE ectd PUBLIC "DTDCATALOG" "x.dtd"&gt;.
        /// </summary>
        private string MakeDocTypesPublic(string content)
        {
            if (content != null && content.IndexOf("<!DOCTYPE") >= 0 && content.IndexOf("SYSTEM", content.IndexOf("<!DOCTYPE")) >= 0
                && content.IndexOf("SYSTEM", content.IndexOf("<!DOCTYPE")) < content.IndexOf(">", content.IndexOf("<!DOCTYPE")))
            {
                // This takes the text from the first "<!DOCTYPE" through the end of the first
                // "SYSTEM" after it; the +6 is the length of "SYSTEM". If no SYSTEM follows
                // within the DOCTYPE declaration, the content is left as it is.
                string toReplace = content.Substring(content.IndexOf("<!DOCTYPE"), content.IndexOf("SYSTEM", content.IndexOf("<!DOCTYPE")) - content.IndexOf("<!DOCTYPE") + 6);
                string replaceWith = toReplace.Replace("SYSTEM", "PUBLIC \"DTDCATALOG\"");
                // String.Replace changes every copy of the matched prefix text in the content, not
                // only the first.
                content = content.Replace(toReplace, replaceWith);
            }
            return content;
        }

        /// <summary>
        /// Finds each ONCLICK attribute body in an XSL file and replaces any body that references
        /// the xlink:href value with the text read by GetNewEctdJs. String.Replace swaps every
        /// identical copy of that body at once.
        /// </summary>
        private string ReplaceEctdJs(string content)
        {
            int startOccurrence = 0;
            string value = string.Empty;
            string startString = "<xsl:attribute name=\"ONCLICK\">";
            string endString = "</xsl:attribute>";

            int x = content.IndexOf(startString, startOccurrence);
            while (x >= 0)
            {
                // If no closing tag follows, IndexOf returns -1 and Substring throws. The
                // exception reaches UpdateXMLURLs, and the file is then left unwritten.
                value = content.Substring(x + startString.Length, content.IndexOf(endString, x + startString.Length) - (x + startString.Length));
                if (!String.IsNullOrEmpty(value) && value.ToLower().Contains("<xsl:value-of select='@xlink:href'/>"))
                {
                    string newValue = String.Empty;
                    newValue = GetNewEctdJs();

                    // OldURL and NewURL are fixed resource strings here. InsertRecord judges the
                    // row's status only from those two values.
                    LinkStatus.OldURL = Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_OldJS");
                    LinkStatus.LinkCaption = "";
                    LinkStatus.NewURL = Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_NewJS");
                    LinkStatus.ActionType = startString;
                    LinkStatus.ObjectType = Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_XMLReferences");
                    LinkStatus.LinkWorking = true;

                    if (!String.IsNullOrEmpty(newValue) && (value != newValue))
                    {
                        content = content.Replace(value, newValue);
                    }
                    else
                    {
                        LinkStatus.LinkWorking = false;
                    }
                    InsertRecord();
                }
                // The search restarts one character past the previous hit in the possibly changed
                // content.
                x = content.IndexOf(startString, x + 1);
            }

            return content;
        }

        /// <summary>
        /// Read again on every call. If reading fails, the error is logged and an empty string is
        /// returned, and ReplaceEctdJs then leaves the body unchanged.
        /// </summary>
        private string GetNewEctdJs()
        {
            string newEctdJSContent = String.Empty;
            try
            {
                System.IO.StreamReader ctedJSReader = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader(@"PDFLinkRemapping\NewEctdJS.txt");
                newEctdJSContent = ctedJSReader.ReadToEnd();
                ctedJSReader.Close();
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return newEctdJSContent;
        }

        /// <summary>
        /// For each occurrence of startText, the text up to the next endText is remapped. For
        /// example, with href=" and a closing quote, the value in href="m1/a.pdf" is m1/a.pdf. Only
        /// values starting with "http:" are skipped, ignoring case, so "https:" values are passed
        /// on.
        /// </summary>
        public string ReplaceInFile(string content, string startText, string endText)
        {
            int startOccurrence = 0;
            string value = string.Empty;

            for (int x = content.IndexOf(startText, startOccurrence); x >= 0; x = content.IndexOf(startText, x + 1))
            {
                // A start marker with no following endText makes Substring throw. UpdateXMLURLs
                // catches that and skips the whole file.
                value = content.Substring(x + startText.Length, content.IndexOf(endText, x + startText.Length) - (x + startText.Length));

                if (!String.IsNullOrEmpty(value) && !value.ToLower().StartsWith("http:"))
                {
                    string newURL = String.Empty;

                    newURL = GenerateNewActionURL(value, LinkType.XmlInternal);

                    // PageNo and LinkNo are not set here, so XML rows carry whatever the previous
                    // record left in them.
                    LinkStatus.OldURL = value;
                    LinkStatus.LinkCaption = "";
                    LinkStatus.NewURL = newURL;
                    LinkStatus.ActionType = startText;
                    LinkStatus.ObjectType = Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_XMLReferences");
                    LinkStatus.LinkWorking = true;

                    if (!String.IsNullOrEmpty(newURL) && (value != newURL))
                    {
                        // Only this attribute's value is rewritten. Later IndexOf calls then scan
                        // the already rewritten text.
                        content = content.Substring(0, x + startText.Length) + newURL + content.Substring(x + startText.Length + value.Length);
                    }
                    else
                    {
                        LinkStatus.LinkWorking = false;
                    }
                    InsertRecord();
                }
            }
            return content;
        }

        /// <summary>
        /// Returns the text between the first startText and the endText after it, or an empty
        /// string when startText is absent. A missing endText makes Substring throw.
        /// </summary>
        public string FindSubString(string content, string startText, string endText)
        {
            int startOccurrence = 0;
            string value = string.Empty;

            int startIndex = content.IndexOf(startText, startOccurrence);
            if (startIndex >= 0)
            {
                int endIndex = content.IndexOf(endText, startIndex + startText.Length);

                value = content.Substring(startIndex + startText.Length, endIndex - (startIndex + startText.Length));
            }
            return value;
        }

        /// <summary>
        /// Picks the first element whose text contains containText. For example, with "&lt;leaf",
        /// ID="L1" and "&lt;/leaf&gt;", the leaf &lt;leaf ID="L1"
        /// xlink:href="m.pdf"&gt;...&lt;/leaf&gt; yields ID="L1" xlink:href="m.pdf"&gt;... with its
        /// attributes included.
        /// </summary>
        public string FindSubString(string content, string startText, string containText, string endText)
        {
            int startOccurrence = 0;
            string value = string.Empty;

            int startIndex = content.IndexOf(startText, startOccurrence);
            if (startIndex >= 0)
            {
                // This scans leaf after leaf until one contains containText. If none does, an
                // empty string is returned.
                while (value.IndexOf(containText) < 0 && startIndex != -1)
                {
                    int endIndex = content.IndexOf(endText, startIndex + startText.Length);
                    value = content.Substring(startIndex + startText.Length, endIndex - (startIndex + startText.Length));
                    startIndex = content.IndexOf(startText, startIndex + 1);
                }
                if (value.IndexOf(containText) < 0)
                {
                    value = string.Empty;
                }
            }
            return value;
        }
        #endregion 

        #endregion

        #region Update PDF Content Links
        /// <summary>
        /// Opens the copied PDF and rewrites file-based link annotations and bookmarks to server
        /// URLs, then saves over the same path. A failure on one annotation skips only that
        /// annotation. Any other failure logs a single file-level row.
        /// </summary>
        private void UpdatePDFAnnotationActionURLs(string filePath)
        {
            pdftron.PDF.PDFDoc doc = null;
            try
            {
                doc = new pdftron.PDF.PDFDoc(filePath);
                doc.InitSecurityHandler();
                // Pages are numbered from 1 here. Annotation indices below start at 0.
                for (int i = 1; i <= doc.GetPageCount(); ++i)
                {
                    LinkStatus.PageNo = i;
                    pdftron.PDF.Page page = doc.GetPage(i);
                    for (int j = 0, annot_num = page.GetNumAnnots(); j < annot_num; ++j)
                    {
                        try
                        {
                            // The link number counts every annotation on the page, links or not,
                            // so the report shows the annotation's position.
                            LinkStatus.LinkNo = j + 1;
                            pdftron.PDF.Annot annot = page.GetAnnot(j);
                            if (!annot.IsValid()) continue;
                            // The Link wrapper is built before the type check. Any exception from
                            // a non-link annotation is swallowed by the per-annotation catch
                            // below, and that annotation is skipped.
                            pdftron.PDF.Annots.Link link = new pdftron.PDF.Annots.Link(annot.GetSDFObj());

                            link_action = link.GetAction();

                            if ((annot.GetType() == Annot.Type.e_Link) && link_action.IsValid())
                            {
                                if (link_action.GetType() == Action.Type.e_Launch || link_action.GetType() == Action.Type.e_GoToR || link_action.GetType() == Action.Type.e_SubmitForm)
                                {
                                    string oldURL = string.Empty, newURL = string.Empty;

                                    Obj action_def = link_action.GetSDFObj();
                                    // F is the file specification entry that Launch, GoToR and
                                    // SubmitForm actions use under the PDF standard.
                                    Obj action_file_spec = action_def.FindObj("F");
                                    if (action_file_spec != null)
                                        oldURL = new FileSpec(action_file_spec).GetFilePath();

                                    // With no usable F entry, the value of the second dictionary
                                    // entry the iterator yields is read as text instead.
                                    if (String.IsNullOrEmpty(oldURL))
                                    {
                                        DictIterator iter = link_action.GetSDFObj().GetDictIterator();
                                        int index = 0;
                                        while (iter.HasNext())
                                        {
                                            if (index == 1)
                                            {
                                                oldURL = iter.Value().GetAsPDFText();
                                                break;
                                            }
                                            index++;
                                            iter.Next();
                                        }
                                    }
                                    if (!String.IsNullOrEmpty(oldURL))
                                    {
                                        if (oldURL.Length > 0)
                                        {
                                            // The path is upper-cased and cut after ".PDF", which
                                            // drops any fragment. For example, m1/a.pdf#p2 becomes
                                            // M1/A.PDF, and the generated URL then carries the
                                            // upper-cased name. A match at index 0 is left uncut.
                                            if (oldURL.ToUpper().IndexOf(".PDF") > 0)
                                                oldURL = oldURL.ToUpper().Substring(0, (oldURL.ToUpper().IndexOf(".PDF") + 4));
                                        }
                                        newURL = GenerateNewActionURL(oldURL, LinkType.PdfInternal);

                                        LinkStatus.OldURL = oldURL;
                                        LinkStatus.LinkCaption = "";
                                        LinkStatus.NewURL = newURL;
                                        LinkStatus.ActionType = link_action.GetType().ToString();
                                        LinkStatus.ObjectType = Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_Annotation");
                                        LinkStatus.LinkWorking = true;
                                    }
                                    // With no old path, newURL stays empty and the row goes to the
                                    // else branch.
                                    if (!String.IsNullOrEmpty(newURL) && (oldURL != newURL))
                                    {
                                        if (link_action.GetType() == Action.Type.e_GoToR)
                                        {
                                            // Finds the target page in the referenced file. A
                                            // string destination is looked up in the Names/Dests
                                            // tree, a name in the catalog Dests dictionary, and an
                                            // array by its first element. If any lookup fails, the
                                            // page stays 1.
                                            int dated_dest_page = 1;
                                            try
                                            {
                                                Obj dest = action_def.Get("D").Value();
                                                if (dest.IsString())
                                                {
                                                    // Opens the referenced file using the upper-cased
                                                    // old path.
                                                    PDFDoc tempDoc = new PDFDoc(oldURL);

                                                    NameTree dests = new NameTree(tempDoc.GetRoot().Get("Names").Value().Get("Dests").Value());
                                                    dated_dest_page = new Destination(NameTree.Find(tempDoc, action_def.Get("D").Value().GetAsPDFText()).GetIterator(dest.GetBuffer()).Value()).GetPage().GetIndex();
                                                }
                                                else if (dest.IsName())
                                                {
                                                    dated_dest_page = new Destination(new PDFDoc(oldURL).GetRoot().Get("Dests").Value().Get(dest.GetName()).Value()).GetPage().GetIndex();
                                                }
                                                else
                                                {
                                                    dated_dest_page = (int)dest.GetAt(0).GetNumber();
                                                }
                                            }
                                            catch (Exception)
                                            {
                                                //Non-Working Link
                                            }
                                            // GoToR actions become remote go-to actions on a URL
                                            // file specification, keeping the page. Launch and
                                            // SubmitForm actions both become submit-form actions
                                            // on the URL.
                                            link_action = Action.CreateGotoRemote(FileSpec.CreateURL(doc.GetSDFDoc(), newURL), dated_dest_page);
                                        }
                                        else
                                        {
                                            link_action = Action.CreateSubmitForm(FileSpec.CreateURL(doc.GetSDFDoc(), newURL));
                                        }

                                        // The old action is removed before the new one is set, so
                                        // the link holds only the new action.
                                        link.RemoveAction();
                                        link.SetAction(link_action);

                                        InsertRecord();
                                    }
                                    else
                                    {
                                        LinkStatus.LinkWorking = false;
                                        InsertRecord();
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // Bookmarks are rewritten after all pages and before Save, so their changes go
                // into the same saved file.
                UpdateBookmarkLinks(doc);

                // Overwrites the copied file in place with no save flags.
                doc.Save(filePath, 0);
            }
            catch (Exception)
            {
                LinkStatus.ActionType = "";
                LinkStatus.ErrorDescription = Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_UnableToLoadFile");
                LinkStatus.FilePath = filePath;
                LinkStatus.LinkCaption = "";
                LinkStatus.LinkNo = 0;
                LinkStatus.LinkWorking = false;
                LinkStatus.NewURL = "";
                LinkStatus.ObjectType = "";
                LinkStatus.OldURL = "";
                LinkStatus.PageNo = 1;
                InsertRecord();
            }
            finally
            {
                // Closes the document whether or not processing succeeded.
                if (doc != null)
                    doc.Close();
            }
        }

        #region Utility Methods
        /// <summary>
        /// Walks the top-level bookmarks. PageNo is fixed at 1 and LinkNo starts at 0, so
        /// ProcessBookmark numbers bookmark rows 1, 2, 3 across the whole outline.
        /// </summary>
        private void UpdateBookmarkLinks(PDFDoc doc)
        {
            LinkStatus.PageNo = 1;
            LinkStatus.LinkNo = 0;
            for (Bookmark b = doc.GetFirstBookmark(); b.IsValid(); b = b.GetNext())
            {
                ProcessBookmark(b, doc);
            }
        }
    
        /// <summary>
        /// Uses the same rules as the annotation loop, with two differences: the path comes only
        /// from the F entry, and links to the file itself are skipped. Children are processed depth
        /// first after the node, even when the node itself fails.
        /// </summary>
        private void ProcessBookmark(Bookmark bookmark, PDFDoc doc)
        {
            link_action = bookmark.GetAction();
            try
            {
                if (link_action.IsValid())
                {
                    if (link_action.GetType() == Action.Type.e_Launch || link_action.GetType() == Action.Type.e_GoToR || link_action.GetType() == Action.Type.e_SubmitForm)
                    {
                        string oldURL = string.Empty, newURL = string.Empty;
                        Obj action_def = link_action.GetSDFObj();
                        Obj action_file_spec = action_def.FindObj("F");
                        if (action_file_spec != null)
                        {
                            oldURL = new FileSpec(action_file_spec).GetFilePath();
                            if (oldURL.Length > 0)
                            {
                                if (oldURL.ToUpper().IndexOf(".PDF") > 0)
                                    oldURL = oldURL.ToUpper().Substring(0, (oldURL.ToUpper().IndexOf(".PDF") + 4));
                            }
                            // Self-links are skipped. For example, F a.pdf becomes A.PDF, and a
                            // file path ending in \A.PDF ends with it. The comparison is plain, so
                            // a separator mismatch such as M1/A.PDF against ...\M1\A.PDF does not
                            // count as a self-link.
                            if (!String.IsNullOrEmpty(oldURL) && !(LinkStatus.FilePath.ToUpper().Trim()).EndsWith(oldURL.Trim()))
                            {
                                newURL = GenerateNewActionURL(oldURL, LinkType.PdfInternal);
                                LinkStatus.OldURL = oldURL;
                                LinkStatus.NewURL = newURL;
                                LinkStatus.ObjectType = Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_Bookmark");
                                // Only bookmarks that get a row increase the number.
                                LinkStatus.LinkNo++;
                                LinkStatus.LinkWorking = true;
                                if (!String.IsNullOrEmpty(newURL) && (oldURL != newURL))
                                {
                                    if (link_action.GetType() == Action.Type.e_GoToR)
                                    {
                                        int dated_dest_page = 1;
                                        try
                                        {
                                            Obj dest = action_def.Get("D").Value();
                                            if (dest.IsString())
                                            {
                                                PDFDoc tempDoc = new PDFDoc(oldURL);

                                                NameTree dests = new NameTree(tempDoc.GetRoot().Get("Names").Value().Get("Dests").Value());
                                                dated_dest_page = new Destination(NameTree.Find(tempDoc, action_def.Get("D").Value().GetAsPDFText()).GetIterator(dest.GetBuffer()).Value()).GetPage().GetIndex();
                                            }
                                            else if (dest.IsName())
                                            {
                                                dated_dest_page = new Destination(new PDFDoc(oldURL).GetRoot().Get("Dests").Value().Get(dest.GetName()).Value()).GetPage().GetIndex();
                                            }
                                            else
                                            {
                                                dated_dest_page = (int)dest.GetAt(0).GetNumber();
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            //Non-Working Link
                                        }
                                        link_action = Action.CreateGotoRemote(FileSpec.CreateURL(doc.GetSDFDoc(), newURL), dated_dest_page);
                                    }
                                    else
                                    {
                                        link_action = Action.CreateSubmitForm(FileSpec.CreateURL(doc.GetSDFDoc(), newURL));
                                    }

                                    bookmark.RemoveAction();
                                    bookmark.SetAction(link_action);
                                    
                                    InsertRecord();
                                }
                                else
                                {
                                    LinkStatus.LinkWorking = false;
                                    InsertRecord();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }
            if (bookmark.HasChildren())
            {
                for (Bookmark child = bookmark.GetFirstChild(); child.IsValid(); child = child.GetNext())
                {
                    ProcessBookmark(child, doc);
                }
            }
        }
        #endregion 

        #endregion

        #region LOG Methods

        /// <summary>
        /// Derives the row's error text and status from OldURL and NewURL, updates the counters,
        /// and writes the row. Page and link numbers of 0 are written as empty cells.
        /// </summary>
        private void InsertRecord()
        {
            LinkStatus.ErrorDescription = GetLinkComment(LinkStatus.OldURL, LinkStatus.NewURL);
            LinkStatus.LinkWorking =String.IsNullOrEmpty(LinkStatus.ErrorDescription);
            string LinkWorking = string.Empty;
            string linkNoString = string.Empty;
            string pageNoString = string.Empty;
            noOfLinksScanned++;
            if (LinkStatus.LinkWorking)
            {
                LinkWorking = Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_Succeeded");
            }
            else
            {
                LinkWorking = Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_Failed");
                noOfNonWorkingLinks++;
            }
            if (LinkStatus.LinkNo != 0)
            {
                linkNoString = LinkStatus.LinkNo.ToString();
            }
            if (LinkStatus.PageNo != 0)
            {
                pageNoString = LinkStatus.PageNo.ToString();
            }

            // The temp folder prefix is removed everywhere in the path, so <temp>\0001\a.xml is
            // written as 0001\a.xml. The column order matches the header written by the
            // constructor.
            reportWriter.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}",
                                (String.IsNullOrEmpty(LinkStatus.FilePath))? LinkStatus.FilePath : LinkStatus.FilePath.Replace(linkRemappingProcessTempFolderPath + "\\", String.Empty)
                                , pageNoString
                                , linkNoString
                                , LinkStatus.OldURL
                                , LinkStatus.NewURL
                                , LinkStatus.ObjectType
                                , LinkWorking
                                , LinkStatus.ErrorDescription);

        }

        /// <summary>
        /// The checks run in order. Equal URLs that are not already server paths mean the target
        /// was not found, so "" and "" give that result rather than a broken link. An empty old URL
        /// means a broken link. An empty new URL means the old path was not found. Anything else
        /// returns an empty string. Two null values throw, because the first test dereferences
        /// oldURL.
        /// </summary>
        public string GetLinkComment(string oldURL, string newURL)
        {
            if (oldURL == newURL && !oldURL.StartsWith("/services/workspaces/documents"))
            {
                return Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_TargetFileNotFound");
            }
            else if (String.IsNullOrEmpty(oldURL))
            {
                return Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_BrokenLink");
            }
            else if (String.IsNullOrEmpty(newURL))
            {
                return Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_OldPathNotFound");
            }
            return string.Empty;
        }
        #endregion LOG Methods

        #endregion Public Methods

        #region Private methods

        /// <summary>
        /// Generate the New Action URL using the old URL and mapped content folder properties
        /// </summary>
        private string GenerateNewActionURL(string oldUrl, LinkType linkType)
        {

            // The separator is "/" if the URL contains any "/", and "\" otherwise. A tagged XML
            // link such as ../index.xml#L5 is first resolved to the leaf's own target. If that
            // fails, the file before "#" is used when it exists. Otherwise an empty string is
            // returned, and GetLinkComment reports the old path as not found.
            string newUrl = string.Empty;
            string separator = @"\";
            int startOccurrence = 0;

            if (!String.IsNullOrEmpty(oldUrl))
            {
                if (oldUrl.Contains(@"/"))
                {
                    separator = @"/";
                }

                #region --Find Actual URL in case of tagged links--
                if (oldUrl.ToUpper().IndexOf(".XML#") > 0)
                {
                    string filePath = GetTargetPathOfTargetLeaf(oldUrl.Substring(0, oldUrl.IndexOf("#")), oldUrl.Substring(oldUrl.IndexOf("#") + 1));
                    if (!String.IsNullOrEmpty(filePath))
                    {
                        oldUrl = filePath;
                    }
                    else if (new FileInfo(oldUrl.Substring(0, oldUrl.IndexOf("#"))).Exists)
                    {
                        oldUrl = oldUrl.Substring(0, oldUrl.IndexOf("#"));
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                #endregion

            }

            #region --Decode URL and find mapped file in Staged Copy --
            // The path is walked from the folder of the file being processed. Every segment before
            // the last moves the cursor through SetChildObject, and ".." moves it up. The last
            // segment must match a document, and otherwise the old URL is returned unchanged. URLs
            // that are already server paths are also returned unchanged.
            if (!String.IsNullOrEmpty(oldUrl))
            {
                if (oldUrl.IndexOf("/services/workspaces/documents/file/") < 0)
                {
                    int x = oldUrl.IndexOf(separator, startOccurrence);
                    updatingMappedFolder = currentMappedFolder;

                    // After the first pass, x holds a segment length rather than an index. For
                    // a/b/c.pdf: x=1 gives "a", start=2, x=3-2=1 gives "b", start=4, x=-1-4 ends
                    // the loop, and c.pdf is left as the last segment. A leading or doubled
                    // separator gives x=0 and ends the walk early.
                    while (x > 0)
                    {
                        string folderName = (oldUrl.Substring(startOccurrence, x).Trim());
                        SetChildObject(folderName, true);
                        startOccurrence = x + 1 + startOccurrence;
                        x = oldUrl.IndexOf(separator, startOccurrence) - startOccurrence;

                    }
                    // Also sets currentMappedObject, whose ID goes into the URL.
                    if (SetChildObject(oldUrl.Substring(startOccurrence), false))
                    {
                        string impFileName = oldUrl.Substring(startOccurrence);
                        // s.xsl becomes s.xslt. The Replace is case-sensitive, so an upper-case
                        // .XSL name passes the EndsWith test but is left unchanged.
                        if (impFileName.ToLower().EndsWith(@".xsl"))
                        {
                            impFileName = impFileName.Replace(".xsl", ".xslt");
                        }
                        // Links from XML-type files get an absolute server URL. Links from PDFs
                        // get a server-relative /services path.
                        if (linkType == LinkType.XmlInternal)
                        {
                            Lanvivio.Common.Utilities.AssetLocationInfo asstLocation = Lanvivio.Common.Utilities.CommonUtilities.GetAsssetLocation(workspace.getWorkSpaceID());
                            if ((asstLocation != null) && (asstLocation.IsSmartMountPoint))
                            {
                                // The server's context path is kept and the host is swapped for
                                // the asset access URL. For example, a configured value ending in
                                // /ctx gives AssetAccessURL + "/ctx".
                                string arcserverURL = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue(ARCSERVERURL);
                                string contextPath = arcserverURL.Substring(arcserverURL.LastIndexOf("/"));
                                arcserverURL = asstLocation.AssetAccessURL + contextPath;

                                newUrl = arcserverURL + @"/workspaces/documents/file/" + impFileName +
                                  "?client=" + ConnectionParameters.GetClientId() + "&workspaceId=" +
                                  (workspace).getWorkSpaceID() + "&documentId=" + currentMappedObject.CurrentID +
                                  "&method=GET&utf8Header=F";
                            }
                            else
                            {
                                newUrl = String.Format(BusinessConfiguration.GetConfigurationValue(ARCSERVERURL), BusinessConfiguration.GetConfigurationValue(URLSCHEME),
                                        BusinessConfiguration.GetConfigurationValue(HOSTNAME)) +
                                    @"/workspaces/documents/file/" + impFileName +
                                "?client=" + ConnectionParameters.GetClientId() + "&workspaceId=" + (workspace).getWorkSpaceID() +
                                "&documentId=" + currentMappedObject.CurrentID + "&method=GET&utf8Header=F";
                            }

                        }
                        else
                        {
                            newUrl = @"/services/workspaces/documents/file/" + impFileName + "?client=" + ConnectionParameters.GetClientId() +
                              "&workspaceId=" + (workspace).getWorkSpaceID() + "&documentId=" + currentMappedObject.CurrentID +
                              "&method=GET&utf8Header=F";
                        }
                        // The URL is put into a markup or PDF file as raw text, so "&" is escaped
                        // as "&amp;" only where the containing file is XML-like. XML files linking
                        // to PDFs are escaped, and PDF annotations are never escaped.
                        if (LinkStatus.FilePath.ToLower().EndsWith(".xml") && impFileName.ToLower().EndsWith(".pdf"))
                        {
                            newUrl = newUrl.Replace("&", "&amp;");
                        }
                        else if (!impFileName.ToLower().EndsWith(".dtd") && !LinkStatus.FilePath.ToLower().EndsWith(".pdf") && !(LinkStatus.FilePath.ToLower().EndsWith(".dtd") && impFileName.ToLower().EndsWith(".mod")) && !(!LinkStatus.FilePath.ToLower().EndsWith(".pdf") && impFileName.ToLower().EndsWith(".pdf")))
                        {
                            newUrl = newUrl.Replace("&", "&amp;");
                        }
                    }
                    else
                    {
                        newUrl = oldUrl;
                    }

                    // Restores the cursor so the next link in the same file resolves from the
                    // file's own folder.
                    currentMappedFolder = updatingMappedFolder;
                }
                else
                {
                    newUrl = oldUrl;
                }
            }
            return newUrl;
            #endregion

        }

        /// <summary>
        /// Resolves a tagged link to the file that the leaf points to. The leaf file is found
        /// relative to the file being processed, and the leaf's xlink:href is re-expressed relative
        /// to the current target folder. For example, in T\0001\m1\a.xml, ../index.xml#L5 with href
        /// m2/x.pdf gives ../m2/x.pdf.
        /// </summary>
        private string GetTargetPathOfTargetLeaf(string filePath, string leafId)
        {
            filePath = MakeAbsolutePath(LinkStatus.FilePath, filePath, true);
            string content = string.Empty;
            string elementName = string.Empty;
            string elementValue = string.Empty;
            string c = string.Empty;
            try
            {
                if (!String.IsNullOrEmpty(filePath) && !String.IsNullOrEmpty(leafId) && (new FileInfo(filePath)).Exists)
                {
                    System.IO.StreamReader Reader = Lanvivio.Common.Utilities.LongPaths.File.CreateStreamReader(filePath);
                    content = Reader.ReadToEnd();
                    Reader.Close();
                    elementName = "<leaf";
                    // The key is matched exactly, so the attribute must appear as ID= followed by
                    // a double-quoted value.
                    string key = "ID=\"" + leafId + "\"";

                    c = FindSubString(content, elementName, key, @"</leaf>");
                    elementValue = FindSubString(c, "xlink:href=\"", "\"");
                    // When no leaf matches, elementValue is empty and MakeAbsolutePath throws. The
                    // catch logs it, and an empty string is returned.
                    if (elementValue.IndexOf("/services/workspaces/documents/file") < 0)
                    {
                        elementValue = MakeRelativePath(currentDirectoryInfo.FullName + "\\", MakeAbsolutePath(filePath, elementValue, true), true);
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            return elementValue;
        }
        /// <summary>
        /// </summary>
        /// <param name="dontEscape">no data escaping be done for the relative path</param>
        public static string MakeRelativePath(string fromPath, string toPath, bool dontEscape)
        {
            if (String.IsNullOrEmpty(fromPath))
            {
                throw new ArgumentNullException("fromPath");
            }

            if (String.IsNullOrEmpty(toPath))
            {
                throw new ArgumentNullException("toPath");
            }

            // fromPath needs a trailing separator to be treated as a folder. With one, C:\t\a\ to
            // C:\t\b\x.pdf gives ../b/x.pdf, using forward slashes.
            Uri fromUri = new Uri(fromPath, dontEscape);
            Uri toUri = new Uri(toPath, dontEscape);

            return fromUri.MakeRelativeUri(toUri).ToString();
        }

        public static string MakeAbsolutePath(string fromPath, string toPath, bool dontEscape)
        {
            if (String.IsNullOrEmpty(fromPath))
            {
                throw new ArgumentNullException("fromPath");
            }
            if (String.IsNullOrEmpty(toPath))
            {
                throw new ArgumentNullException("toPath");
            }

            // toPath is resolved against the folder containing fromPath's last segment. For
            // example, C:\t\a\x.xml with ../b/y.pdf gives the local path C:\t\b\y.pdf.
            Uri newUri = new Uri(new Uri(fromPath, dontEscape), toPath);
            if (newUri != null)
            {
                return newUri.LocalPath;
            }
            return null;
        }


        /// <summary>
        /// Moves the folder cursor into a child folder, or selects a child document, of the current
        /// folder only. It returns false and leaves the state unchanged when nothing matches. A
        /// ".." at the top still returns true without moving.
        /// </summary>
        private bool SetChildObject(string name, bool isFolder)
        {
            if ((name == "..") && isFolder) //Navigate one level Up
            {
                if (currentMappedFolder.Parent is Lanvivio.Platform.ObjectImpl.AbstractFolder)
                {
                    currentMappedFolder = (Lanvivio.Platform.ObjectImpl.AbstractFolder)currentMappedFolder.Parent;
                }
                return true;
            }

            foreach (Lanvivio.Platform.ObjectImpl.AbstractContent content in currentMappedFolder.ChildrenObjects)
            {
                if ((content is Lanvivio.Platform.ObjectImpl.AbstractFolder) && isFolder)
                {

                    // The argument is trimmed and both sides are upper-cased. The folder's own
                    // Name is not trimmed.
                    if (name.ToUpper().Trim() == content.Name.ToUpper())
                    {
                        currentMappedFolder = (Lanvivio.Platform.ObjectImpl.AbstractFolder)content;
                        return true;
                    }
                }
                else if ((content is Lanvivio.Platform.ObjectImpl.AbstractDocument) && !isFolder)
                {
                    // A document matches by its bare Name when it has no extension, or by Name
                    // plus Extension. So a document named a with extension .pdf matches A.PDF.
                    if (name.ToUpper() == content.Name.ToUpper() && String.IsNullOrEmpty(((Lanvivio.Platform.ObjectImpl.AbstractDocument)content).Extension))
                    {
                        currentMappedObject = (Lanvivio.Platform.ObjectImpl.AbstractDocument)content;
                        return true;
                    }
                    else if (name.ToUpper() == (content.Name + ((Lanvivio.Platform.ObjectImpl.AbstractDocument)content).Extension).Trim().ToUpper())
                    {
                        currentMappedObject = (Lanvivio.Platform.ObjectImpl.AbstractDocument)content;
                        return true;
                    }
                }
            }
            return false;
        }

        #region Log Link Remapping Report File
        /// <summary>
        /// Appends four totals after a blank line. Replaced links are scanned minus non-working, so
        /// 10 scanned with 3 failed reports 7.
        /// </summary>
        internal void GenerateReportSummary()
        {
            reportWriter.WriteLine();
            reportWriter.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_FilesProcessed") + ":\t " + noOfFilesProcessed);
            reportWriter.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_LinksScanned") + ":\t " + noOfLinksScanned);
            reportWriter.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_LinksReplaced") + ":\t " + (noOfLinksScanned - noOfNonWorkingLinks));
            reportWriter.WriteLine(Lanvivio.Common.ILResources.ILResources.GetString("LinkRemapping_LinksNotReplaced") + ":\t " + noOfNonWorkingLinks);
        }
        #endregion

        /// <summary>
        /// Find out if the exixting space in the temp folder is sufficient for the copy of the workspace. 
        /// This gives the Link remapping operation is very likely to complete successfully. 
        /// </summary>
        /// <param name="contentInfos">ECTD workspace directory information</param>
        /// <param name="workspace">ECTD workspace</param>
        /// <returns>number of bytes required for remaining space</returns>
        public static long ExtraDiscSpaceNeeded(string[] contentInfos, Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace)
        {
            // Adds the source folder sizes, 10240 bytes per workspace content item and 15360
            // bytes, then subtracts the temp drive's free space. A positive result is the
            // shortfall. For example, 5,000,000 bytes in folders and 100 items need 6,039,360
            // bytes. With null contentInfos, the result is just minus the free space. The call
            // also resets the shared temp path.
            long sizeNeeded = 0;
            
            // get full byte count of the current content
            if (contentInfos != null)
            {
                foreach (string contentInfo in contentInfos)
                {
                    DirectoryInfo info = new DirectoryInfo(contentInfo);
                    sizeNeeded += Lanvivio.Common.Utilities.CommonUtilities.DirectorySize(info);
                }
                sizeNeeded += workspace.GetTotalNoOfContents() * 10240L;
                sizeNeeded += 15360L;
            }
            return sizeNeeded - CommonUtilities.GetDriveFreeSpace(new DirectoryInfo(GetLinkRemappingProcessTempFolderPath()));
        }

        /// <summary>
        /// Get the temp folder 
        /// </summary>
        /// <returns>The upload stage tempfolder</returns>
        public static string GetLinkRemappingProcessTempFolderPath()
        {
            // The static field is cleared first, so a value left by an earlier call is not
            // returned. Either branch creates its LM folder if it is missing.
            linkRemappingProcessTempFolderPath = null;
            if ((Context.currentContext != null) && (Context.currentContext.User != null))
            {
                Lanvivio.Common.BusinessObject.UserPreferences userPreferences = Context.currentContext.User.RetrieveUserOption();
                //If User has set link remapping temp folder path in option then get Link remapping temp directory path
                if ((userPreferences != null) && (userPreferences.General != null) && !String.IsNullOrEmpty(userPreferences.General.LinkRemappingTempFilesPath))
                {
                    // The user-chosen folder is used only when it is writable. Otherwise the data
                    // storage path is used.
                    linkRemappingProcessTempFolderPath = userPreferences.General.LinkRemappingTempFilesPath + @"\LM";
                    if (!Lanvivio.Common.Utilities.LongPaths.Directory.Exists(linkRemappingProcessTempFolderPath))
                    {
                        Lanvivio.Common.Utilities.LongPaths.Directory.CreateDirectory(linkRemappingProcessTempFolderPath);
                    }

                    if (!Lanvivio.Common.Utilities.CommonUtilities.HasWriteAccess(linkRemappingProcessTempFolderPath))
                    {
                        linkRemappingProcessTempFolderPath = null;
                    }
                }
            }

            //If temp is not set in option then get stage temp directory path from the config
            if (String.IsNullOrEmpty(linkRemappingProcessTempFolderPath))
            {
                // Used when there is no user context, no preference is set, or the preferred
                // folder is not writable.
                linkRemappingProcessTempFolderPath = Lanvivio.Common.Utilities.BusinessConfiguration.GetDataStoragePath() + @"\LM";
                if (!Lanvivio.Common.Utilities.LongPaths.Directory.Exists(linkRemappingProcessTempFolderPath))
                {
                    Lanvivio.Common.Utilities.LongPaths.Directory.CreateDirectory(linkRemappingProcessTempFolderPath);
                }
   
            }

            return linkRemappingProcessTempFolderPath;
        }         
        #endregion Staged Copy related methods

        #region Clean up of files in Temp

        private string GetTempDirectory(string sourcePath)
        {
            // A fresh folder with a random name under the full base path, so each helper works in
            // its own new subfolder.
            string tmp = Path.Combine(Path.GetFullPath(sourcePath), Path.GetRandomFileName());
            Lanvivio.Common.Utilities.LongPaths.Directory.CreateDirectory(tmp);
            return tmp;
        }
        #endregion Clean up of files in Temp
        #endregion Helper Methods
    }
}
