/*
 * Splits one source PDF into one output file per distribution item, then follows the upload of
 * those files until the posting reaches a final status. SplitPDFDocByDelimiter walks the source
 * pages once, in order. Each item gets the run of pages that starts at its delimiter text, and
 * GetFileNumberSuffix supplies a "(n)" suffix so names don't clash in the target folder or within
 * the same run. The generated paths are stored on each item, where
 * HasAnyExistingPostingReportToSubmit, SaveFileLocally and CleanupTempFiles read them.
 * monitorSyncJobQueueThread runs on its own thread and polls the sync manager for this posting's
 * sync job. When the job reaches a final state, it sets status and stage, sends alerts, saves a
 * draft and removes the temp files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform.PersistenceHelper;
using Lanvivio.Platform.SyncManager;

using pdftron;
using pdftron.PDF;
using pdftron.SDF;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        /// <summary>
        /// Gets the right count value for appending in front of the Output/Posting file name
        /// </summary>       
        /// <returns></returns>
        private int GetFileNumberSuffix(DistributionItem item, List<string[,]> distItemFileList)
        {
            // A result of 0 means no clash was found, and the caller then keeps the name
            // unchanged; any other value is one above the highest number seen.
            int fileNumberSuffix = 0;
            // If the folder can't be found, the method returns 0 at once and also skips the in-run
            // list check below, because that check sits inside this block.
            AbstractFolder dstFolder = WSBHelper.GetFolderById(item.WorkspaceId, item.folderId);
            if (dstFolder != null)
            {
                foreach (IContent child in dstFolder.Children)
                {
                    if (child is AbstractDocument)
                    {
                        AbstractDocument childDoc = child as AbstractDocument;
                        // The match is a case-insensitive prefix test, so a PDF whose name only
                        // begins with the item name, such as "ReportSummary(5)" for "Report", also
                        // takes part and can raise the suffix. Only documents whose extension
                        // contains PDF count.
                        if (childDoc.Name.ToUpper().StartsWith(item.FileName.ToUpper()) && childDoc.Extension != null && childDoc.Extension.ToUpper().Contains("PDF"))
                        {
                            int indexEnd = childDoc.Name.LastIndexOf(")");
                            int indexStart = childDoc.Name.LastIndexOf("(");
                            // A name counts as numbered only when it ends in ")" and has a "("
                            // after its first character; for "Report(3)", indexStart is 6 and
                            // indexEnd is 8, the last index.
                            if (indexStart > 0 && indexEnd > 0 && indexEnd > indexStart && indexEnd == (childDoc.Name.Length - 1))
                            {
                                indexStart++;
                                // Takes the text between the parentheses, which is "3" in that
                                // example.
                                string numberPartInName = childDoc.Name.Substring(indexStart, indexEnd - indexStart);
                                int suffixCount = 0;
                                if (numberPartInName != string.Empty && int.TryParse(numberPartInName, out suffixCount))
                                {
                                    // Keeps the highest number seen plus one, so the order of the
                                    // children doesn't matter: with "Report(3)" and "Report(7)"
                                    // present, the result is 8 either way.
                                    if (suffixCount >= fileNumberSuffix)
                                    {
                                        fileNumberSuffix = suffixCount + 1;
                                    }
                                }
                                else
                                {
                                    // Parentheses that hold no number, as in "Report(a)", count
                                    // like a bare name: they lift the suffix to 2 only if no
                                    // number has been set yet.
                                    if (fileNumberSuffix == 0)
                                    {
                                        fileNumberSuffix = 2;
                                    }
                                }
                            }
                            else
                            {
                                //If it does not exist then increment the Suffix Number by 2
                                if (childDoc.Name == item.FileName)
                                {
                                    // An exact, case-sensitive match of the unsuffixed name counts
                                    // as the first copy, so the next one becomes "(2)". With both
                                    // "Report" and "Report(3)" present, the result is 4 in either
                                    // order, because a later 2 never lowers a 4.
                                    if (fileNumberSuffix == 0)
                                    {
                                        fileNumberSuffix = fileNumberSuffix + 2;
                                    }
                                }
                            }
                        }

                    }

                }

                // Document with the same name may already exist in the dist items list with the same target WS/Folder.
                // This can happen if we run a dynamic posting with step folders as target. We need to insert suffix for it.
                // Part of this could be checking the database file list of this Dist Items. Its not doing for now, to keep
                // its light weight. 
                // Document duplication can occur here only when Posting_ID is not part of the file name

                if (distItemFileList != null)
                {
                    // Each entry is a 1x2 array filled by SplitPDFDocByDelimiter: [0,0] holds a
                    // file name already given to an earlier item in this run and [0,1] its folder
                    // id. Only entries with the same folder id are considered; the workspace is
                    // not compared.
                    foreach (string[,] existingItem in distItemFileList)
                    {
                        if (!string.IsNullOrEmpty(existingItem[0, 0]) && existingItem[0, 0].ToUpper().StartsWith(item.FileName.ToUpper())
                            && existingItem[0, 1] == item.folderId)
                        {
                            string filePath = existingItem[0, 0]; ;
                            int indexEnd = filePath.LastIndexOf(")");
                            int indexStart = filePath.LastIndexOf("(");
                            // Applies the same numbering rules as for the folder's documents, now
                            // to names handed out earlier in this run, so the result is the larger
                            // of the two scans.
                            if (indexStart > 0 && indexEnd > 0 && indexEnd > indexStart && indexEnd == (filePath.Length - 1))
                            {
                                indexStart++;
                                string numberPartInName = filePath.Substring(indexStart, indexEnd - indexStart);
                                int suffixCount = 0;
                                if (numberPartInName != string.Empty && int.TryParse(numberPartInName, out suffixCount))
                                {
                                    if (suffixCount >= fileNumberSuffix)
                                    {
                                        fileNumberSuffix = suffixCount + 1;
                                    }
                                }
                                else
                                {
                                    if (fileNumberSuffix == 0)
                                    {
                                        fileNumberSuffix = 2;
                                    }
                                }
                            }
                            else
                            {
                                //If it does not exist then increment the Suffix Number by 2
                                if (filePath == item.FileName)
                                {
                                    // Example for one run with an empty target folder and three
                                    // items all named "Report": the first gets 0 and keeps
                                    // "Report"; the second sees that entry and gets 2; the third
                                    // sees "Report" and "Report(2)" and gets 3.
                                    if (fileNumberSuffix == 0)
                                    {
                                        fileNumberSuffix = fileNumberSuffix + 2;
                                    }
                                }
                            }
                        }
                    }
                }
            }

             
            return fileNumberSuffix;
        }

        /// <summary>
        /// Generates the document split files based on the delimiter.
        /// </summary>
        private void SplitPDFDocByDelimiter()
        {
            // Holds the names handed out so far in this run, so GetFileNumberSuffix can number
            // items that would clash with each other before anything reaches the target folder.
            List<string[,]> distItemFileList = new List<string[,]>();            
            bool removeSource = false;
            string sourcePath = templateFileSource.FilePath;
            // A source with a long path is copied to a temp file and opened from there;
            // removeSource marks that copy for deletion in the finally block.
            if (CommonUtilities.IsLongPathPDF(templateFileSource.FilePath))
            { //If the source is a long PDF path , need to copy it to the temp folder
                sourcePath = CommonUtilities.GetTempFileName(Path.GetExtension(templateFileSource.FilePath));
                CommonUtilities.CopyLongFile(templateFileSource.FilePath, sourcePath);
                removeSource = true;
            }
            // Opening the source, creating the iterator and picking the temp folder all happen
            // before the try, so a failure in any of them reaches the caller and skips the finally
            // block.
            PDFDoc source = new PDFDoc(sourcePath);


            Lanvivio.Platform.PersistenceHelper.PersistenceHelper.SetConfiguration(Lanvivio.Common.Utilities.PlatfromType.FileSplit);
              
            // One iterator is shared by all items, so pages are handed out strictly in order. Each
            // item's search starts where the previous item stopped, and no page is given to two
            // items.
            PageIterator itr = source.GetPageIterator();
            // Every output file is written below this folder, in a subfolder named tmp1, tmp2 and
            // so on. This is the layout CleanupTempFiles looks for when it removes folders.
            string tempFilePath = GetNextAvailableTempFolder(PersistenceHelper.GetMailMergeTempFolderPath());
            try
            {                    
                source.InitSecurityHandler();

                // One TextExtractor is reused for every page: Begin loads a page and GetAsText
                // returns that page's text.
                TextExtractor txt = new TextExtractor();

                // Advances only for items whose delimiter was found, so the subfolder numbers stay
                // consecutive even when items are skipped.
                int tempFolderCounter = 1;

                int docCount = 1;
                // Items are processed in list order, and that order must match the order of their
                // delimiters in the source, because the iterator never moves back.
                foreach (DistributionItem item in distributionItems)
                {
                    #region Update progress and "Preparing Posting Text"
                    // docCount advances for every item, found or not, and fills the counter
                    // placeholder next to the item total in the progress text.
                    CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingReports").Replace("<CreationCounter>", docCount.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 1, ProcessingStatus.InProgress);
                    #endregion
                    bool isDelimiterfound = false;

                    ArrayList pages = new ArrayList();

                    // Pages before this item's delimiter are skipped by itr.Next at the bottom of
                    // the loop. If the delimiter never appears, the iterator runs to the end, this
                    // item gets no file, and no later item can match either.
                    while (!isDelimiterfound && itr.HasNext())
                    {
                        Page page = itr.Current();

                        txt.Begin(page);
                        string text = txt.GetAsText();

                        // This is a plain substring test on the page's extracted text. An empty
                        // delimiter matches the first page searched, and a null one throws, which
                        // ends the whole split in the outer catch.
                        if (text.IndexOf(item.Delimiter) >= 0)
                        {
                            isDelimiterfound = true;

                            PDFDoc doc = new PDFDoc();
                            doc.InitSecurityHandler();

                            // The page holding the item's delimiter opens the item's page range.
                            pages.Add(itr.Current());

                            itr.Next();
                            // Reads the next page's text ahead, so the loop below can decide
                            // whether that page still belongs to this item.
                            if (itr.HasNext())
                            {
                                txt.Begin(itr.Current());
                                text = txt.GetAsText();
                            }
                            // Pages are added until one contains the shared
                            // FileSplitConstants.Delimiter text or the pages run out. The stopping
                            // page stays current, so the next item's search starts on it. Example:
                            // with this item's delimiter on page 2 and the shared text on page 5,
                            // the item gets pages 2 to 4 and the next search begins at page 5.
                            while (itr.HasNext() && (text.IndexOf(Lanvivio.Common.FileSplit.FileSplitConstants.Delimiter) < 0))
                            {

                                page = itr.Current();
                                pages.Add(page);

                                itr.Next();
                                if (itr.HasNext())
                                {
                                    page = itr.Current();
                                    txt.Begin(page);
                                    text = txt.GetAsText();
                                }
                            }

                            try
                            {
                                string tempFolder = string.Empty;

                                // tempFolder becomes "tmp1" for the first matched item and "tmp2"
                                // for the next, so each file gets its own subfolder.
                                tempFolder = tempFolder + "tmp" + tempFolderCounter++;

                                DirectoryInfo directory1 = new DirectoryInfo(tempFilePath + "\\" + tempFolder);

                                if (!directory1.Exists)
                                {
                                    directory1.Create();
                                }

                                // The suffix is worked out and appended before the name is stored,
                                // so the stored name already carries its "(n)" and later items
                                // compare against it.
                                int fileNumberSuffix = GetFileNumberSuffix(item, distItemFileList);
                                if (fileNumberSuffix > 0)
                                {
                                    // item.FileName is changed in place; for example, "Report"
                                    // becomes "Report(2)".
                                    item.FileName = item.FileName + "(" + fileNumberSuffix.ToString() + ")";
                                }
                                string[,] existingFile = new string[1, 2];
                                existingFile[0, 0] = item.FileName;
                                existingFile[0, 1] = item.folderId;

                                distItemFileList.Add(existingFile);

                                // ImportPages copies the collected pages from the source into the
                                // new document, but they only appear in it once appended with
                                // PagePushBack.
                                ArrayList  importedPages = doc.ImportPages(pages);

                                for (int x = 0; x != importedPages.Count; x++)
                                    doc.PagePushBack((Page)importedPages[x]);

                                // The file on disk gets a random base name, while item.FileName
                                // remains the name that SaveFileLocally cleans and uses for the
                                // local copy.
                                item.GeneratedFilePath = directory1.FullName + "\\" + Path.GetRandomFileName() + ".pdf"; 
                                doc.Save(item.GeneratedFilePath, SDFDoc.SaveOptions.e_linearized);
                                // fileSize is stored as a readable string made by BytesToString
                                // from the size of the file just written.
                                item.fileSize = CommonUtilities.BytesToString(new FileInfo(item.GeneratedFilePath).Length);
                                item.MarkDirty();

                            }
                            catch (Exception ex)
                            {
                                // A failure for one item is logged and the next item continues.
                                // Steps already done for the failed item, such as the new suffix
                                // and its list entry, are not undone.
                                ILCException.HandleException(ex, LogMessageType.Error);
                            }

                            // Leaves the page loop after one range, so each item gets at most one
                            // file.
                            break;
                        }

                        itr.Next();
                    }

                    docCount++;

                }
            }
            catch (Exception ex)
            {
                // Errors outside the per-item save, such as a failure while extracting text, stop
                // the whole split, and items not yet reached get no file.
                ILCException.HandleException(ex, LogMessageType.Error);
            }
            finally
            {
                source.Close();

                // The temp copy is deleted only if one was made and its path differs from the
                // source path, so the original file is never removed here; a failed delete is
                // ignored.
                if (removeSource && string.Compare(sourcePath, templateFileSource.FilePath, true) != 0)
                {
                    // Delete the temp file
                    try { File.Delete(sourcePath); }
                    catch { }
                }
            }
            
            // Runs after the finally block, once the source is closed, and releases the PDFNet
            // library's resources.
            PDFNet.Terminate();
        }

        /// <summary>
        /// Checks for any output to submit
        /// </summary>
        /// <returns></returns>
        private bool HasAnyExistingPostingReportToSubmit()
        {
            // Returns true at the first item that is marked for upload and whose generated file
            // still exists. Items not marked for upload, without a path, or whose file is gone are
            // passed over, and an empty list gives false.
            foreach (DistributionItem item in distributionItems)
            {
                if (item.Upload && !String.IsNullOrEmpty(item.GeneratedFilePath) && !new FileInfo(item.GeneratedFilePath).Exists)
                {
                    continue;
                }
                else if (item.Upload && !String.IsNullOrEmpty(item.GeneratedFilePath) && new FileInfo(item.GeneratedFilePath).Exists)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Save File Locally
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public string SaveFileLocally(DistributionItem item)
        {
            string error = String.Empty;

            try
            {
                // When any of these conditions fails, including a missing local folder, nothing is
                // copied and an empty string is returned, the same value as a successful copy.
                if (item != null && !String.IsNullOrEmpty(item.GeneratedFilePath) && DistributionSettings != null
                    && DistributionSettings.IsSaveLocally && !String.IsNullOrEmpty(DistributionSettings.LocalPath)
                    && Directory.Exists(DistributionSettings.LocalPath))
                {

                    // The helper cleans and truncates the item name for the local folder and is
                    // given the generated file's extension; an empty result means no usable name
                    // is left.
                    string fileName = CommonUtilities.ReplaceNTruncateInvalidChars(item.FileName, DistributionSettings.LocalPath, Path.GetExtension(item.GeneratedFilePath));
                    string filePath = string.Empty;

                    if (!string.IsNullOrEmpty(fileName))
                    {
                        // Only for DistributionType.Save is the cleaned name used unchanged; for
                        // every other type, ".pdf" is appended.
                        if (this.DistributionType == DistributionType.Save)
                        {
                            filePath = DistributionSettings.LocalPath + "\\" + fileName;
                        }
                        else
                        {

                            filePath = DistributionSettings.LocalPath + "\\" + fileName + ".pdf";
                        }

                    }
                    else
                    {
                        // This failure text is returned at once, and the file is not copied.
                        error = ILResources.GetString("FileSplit_SaveFail") + " " + Path.GetFileName(item.FileName) + " " + ILResources.GetString("FileSplit_DueTo") + " " + ILResources.GetString("FileSplit_TruncatedReplacedFileInvalid");

                        return error;
                    }

                    // Overwrites any file of the same name in the local folder.
                    File.Copy(item.GeneratedFilePath, filePath, true);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and turned into the returned message, so the caller sees
                // a failure as a non-empty string rather than as an exception.
                ILCException.HandleException(ex, LogMessageType.Error);
                if (String.IsNullOrEmpty(error))
                {
                    error = ILResources.GetString("FileSplit_SaveFail") + Path.GetFileName(item.FileName) + ILResources.GetString("FileSplit_DueTo") + ex.Message;
                }
                else
                {
                    error = error + System.Environment.NewLine + ILResources.GetString("FileSplit_SaveFail") + Path.GetFileName(item.FileName) + ILResources.GetString("FileSplit_DueTo") + ex.Message;
                }

            }

            return error;

        }
        /// <summary>
        /// Monitors the document split SyncJobthread
        /// </summary>
        /// <param name="objContext"></param>
        public void monitorSyncJobQueueThread(Object objContext)
        {
            // Runs as a thread start method. The argument must be a Context, which is bound to
            // this thread for the whole loop and unbound in the finally block.
            Context ctx = (Context)objContext;
            bool needNotification = true;

            //for FLUP enabled
            needNotification = !IsFlupEnabled;
            try
            {
                // postingLog collects timestamped steps and is written out as one entry in the
                // finally block.
                postingLog = postingLog + Environment.NewLine + "Posting execution log for sync queue thread of posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();

                ctx.bind();
                SyncJob sjob = null;
                // Polls every 10 ms. The only ways out are the returns after a final job state or
                // after the error handling, so the thread keeps polling while the job is missing
                // from the list or still in progress.
                while (true)
                {
                    Thread.Sleep(10);
                    try
                    {
                        // The proxy list is fetched again on every pass, and only the entry whose
                        // SyncJobId equals this posting's syncJobId is acted on.
                        foreach (ISyncJob sy in SynchronizationManager.Instance.GetFSSyncJobProxyList())
                        {
                            SyncJob docSyncJob = (SyncJob)sy;
                            if (docSyncJob != null)
                            {
                                if (docSyncJob.SyncJobId == this.syncJobId)
                                {
                                    // sjob keeps the matched job, so the catch block below can
                                    // mark that job as failed.
                                    sjob = (SyncJob)sy;
                                    if (sjob.DisplayStatus.Equals(SyncJobStatus.Completed))
                                    {
                                        postingLog = postingLog + Environment.NewLine + "Filesplit sync job completed for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                                        CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessagePreparingPostings").Replace("<PreparedCounter>", distributionItems.Count.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 25, ProcessingStatus.InProgress);

                                        // Item details are updated from the job's commands before
                                        // the posting status is chosen below.
                                        UpdateDistributionItemDetails(sjob.getCommandProxyList());

                                        postingLog = postingLog + Environment.NewLine + "Completed retrieving all posting Ids from ILP for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                                        // On full completion, the posting stays Pending when FLUP
                                        // is off and any item is Delayed; otherwise it becomes
                                        // Completed.
                                        if (!this.distributionSettings.IsFLUPEnabled && IsAnyDelayPermissionDistributionItem())
                                        {
                                            this.status = DistributionStatus.Pending;
                                        }
                                        else
                                        {
                                            this.status = DistributionStatus.Completed;
                                        }
                                        this.stage = DistributionStage.Uploaded;
                                        isAnyError = false;
                                        MarkDirty();
                                        // Marks the current user as changed as well as the
                                        // posting.
                                        Context.currentContext.User.MarkDirty();

                                        #region Processing Alerts
                                        CurrentJob.UpdateStatus(ILResources.GetString("FS_ProcessingAlerts"), 25, ProcessingStatus.InProgress);
                                        if (needNotification)
                                        {
                                            SendAlert();
                                        }
                                        postingLog = postingLog + Environment.NewLine + "Completed sending alert for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();

                                        #endregion
                                        #region Saving As Draft
                                        CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.InProgress);
                                        // The steps run in a fixed order: alerts, then the draft
                                        // save, then temp file removal, and only then the final
                                        // 100 percent status.
                                        SaveAsDraft(false);
                                        #endregion
                                        #region Deleting Temp Files
                                        CurrentJob.UpdateStatus(ILResources.GetString("FS_CleaningUpTempFiles"), 25, ProcessingStatus.InProgress);
                                        // Temp files are removed only after the job has reported a
                                        // final state.
                                        CleanupTempFiles();
                                        postingLog = postingLog + Environment.NewLine + "Completed cleaning up of temp files and posting execution for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                                        #endregion
                                        CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_Executed"), 100, ProcessingStatus.Completed);
                                        return;
                                    }
                                    else if (sjob.DisplayStatus.Equals(SyncJobStatus.PartiallyCompleted))
                                    {
                                        postingLog = postingLog + Environment.NewLine + "Filesplit sync job partially completed for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                                        CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessagePreparingPostings").Replace("<PreparedCounter>", distributionItems.Count.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 25, ProcessingStatus.InProgress);
                                        UpdateDistributionItemDetails(sjob.getCommandProxyList());

                                        postingLog = postingLog + Environment.NewLine + "Completed retrieving all posting Ids from ILP for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();

                                        // Unlike the completed case, a Delayed item makes a
                                        // partial run Pending whether or not FLUP is enabled.
                                        if (IsAnyDelayPermissionDistributionItem())
                                        {
                                            this.status = DistributionStatus.Pending;
                                        }
                                        else
                                        {
                                            this.status = DistributionStatus.PartiallyCompleted;
                                        }
                                        this.stage = DistributionStage.Uploaded;
                                        // isAnyError is set to true here, unlike in the completed
                                        // case.
                                        isAnyError = true;
                                        MarkDirty();
                                        Context.currentContext.User.MarkDirty();

                                        #region Processing Alerts
                                        CurrentJob.UpdateStatus(ILResources.GetString("FS_ProcessingAlerts"), 25, ProcessingStatus.InProgress);
                                        if (needNotification)
                                        {
                                            SendAlert();
                                        }
                                        postingLog = postingLog + Environment.NewLine + "Completed sending alert for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();
                                        #endregion
                                        #region Saving As Draft
                                        CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.InProgress);
                                        SaveAsDraft(false);
                                        #endregion
                                        #region Deleting Temp Files
                                        CurrentJob.UpdateStatus(ILResources.GetString("FS_CleaningUpTempFiles"), 25, ProcessingStatus.InProgress);
                                        CleanupTempFiles();
                                        postingLog = postingLog + Environment.NewLine + "Completed cleaning up of temp files and posting execution for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();

                                        #endregion
                                        CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_PostingPartiallyCompleted"), 100, ProcessingStatus.Completed);
                                        return;
                                    }
                                    else if (sjob.DisplayStatus.Equals(SyncJobStatus.Failed))
                                    {
                                        CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.InProgress);
                                        postingLog = postingLog + Environment.NewLine + "Filesplit sync job failed for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();

                                        // A failed job still has its item details updated, but no
                                        // alert is sent.
                                        UpdateDistributionItemDetails(sjob.getCommandProxyList());

                                        postingLog = postingLog + Environment.NewLine + "Completed retrieving all posting Ids from ILP for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();

                                        this.status = DistributionStatus.Failed;
                                        this.stage = DistributionStage.Uploaded;
                                        isAnyError = true;
                                        #region Saving As Draft
                                        CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.InProgress);
                                        // Here the draft is saved before the posting and user are
                                        // marked as changed, the reverse of the order in the two
                                        // branches above.
                                        SaveAsDraft(false);
                                        MarkDirty();
                                        Context.currentContext.User.MarkDirty();
                                        #endregion
                                        #region Deleting Temp Files
                                        CurrentJob.UpdateStatus(ILResources.GetString("FS_CleaningUpTempFiles"), 25, ProcessingStatus.InProgress);
                                        CleanupTempFiles();
                                        postingLog = postingLog + Environment.NewLine + "Completed cleaning up of temp files and posting execution for posting:" + this.Name + " Datetime:" + DateTime.Now.ToString();

                                        #endregion
                                        CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_ExecutionFailed"), 100, ProcessingStatus.Failed);
                                        return;
                                    }
                                    else
                                    {
                                        // Any other job state refreshes the job's progress and
                                        // shows its value in the progress text.
                                        sjob.UpdateProgress();
                                        string progressMessage = String.Format(ILResources.GetString("FS_UploadProgress"), sjob.Progress.ToString());
                                        CurrentJob.UpdateStatus(progressMessage, 25, ProcessingStatus.InProgress);
                                    }
                                }
                            }
                            else
                            {
                                //This should not happen, but just in case
                                Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("While monitoring syncjob queue thread got null snycjob for posting " + this.Name, LogMessageType.Trace, LogMessagePriority.Medium);
                            }
                        }
                     }
                    catch (Exception ex)
                    {
                        // Any error while polling or finishing sends the posting to Failed. If
                        // this handling itself throws, the error is logged and polling resumes on
                        // the next pass.
                        try
                        {
                            CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.InProgress);
                            ILCException.HandleException(ex, LogMessageType.Error);
                            this.status = DistributionStatus.Failed;
                            this.stage = DistributionStage.Uploaded;
                            isAnyError = true;
                            #region Update Distribution Items State
                            bool hasRunningError = false;
                            if (distributionItems != null && distributionItems.Count > 0)
                            {
                                foreach (DistributionItem dItem in distributionItems)
                                {
                                    if (dItem != null)
                                    {
                                        //Check distribution status
                                        if (dItem.Status == DistributionItemStatus.Uploaded)
                                        {
                                            dItem.HasChanges = false;
                                            dItem.Status = DistributionItemStatus.Failed;
                                            string errormessage = string.Empty;

                                            if (ex is WebServiceCommunicationException)
                                            {
                                                errormessage = ILResources.GetString("FS_NetworkConnectivityError");
                                            }
                                            else if (ex is SessionExpiredException)
                                            {
                                                errormessage = ILResources.GetString("FS_SessionExpiredError");
                                            }
                                            else
                                            {
                                                errormessage = ILResources.GetString("Filesplit_PostingExecutionFailed");
                                            }
                                            dItem.AddErrorMessage(errormessage);
                                        }
                                        else if (dItem.Status == DistributionItemStatus.Running || dItem.Status == DistributionItemStatus.Pending
                                            || dItem.Status == DistributionItemStatus.UploadingInProgress)
                                        {
                                            // An item still Running, Pending or
                                            // UploadingInProgress makes the posting
                                            // PartiallyCompleted instead of Failed; items with
                                            // other statuses are left alone.
                                            hasRunningError = true;
                                        }
                                    }
                                }
                            }

                            if (hasRunningError)
                            {
                                this.status = DistributionStatus.PartiallyCompleted;
                            }
                            #endregion
                            #region Saving As Draft
                            CurrentJob.UpdateStatus(ILResources.GetString("FS_SavingAsDraft"), 25, ProcessingStatus.InProgress);
                            // sjob is null when the job was never found before the error, and then
                            // no sync command is touched.
                            if (sjob != null)
                            {
                                sjob.setStatus(SyncJobStatus.Failed);
                                sjob.EndDateTime = DateTime.Now;
                                ISyncCommand[] cmds = sjob.getCommandProxyList();
                                if (cmds != null && cmds.Count() > 0)
                                {
                                    foreach (ISyncCommand syncCmd in cmds)
                                    {
                                        SyncCommand cmd = (SyncCommand)syncCmd;
                                        if (cmd.ItemType.Equals(ItemType.Document))
                                        {

                                            if (cmd is SyncCreateDocumentCommand)
                                            {
                                                SyncCreateDocumentCommand docCmd = (SyncCreateDocumentCommand)cmd;

                                                if (!String.IsNullOrEmpty(docCmd.BatchID))
                                                {
                                                    // The batch id of the create-document commands is
                                                    // copied to the posting; when several commands carry
                                                    // one, the last in the list wins.
                                                    this.BatchID = docCmd.BatchID;
                                                }
                                            }

                                        }
                                        // Every command that is not Complete is set to Error with
                                        // a fixed error code. Its start time is set to now only if
                                        // it never reached Partial, and its end time is always set
                                        // to now.
                                        if (!cmd.hasStatus(SyncCommandStatus.Complete))
                                        {
                                            cmd.ErrorReason = "IL_FX_1_2";
                                            cmd.WSBErrorCode = "IL_FX_1_2";
                                            if (!cmd.hasStatus(SyncCommandStatus.Partial))
                                            {
                                                cmd.StartDateTime = DateTime.Now;
                                            }
                                            cmd.EndDateTime = DateTime.Now;
                                            cmd.setStatus(SyncCommandStatus.Error);
                                        }
                                    }
                                }
                                // Saves the sync job map for the job's user, so the changed
                                // command states are kept.
                                SynchronizationManager.Instance.SaveSyncJobsMap(sjob.userName);
                            }
                            SaveAsDraft(false);
                            MarkDirty();
                            Context.currentContext.User.MarkDirty();
                            #endregion
                            #region Deleting Temp Files
                            CurrentJob.UpdateStatus(ILResources.GetString("FS_CleaningUpTempFiles"), 25, ProcessingStatus.InProgress);
                            CleanupTempFiles();
                            #endregion
                            CurrentJob.UpdateStatus(ILResources.GetString("DistributionStatus_ExecutionFailed"), 100, ProcessingStatus.Failed);

                            return;
                        }
                        catch (Exception ex1)
                        {
                            ILCException.HandleException(ex1, LogMessageType.Error); 
                        }

                    }
                }
            }
            finally
            {
                ctx.unbind();
                // The collected postingLog is passed to the exception handler as an Error entry on
                // every exit from the method.
                ILCException.HandleException(new Exception(postingLog), LogMessageType.Error);
                Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Completed executing Sync queue thread for posting " + this.Name, LogMessageType.Trace, LogMessagePriority.Medium);
            }
        }

        /// <summary>
        /// Remove the temporary file generated for posting
        /// </summary>
        private void CleanupTempFiles()
        {
            Lanvivio.Common.Utilities.Logging.ILCLogging.HandleLogging("Started CleanupTempFiles for posting " + this.Name, LogMessageType.Trace, LogMessagePriority.Medium);
            // Nothing is deleted for DistributionType.Save; for every other type, each item's
            // generated file is removed.
            if (this.DistributionItems != null && DistributionType != DistributionType.Save)
            {
                foreach (DistributionItem item in this.DistributionItems)
                {
                    // Each item has its own try, so a failure on one file doesn't stop the rest;
                    // such errors are not logged.
                    try
                    {
                        if (item != null && !String.IsNullOrEmpty(item.GeneratedFilePath) && File.Exists(item.GeneratedFilePath))
                        {
                            // The FileInfo is created before the delete, so its folder chain can
                            // still be read afterwards.
                            FileInfo fl = new FileInfo(item.GeneratedFilePath);
                            File.Delete(item.GeneratedFilePath);

                            #region Delete Temp Folders generated by us (structure : TempMailMergeDir/SessionGuid/TempFolder/FileName.pdf
                            // Compares the name of the folder above the file's folder, lowercased,
                            // with the value of CommonUtilities.GetMailMergeTempFolderPath; on a
                            // match, only the file's own folder is deleted, with its contents.
                            if (fl != null && fl.Directory != null && fl.Directory.Parent != null
                                && fl.Directory.Parent.Name.ToLower().Trim() == CommonUtilities.GetMailMergeTempFolderPath().ToLower())
                            {
                                fl.Directory.Delete(true);
                            }
                            else if (fl != null && fl.Directory != null && fl.Directory.Parent != null && fl.Directory.Parent.Parent != null 
                                && fl.Directory.Parent.Parent.Name.ToLower().Trim() == CommonUtilities.GetMailMergeTempFolderPath().ToLower())
                            {
                                // When the match is one level higher, the folder above the file's
                                // folder is deleted instead, with everything in it, including
                                // other items' files; those items then fail the File.Exists check
                                // and are passed over.
                                fl.Directory.Parent.Delete(true);
                            }
                            #endregion
                        }
                    }
                    catch (Exception)
                    {
                        // Eat up the exception
                    }
                }
            }
        }

        /// <summary>
        /// Determine if any related distribution item is delayed. 
        /// </summary>
        /// <returns></returns>
        private Boolean IsAnyDelayPermissionDistributionItem()
        {
            bool hasDelayed = false;
            if (distributionItems != null && distributionItems.Count > 0)
            {
                foreach (DistributionItem dItem in distributionItems)
                {
                    // Returns true at the first Delayed item; a null or empty list gives false.
                    if (dItem.Status == DistributionItemStatus.Delayed)
                    {
                        hasDelayed = true;
                        break;
                    }
                }
            }
            return hasDelayed;
        }
    }
}
