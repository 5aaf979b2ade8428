/*
 * Turns a PDF template into distribution items, then places each item's output in a workspace with
 * the right folders, publication and group permissions. CreatePDFDelimiterPostingItems scans each
 * page for the delimiter marker and parses the text after it into a DistributionItem. It also
 * writes the item's workspace back into DistributionSettings, workspaceId and workspaceName, and
 * clears isValid on bad input. CreateTopLevelFolder resolves segment 0 of a target path and
 * returns the folder that CreateSubFolders needs as its parent, since that loop starts at segment
 * 1. CreatePublication and AssignGroupPermissions then fill and use a shared list of contents that
 * receive the group permission. The remaining helpers total output sizes, repair mapping-column
 * settings against the data file's headers, derive folder prefix and suffix text, and strip
 * disallowed characters from names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using pdftron;
using pdftron.PDF;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using Word = Aspose.Words;

namespace PlatformFileSplit.ObjectImpl
{
    [Serializable]
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        #region Member Variables
        private string name;
        private string size;
        private string workspaceId;
        private string workspaceName;
        private string exchangeHost;
        private string mailMegeTempFilePath;
        private DistributionType distributionType;
        /// <summary>
        /// Gets one entry per PDF page whose text holds the delimiter, including entries that
        /// failed to parse. CalculateSize reads it to total the generated files.
        /// </summary>
        private List<DistributionItem> distributionItems;
        private TemplateFile templateFileSource;
        private DataFile dataFileSource;
        private DistributionSetting distributionSettings;
        private DistributionStage stage;
        public DistributionStage oldStage;

        private bool isAnyError;
        /// <summary>
        /// Cleared when an item's workspace id is not found, its effective date cannot be parsed,
        /// or its parsing throws a general exception. Nothing shown here sets it back to true.
        /// </summary>
        private bool isValid;
        private bool hasAnyUpload;
        private DateTime? lastProcessingDateTime;
        private DateTime? lastUpdateDateTime;
        private DateTime? createDateTime;
        private DistributionStatus status;
        private StageProgress stageProcessingStatus;
        public ILCBaseApplicationException jobException;
        private long syncJobId;
        /// <summary>
        /// Excluded from serialization, so a deserialized Distribution holds null here until a job
        /// is assigned again.
        /// </summary>
        [NonSerialized]
        private AbstractJob currentJob;

        private cfType[] tempPersistCF;
        private DateTime tempLastModifiedDateTime;

        private DateTime loadingDateTime;
        private DistributionStatus statusWhileLoading;

        private bool isCreated;
        /// <summary>
        /// Not serialized, so it is false on any deserialized copy.
        /// </summary>
        [NonSerialized]
        public bool IsLoaded;

        private bool isFlupEnabled;
        private DateTime? lastLoginDateTime;

        private bool replaceExistingDocuments;
        #endregion

        #region Private Methods

        /// <summary>
        /// Builds one DistributionItem for every page whose extracted text contains
        /// FileSplitConstants.Delimiter. The text from that marker to the end of its line is split
        /// on '?'. Segment 1 gives the file name, and segment 2 is a comma list read by position:
        /// workspace id (or DONOTUPLOAD), folder id, user or group, permission, publication title,
        /// effective date, DRM code and alert mode. Each position is applied only when the list is
        /// long enough to reach it.
        /// </summary>
        private void CreatePDFDelimiterPostingItems()
        {
            // Cached across pages, so consecutive items that name the same workspace id reuse one
            // workspace lookup.
            AbstractWorkspace ws = null;

            bool isDeleteTempFile = false;
            string pdfFilePath = templateFileSource.FilePath;
            // Long-path PDFs are copied to a temporary file with the same extension, and the PDF
            // is opened from that copy. The finally block deletes the copy afterwards.
            if (CommonUtilities.IsLongPathPDF(templateFileSource.FilePath))
            {
                pdfFilePath = CommonUtilities.GetTempFileName(LongPaths.Path.GetExtension(templateFileSource.FilePath));
                CommonUtilities.CopyLongFile(templateFileSource.FilePath, pdfFilePath);
                isDeleteTempFile = true;
            }

            PDFDoc pdfDoc = new PDFDoc(pdfFilePath);
            try
            {
                // Sets up the security handler so that encrypted documents can be read before text
                // is extracted.
                pdfDoc.InitSecurityHandler();
                TextExtractor txt = new TextExtractor();

                // Pages are numbered from 1, so the loop runs up to and including GetPageCount().
                for (int pageCount = 1; pageCount <= pdfDoc.GetPageCount(); pageCount++)
                {
                    Page page = pdfDoc.GetPage(pageCount);

                    txt.Begin(page);

                    string str = txt.GetAsText();
                    // Only the first marker on a page is read, so a page yields at most one item.
                    int delimiterStartLocation = str.IndexOf(FileSplitConstants.Delimiter);

                    if (delimiterStartLocation >= 0)
                    {
                        // Each item found reports the same fixed progress value of 10.
                        CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingDelimiterPostingItems"), 10, ProcessingStatus.InProgress, null, null);

                        DistributionItem item = new DistributionItem();

                        try
                        {
                            // A new item starts registered to this distribution's workspace, with
                            // no effective date, idle status and upload on. Delimiter values below
                            // can change these.
                            item.online();
                            item.register(Id.WorkspaceId);
                            item.EffectiveDate = null;
                            item.Status = DistributionItemStatus.IDLE;
                            item.Parent = this;
                            item.Upload = true;
                            // Takes from the first delimiter up to the next newline, or to the end
                            // of the page text when no newline follows.
                            int delimiterEndLocation = str.IndexOf("\n", delimiterStartLocation);
                            // For example, with text "<marker>?Jan Report_URL?WS1,F2\nmore", the
                            // delimiter becomes everything before the "\n".
                            item.Delimiter = delimiterEndLocation >= 0 ? str.Substring(delimiterStartLocation, delimiterEndLocation - delimiterStartLocation) : str.Substring(delimiterStartLocation);
                            string[] delimiterDetails = item.Delimiter.Split('?');
                            WorkspaceSettings wsSettings = null;

                            if (delimiterDetails.Length > 1)
                            {
                                // Spaces are removed, then the text is cut at "_URL": "Jan
                                // Report_URL" becomes "JanReport". If "_URL" is missing, IndexOf
                                // returns -1 and Substring throws. The general catch below then
                                // marks the item invalid.
                                item.FileName = delimiterDetails[1].Replace(" ", string.Empty).Substring(0,
                                    delimiterDetails[1].Replace(" ", string.Empty).IndexOf("_URL"));
                            }

                            if (delimiterDetails.Length > 2)
                            {
                                string[] delimiterParameters = delimiterDetails[2].Split(',');

                                // DONOTUPLOAD in position 0 (trimmed, any case) turns upload off
                                // and skips every other parameter.
                                if (delimiterParameters[0].ToUpper().Trim() == "DONOTUPLOAD")
                                {
                                    item.Upload = false;
                                }
                                else
                                {
                                    item.Upload = true;

                                    if (delimiterParameters.Length > 0)
                                    {
                                        item.WorkspaceId = delimiterParameters[0].Trim();

                                        // The workspace is fetched again only when the id differs
                                        // from the cached one.
                                        if (ws == null || ws.getWorkSpaceID() != item.WorkspaceId)
                                        {
                                            ws = (AbstractWorkspace)Context.currentContext.User.getWorkspace(item.WorkspaceId);
                                        }

                                        if (ws != null)
                                        {
                                            wsSettings = ws.GetWorkspaceSettings();

                                            // The distribution-level workspace id and name are
                                            // overwritten by each item, so the last item that
                                            // parses wins.
                                            DistributionSettings.WorkspaceID = item.WorkspaceId;
                                            workspaceId = item.WorkspaceId;
                                            workspaceName = ws.DisplayName;
                                            item.WorkspaceName = ws.DisplayName;

                                            // The subject comes from the workspace's
                                            // document-create alert text, or from the resource
                                            // default when the workspace has none. It is then
                                            // truncated together with the file name and workspace
                                            // name.
                                            var documentAlertSubjectMessage = ws.GetDocumentAlertSubjectMessage(DocumentAlertType.Create);
                                            if (documentAlertSubjectMessage != null)
                                            {
                                                item.Message = documentAlertSubjectMessage.DocumentAlertMessageText;
                                                item.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(documentAlertSubjectMessage.DocumentAlertSubjectText, item.FileName, item.WorkspaceName);
                                            }
                                            else
                                            {
                                                item.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.GetString("Alert_ARC_Subject_Create_Doc"), item.FileName, item.WorkspaceName);
                                            }

                                            // Adding code to set default message & subject for Single workspace 
                                            if (!DistributionSettings.IsDefaultMessage)
                                            {
                                                item.IsDefaultMessage = false;
                                                item.Message = DistributionSettings.Message;
                                            }
                                            else
                                            {
                                                item.IsDefaultMessage = true;
                                            }

                                            if (!DistributionSettings.IsDefaultSubject)
                                            {
                                                item.IsDefaultSubject = false;
                                                item.Subject = DistributionSettings.Subject;
                                            }
                                            else
                                            {
                                                item.IsDefaultSubject = true;
                                            }

                                            item.OverridePreferenceImmediateAlert = DistributionSettings.OverrideUserAlertPreference;
                                            item.OverridePreferenceImmediateAlertEnabled = DistributionSettings.EnableOverrideAlertPreference;

                                            item.exchangeHost = ws.getHost();

                                            // Folder permissions are dropped when the option
                                            // cannot be shown. If no permission mode is left,
                                            // ApplyPermissions is switched on so that the item
                                            // always has one mode.
                                            if (!item.ShowApplyFolderPermissionsOption && item.ApplyFolderPermissions)
                                            {
                                                item.ApplyFolderPermissions = false;
                                            }

                                            if (!item.ApplyFolderPermissions && !item.CanApplyPermissions && !item.ApplyPermissions)
                                            {
                                                item.ApplyPermissions = true;
                                            }

                                            item.CanAssignPermissionsOnExecution = DistributionSettings.CanAssignPermissionsOnExecution;
                                            item.AssignPermissionsOnExecution = DistributionSettings.AssignPermissionsOnExecution;

                                            // For an ARC-enabled workspace that has not been
                                            // loaded yet, its folders and documents are fetched
                                            // before the folder id in position 1 is resolved.
                                            if (ws.ArcEnabled && !ws.isLoaded())
                                            {
                                                ws.GetOnlyFolders(true);
                                                ws.GetOnlyDocuments();
                                            }

                                        }
                                        else
                                        {
                                            // The item and the whole distribution become invalid,
                                            // but parsing goes on, so the later parameters are
                                            // still read against the unresolved workspace id.
                                            item.WorkspaceIDErrorCode = "FileSplit_WorkspaceNotFoundWithSpecifiedID";
                                            item.IsValid = false;
                                            isValid = false;
                                        }

                                    }

                                    if (delimiterParameters.Length > 1)
                                    {
                                        // The folder name and path are filled only when the id
                                        // resolves. Otherwise the item keeps only the raw id.
                                        item.folderId = delimiterParameters[1].Trim();
                                        AbstractFolder targetFolder = WSBHelper.GetFolderById(item.WorkspaceId, item.folderId);
                                        if (targetFolder != null)
                                        {
                                            item.FolderName = targetFolder.Name;
                                            item.TargetFolderPath = FileSplitHelper.GetFullPath(targetFolder);
                                        }

                                    }

                                    if (delimiterParameters.Length > 2)
                                    {
                                        // The principal is upper-cased and matched by containment,
                                        // in this order. For example, "usr.ab12" becomes userId
                                        // "AB12", and "GRP.PUB.G7" becomes groupId "G7", whose
                                        // group name is looked up in the item's workspace.
                                        if (delimiterParameters[2].ToUpper().IndexOf("URN:LANVIVIO:USER.") >= 0)
                                        {
                                            item.userId = delimiterParameters[2].ToUpper().Trim().Replace("URN:LANVIVIO:USER.", "");
                                        }
                                        else if (delimiterParameters[2].ToUpper().IndexOf("USR.") >= 0)
                                        {
                                            item.userId = delimiterParameters[2].ToUpper().Trim().Replace("USR.", "");
                                        }
                                        else if (delimiterParameters[2].ToUpper().IndexOf("GRP.PRV.") >= 0)
                                        {
                                            item.groupId = delimiterParameters[2].ToUpper().Trim().Replace("GRP.PRV.", "");
                                            var group = WSBHelper.GetWorkspaceGroupWithId(item.groupId, item.WorkspaceId);
                                            if (group != null)
                                            {
                                                item.GroupName = group.Name;
                                            }
                                        }
                                        else if (delimiterParameters[2].ToUpper().IndexOf("GRP.PUB.") >= 0)
                                        {
                                            item.groupId = delimiterParameters[2].ToUpper().Trim().Replace("GRP.PUB.", "");
                                            var group = WSBHelper.GetWorkspaceGroupWithId(item.groupId, item.WorkspaceId);
                                            if (group != null)
                                            {
                                                item.GroupName = group.Name;
                                            }
                                        }
                                    }

                                    if (delimiterParameters.Length > 3)
                                    {
                                        // Accepts SEE or S, and CONTROL or C. Any other value
                                        // leaves the permission at the item's default.
                                        if (delimiterParameters[3].ToUpper().Trim() == "SEE" || delimiterParameters[3].Trim().ToUpper() == "S")
                                        {
                                            item.Permission = FileSplitPermissions.See;
                                        }
                                        else if (delimiterParameters[3].Trim().ToUpper() == "CONTROL" || delimiterParameters[3].Trim().ToUpper() == "C")
                                        {
                                            item.Permission = FileSplitPermissions.Control;
                                        }
                                    }

                                    if (delimiterParameters.Length > 4)
                                    {
                                        // The workspace is fetched again here. A publication title
                                        // is taken only for workspaces that are not ARC-enabled.
                                        ws = (AbstractWorkspace)Context.currentContext.User.getWorkspace(item.WorkspaceId);
                                        if (ws != null && !ws.ArcEnabled)
                                        {
                                            item.PublicationTitle = delimiterParameters[4].Trim();
                                        }
                                    }

                                    // The mapping column name always mirrors the trimmed file name
                                    // from segment 1.
                                    item.MappingColumnName = item.FileName.Trim();

                                    if (delimiterParameters.Length > 5)
                                    {
                                        if (ws != null)
                                        {
                                            // A date is read only when the workspace has effective
                                            // dates enabled. It is parsed first with the current
                                            // culture, then with en-US. If both fail, the item and
                                            // the distribution are marked invalid and the error is
                                            // logged.
                                            if (wsSettings != null && wsSettings.EffectiveDateEnabled)
                                            {
                                                if (DateTime.TryParse(delimiterParameters[5], out _))
                                                {
                                                    item.EffectiveDate = DateTime.Parse(delimiterParameters[5]);
                                                }
                                                else
                                                {
                                                    try
                                                    {
                                                        item.EffectiveDate = DateTime.Parse(delimiterParameters[5],
                                                            CultureInfo.GetCultureInfo("en-us"));
                                                    }
                                                    catch (FormatException fex)
                                                    {
                                                        item.EffectiveDate = null;
                                                        item.EffectiveDateErrorCode =
                                                            "FileSplit_InvalidEffectiveDate";
                                                        item.IsValid = false;
                                                        isValid = false;

                                                        ILCException.HandleException(fex, LogMessageType.Error);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With no workspace resolved, any supplied date is
                                            // discarded.
                                            item.EffectiveDate = null;
                                        }
                                    }

                                    if (delimiterParameters.Length > 6)
                                    {
                                        // DRMON or D1 blocks printing and saving, DRMOFF or D2
                                        // blocks neither, and DRMONALLOWPRINTING or D3 blocks
                                        // saving only. Unrecognised codes keep the defaults.
                                        if (delimiterParameters[6].Trim().ToUpper() == "DRMON"
                                            || delimiterParameters[6].Trim().ToUpper() == "D1")
                                        {
                                            item.PreventPrinting = true;
                                            item.PreventSaving = true;
                                        }
                                        else if (delimiterParameters[6].Trim().ToUpper() == "DRMOFF"
                                                  || delimiterParameters[6].Trim().ToUpper() == "D2")
                                        {
                                            item.PreventPrinting = false;
                                            item.PreventSaving = false;
                                        }
                                        else if (delimiterParameters[6].Trim().ToUpper() == "DRMONALLOWPRINTING"
                                            || delimiterParameters[6].Trim().ToUpper() == "D3")
                                        {
                                            item.PreventPrinting = false;
                                            item.PreventSaving = true;
                                        }
                                    }

                                    // Reset first, so an item without an alert parameter carries
                                    // no alert error.
                                    item.SendAlertErrorCode = null;
                                    if (delimiterParameters.Length > 7)
                                    {
                                        // Matched by containment in the order true, false, delay.
                                        // Any text holding "SAT", such as "XSATX", counts as
                                        // SendAlertTrue.
                                        if (delimiterParameters[7].Trim().ToUpper().IndexOf("SENDALERTTRUE") >= 0
                                            || delimiterParameters[7].Trim().ToUpper().IndexOf("SAT") >= 0)
                                        {
                                            item.SendAlert = SendAlertType.SendAlertTrue;
                                        }
                                        else if (delimiterParameters[7].Trim().ToUpper().IndexOf("SENDALERTFALSE") >= 0
                                            || delimiterParameters[7].Trim().ToUpper().IndexOf("SAF") >= 0)
                                        {
                                            item.SendAlert = SendAlertType.SendAlertFalse;
                                        }
                                        else if (delimiterParameters[7].Trim().ToUpper().IndexOf("SENDALERTDELAY") >= 0
                                            || delimiterParameters[7].Trim().ToUpper().IndexOf("SAD") >= 0)
                                        {
                                            item.SendAlert = SendAlertType.SendAlertDelay;
                                        }
                                        else
                                        {
                                            // An unrecognised alert value marks only this item
                                            // invalid. The distribution-level isValid flag is not
                                            // changed here.
                                            item.SendAlertErrorCode = "FileSplit_InvalidAlertFormat";
                                            item.IsValid = false;
                                        }

                                        // Replaces the value copied from the settings earlier:
                                        // immediate-alert override stays enabled except when
                                        // alerts are turned off.
                                        if (item.SendAlert == SendAlertType.SendAlertFalse)
                                        {
                                            item.OverridePreferenceImmediateAlertEnabled = false;
                                        }
                                        else
                                        {
                                            item.OverridePreferenceImmediateAlertEnabled = true;
                                        }
                                    }
                                }
                            }
                        }
                        catch (ILCBaseApplicationException ex)
                        {
                            ILCException.HandleException(ex, LogMessageType.Error);
                            throw;
                        }
                        catch (Exception ex)
                        {
                            item.IsValid = false;
                            isValid = false;
                            ILCException.HandleException(ex, LogMessageType.Error);
                        }

                        // Items are added even when invalid, so their error codes stay with them
                        // for later display.
                        distributionItems.Add(item);
                    }
                }
            }
            catch (ILCBaseApplicationException ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                throw;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
            }
            finally
            {
                pdfDoc.Close();

                // The case-insensitive comparison means the source file itself is never deleted.
                // Failures to delete the temporary copy are ignored.
                if (isDeleteTempFile && string.Compare(pdfFilePath, templateFileSource.FilePath, true) != 0)
                {
                    try
                    {
                        LongPaths.File.Delete(pdfFilePath);
                    }
                    catch { }
                }
            }

            // Shuts down the PDF library's resources once the scan has finished.
            PDFNet.Terminate();
        }

        /// <summary>
        /// Returns Success unless the current distribution workspace is found and reports that it
        /// is in the sync queue; then it returns Failure with an error code. If the queue check
        /// throws, the flag keeps its starting value of true, so an error also gives Failure. A
        /// workspace that is not found gives Success.
        /// </summary>
        public WSBResponse CheckIfWorkspaceInQueue()
        {
            WSBResponse response = new WSBResponse
            {
                MainResponse = Response.Success
            };
            var workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(workspaceId);
            if (workspace != null)
            {
                bool isInSynchQueue = true;
                try
                {
                    isInSynchQueue = workspace.IsInSynchQueue();
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(new Exception(ex.ToString()));
                }
                if (isInSynchQueue)
                {
                    response.MainResponse = Response.Failure;
                    response.ErrorCode = "IL_2_50_5";
                }
            }
            return response;
        }

        /// <summary>
        /// Walks a split target path from segment 1 down, starting under parentFolder, and returns
        /// the deepest folder reached. For ["A","B","C"] with parent A, B is found or created, then
        /// C. Missing middle segments are always created when allowCreateFolder is set, but the
        /// last segment is created only if IsCreateFolder is also on. A segment that is neither
        /// found nor created leaves childFolder null, and the next dereference throws.
        /// </summary>
        private AbstractFolder CreateSubFolders(DistributionItem distributionItem, string[] targetFolders, AbstractWorkspace workspace, AbstractFolder parentFolder, bool allowCreateFolder)
        {
            for (int i = 1; i < targetFolders.Length; i++)
            {
                // One FolderDetails is recorded per level, so foldersInfo follows the path order.
                // The item's folderId and folderIndex end up pointing at the deepest folder.
                FolderDetails folderInfo = new FolderDetails();
                folderInfo.IsNewlyCreated = false;
                AbstractFolder childFolder = WSBHelper.GetMappedChildFolder(parentFolder, targetFolders[i]);
                if (childFolder == null && allowCreateFolder)
                {
                    if ((DistributionSettings.IsCreateFolder && i == targetFolders.Length - 1) ||
                        i < targetFolders.Length - 1)
                    {
                        workspace.CreateContent(targetFolders[i], CreateContentType.Folder, parentFolder,
                            ContentLocation.Into, workspace.Indexed, false);
                        // The new folder is looked up again by name to get its mapped object and
                        // id.
                        childFolder = WSBHelper.GetMappedChildFolder(parentFolder, targetFolders[i]);

                        folderInfo.IsNewlyCreated = true;
                        distributionItem.newFolderCreated = true;
                    }
                }

                distributionItem.folderId = childFolder.CurrentID;
                folderInfo.Id = childFolder.CurrentID;
                distributionItem.folderIndex = childFolder.Id.Index;
                distributionItem.foldersInfo.Add(folderInfo);
                parentFolder = childFolder;
            }

            return parentFolder;
        }

        /// <summary>
        /// Finds or creates a publication named by the item's PublicationTitle under parentFolder
        /// and adds it to the permission list. When the workspace has effective dates enabled, it
        /// sets the publication's effective date and flags the date as changed. The publication's
        /// id and index are stored on the item, and the publication is returned.
        /// </summary>
        private AbstractFolder CreatePublication(DistributionItem distributionItem, AbstractWorkspace workspace, AbstractFolder parentFolder, List<AbstractContent> permissionBusinessObjects)
        {
            var publicationFolder = WSBHelper.GetMappedChildFolder(parentFolder, distributionItem.PublicationTitle);
            if (publicationFolder == null)
            {
                workspace.CreateContent(distributionItem.PublicationTitle, CreateContentType.Publication, parentFolder,
                    ContentLocation.Into, workspace.Indexed, false);
                publicationFolder = WSBHelper.GetMappedChildFolder(parentFolder, distributionItem.PublicationTitle);
                distributionItem.newPublicationCreated = true;
            }

            permissionBusinessObjects.Add(publicationFolder);

            if (workspace != null && workspace.EffectiveDateEnabled)
            {
                publicationFolder.setEffectiveDate(distributionItem.EffectiveDate);
                publicationFolder.EffectiveDateHasChanged = true;
            }

            distributionItem.publicationId = publicationFolder.CurrentID;
            distributionItem.publicationIndex = publicationFolder.Id.Index;

            parentFolder = publicationFolder;

            return publicationFolder;
        }

        /// <summary>
        /// Resolves segment 0 of the target path as a top-level folder of the distribution's
        /// workspaceId and creates it when missing and allowCreateFolder is set. Unlike the deeper
        /// levels, IsCreateFolder is not consulted. A folder that is still null makes the following
        /// dereference throw.
        /// </summary>
        private AbstractFolder CreateTopLevelFolder(DistributionItem distributionItem, string[] targetFolders, AbstractWorkspace workspace, bool allowCreateFolder)
        {
            AbstractFolder folder;
            FolderDetails folderInfo = new FolderDetails();
            folderInfo.IsNewlyCreated = false;

            folder = WSBHelper.GetMappedTopLevelFolder(targetFolders[0], workspaceId);

            if (folder == null && allowCreateFolder)
            {
                workspace.CreateContent(targetFolders[0], CreateContentType.Folder, (AbstractBusinessObject)workspace, ContentLocation.Into, workspace.Indexed, false);

                folder = WSBHelper.GetMappedTopLevelFolder(targetFolders[0], workspaceId);
                distributionItem.newFolderCreated = true;

                folderInfo.IsNewlyCreated = true;
            }

            distributionItem.folderId = folder.CurrentID;
            folderInfo.Id = folder.CurrentID;
            distributionItem.folderIndex = folder.Id.Index;
            distributionItem.foldersInfo.Add(folderInfo);

            return folder;
        }

        /// <summary>
        /// Creates the item's group when it does not exist, the settings allow group creation, this
        /// item has not created one yet, and the item uses explicit permissions rather than folder
        /// permissions. ARC-enabled workspaces get a WORKSPACE group with FTS flag "F"; other
        /// workspaces get a PRIVATE group. The group is then looked up by name and, when found, one
        /// generated permission replaces the permission list of every content collected for the
        /// item.
        /// </summary>
        private void AssignGroupPermissions(DistributionItem distributionItem, AbstractWorkspace workspace, List<AbstractContent> permissionBusinessObjects)
        {
            WorkspaceUserGroup group;
            if (!WSBHelper.IsWorkspaceGroupExist(distributionItem.GroupName, workspaceId) && DistributionSettings.IsCreateGroup &&
                !distributionItem.newGroupCreated && !distributionItem.ApplyFolderPermissions && distributionItem.ApplyPermissions)
            {
                group = workspace.ObjectFactory.createWorksapceGroup(workspace);
                group.Name = distributionItem.GroupName;
                group.GroupDetails.GroupName = distributionItem.GroupName;
                if (workspace.ArcEnabled)
                {
                    group.FtsEnabled = "F";
                    group.GroupType = "WORKSPACE";
                }
                else
                {
                    group.FtsEnabled = null;
                    group.GroupType = "PRIVATE";
                }
                try
                {
                    workspace.CreateWorkspaceGroup(group.GroupDetails);
                    distributionItem.newGroupCreated = true;
                }
                catch (SessionExpiredException ex)
                {
                    throw;
                }
                catch (WebServiceCommunicationException ex)
                {
                    throw;
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e);
                    distributionItem.newGroupCreated = false;
                    distributionItem.AddErrorMessage(ILResources.GetString("FileSplit_FailedCreateGroup"));
                    // A failure to create the group marks the whole distribution Failed; session
                    // and communication errors are rethrown instead.
                    status = DistributionStatus.Failed;
                }
            }

            group = WSBHelper.GetWorkspaceGroup(distributionItem.GroupName, workspaceId);

            if (group != null)
            {
                distributionItem.groupId = group.CurrentID;

                bool allowAccess = false;
                bool allowModify = false;
                ProtectionType protectionType = ProtectionType.Do_Not_Protect;

                // Control grants access and modify; any other permission grants access only.
                if (distributionItem.Permission == FileSplitPermissions.Control)
                {
                    allowModify = true;
                    allowAccess = true;
                }
                else
                {
                    allowModify = false;
                    allowAccess = true;
                }

                if (distributionItem.PreventSaving)
                {
                    protectionType = ProtectionType.Protect;
                }

                // Printing is checked after saving, so an item that blocks both (DRM code D1) ends
                // up with Prevent_Print, not Protect.
                if (distributionItem.PreventPrinting)
                {
                    protectionType = ProtectionType.Prevent_Print;
                }

                if (permissionBusinessObjects != null && permissionBusinessObjects.Count > 0)
                {
                    // A single GroupPermission instance is built and shared by every content in
                    // the list. Only the access and modify rights can be Full; the remaining three
                    // rights are always None.
                    GroupPermission groupPermission = GroupPermissionGenerator.Instance.GenerateGroupPermission(workspace, group, protectionType,
                        allowAccess ? PermissionApplied.Full : PermissionApplied.None, allowModify ? PermissionApplied.Full : PermissionApplied.None,
                        PermissionApplied.None, PermissionApplied.None, PermissionApplied.None);

                    // When folder permissioning is enabled, the permission is flagged to override
                    // the existing one.
                    if (groupPermission != null && workspace.WorkspaceSettings.FolderPermissioningEnabled)
                    {
                        groupPermission.SetOverride(true);
                    }

                    foreach (AbstractContent content in permissionBusinessObjects)
                    {
                        // Any existing group permissions on the content are discarded, so the
                        // content keeps only this one, and it is marked PermissionChanged.
                        if (content.GroupPermissionList != null)
                        {
                            content.GroupPermissionList.Clear();
                            content.GroupPermissionList = new List<GroupPermission>();
                        }
                        else
                        {
                            content.GroupPermissionList = new List<GroupPermission>();
                        }

                        content.GroupPermissionList.Add(groupPermission);
                        content.setStatus(ChangeStatus.PermissionChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Sums the byte lengths of every item's generated file. Items with a null path or a file
        /// that no longer exists add nothing, so an empty list returns 0.
        /// </summary>
        private double CalculateSize()
        {
            double totalSize = 0;

            //get total size of all output files
            foreach (DistributionItem item in distributionItems)
            {
                if (item.GeneratedFilePath != null)
                {
                    LongPaths.FileInfo outputFileInfo = new LongPaths.FileInfo(item.GeneratedFilePath);
                    if (outputFileInfo != null && outputFileInfo.Exists
                        && outputFileInfo.Length >= 0)
                    {
                        totalSize = totalSize + outputFileInfo.Length;
                    }
                }
            }

            return totalSize;
        }
        //If dataFile is null, we don't need to do mapping column name verification
        public void MappingColumnCorrection()
        {
            if (dataFileSource == null)
            {
                return;
            }
            //Check option FileName mapping column name and if it is needed to correct
            if (DistributionSettings.FileNameasPDF != null && DistributionSettings.FileNameasPDF.UseMapingColumn != null
                && !string.IsNullOrEmpty(DistributionSettings.FileNameasPDF.UseMapingColumn)
                && !CheckColumnExist(dataFileSource.ExcelHeaders, DistributionSettings.FileNameasPDF.UseMapingColumn))
            {
                DistributionSettings.FileNameasPDF.UseMapingColumn = dataFileSource.UniqueExcelField;
            }

            //Check option target folder location mapping column name and if it is needed to correct
            if (DistributionSettings != null && DistributionSettings.FolderNameLookup != null &&
                DistributionSettings.FolderNameLookup.UseMapingColumn != null
                && !string.IsNullOrEmpty(DistributionSettings.FolderNameLookup.UseMapingColumn)
                && !CheckColumnExist(dataFileSource.ExcelHeaders, DistributionSettings.FolderNameLookup.UseMapingColumn))
            {
                DistributionSettings.FolderNameLookup.UseMapingColumn = dataFileSource.UniqueExcelField;
            }

            //Check option publication title mapping column name and if it is needed to correct
            if (DistributionSettings != null && DistributionSettings.PublicationTitle != null &&
                DistributionSettings.PublicationTitle.UseMapingColumn != null
                && !string.IsNullOrEmpty(DistributionSettings.PublicationTitle.UseMapingColumn)
                && !CheckColumnExist(dataFileSource.ExcelHeaders, DistributionSettings.PublicationTitle.UseMapingColumn))
            {
                DistributionSettings.PublicationTitle.UseMapingColumn = dataFileSource.UniqueExcelField;
            }

            if (DistributionSettings != null && DistributionSettings.GroupLookup != null &&
                DistributionSettings.GroupLookup.UseMapingColumn != null
                && !string.IsNullOrEmpty(DistributionSettings.GroupLookup.UseMapingColumn)
                && !CheckColumnExist(dataFileSource.ExcelHeaders, DistributionSettings.GroupLookup.UseMapingColumn))
            {
                DistributionSettings.GroupLookup.UseMapingColumn = dataFileSource.UniqueExcelField;
            }

        }

        /// <summary>
        /// Learns folder-name prefix and suffix text from ExampleTargetFolder, which is split on
        /// backslashes. It searches data rows for the unique-field value inside one of the path
        /// segments. For "Clients\ACC-1001-Docs" and value "1001", the prefix is "ACC-" and the
        /// suffix "-Docs", and the mapping column is cleared. dataFileSource must be non-null,
        /// since its DataSet is read at once.
        /// </summary>
        private void PrepopulatePrefixSuffix()
        {
            DataSet ds = dataFileSource.excelDS;
            bool isFinished = false;
            int rowCount = 1;

            if (distributionType == DistributionType.CreateFolder || distributionType == DistributionType.UploadDocuments)
            {
                if (!string.IsNullOrEmpty(DistributionSettings.ExampleTargetFolder))
                {
                    string[] folderArray = null;
                    folderArray = DistributionSettings.ExampleTargetFolder.Split('\\');
                    if (ds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Only rows with a non-null unique field are counted in rowCount, and
                            // counting stops once a match has been found.
                            if (!dr.IsNull(dataFileSource.UniqueExcelField) && !isFinished)
                            {
                                // The import range is shifted by dsColumnHeaderDifference, so the
                                // 1-based rowCount lines up with the first and last rows chosen
                                // for import.
                                if (rowCount >= dataFileSource.FirstRowToImport - dataFileSource.dsColumnHeaderDifference
                                    && rowCount <= dataFileSource.LastRow - dataFileSource.dsColumnHeaderDifference
                                    && DistributionSettings != null)
                                {
                                    foreach (DataColumn dc in ds.Tables[0].Columns)
                                    {
                                        if (dataFileSource.UniqueExcelField == dc.ColumnName && dr[dc] != null)
                                        {
                                            string value = dr[dc].ToString().Trim();
                                            if (folderArray != null && folderArray.Length > 0)
                                            {
                                                for (int i = 0; i < folderArray.Length; i++)
                                                {
                                                    // IndexOf must be greater than 0, so a value at the
                                                    // very start of a segment, which would leave no
                                                    // prefix, is not used. isFinished does not stop the
                                                    // loops over the current row, so a later segment of
                                                    // that row can still overwrite the texts.
                                                    if (folderArray[i].IndexOf(value) > 0 && DistributionSettings.FolderNameLookup != null)
                                                    {
                                                        DistributionSettings.FolderNameLookup.BeforeMappingColumnText = folderArray[i].Substring(0, folderArray[i].IndexOf(value));
                                                        DistributionSettings.FolderNameLookup.AfterMappingColumnText = folderArray[i].Substring(folderArray[i].IndexOf(value) + value.Length);
                                                        DistributionSettings.FolderNameLookup.UseMapingColumn = null;
                                                        isFinished = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                rowCount++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes the two disallowed substrings, then splits on every disallowed character and
        /// joins the pieces with nothing. This drops each such character while keeping the order of
        /// the rest.
        /// </summary>
        private string RemoveInvalidArcDocumentCharacters(string contentName)
        {
            contentName = contentName.Replace(ArcDocumentValidation.NotAllowedStr1, string.Empty).Replace(ArcDocumentValidation.NotAllowedStr2, string.Empty);
            string[] inValidNameList = contentName.Split(ArcDocumentValidation.NotAllowedChars);
            contentName = string.Join("", inValidNameList);
            return contentName;
        }

        /// <summary>
        /// Works like the ARC version but with the attachment rules, and removes only the single
        /// substring NotAllowedStr2 before stripping disallowed characters.
        /// </summary>
        private string RemoveInvalid5XDocumentCharacters(string contentName)
        {
            contentName = contentName.Replace(X5AttachmentValidation.NotAllowedStr2, string.Empty);
            string[] inValidNameList = contentName.Split(X5AttachmentValidation.NotAllowedChars);
            contentName = string.Join("", inValidNameList);
            return contentName;
        }
    #endregion
    }
}
