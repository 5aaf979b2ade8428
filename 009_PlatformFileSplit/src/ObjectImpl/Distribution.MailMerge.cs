/*
 * Builds a table from the template fields and distribution items, mail-merges it in batches of
 * rows, and splits a source PDF into page chunks that go to the distribution items whose mapping
 * text appears in them. UpdateTemplateFileDataSet stores the table in dataFileSource.finalDS.
 * DoMailMerge pages through that table, running MailMergeEngine on each batch and passing the
 * output to WordHelper. SplitPDFDocByTextV2 and SplitPDFDocByText follow one flow: copy a
 * long-path source to a temp file, cut it into Tmp{n}.pdf files, match each file's text against
 * each item's MappingColumnName, move each claimed file into its own random folder, and record
 * other hits in ConflictEntries. V2 extracts page text in parallel while cutting, while the other
 * cuts sequentially and reads the text back afterwards. Before matching, both clear
 * ConflictEntries and reset every item's GeneratedFilePath and FileSize, so each split's results
 * replace the previous ones.
 */
#region Using
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.Admin;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.Jobs;
using Lanvivio.Common.Constants;
using Lanvivio.Common.Data;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform;
using Lanvivio.Platform.Data;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Admin;
using Lanvivio.Platform.ObjectImpl.Jobs;
using System.Data;
using System.Linq;
using Lanvivio.Platform.PersistenceHelper;
using PlatformFileSplit.ObjectImpl;
using System.Threading.Tasks;
#endregion

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        /// <summary>
        /// returns the syncjob for the current workspace 
        /// </summary>
        /// <param name="syncJobList"></param>
        /// <param name="workspaceId"></param>
        /// <returns></returns>
        public SyncJob GetSyncJob(ISyncJob[] syncJobList, string workspaceId)
        {

            // The foreach casts each element to SyncJob, so an element of another ISyncJob type
            // throws InvalidCastException, and a null array throws NullReferenceException. Jobs
            // are checked in array order.
            foreach (SyncJob syncJob in syncJobList)
            {
                // Workspace IDs are compared with string ==, so the match is exact and
                // case-sensitive.
                if (syncJob.WorkspaceID == workspaceId)
                {
                    // Only a job in the SYNC_STARTED display state is returned; a job for the same
                    // workspace in any other state is passed over and the search continues.
                    if ((SyncJobStatus)syncJob.DisplayStatus == SyncJobStatus.SYNC_STARTED)
                    {
                        return syncJob;
                    }
                }
            }

            // Reached when no job for the workspace is in the started state, including when the
            // array is empty.
            return null;
        }

        /// <summary>
        /// Compares searchColumn with each header using exact, case-sensitive string equality; a
        /// null header array yields false instead of throwing.
        /// </summary>
        private bool CheckColumnExist(string[] excelHeaders, string searchColumn)
        {
            if (excelHeaders != null)
            {
                foreach (string st in excelHeaders)
                {
                    if (st == searchColumn)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces any earlier set in dataFileSource.finalDS with a new single-table set;
        /// DoMailMerge pages through Tables[0] of whatever set is stored there, so the table
        /// reflects the items at the time of this call.
        /// </summary>
        private void UpdateTemplateFileDataSet()
        {
            //first we create dataset and add table
            DataSet ds = new DataSet();
            // Columns are built first so AddDataToTable can find template fields by column name.
            DataTable dt = CreateDataTable();

            dt = AddDataToTable(dt);

            ds.Tables.Add(dt);

            dataFileSource.finalDS = ds;

        }

        /// <summary>
        /// Makes one string column per distinct template field name, in TemplateFields order.
        /// </summary>
        private DataTable CreateDataTable()
        {
            DataTable dt = new DataTable();
            DataColumn dc;
            foreach (TemplateField Tp in templateFileSource.TemplateFields)
            {
                //Create DataColumn and setthe datatype to string
                dc = new DataColumn();

                // Same as typeof(string), so every merge value is held as text.
                dc.DataType = System.Type.GetType("System.String");

                //Setting Column ColumnName
                dc.ColumnName = Tp.Name;

                // Two template fields with the same Name share one column; the first fixes its
                // position, and both later feed values into it.
                if (!dt.Columns.Contains(dc.ColumnName))
                {

                    dt.Columns.Add(dc);

                    
                }

            }

            return dt;
        }


        /// <summary>
        /// Adds one row per distribution item in distributionItems order, so row n of the merge
        /// table belongs to item n; DoMailMerge's skip and take are row offsets into this order.
        /// </summary>
        private DataTable AddDataToTable(DataTable dataTable)
        {
           

            //Now add the data to datatable rows
            DataRow dr;
            foreach (DistributionItem di in distributionItems)
            {
                dr = dataTable.NewRow();
                // Each cell is found by going from the column name to the template field(s) with
                // that name, then to the item's TemplateFieldValue whose
                // FieldDetails.MappedExcelField equals that field's MappedExcelField. Example: a
                // column "City" whose field maps to Excel column "Town" takes the item's value
                // mapped to "Town".
                foreach (DataColumn col in dataTable.Columns)
                {
                    foreach (TemplateField Tp in templateFileSource.TemplateFields)
                    {
                        if (Tp.Name == col.ColumnName)
                        {
                            foreach (TemplateFieldValue tfv in di.TemplateFieldValues)
                            {
                                // When several values or same-named fields match, the last
                                // assignment wins; a column with no match stays DBNull.
                                if (tfv.FieldDetails.MappedExcelField == Tp.MappedExcelField)
                                {
                                    dr[col.ColumnName] = tfv.FieldValue;
                                }
                            }
                        }

                    }

                }
                // The row is added even if no column received a value, keeping row count equal to
                // item count.
                dataTable.Rows.Add(dr);
            }

            return dataTable;
        }


        /// <summary>
        /// Merges finalDS.Tables[0] in batches, one temp .doc per batch, and hands each output to
        /// WordHelper. The response ends with the status of the last batch, or FAIL if any step
        /// throws.
        /// </summary>
        public WSBResponse DoMailMerge()
        {
            WSBResponse response = new WSBResponse();
            // With zero rows the loop never runs and this SUCCESS is returned.
            response.MainResponse = Response.SUCCESS;

            DataTable dtSource = new DataTable();
            try
            {
                PersistenceHelper.SetConfiguration(Lanvivio.Common.Utilities.PlatfromType.FileSplit);
                // The batch size defaults to 50 rows; a non-empty FileSplitCount setting overrides
                // it.
                int take = 50;

                string fileSplitCount = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("FileSplitCount");
                if (!string.IsNullOrEmpty(fileSplitCount))
                {
                    // A non-numeric setting throws FormatException here, and the catch turns it
                    // into FAIL before any batch runs.
                    take = Convert.ToInt32(fileSplitCount);
                }

                int totalCount = dataFileSource.finalDS.Tables[0].Rows.Count;
                int skip = 0;
                bool isFirstTime = true;
                int counter = 0;
                // Example with 120 rows and take 50: batches cover rows 0–49, 50–99 and 100–119,
                // skip goes 0, 50, 100, 120, and the loop ends. A take of 0 or less selects no
                // rows, and CopyToDataTable throws on an empty sequence, so the catch returns
                // FAIL.
                while (skip < totalCount)
                {

                    // GetTempFileName creates a uniquely named .tmp file, and the same name with
                    // .doc in place of .tmp becomes the merge output path.
                    mailMegeTempFilePath = LongPaths.Path.GetTempFileName();
                    mailMegeTempFilePath = mailMegeTempFilePath.Replace(".tmp", ".doc");

                    // Removes any file already at that path, so the Exists check after the merge
                    // sees only this batch's output.
                    if (LongPaths.File.Exists(mailMegeTempFilePath))
                    {
                        LongPaths.File.Delete(mailMegeTempFilePath);
                    }
                    // On the first pass skip is 0, so both branches select the same rows.
                    if (isFirstTime)
                    {
                        dtSource = (from myRow in dataFileSource.finalDS.Tables[0].AsEnumerable()
                                    select myRow).Take(take).CopyToDataTable();
                    }
                    else
                    {
                        dtSource = (from myRow in dataFileSource.finalDS.Tables[0].AsEnumerable()
                                    select myRow).Skip(skip).Take(take).CopyToDataTable();
                    }


                    // Merges the template file with only this batch's rows into the temp .doc.
                    MailMergeEngine.ProcessMailMerge(templateFileSource.FilePath, mailMegeTempFilePath, dtSource);
                    {
                        if (LongPaths.File.Exists(mailMegeTempFilePath))
                        {
                            if (isFirstTime)
                            {
                                // The batch row count, take and skip are passed on; skip still
                                // holds this batch's start row when the call is made.
                                CreateTempDistributionItemDocs(mailMegeTempFilePath, dtSource.Rows.Count, isFirstTime, take, skip);
                                // skip moves forward by the rows actually merged. If the merged
                                // file is missing, skip still moves past the batch.
                                skip = dtSource.Rows.Count;
                                isFirstTime = false;
                            }
                            else
                            {
                                CreateTempDistributionItemDocs(mailMegeTempFilePath, dtSource.Rows.Count, isFirstTime, take, skip);
                                // skip now points at the first row of the next batch.
                                skip = skip + dtSource.Rows.Count;
                            }

                            response.MainResponse = Response.SUCCESS;
                        }
                        else
                        {
                            // A missing output sets FAIL, but later batches still run, and a later
                            // success sets SUCCESS again.
                            response.MainResponse = Response.FAIL;
                            skip = skip + dtSource.Rows.Count;
                            isFirstTime = false;
                        }
                    }
                    counter++;
                }


            }

            catch (Exception e)
            {
                ILCException.HandleException(e, LogMessageType.Error);
                response.MainResponse = Response.FAIL;
            }
            finally
            {
                // Clears the last batch table, or the initial empty one; finalDS keeps its rows
                // because CopyToDataTable built new rows.
                dtSource.Clear();
                dtSource = null;
            }

            return response;
        }



        /// <summary>
        /// Forwards the batch to WordHelper together with this object's name, DistributionItems,
        /// currentJob and distributionItems; all handling of the merged file happens there.
        /// </summary>
        private void CreateTempDistributionItemDocs(string mailMergeTempFilePath, int currentProceesedPostingsCount, bool isFirstTime, int take, int skip)
        {
            WordHelper.CreateTempDistributionItemDocs(mailMergeTempFilePath, currentProceesedPostingsCount, isFirstTime, take, skip,
                name,  DistributionItems, currentJob, distributionItems);
           
        }

        

        /// <summary>
        /// Creates and returns the first of P1 through P9999 under targetPdfFolderPath that does
        /// not exist yet. Example: with P1 and P2 present, P3 is created and its full path
        /// returned.
        /// </summary>
        public string GetNextAvailableTempFolder(string targetPdfFolderPath)
        {
            LongPaths.DirectoryInfo dirInfo = new LongPaths.DirectoryInfo(targetPdfFolderPath);

            for (int i = 1; i < 10000; i++)
            {
                LongPaths.DirectoryInfo newDirInfoPath = new LongPaths.DirectoryInfo(dirInfo.FullName + @"\P" + i);
                if (!newDirInfoPath.Exists)
                {
                    newDirInfoPath.Create();
                    return newDirInfoPath.FullName;
                }
            }

            // Returned only when all 9999 candidate folders already exist.
            return null;
        }

        /// <summary>
        /// Cuts the template PDF into chunks of PagesInEachDocument pages starting at FirstPage,
        /// extracting each chunk's text in parallel, then assigns chunks to distribution items by
        /// text search. Errors are logged and not rethrown, so a failed run can leave some items
        /// with files and others without.
        /// </summary>
        private void SplitPDFDocByTextV2()
        {
            bool isLongPathPdf = false;
            string mergedFilePath = templateFileSource.FilePath;

            // A long-path source is copied to a temp file, and PDFDoc opens that copy; the finally
            // block deletes it.
            if (CommonUtilities.IsLongPathPDF(templateFileSource.FilePath))
            {
                mergedFilePath = CommonUtilities.GetTempFileName(LongPaths.Path.GetExtension(templateFileSource.FilePath));                
                CommonUtilities.CopyLongFile(templateFileSource.FilePath, mergedFilePath);
                isLongPathPdf = true;
            }

            // Returning here happens before ConflictEntries and item paths are reset, so the
            // earlier results remain.
            if (!LongPaths.File.Exists(mergedFilePath))
                return;

            using (pdftron.PDF.PDFDoc doc = new pdftron.PDF.PDFDoc(mergedFilePath))
            {
                try
                {
                    //Create a Concurrent bag for all the split docs paths and its pages list
                    var pdfPagesBag = new ConcurrentBag<Tuple<string, int, List<Tuple<string, string>>>>();

                    PersistenceHelper.SetConfiguration(Lanvivio.Common.Utilities.PlatfromType.FileSplit);
                    string mailMergeTempFolderPath = PersistenceHelper.GetMailMergeTempFolderPath();
                    int counter = 1;

                    string processingMessageFormat = ILResources.GetString("FS_ProgressMessageCreatingReports");
                    // Cleared on every run, so the conflicts describe only this split.
                    if (ConflictEntries == null)
                        ConflictEntries = new Dictionary<string, List<int>>();
                    else
                        ConflictEntries.Clear();

                    // A random folder keeps this run's Tmp files apart from other runs sharing the
                    // mail-merge temp folder.
                    string guidFolderName = LongPaths.Path.GetRandomFileName();
                    LongPaths.DirectoryInfo splitDocFolderInfo = new LongPaths.DirectoryInfo(LongPaths.Path.Combine(mailMergeTempFolderPath, guidFolderName));
                    if (!splitDocFolderInfo.Exists)
                    {
                        splitDocFolderInfo.Create();
                    }

                    string filePathFormat = LongPaths.Path.Combine(splitDocFolderInfo.FullName, "Tmp{0}.pdf");

                    doc.InitSecurityHandler();

                    /*
                      * Split the PDF file into temp files..
                      */

                    int firstPage = templateFileSource.FirstPage;
                    int totalDocPageCount = doc.GetPageCount();
                    int pagesInEachDocument = templateFileSource.PagesInEachDocument;

                    // Resets every item, so the "no file yet" checks below start fresh, and
                    // unmatched items end with no file.
                    foreach (DistributionItem distItem in distributionItems)
                    {
                        distItem.FileSize = null;
                        distItem.GeneratedFilePath = null;
                    }

                    Dictionary<string, bool> dictFindTextSourceList = new Dictionary<string, bool>();
                    Dictionary<string, int> dictFindTextLastPageNumber = new Dictionary<string, int>();

                    // In exact mode spaces and case are kept for FindExactText; otherwise spaces
                    // are removed and the text is lowercased before FindText.
                    var isExactMatch = false;

                    if (DistributionSettings != null && DistributionSettings.IsExactMatch)
                    {
                        isExactMatch = true;
                    }

                    List<Tuple<int, int, int>> fileSplitRanges = new List<Tuple<int, int, int>>();

                    // Ranges are only built when the document reaches the first page. Otherwise
                    // the bag stays empty, no temp files are made and no item gets a file.
                    if (totalDocPageCount >= firstPage)
                    {
                        int startPageNumber = firstPage;
                        int tmpFileSuffix = 1;
                        // Example: FirstPage 3, 10 pages, 4 per chunk gives ranges (3,6,1) and
                        // (7,10,2); with 9 pages the last range is cut to (7,9,2).
                        int endPageNumber = Math.Min(firstPage + pagesInEachDocument - 1, totalDocPageCount);

                        // A first chunk that already reaches the last page yields a single range.
                        bool endOfDoc = endPageNumber >= totalDocPageCount;
                        while (true)
                        {
                            fileSplitRanges.Add(new Tuple<int, int, int>(startPageNumber, endPageNumber, tmpFileSuffix));
                            if (endOfDoc)
                            {
                                break;
                            }

                            tmpFileSuffix++;
                            startPageNumber = endPageNumber + 1;
                            endPageNumber = startPageNumber + pagesInEachDocument - 1;

                            if (endPageNumber >= totalDocPageCount)
                            {
                                //End page reached the end - so this is end of loop
                                endPageNumber = totalDocPageCount;
                                endOfDoc = true;
                            }
                        }

                        if (fileSplitRanges.Count > 0)
                        {
                            List<Action> taskList = new List<Action>();
                            // Each foreach iteration has its own item variable, so every lambda
                            // keeps its own range.
                            foreach (var item in fileSplitRanges)
                            {
                                taskList.Add(() => CreatePDFFromOriginal(doc, filePathFormat, item.Item1,
                                    item.Item2, item.Item3, ref pdfPagesBag));
                            }

                            if (taskList != null && taskList.Count > 0)
                            {
                                // All tasks read the same source doc and add to the same bag;
                                // Parallel.Invoke returns after every task ends and wraps task
                                // exceptions in an AggregateException, which the outer catch logs.
                                Parallel.Invoke(new ParallelOptions() { MaxDegreeOfParallelism = 100 }, taskList.ToArray());
                            }
                        }

                        
                    }

                    // Bag order depends on task timing, so chunks are sorted by suffix; this page
                    // order decides which chunk an item matching several chunks receives.
                    var tempDocPagesList = pdfPagesBag.ToList().OrderBy(x => x.Item2).ToList();

                    if (tempDocPagesList != null && tempDocPagesList.Count > 0)
                    {
                        foreach (var item in tempDocPagesList)
                        {
                            // Chunks with no file on disk or no extracted page text are never
                            // assigned.
                            if (item != null && LongPaths.File.Exists(item.Item1) && item.Item3 != null && item.Item3.Count > 0)
                            {
                                var fileInfo = new LongPaths.FileInfo(item.Item1);
                                bool isGenerated = false;

                                foreach (var distItem in distributionItems)
                                {
                                    // Newlines are always removed, spaces only in non-exact mode:
                                    // "A B\nC" becomes "ABC", searched as "abc" with FindText.
                                    var searchText = distItem.MappingColumnName.Replace("\n", string.Empty);
                                    if (!isExactMatch)
                                        searchText = searchText.Replace(" ", string.Empty);

                                    var isTextFound = false;
                                    var foundPageNumber = -1;

                                    // The search sets foundPageNumber, which feeds the page
                                    // calculations below.
                                    if (!isExactMatch)
                                        isTextFound = PDFLib.FindText(searchText.ToLower(), item.Item3, ref foundPageNumber);
                                    else
                                        isTextFound = PDFLib.FindExactText(searchText, item.Item3, ref foundPageNumber);


                                    if (isTextFound)
                                    {
                                        try
                                        {
                                            // A chunk is claimed by the first item, in
                                            // distributionItems order, that matches it and has no
                                            // file yet; isGenerated and the source dictionary both
                                            // block a second claim on the same chunk.
                                            if (!isGenerated && string.IsNullOrEmpty(distItem.GeneratedFilePath) && !dictFindTextSourceList.ContainsKey(item.Item1))
                                            {
                                                // The progress text fills <CreationCounter> with the
                                                // number of chunks claimed so far plus one, and
                                                // <TotalCount> with the item count.
                                                CurrentJob.UpdateStatus(processingMessageFormat.Replace("<CreationCounter>", counter.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 1, ProcessingStatus.RUNNING, null, null);

                                                isGenerated = true;
                                                // Each claimed chunk moves into its own new random
                                                // folder with a random .pdf name, which also takes
                                                // it out of the split folder before the tmp cleanup.
                                                guidFolderName = LongPaths.Path.GetRandomFileName();
                                                LongPaths.DirectoryInfo distributionFolderInfo = new LongPaths.DirectoryInfo(LongPaths.Path.Combine(mailMergeTempFolderPath, guidFolderName));
                                                if (!distributionFolderInfo.Exists)
                                                {
                                                    distributionFolderInfo.Create();
                                                }

                                                distItem.GeneratedFilePath = distributionFolderInfo.FullName + @"\" + LongPaths.Path.GetRandomFileName() + ".pdf";
                                                fileInfo.MoveTo(distItem.GeneratedFilePath);
                                                // The size is read from the moved file and stored as
                                                // text through BytesToString.
                                                distItem.fileSize = CommonUtilities.BytesToString(new LongPaths.FileInfo(distItem.GeneratedFilePath).Length);
                                                distItem.MarkDirty();

                                                dictFindTextSourceList.Add(item.Item1, true);

                                                // Only the first claimed page per search text is
                                                // kept; it is added to that text's conflict list
                                                // later. Example: 3-page chunks, suffix 2, text
                                                // found at 2, FirstPage 1: 3-2+1 = 2, then 1+(2*3-2)
                                                // = 5.
                                                if (!dictFindTextLastPageNumber.ContainsKey(searchText))
                                                {
                                                    var finalFindPageNumberCount = item.Item3.Count - foundPageNumber + 1;
                                                    var calculatedPageNumber = templateFileSource.FirstPage + ((item.Item2 * item.Item3.Count) - finalFindPageNumberCount);
                                                    dictFindTextLastPageNumber.Add(searchText, calculatedPageNumber);
                                                }

                                                counter++;
                                            }
                                            else
                                            {
                                                // Every other hit becomes a conflict: an item that
                                                // already has a file, or another item matching a
                                                // chunk that is already claimed. The page uses the
                                                // same formula as above.
                                                var finalFindPageNumberCount = item.Item3.Count - foundPageNumber + 1;
                                                var calculatedPageNumber = templateFileSource.FirstPage + ((item.Item2 * item.Item3.Count) - finalFindPageNumberCount);
                                                if (!ConflictEntries.ContainsKey(searchText))
                                                {
                                                    ConflictEntries.Add(searchText, new List<int> { calculatedPageNumber });
                                                }
                                                else
                                                {
                                                    var messages = ConflictEntries[searchText];
                                                    if (messages == null)
                                                        messages = new List<int>();

                                                    messages.Add(calculatedPageNumber);
                                                }
                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                            // A failure for one item is logged, and the loop
                                            // continues with the next item.
                                            ILCException.HandleException(ex, LogMessageType.Error);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (ConflictEntries != null && ConflictEntries.Count > 0)
                    {
                        // Conflicts keyed by the search text of any item left without a file are
                        // dropped.
                        var distributionItemsWithoutAFile = Array.FindAll(DistributionItems, x => { return string.IsNullOrEmpty(x.GeneratedFilePath); });
                        if (distributionItemsWithoutAFile != null && distributionItemsWithoutAFile.Length > 0)
                        {
                            foreach (var distItem in distributionItemsWithoutAFile)
                            {
                                if (distItem != null)
                                {
                                    var searchText = distItem.MappingColumnName.Replace("\n", string.Empty);
                                    if (!isExactMatch)
                                        searchText = searchText.Replace(" ", string.Empty);

                                    if (ConflictEntries.ContainsKey(searchText))
                                    {
                                        ConflictEntries.Remove(searchText);
                                    }
                                }
                            }
                        }

                        // Each remaining list also gets the page where its text first claimed a
                        // chunk, unless already present, so it holds the claiming page along with
                        // the later hits.
                        foreach (var item in ConflictEntries)
                        {
                            if (dictFindTextLastPageNumber.ContainsKey(item.Key))
                            {
                                var lastPageItem = dictFindTextLastPageNumber[item.Key];
                                if (item.Value != null && !item.Value.Contains(lastPageItem))
                                {
                                    item.Value.Add(lastPageItem);
                                }

                            }
                        }

                    }

                    //delete all tmp files..
                    foreach (var tmpFile in splitDocFolderInfo.GetFiles("tmp*.pdf"))
                    {
                        // Only unclaimed chunks are left here, since claimed ones were moved away;
                        // a file that cannot be deleted is left in place silently.
                        try
                        {
                            tmpFile.Delete();
                        }
                        catch
                        { }

                    }

                }

                catch (Exception ex)
                {
                    // Logged and swallowed; items keep whatever paths were set before the error.
                    ILCException.HandleException(ex, LogMessageType.Error);
                }
                finally
                {
                    // Closing here is after all chunk tasks, since Parallel.Invoke has already
                    // returned.
                    doc.Close();
                    // The temp copy is deleted only when one was made and its path differs from
                    // the source, ignoring case; delete failures are ignored.
                    if (isLongPathPdf && string.Compare(mergedFilePath, templateFileSource.FilePath, true) != 0)
                    {
                        try
                        {
                            LongPaths.File.Delete(mergedFilePath);
                        }
                        catch
                        { }
                    }
                }
            }
        }

         /// <summary>
         /// Copies pages startPageNumber..endPageNumber of doc into a new PDF, records each copied
         /// page's text, saves the PDF as filePathFormat filled with fileSuffix, and adds (path,
         /// suffix, texts) to the bag. A null doc, empty format, suffix below 1 or reversed range
         /// makes it do nothing.
         /// </summary>
         void CreatePDFFromOriginal(pdftron.PDF.PDFDoc doc, string filePathFormat, int startPageNumber, int endPageNumber, int fileSuffix, ref ConcurrentBag<Tuple<string, int, List<Tuple<string, string>>>> pdfPagesList)
        {
            if (doc != null && !string.IsNullOrEmpty(filePathFormat) && fileSuffix > 0 && endPageNumber >= startPageNumber)
            {
                pdftron.PDF.PDFDoc newDoc = null;
                var currentPdfPagesList = new List<Tuple<string, string>>();

                using (newDoc = new pdftron.PDF.PDFDoc())
                {
                    try
                    {

                        newDoc.InitSecurityHandler();
                        // The pages go in at position 0 of the empty document.
                        newDoc.InsertPages(0, doc, startPageNumber, endPageNumber, pdftron.PDF.PDFDoc.InsertFlag.e_none);

                        pdftron.PDF.TextExtractor txt = new pdftron.PDF.TextExtractor();

                        // The loop is 1-based, matching newDoc page numbering.
                        for (int i = 1; i <= newDoc.GetPageCount(); ++i)
                        {
                            pdftron.PDF.Page page = newDoc.GetPage(i);
                            txt.Begin(page); // Read the page
                            string textAllWordsSingleLine = string.Empty;
                            string textAllWordsMultipleLines = string.Empty;

                            //To get the text with white spaces
                            textAllWordsMultipleLines = txt.GetAsText(false);

                            // Get all text on the page
                            textAllWordsSingleLine = txt.GetAsText();

                            //Add all page content of the new document to the list..Each element is a tuple of both text variants.
                            currentPdfPagesList.Add(new Tuple<string, string>(textAllWordsSingleLine, textAllWordsMultipleLines));

                        }
                    }
                    catch(Exception ex)
                    {
                        // An extraction error is logged and the file is still saved, so a chunk
                        // can carry fewer text entries than pages; a chunk with none is skipped
                        // during matching.
                        ILCException.HandleException(ex);
                    }

                    // Example: suffix 2 gives Tmp2.pdf in the run's split folder.
                    var outputFilePath = string.Format(filePathFormat, fileSuffix);
                    // The save is outside the try, so a save failure ends this task, and the chunk
                    // never reaches the bag.
                    newDoc.Save(outputFilePath, pdftron.SDF.SDFDoc.SaveOptions.e_linearized);
                    newDoc.Close();

                    //Saving the file coming from the original pdf to a concurrent bag list
                    pdfPagesList.Add(new Tuple<string, int, List<Tuple<string, string>>>(outputFilePath, fileSuffix, currentPdfPagesList));

                }

            }
        }

        /// <summary>
        /// Cuts the PDF sequentially into Tmp{n}.pdf chunks with a page iterator, then reads each
        /// chunk's text back through PDFLib.GetPDFAsText and assigns chunks to items with the same
        /// rules as SplitPDFDocByTextV2. Errors are logged and swallowed.
        /// </summary>
        private void SplitPDFDocByText()
        {
            bool isLongPathPdf = false;
            string mergedFilePath = templateFileSource.FilePath;

            if (CommonUtilities.IsLongPathPDF(templateFileSource.FilePath))
            {
                mergedFilePath = CommonUtilities.GetTempFileName(LongPaths.Path.GetExtension(templateFileSource.FilePath));
                CommonUtilities.CopyLongFile(templateFileSource.FilePath, mergedFilePath);
                isLongPathPdf = true;
            }

            // Holds, per search text, the page where that text first claimed a chunk; it is filled
            // only inside the matching loop.
            Dictionary<string, int> dictNextPageStart = new Dictionary<string, int>();
            using (pdftron.PDF.PDFDoc doc = new pdftron.PDF.PDFDoc(mergedFilePath))
            {
                PersistenceHelper.SetConfiguration(Lanvivio.Common.Utilities.PlatfromType.FileSplit);
                string mailMergeTempFolderPath = PersistenceHelper.GetMailMergeTempFolderPath();
                try
                {

                    doc.InitSecurityHandler();
                    pdftron.PDF.TextExtractor txt = new pdftron.PDF.TextExtractor();

                    /*
                     * Split the PDF file into temp files..
                     */

                    Dictionary<string, bool> dictFindTextSourceList = new Dictionary<string, bool>();

                    int fileSuffix = 1;
                    pdftron.PDF.PDFDoc newDoc = null;

                    string guidFolderName = LongPaths.Path.GetRandomFileName();
                    LongPaths.DirectoryInfo splitDocFolderInfo = new LongPaths.DirectoryInfo(LongPaths.Path.Combine(mailMergeTempFolderPath, guidFolderName));
                    if (!splitDocFolderInfo.Exists)
                    {
                        splitDocFolderInfo.Create();
                    }

                    // Advances the iterator FirstPage-1 times, so it sits on page FirstPage.
                    // Example: FirstPage 3 moves it from page 1 to page 3; a FirstPage past the
                    // last page leaves nothing to cut.
                    pdftron.PDF.PageIterator pageItr = doc.GetPageIterator();

                    int currenPageNumber = 1;
                    while (pageItr.HasNext() && currenPageNumber < templateFileSource.FirstPage)
                    {
                        currenPageNumber++;
                        pageItr.Next();
                    }

                    string tmpPath = LongPaths.Path.Combine(splitDocFolderInfo.FullName, "Tmp{0}.pdf");

                    // Each pass fills one chunk with up to PagesInEachDocument pages, and the last
                    // chunk takes what is left: with 10 pages, FirstPage 3 and 4 per chunk, Tmp1
                    // holds pages 3–6 and Tmp2 pages 7–10.
                    while (pageItr.HasNext())
                    {
                        using (newDoc = new pdftron.PDF.PDFDoc())
                        {
                            newDoc.InitSecurityHandler();
                            ArrayList pageList = new ArrayList();
                            ArrayList insertPage = new ArrayList();

                            int i = 0;
                            while (i < templateFileSource.PagesInEachDocument && pageItr.HasNext())
                            {
                                pageList.Add(pageItr.Current());
                                i++;
                                pageItr.Next();
                            }

                            // The imported pages are appended with PagePushBack so that they
                            // appear in newDoc in their iterator order.
                            insertPage = newDoc.ImportPages(pageList);

                            for (int j = 0; j != insertPage.Count; j++)
                            {
                                newDoc.PagePushBack((pdftron.PDF.Page)(insertPage[j]));
                            }

                            newDoc.Save(string.Format(tmpPath, fileSuffix), pdftron.SDF.SDFDoc.SaveOptions.e_linearized);
                            // After the loop fileSuffix is one past the last chunk written, which
                            // bounds the read-back loop below.
                            fileSuffix++;

                            newDoc.Close();
                        }
                    }

                    var counter = 1;
                    string processingMessageFormat = ILResources.GetString("FS_ProgressMessageCreatingReports");
                    if (ConflictEntries == null)
                        ConflictEntries = new Dictionary<string, List<int>>();
                    else
                        ConflictEntries.Clear();


                    // This reset happens after the cut, so a failure while cutting leaves the
                    // items' earlier paths in place.
                    foreach (DistributionItem distItem in distributionItems)
                    {
                        distItem.FileSize = null;
                        distItem.GeneratedFilePath = null;
                    }

                    var isExactMatch = false;

                    if (DistributionSettings != null && DistributionSettings.IsExactMatch)
                    {
                        isExactMatch = true;
                    }

                    
                    // Relative name only; it is combined with the split folder below to rebuild
                    // each chunk's path.
                    var filePathFormat = "Tmp{0}.pdf";
                    for (var generatedFileSuffix = 1; generatedFileSuffix < fileSuffix; generatedFileSuffix++)
                    {
                        var generatedTmpFile = string.Format(filePathFormat, generatedFileSuffix);
                        LongPaths.FileInfo fileInfo = new LongPaths.FileInfo(LongPaths.Path.Combine(splitDocFolderInfo.FullName, generatedTmpFile));
                        // Chunks whose file is missing or yields no page text are skipped.
                        if (fileInfo != null && fileInfo.Exists)
                        {
                            var docPagesList = PDFLib.GetPDFAsText(fileInfo.FullName);

                            if (docPagesList != null && docPagesList.Count > 0)
                            {
                                var isGenerated = false;

                                foreach (var distItem in distributionItems)
                                {
                                    var searchText = distItem.MappingColumnName.Replace("\n", string.Empty);
                                    if (!isExactMatch)
                                        searchText = searchText.Replace(" ", string.Empty);

                                    var isTextFound = false;
                                    var foundPageNumber = -1;

                                    if (!isExactMatch)
                                        isTextFound = PDFLib.FindText(searchText.ToLower(), docPagesList, ref foundPageNumber);
                                    else
                                        isTextFound = PDFLib.FindExactText(searchText, docPagesList, ref foundPageNumber);


                                    if (isTextFound)
                                    {
                                        try
                                        {
                                            // Same claiming rules as SplitPDFDocByTextV2, except
                                            // the source dictionary is keyed by the relative Tmp
                                            // name instead of the full path.
                                            if (!isGenerated && string.IsNullOrEmpty(distItem.GeneratedFilePath) && !dictFindTextSourceList.ContainsKey(generatedTmpFile))
                                            {
                                                CurrentJob.UpdateStatus(processingMessageFormat.Replace("<CreationCounter>", counter.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 1, ProcessingStatus.RUNNING, null, null);

                                                isGenerated = true;
                                                guidFolderName = LongPaths.Path.GetRandomFileName();
                                                LongPaths.DirectoryInfo distributionFolderInfo = new LongPaths.DirectoryInfo(LongPaths.Path.Combine(mailMergeTempFolderPath, guidFolderName));
                                                if (!distributionFolderInfo.Exists)
                                                {
                                                    distributionFolderInfo.Create();
                                                }

                                                distItem.GeneratedFilePath = distributionFolderInfo.FullName + @"\" + LongPaths.Path.GetRandomFileName() + ".pdf";
                                                fileInfo.MoveTo(distItem.GeneratedFilePath);
                                                distItem.fileSize = CommonUtilities.BytesToString(new LongPaths.FileInfo(distItem.GeneratedFilePath).Length);
                                                distItem.MarkDirty();

                                                dictFindTextSourceList.Add(generatedTmpFile, true);

                                                if (!dictNextPageStart.ContainsKey(searchText))
                                                {
                                                    // Same page formula as SplitPDFDocByTextV2, using
                                                    // the chunk's suffix and its page-text count.
                                                    var finalFindPageNumber = docPagesList.Count - foundPageNumber + 1;
                                                    var calculatedPageNumber = templateFileSource.FirstPage + (generatedFileSuffix * docPagesList.Count - finalFindPageNumber);
                                                    dictNextPageStart.Add(searchText, calculatedPageNumber);
                                                }

                                                counter++;
                                            }
                                            else
                                            {
                                                var finalFindPageNumber = docPagesList.Count - foundPageNumber + 1;
                                                var calculatedPageNumber = templateFileSource.FirstPage + (generatedFileSuffix * docPagesList.Count - finalFindPageNumber);
                                                if (!ConflictEntries.ContainsKey(searchText))
                                                {
                                                    ConflictEntries.Add(searchText, new List<int> { calculatedPageNumber });
                                                }
                                                else
                                                {
                                                    var messages = ConflictEntries[searchText];
                                                    if (messages == null)
                                                        messages = new List<int>();

                                                    messages.Add(calculatedPageNumber);
                                                }
                                            }

                                        }
                                        catch (Exception ex)
                                        {
                                            ILCException.HandleException(ex, LogMessageType.Error);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Same conflict post-processing as SplitPDFDocByTextV2: texts of items left
                    // without a file are dropped, and the claiming page is added to the rest.
                    if (ConflictEntries != null && ConflictEntries.Count > 0)
                    {
                        var distributionItemsWithoutAFile = Array.FindAll(DistributionItems, x => { return string.IsNullOrEmpty(x.GeneratedFilePath); });
                        if (distributionItemsWithoutAFile != null && distributionItemsWithoutAFile.Length > 0)
                        {
                            foreach (var distItem in distributionItemsWithoutAFile)
                            {
                                if (distItem != null)
                                {
                                    var searchText = distItem.MappingColumnName.Replace("\n", string.Empty);
                                    if (!isExactMatch)
                                        searchText = searchText.Replace(" ", string.Empty);

                                    if (ConflictEntries.ContainsKey(searchText))
                                    {
                                        ConflictEntries.Remove(searchText);
                                    }
                                }
                            }
                        }

                        foreach (var item in ConflictEntries)
                        {
                            if (dictNextPageStart.ContainsKey(item.Key))
                            {
                                var lastPageItem = dictNextPageStart[item.Key];
                                if (item.Value != null && !item.Value.Contains(lastPageItem))
                                {
                                    item.Value.Add(lastPageItem);
                                }

                            }
                        }

                    }

                    //delete all tmp files..
                    foreach (var tmpFile in splitDocFolderInfo.GetFiles("tmp*.pdf"))
                    {
                        // A failed delete throws into the outer catch, which logs it, and the
                        // remaining files are not deleted.
                        tmpFile.Delete();
                    }

                }

                catch (Exception ex)
                {
                    // Logged and swallowed; items keep any paths assigned before the error.
                    ILCException.HandleException(ex, LogMessageType.Error);
                }
                finally
                {
                    doc.Close();
                    // The temp copy is deleted only when one was made and its path differs from
                    // the source, ignoring case; delete failures are ignored.
                    if (isLongPathPdf && string.Compare(mergedFilePath, templateFileSource.FilePath, true) != 0)
                    {
                        try
                        {
                            LongPaths.File.Delete(mergedFilePath);
                        }
                        catch
                        { }
                    }
                }
            }
        }
    }
}
