/*
 * Prepares and runs a batched mail merge from distribution item field values, and splits a
 * template PDF into one file per distribution item, either in fixed-size page chunks or in records
 * that start at a delimiter page. UpdateTemplateFileDataSet must run before DoMailMerge, because
 * DoMailMerge reads the first table of dataFileSource.finalDS, which UpdateTemplateFileDataSet
 * builds with one string column per template field and one row per item. Both PDF splitters write
 * numbered temporary chunks into a random folder and search each chunk's text for every item's
 * MappingColumnName. A chunk goes to the first still-unassigned item that matches it, and further
 * matches go into the shared ConflictEntries map with page numbers of the source file. Each
 * splitter resets GeneratedFilePath and FileSize on all items before matching, so a run replaces
 * the results of the previous one, while WireExistingFileNameWithItem instead links items to files
 * already in the template folder.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform.PersistenceHelper;
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using DataRelationCollection = System.Data.DataRelationCollection;
using DataSet = System.Data.DataSet;
using DataTable = System.Data.DataTable;
using DataRow = System.Data.DataRow;
using DataColumn = System.Data.DataColumn;
using pdftron;
using pdftron.PDF;
using pdftron.SDF;

using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using PlatformFileSplit.ObjectImpl;

using Interface = Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.LongPaths;

using LongPath = Lanvivio.Common.Utilities.LongPaths.Path;
using LongFile = Lanvivio.Common.Utilities.LongPaths.File;


namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        /// <summary>
        /// Returns the first job that is both for this workspace and Staged, or null if none is.
        /// The cast throws if an element is not a Lanvivio.Platform.SyncJob.
        /// </summary>
        public Lanvivio.Platform.SyncJob GetSyncJob(Lanvivio.Common.BusinessObject.Interface.ISyncJob[] syncJobList, string workspaceId)
        {
            // An empty array yields null, and a null array makes the foreach throw a
            // NullReferenceException.
            foreach (Lanvivio.Common.BusinessObject.Interface.ISyncJob syncJob in syncJobList)
            {
                Lanvivio.Platform.SyncJob toSyncJob = (Lanvivio.Platform.SyncJob)syncJob;
                // Both conditions must hold on the same job, so a Staged job for another
                // workspace, or this workspace's job in any other status, is passed over.
                if (toSyncJob.WorkspaceID == workspaceId && (Lanvivio.Common.SyncJobStatus)toSyncJob.DisplayStatus == Lanvivio.Common.SyncJobStatus.Staged)
                {
                    return toSyncJob;
                }
            }
            return null;
        }
        /// <summary>
        /// Compares with string ==, which is case-sensitive and ordinal. A null header array
        /// returns false, and the first equal header ends the search, so duplicate headers make no
        /// difference. For example, searching "Name" in {"name", "Name"} returns true on the second
        /// entry, while "NAME" would match neither.
        /// </summary>
        private bool CheckColumnExist(string[] excelHeaders, string searchColumn)
        {
            if (excelHeaders != null)
            {
                foreach (string item in excelHeaders)
                {
                    if (item == searchColumn)
                    {
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// Replaces dataFileSource.finalDS with a new one-table DataSet, so any earlier merge data
        /// is discarded; DoMailMerge reads rows only from Tables[0] of this set.
        /// </summary>
        private void UpdateTemplateFileDataSet()
        {
            DataSet ds = new DataSet();
            DataTable dtDataTable = CreateDataTable();
            dtDataTable = AddDataToTable(dtDataTable);
            ds.Tables.Add(dtDataTable);

            dataFileSource.finalDS = ds;

        }
        /// <summary>
        /// Makes one column per distinct template field name. A name that appears again is skipped,
        /// so the first field with that name gives the column, and later fields with the same name
        /// are only matched by name in AddDataToTable.
        /// </summary>
        private DataTable CreateDataTable()
        {
            DataTable dataTable = new DataTable();
            DataColumn dataColumn;

            foreach (TemplateField item in templateFileSource.TemplateFields)
            {
                dataColumn = new DataColumn();
                // Same as typeof(string), so every column is a text column.
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = item.Name;

                if (!dataTable.Columns.Contains(dataColumn.ColumnName))
                {
                    dataTable.Columns.Add(dataColumn);
                }
            }
            return dataTable;
        }

        /// <summary>
        /// Fills one row per distribution item. For each column it finds the template fields of
        /// that name and copies every item value whose FieldDetails.MappedExcelField equals that
        /// field's MappedExcelField. If several values match, the last one written stays, and if
        /// none does, the cell stays DBNull. For example, a column "City" whose template field maps
        /// to Excel field "Town" gets the item's value mapped to "Town". Work grows with items
        /// times columns times template fields times values.
        /// </summary>
        private DataTable AddDataToTable(DataTable dataTable)
        {
            foreach (DistributionItem distributionItem in distributionItems)
            {
                DataRow dataRow = dataTable.NewRow();
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    foreach (TemplateField tmplField in templateFileSource.TemplateFields)
                    {
                        if (tmplField.Name == dataColumn.ColumnName)
                        {
                            foreach (TemplateFieldValue tmplFieldValue in distributionItem.TemplateFieldValues)
                            {
                                if (tmplFieldValue.FieldDetails.MappedExcelField == tmplField.MappedExcelField)
                                {
                                    dataRow[dataColumn.ColumnName] = tmplFieldValue.FieldValue;
                                }
                            }
                        }
                    }

                }
                // Rows are added in distributionItems order, so row n comes from the n-th item,
                // and the row offsets DoMailMerge passes as skip follow that order.
                dataTable.Rows.Add(dataRow);
            }

            return dataTable;
        }


        /// <summary>
        /// Merges finalDS.Tables[0] in batches, each into a new temporary .doc that is handed to
        /// WordHelper with the batch's size and row offset. The last batch decides the returned
        /// status, any exception makes it Failure, and an empty table skips the loop and returns
        /// Success.
        /// </summary>
        public WSBResponse DoMailMerge()
        {
            WSBResponse response = new WSBResponse();
            response.MainResponse = Lanvivio.Common.Response.Success;

            DataTable dtToMailMerge = new DataTable();
            try
            {
                PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);

                // Batch size defaults to 50 and is replaced by FileSplitCount when that setting is
                // non-empty. A non-numeric value makes Convert.ToInt32 throw. When there are rows
                // to merge, zero or a negative value makes Take return no rows, and
                // CopyToDataTable then throws on the empty sequence. Both cases are caught below
                // and end the run with Failure.
                int DATA_RECORD_TO_FETCH_COUNT = 50;
                string recordCountToFetch = Lanvivio.Common.Utilities.BusinessConfiguration.GetConfigurationValue("FileSplitCount");
                if (!string.IsNullOrEmpty(recordCountToFetch))
                    DATA_RECORD_TO_FETCH_COUNT = Convert.ToInt32(recordCountToFetch);

                // Reads the table built by UpdateTemplateFileDataSet. If finalDS is null or has no
                // table, this throws and the catch returns Failure.
                int totalPostingsCount = this.dataFileSource.finalDS.Tables[0].Rows.Count;
                int currentProceesedPostingsCount = 0;
                bool isFirstTime = true;

                int i = 0;
                // Each pass advances the processed count by the rows of one batch, which is at
                // least one while rows remain, so the loop ends. For example, 120 rows with a
                // batch size of 50 give batches of rows 0-49, 50-99 and 100-119, and the count
                // goes 50, 100, 120.
                while (currentProceesedPostingsCount < totalPostingsCount)
                {
                    // The output path is a new temp file name with .tmp changed to .doc.
                    // mailMegeTempFilePath is a field, so after the run it holds the last batch's
                    // path.
                    mailMegeTempFilePath = Path.GetTempFileName();
                    mailMegeTempFilePath = mailMegeTempFilePath.Replace(".tmp", ".doc");


                    // A file already at that path is deleted, so the existence check after the
                    // merge sees only what this batch produced.
                    if (LongFile.Exists(mailMegeTempFilePath))
                        LongFile.Delete(mailMegeTempFilePath);

                    // On the first batch the processed count is still 0, so both branches select
                    // the same rows. Later batches skip the rows already handled, for example
                    // Skip(50).Take(50) for the second batch of 50.
                    if (isFirstTime)
                    {
                        dtToMailMerge = dataFileSource.finalDS.Tables[0].AsEnumerable().Take(DATA_RECORD_TO_FETCH_COUNT).CopyToDataTable();
                    }
                    else
                    {
                        dtToMailMerge = dataFileSource.finalDS.Tables[0].AsEnumerable().Skip(currentProceesedPostingsCount)
                                                                                    .Take(DATA_RECORD_TO_FETCH_COUNT).CopyToDataTable();
                    }

                    // The merge fills the template at templateFileSource.FilePath with this
                    // batch's rows; whether the output file exists afterwards is the only success
                    // signal checked.
                    MailMergeEngine.ProcessMailMerge(this.templateFileSource.FilePath, this.mailMegeTempFilePath, dtToMailMerge);
                    // If no file appears, the count still moves past the batch, and the response
                    // is left Failed until a later batch succeeds.
                    if (LongFile.Exists(mailMegeTempFilePath))
                    {
                        if (isFirstTime)
                        {
                            // The batch row count, the first-batch flag, the batch size as take
                            // and the processed count so far as skip go to WordHelper together
                            // with the items; skip is 0 for the first batch.
                            CreateTempDistributionItemDocs(mailMegeTempFilePath, dtToMailMerge.Rows.Count, isFirstTime, DATA_RECORD_TO_FETCH_COUNT, currentProceesedPostingsCount);
                            // Setting the count here gives the same value as adding to it, because
                            // this branch only runs while the count is still 0.
                            currentProceesedPostingsCount = dtToMailMerge.Rows.Count;
                            isFirstTime = false;
                        }
                        else
                        {
                            CreateTempDistributionItemDocs(mailMegeTempFilePath, dtToMailMerge.Rows.Count, isFirstTime, DATA_RECORD_TO_FETCH_COUNT, currentProceesedPostingsCount);
                            currentProceesedPostingsCount += dtToMailMerge.Rows.Count;
                        }
                        response.MainResponse = Response.Success;
                    }
                    else
                    {
                        response.MainResponse = Response.Failure;
                        currentProceesedPostingsCount += dtToMailMerge.Rows.Count;
                        // Clearing the flag makes the next batch use Skip with the count just
                        // advanced.
                        isFirstTime = false;
                    }
                    i++;
                }

            }
            catch (Exception ex)
            {
                // Logs the error and reports Failure; rows of batches not yet merged stay
                // unprocessed.
                ILCException.HandleException(ex, LogMessageType.Error);
                response.MainResponse = Response.Failure;
            }
            finally
            {
                // dtToMailMerge is created before the try, so it is not null here even when the
                // first batch throws. Clear only empties the batch copy made by CopyToDataTable,
                // and the rows in finalDS stay as they are.
                dtToMailMerge.Clear();
                dtToMailMerge = null;
            }
            return response;
        }

        /// <summary>
        /// Forwards to WordHelper. The parameter named currentProceesedPostingsCount receives the
        /// batch's row count from DoMailMerge, not a running total; take carries the batch size and
        /// skip the number of rows handled before this batch.
        /// </summary>
        private void CreateTempDistributionItemDocs(string mailMergeTempFilePath, int currentProceesedPostingsCount, bool isFirstTime, int take, int skip)
        {
            WordHelper.CreateTempDistributionItemDocs(mailMergeTempFilePath, currentProceesedPostingsCount, isFirstTime, take,
                 skip, this.name, this.DistributionItems, currentJob, distributionItems);
        }

        /// <summary>
        /// Tries P1, P2 and so on up to P9999 under the given folder, creates the first one that
        /// does not exist and returns its full path; if all 9999 exist it returns null. For
        /// example, with P1 and P2 present it creates and returns the P3 folder.
        /// </summary>
        public string GetNextAvailableTempFolder(string targetPdfFolderPath)
        {
            
            DirectoryInfo dirInfo = new DirectoryInfo(targetPdfFolderPath);
            for (int i = 1; i < 10000; i++)
            {
                DirectoryInfo tempDirInfo = new DirectoryInfo(dirInfo.FullName + "\\P" + i);
                if (!tempDirInfo.Exists)
                {
                    tempDirInfo.Create();
                    return tempDirInfo.FullName;
                }
            }
            return null;
        }
        /// <summary>
        /// Cuts the template PDF, from TemplateFileSource.FirstPage on, into chunks of
        /// PagesInEachDocument pages saved as Tmp1.pdf, Tmp2.pdf and so on, then matches each
        /// chunk's text against every item's MappingColumnName. A matched chunk is moved to its own
        /// random folder and becomes that item's GeneratedFilePath, and unmatched chunks are
        /// deleted at the end. Errors inside the try are logged rather than thrown, so the caller
        /// sees the items assigned before any failure.
        /// </summary>
        private void SplitPDFDocByText()
        {
            bool isLongPath = false;
            // A PDF on a long path is copied to a temp file first and the copy is opened; the
            // finally block below deletes that copy.
            string copyPDFPath = templateFileSource.FilePath;
            //Detect Long Path PDF
            if (CommonUtilities.IsLongPathPDF(templateFileSource.FilePath))
            {
                isLongPath = true;
                //Make copy of PDF in Temp folder
                copyPDFPath = CommonUtilities.GetTempFileName(LongPath.GetExtension(templateFileSource.FilePath));
                CommonUtilities.CopyLongFile(templateFileSource.FilePath, copyPDFPath);
            }
            // Holds, for each search key, the source page at which it was first given a file. At
            // the end that page is added to the key's conflict list, so the list covers every page
            // the key was found on.
            Dictionary<string, int> ConflictEntryWithPageNumber = new Dictionary<string, int>();
            using (PDFDoc doc = new PDFDoc(copyPDFPath))
            {
                 // The FileSplit configuration is selected right before the temp folder path is
                 // read. Both calls sit outside the try, so a failure here is not caught by this
                 // method.
                 PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
                        string targetPDFSplitFolder = PersistenceHelper.GetMailMergeTempFolderPath();
                try
                {
                    // Called before any page is read, as pdftron requires for documents that may
                    // be encrypted.
                    doc.InitSecurityHandler();
                    TextExtractor text = new TextExtractor();

                    // Keys are chunk file names such as Tmp3.pdf. A chunk listed here has already
                    // been given to an item, so it is never assigned twice.
                    Dictionary<string, bool> createdDistributionFilesDict = new Dictionary<string, bool>();

                    int count = 1;
                    PDFDoc outdoc = null;

                    //Create unique folder
                    string distributionItemPath=Path.GetRandomFileName();;
                    // A random folder under the temp path holds this run's chunks, so the
                    // Tmp1.pdf, Tmp2.pdf names cannot meet chunks of another run, and the deletion
                    // at the end touches only this run's leftovers.
                    DirectoryInfo folder = new DirectoryInfo(Path.Combine(targetPDFSplitFolder, distributionItemPath));
                    if (!folder.Exists)
                        folder.Create();

                    PageIterator itr = doc.GetPageIterator();
                    //check first page
                    int iFirstPageToProcess = 1;
                    // Advances the iterator to FirstPage. For example, with FirstPage 3 it steps
                    // twice and chunking starts on page 3. A FirstPage of 1 or less skips nothing,
                    // and a FirstPage past the page count leaves no pages and so no chunks.
                    while (itr.HasNext() && iFirstPageToProcess < TemplateFileSource.FirstPage)
                    {
                        iFirstPageToProcess++;
                        itr.Next();
                    }

                    // The {0} slot takes the chunk number from count, which starts at 1.
                    string outputFile = Path.Combine(folder.FullName, "Tmp{0}.pdf");
                    while (itr.HasNext())
                    {
                        using (outdoc = new PDFDoc())
                        {
                            outdoc.InitSecurityHandler();

                            ArrayList pages = new ArrayList();
                            ArrayList importedDocumentPages = new ArrayList();
                            int outputPages = 0;
                            // Collects up to PagesInEachDocument pages, so the last chunk may be
                            // shorter. For example, 7 pages from page 1 with 2 per chunk give Tmp1
                            // to Tmp4 holding 2, 2, 2 and 1 pages.
                            while (outputPages < templateFileSource.PagesInEachDocument && itr.HasNext())
                            {
                                pages.Add(itr.Current());
                                outputPages++;
                                itr.Next();
                            }

                            // ImportPages copies the collected pages into the new document in one
                            // call, and PagePushBack then appends them in order; imported pages
                            // are not part of the page sequence until they are pushed back.
                            importedDocumentPages = outdoc.ImportPages(pages);

                            for (int i = 0; i != importedDocumentPages.Count; i++)
                                outdoc.PagePushBack((pdftron.PDF.Page)importedDocumentPages[i]);

                            ///Save file
                            outdoc.Save(string.Format(outputFile, count), SDFDoc.SaveOptions.e_linearized);

                            count++;
                            outdoc.Close();
                        }
                    }

                    int outPDFFileCounter = 1;

                    // The resource string carries <CreationCounter> and <TotalCount> placeholders,
                    // which are filled in each time a file is assigned.
                    string fileCreateProgessBar = Lanvivio.Common.ILResources.ILResources.GetString("FS_ProgressMessageCreatingReports");

                    // ConflictEntries is kept on the object, so it is cleared here to drop
                    // conflicts from an earlier run before new ones are gathered.
                    if (ConflictEntries == null)
                        ConflictEntries = new Dictionary<string, List<int>>();
                    else
                        ConflictEntries.Clear();

                    // Every item starts unassigned, because the matching below gives a chunk only
                    // to an item whose GeneratedFilePath is empty.
                    foreach (var item in distributionItems)
                    {
                        item.FileSize = null;
                        item.GeneratedFilePath = null;
                    }

                    bool isExactMatch = false;
                    // Exact mode keeps spaces and case in the search text and uses FindExactText;
                    // otherwise spaces are removed and the lowercased text goes to FindText.
                    if (DistributionSettings != null && DistributionSettings.IsExactMatch) isExactMatch = true;

                    string fileNameContainer = "Tmp{0}.pdf";
                    for (int i2 = 1; i2 < count; i2++)//count is 1 ,because of increment happened at the end of inner loop, so count is increment counter
                    {
                        string fileName = string.Format(fileNameContainer, i2);
                        // Chunks are visited in page order, and a chunk missing from the folder is
                        // skipped.
                        FileInfo fileInfo = new FileInfo(LongPath.Combine(folder.FullName, fileName));
                        if (fileInfo != null && fileInfo.Exists)
                        {

                            // The chunk's text goes into a list that FindText and FindExactText
                            // search; the page arithmetic below treats the returned position as a
                            // 1-based page within the chunk.
                            List<Tuple<string, string>> lst = PDFLib.GetPDFAsText(fileInfo.FullName); //convert pdf page text into list

                            if (lst != null && lst.Count > 0)
                            {
                                // Set once the first item takes this chunk; any later match in the
                                // same chunk is then recorded as a conflict.
                                bool isItemDetected = false;
                                foreach (var distItem in distributionItems)
                                {
                                    // The key used for matching and for ConflictEntries drops
                                    // newlines, and outside exact mode it drops spaces too. Its
                                    // case is kept, since only the copy passed to FindText is
                                    // lowercased. For example, 'North Office' with a trailing
                                    // newline becomes the key 'NorthOffice' and is searched as
                                    // 'northoffice'.
                                    string searchText = distItem.MappingColumnName.Replace("\n", string.Empty); //remove unwanted newline character

                                    if (!isExactMatch)
                                        searchText = searchText.Replace(" ", string.Empty);

                                    bool matchFound = false;
                                    int position = -1;

                                    if (!isExactMatch)
                                        matchFound = PDFLib.FindText(searchText.ToLower(), lst, ref position);
                                    else
                                        matchFound = PDFLib.FindExactText(searchText, lst, ref position);

                                    if (matchFound)
                                    {
                                        #region If distribution item not already exist, mark with Pattern e.g  Wrning: Conflict Detected.
                                        ///First Match detected as Record


                                        try
                                        {

                                            // A chunk goes to the first item in list order that
                                            // matches it and has no file yet, provided the chunk
                                            // is still unassigned. Every other match becomes a
                                            // conflict. For example, if items A and B both match
                                            // Tmp2, A takes it and B's key gets that page; if A
                                            // also matches Tmp5 later, A already has a file, so
                                            // A's key gets that page. An exception for one item is
                                            // logged, and the loop goes on with the next item.
                                            if (!isItemDetected && (string.IsNullOrEmpty(distItem.GeneratedFilePath) && !createdDistributionFilesDict.ContainsKey(fileName)))
                                            {
                                                // Progress shows the number of the file being
                                                // created against the item count, for example 3 of
                                                // 10.
                                                CurrentJob.UpdateStatus(fileCreateProgessBar.Replace("<CreationCounter>", outPDFFileCounter.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 1, Lanvivio.Common.ProcessingStatus.InProgress, null, null);
                                                isItemDetected = true; //
                                                // Each assigned file gets its own random folder and
                                                // a random .pdf name. MoveTo takes the chunk out of
                                                // the temp folder, so the deletion of leftover Tmp
                                                // files at the end does not reach it.
                                                distributionItemPath=Path.GetRandomFileName();;
                                                DirectoryInfo itemFolder = new DirectoryInfo(Path.Combine(targetPDFSplitFolder, distributionItemPath));
                                                if (!itemFolder.Exists)
                                                    itemFolder.Create();
                                                distItem.GeneratedFilePath = itemFolder.FullName + "\\" + Path.GetRandomFileName() + ".pdf";
                                                fileInfo.MoveTo(distItem.GeneratedFilePath);

                                                // The size string is read from the moved file, so it
                                                // describes the item's own copy.
                                                distItem.fileSize = Lanvivio.Common.Utilities.CommonUtilities.BytesToString(
                                                    new FileInfo(distItem.GeneratedFilePath).Length);

                                                distItem.MarkDirty();

                                                createdDistributionFilesDict.Add(fileName, true);

                                                // Only the first assignment page of a key is kept; a
                                                // later item with the same key and a file of its own
                                                // leaves the earlier page in place.
                                                if (!ConflictEntryWithPageNumber.ContainsKey(searchText))
                                                {
                                                    // Converts the match position inside this chunk into
                                                    // a page of the source file. Every earlier chunk has
                                                    // PagesInEachDocument pages. For example, with
                                                    // FirstPage 3, 2 pages per chunk, chunk 4 and a match
                                                    // at position 1, the result is 3 + 3 * 2 + 1 - 1 = 9.
                                                    ///Add filter based on file counter
                                                    int actualPageNumberInOrinalFile = templateFileSource.FirstPage + ((i2 - 1) * templateFileSource.PagesInEachDocument) + position - 1;
                                                    ConflictEntryWithPageNumber.Add(searchText, actualPageNumberInOrinalFile);

                                                }

                                                // Counts files created, so the next progress message
                                                // shows the following number.
                                                outPDFFileCounter++;
                                            }
                                            else
                                            {
                                                // Same page calculation as above, for a match that
                                                // is recorded as a conflict.
                                                ///Add filter based on file counter
                                                int actualPageNumberInOrinalFile = templateFileSource.FirstPage + ((i2 - 1) * templateFileSource.PagesInEachDocument) + position - 1;

                                                // Each conflicting match adds one page to its key's
                                                // list, in the order the chunks are visited.
                                                if (!ConflictEntries.ContainsKey(searchText))
                                                {
                                                    ConflictEntries.Add(searchText, new List<int>() { actualPageNumberInOrinalFile });
                                                }
                                                else
                                                {
                                                    var lstConflictPageNo = ConflictEntries[searchText];
                                                    if (lstConflictPageNo == null) lstConflictPageNo = new List<int>();
                                                    lstConflictPageNo.Add(actualPageNumberInOrinalFile);
                                                }
                                            }
                                        }
                                        catch (Exception exp) { ILCException.HandleException(exp, LogMessageType.Error); }

                                        #endregion

                                    }
                                }

                            }


                        }
                    }


                    // First the keys of items that never got a file are dropped from the
                    // conflicts, so a conflict is kept only for keys of items that got a file.
                    // Then the page where each remaining key was assigned is added if its list
                    // lacks it. For example, a key assigned on page 3 and also found on page 9
                    // ends with the list 9, 3.
                    if (ConflictEntries != null && ConflictEntries.Count > 0)
                    {
                        //Remove found conflict e.g. <blank> conflict
                        var arry = Array.FindAll(DistributionItems, x => string.IsNullOrEmpty(x.GeneratedFilePath));
                        if (arry != null && arry.Length > 0)
                        {
                            foreach (var distItem in arry)
                            {
                                if (distItem != null)
                                {
                                    string key = distItem.MappingColumnName.Replace("\n", string.Empty); //remove unwanted newline character

                                    if (!isExactMatch)
                                        key = key.Replace(" ", string.Empty);

                                    if (ConflictEntries.ContainsKey(key))
                                        ConflictEntries.Remove(key);
                                }

                            }
                        }
                        foreach (var item in ConflictEntries)
                        {
                            if (ConflictEntryWithPageNumber.ContainsKey(item.Key))
                            {
                                //Prepare Warning info
                                int conflictedFoundPageNo = ConflictEntryWithPageNumber[item.Key];
                                if (item.Value != null && !item.Value.Contains(conflictedFoundPageNo))
                                {
                                    item.Value.Add(conflictedFoundPageNo);
                                }
                            }
                        }

                    }



                    ///Release all resources and remove splited files
                    foreach (FileInfo file in folder.GetFiles("tmp*.pdf"))
                    {
                        // Chunks that no item took are still in the folder and are deleted here,
                        // because assigned ones were moved out earlier. The random folder itself
                        // stays in place.
                        file.Delete();
                    }

                }
                catch (Exception exp) { ILCException.HandleException(exp, LogMessageType.Error); }
                finally
                {
                    // Runs whether or not the split failed: the source document is closed and, for
                    // a long-path source, the temp copy is deleted. The path comparison stops the
                    // original from being deleted should the copy path equal it, and delete errors
                    // are ignored.
                    doc.Close();

                    ///Delete temp copied PDF file
                    if (isLongPath && string.Compare(copyPDFPath, templateFileSource.FilePath, true) != 0)
                    {
                        try
                        {
                            Lanvivio.Common.Utilities.LongPaths.File.Delete(copyPDFPath);
                        }
                        catch { }
                    }
                }


            }
            // Called after the using block has disposed the document; it shuts down the PDFNet
            // library, so any pdftron work that follows in the process needs it initialised again.
            PDFNet.Terminate();
        }


        /// <summary>
        /// Splits the template PDF into records. A record starts at a page whose text contains
        /// TemplateFileSource.Delimiter, ignoring case, and runs up to the page before the next
        /// such page or to the end. Pages before the first delimiter page belong to no record, and
        /// FirstPage and PagesInEachDocument play no part here. Records are saved, matched and
        /// assigned like the chunks in SplitPDFDocByText, and the walk stops early once every item
        /// has a file.
        /// </summary>
        private void SplitPDFByVarLenDelimiter()
        {
            // As in SplitPDFDocByText, a long-path source is copied to a temp file and the copy is
            // opened.
            bool isLongPath = false;
            string copyPDFPath = templateFileSource.FilePath;
            //Detect Long Path PDF
            if (CommonUtilities.IsLongPathPDF(templateFileSource.FilePath))
            {
                isLongPath = true;
                //Make copy of PDF in Temp folder
                copyPDFPath = CommonUtilities.GetTempFileName(LongPath.GetExtension(templateFileSource.FilePath));
                CommonUtilities.CopyLongFile(templateFileSource.FilePath, copyPDFPath);
            }

            // Items are reset before the document is opened, so even a failure to open the PDF
            // leaves every item without a file.
            foreach (var item in distributionItems)
            {
                item.FileSize = null;
                item.GeneratedFilePath = null;
            }
            if (ConflictEntries == null)
                ConflictEntries = new Dictionary<string, List<int>>();
            else
                ConflictEntries.Clear();

            bool isExactMatch = false;
            if (DistributionSettings != null && DistributionSettings.IsExactMatch) isExactMatch = true;

            Dictionary<string, int> ConflictEntryWithPageNumber = new Dictionary<string, int>();

            using (PDFDoc doc = new PDFDoc(copyPDFPath))
            {
                // As in the fixed split, this sits outside the try, so its failures reach the
                // caller.
                PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
                        string targetPDFSplitFolder = PersistenceHelper.GetMailMergeTempFolderPath();
                try
                {
                    doc.InitSecurityHandler();

                    TextExtractor text = new TextExtractor();
                    PageIterator itr = doc.GetPageIterator();

                    // Record number for the Tmp{0}.pdf names, starting at 1.
                    int count = 1;

                    //Create unique folder
                    string distributionItemPath=Path.GetRandomFileName();;
                    DirectoryInfo folder = new DirectoryInfo(Path.Combine(targetPDFSplitFolder, distributionItemPath));
                    if (!folder.Exists)
                        folder.Create();

                    // currentPageCounter is set at each record's delimiter page. The page
                    // arithmetic below counts from there.
                    int currentPageCounter = -1;
                    // Keys here are full record file paths rather than file names; each record
                    // file is assigned at most once.
                    Dictionary<string, bool> createdDistributionFilesDict = new Dictionary<string, bool>();
                    int outPDFFileCounter = 1;
                    string fileCreateProgessBar = Lanvivio.Common.ILResources.ILResources.GetString("FS_ProgressMessageCreatingReports");
                    // With delimiters on pages 1 and 4 of a 5-page file, the first record collects
                    // pages 1 to 3 and stops with the iterator on page 4. The outer loop then
                    // reads page 4 as the start of the second record, pages 4 and 5. Pages without
                    // the delimiter that come before any record are passed over by the else
                    // branch.
                    while (itr.HasNext())
                    {
                        Page page = itr.Current();

                        text.Begin(page);


                        // GetAsText(false) gives a second rendering of the same page. Both go into
                        // the list searched by FindText and FindExactText, while only the first is
                        // tested for the delimiter.
                        string filterText = text.GetAsText();


                        string unFilterText = text.GetAsText(false);
                        // Upper-casing both sides makes the delimiter test ignore case. An empty
                        // Delimiter is found at index 0 on every page, so each page becomes its
                        // own record.
                        if (filterText.ToUpper().IndexOf(TemplateFileSource.Delimiter.ToUpper()) >= 0)
                        {
                            currentPageCounter = itr.GetPageNumber();

                            // Holds one tuple per page of the record, delimiter page first, so a
                            // position of 1 from FindText refers to the page at
                            // currentPageCounter.
                            List<Tuple<string, string>> lst = new List<Tuple<string, string>>();

                            ArrayList pages = new ArrayList();
                            PDFDoc accumulatePdfDoc = new PDFDoc();
                            accumulatePdfDoc.InitSecurityHandler();

                            #region Add all delimiter records
                            pages.Add(itr.Current());
                            lst.Add(new Tuple<string, string>(filterText, unFilterText));
                            itr.Next();
                            // The next page's text is read only while the iterator still points at
                            // a page. At the end of the file the last texts stay in filterText,
                            // and HasNext stops the loop below.
                            if (itr.HasNext())//read next page after delimiter page
                            {
                                page = itr.Current();
                                text.Begin(page);
                                filterText = text.GetAsText();
                                unFilterText = text.GetAsText(false);
                            }

                            ///if next page has no delimiter then add all pages to single record
                            while (itr.HasNext() && filterText.ToUpper().IndexOf(TemplateFileSource.Delimiter.ToUpper()) < 0)
                            {
                                pages.Add(itr.Current());
                                lst.Add(new Tuple<string, string>(filterText, unFilterText));
                                itr.Next();
                                if (itr.HasNext())
                                {
                                    page = itr.Current();
                                    text.Begin(page);
                                    filterText = text.GetAsText();
                                    unFilterText = text.GetAsText(false);
                                }
                            }
                            #endregion

                            if (pages.Count > 0 && lst.Count > 0)
                            {

                                string outputFile = Path.Combine(folder.FullName, "Tmp{0}.pdf");
                                ArrayList accumulatePdfDocImportedPages = accumulatePdfDoc.ImportPages(pages); //all pages ready in accumulatePdfDocImportedPages to import

                                for (int i = 0; i != accumulatePdfDocImportedPages.Count; i++)
                                    accumulatePdfDoc.PagePushBack((pdftron.PDF.Page)accumulatePdfDocImportedPages[i]);

                                string tempTenplatePDFPath = string.Format(outputFile, count);

                                ///Save file
                                accumulatePdfDoc.Save(tempTenplatePDFPath, SDFDoc.SaveOptions.e_linearized);

                                count++;

                                accumulatePdfDoc.Close();

                                FileInfo fileInfo = new FileInfo(tempTenplatePDFPath);

                                // Set once an item takes this record; later matches in the same
                                // record become conflicts.
                                bool isItemNameFoundForFile = false;

                                // Matching follows the same key rules as in SplitPDFDocByText, and
                                // a failure for one item is logged without stopping the others.
                                foreach (DistributionItem distItem in distributionItems)
                                {
                                    string searchText = distItem.MappingColumnName.Replace("\n", string.Empty); //remove unwanted newline character

                                    if (!isExactMatch)
                                        searchText = searchText.Replace(" ", string.Empty);

                                    bool matchFound = false;

                                    int position = -1;

                                    if (!isExactMatch)
                                        matchFound = PDFLib.FindText(searchText.ToLower(), lst, ref position);
                                    else
                                        matchFound = PDFLib.FindExactText(searchText, lst, ref position);

                                    if (matchFound)
                                    {
                                        #region If distribution item not already exist, mark with Pattern e.g  Wrning: Conflict Detected.
                                        ///First Match detected as Record

                                        try
                                        {
                                            // The first matching item without a file takes the
                                            // record. Every other match, including one by an item
                                            // that already has a file, is recorded in
                                            // ConflictEntries under its key.
                                            if (!isItemNameFoundForFile && (string.IsNullOrEmpty(distItem.GeneratedFilePath) && !createdDistributionFilesDict.ContainsKey(tempTenplatePDFPath)))
                                            {
                                                CurrentJob.UpdateStatus(fileCreateProgessBar.Replace("<CreationCounter>", outPDFFileCounter.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 1, Lanvivio.Common.ProcessingStatus.InProgress, null, null);

                                                isItemNameFoundForFile = true;

                                                distributionItemPath=Path.GetRandomFileName();;
                                                DirectoryInfo itemFolder = new DirectoryInfo(Path.Combine(targetPDFSplitFolder, distributionItemPath));
                                                if (!itemFolder.Exists)
                                                    itemFolder.Create();
                                                distItem.GeneratedFilePath = itemFolder.FullName + "\\" + Path.GetRandomFileName() + ".pdf";

                                                ///Move file to new location
                                                fileInfo.MoveTo(distItem.GeneratedFilePath);

                                                distItem.fileSize = Lanvivio.Common.Utilities.CommonUtilities.BytesToString(
                                                                        new FileInfo(distItem.GeneratedFilePath).Length);


                                                distItem.MarkDirty();

                                                createdDistributionFilesDict.Add(tempTenplatePDFPath, true);

                                                if (!ConflictEntryWithPageNumber.ContainsKey(searchText))
                                                {
                                                    // Counts from this record's first page. For example,
                                                    // with currentPageCounter 5 and a match at position
                                                    // 2, the result is 5 + 2 - 1 = 6.
                                                    ///Add filter based on file counter
                                                    int actualPageNumberInOrinalFile = currentPageCounter + position - 1;
                                                    ConflictEntryWithPageNumber.Add(searchText, actualPageNumberInOrinalFile);

                                                }

                                                outPDFFileCounter++;




                                            }
                                            else
                                            {
                                                ///Add filter based on file counter
                                                int actualPageNumberInOrinalFile = currentPageCounter + position - 1;


                                                // Each conflicting match adds one page to its key's
                                                // list.
                                                if (!ConflictEntries.ContainsKey(searchText))
                                                {
                                                    ConflictEntries.Add(searchText, new List<int>() { actualPageNumberInOrinalFile });
                                                }
                                                else
                                                {
                                                    var lstConflictPageNo = ConflictEntries[searchText];
                                                    if (lstConflictPageNo == null) lstConflictPageNo = new List<int>();
                                                    lstConflictPageNo.Add(actualPageNumberInOrinalFile);
                                                }
                                            }
                                        }
                                        catch (Exception exp) { ILCException.HandleException(exp, LogMessageType.Error); }
                                        #endregion

                                    }

                                }


                                #region Break document processing loop if all file created

                                // Each item gets at most one record and each record at most one
                                // item, so when the assigned count reaches the item count every
                                // item has a file and the remaining pages are not read. Matches on
                                // those unread pages are therefore not reported as conflicts.
                                if (createdDistributionFilesDict.Count == distributionItems.Count)
                                {
                                    break;
                                }
                                #endregion
                            }


                        }
                        else if (itr.HasNext())
                        {
                            itr.Next();
                        }

                    }

                    // Same post-processing as in SplitPDFDocByText: keys of items that got no file
                    // are dropped, and each remaining key gets the page where its file was
                    // assigned.
                    if (ConflictEntries != null && ConflictEntries.Count > 0)
                    {
                        //Remove found conflict e.g. <blank> conflict
                        var arry = Array.FindAll(DistributionItems, x => string.IsNullOrEmpty(x.GeneratedFilePath));
                        if (arry != null && arry.Length > 0)
                        {
                            foreach (var distItem in arry)
                            {
                                if (distItem != null)
                                {
                                    string key = distItem.MappingColumnName.Replace("\n", string.Empty); //remove unwanted newline character

                                    if (!isExactMatch)
                                        key = key.Replace(" ", string.Empty);

                                    if (ConflictEntries.ContainsKey(key))
                                        ConflictEntries.Remove(key);
                                }

                            }
                        }

                        foreach (var item in ConflictEntries)
                        {
                            if (ConflictEntryWithPageNumber.ContainsKey(item.Key))
                            {
                                //Prepare Warning info
                                int conflictedFoundPageNo = ConflictEntryWithPageNumber[item.Key];
                                if (item.Value != null && !item.Value.Contains(conflictedFoundPageNo))
                                {
                                    item.Value.Add(conflictedFoundPageNo);
                                }

                            }
                        }
                    }

                    ///Release all resources and remove splited files
                    foreach (FileInfo file in folder.GetFiles("tmp*.pdf"))
                    {
                        // Unassigned record files are deleted here; a file that cannot be deleted
                        // is left, and the loop goes on.
                        try { file.Delete(); }
                        catch { }
                    }

                }

                catch (Exception exp) { ILCException.HandleException(exp, LogMessageType.Error); }
                finally
                {
                    // Closes the source and deletes a long-path temp copy whether or not the split
                    // succeeded; delete errors are ignored.
                    doc.Close();

                    ///Delete temp copied PDF file
                    if (isLongPath && string.Compare(copyPDFPath, templateFileSource.FilePath, true) != 0)
                    {
                        try
                        {
                            Lanvivio.Common.Utilities.LongPaths.File.Delete(copyPDFPath);
                        }
                        catch { }
                    }
                }
            }
            // Shuts down PDFNet after the document is disposed, as the fixed split does.
            PDFNet.Terminate();
        }

        /// <summary>
        /// Links each item to a file already in templateFileSource.FolderPath named by its
        /// MappingColumnName with newlines removed. It tries the lowercased name first and then the
        /// lowercased name with spaces removed; for example, 'Report A' tries 'report a' and then
        /// 'reporta'. When a path is set, the item's size is computed and the file's extension is
        /// appended to FileName.
        /// </summary>
        public void WireExistingFileNameWithItem()
        {
            int index = 1;
            foreach (var distItem in distributionItems)
            {
                // Progress is reported for every item, found or not, as index of total.
                CurrentJob.UpdateStatus(
                    Lanvivio.Common.ILResources.ILResources.GetString("FS_ProgressMessageCreatingReports")
                    .Replace("<CreationCounter>", index.ToString())
                    .Replace("<TotalCount>", distributionItems.Count.ToString())
                    , 1, Lanvivio.Common.ProcessingStatus.InProgress, null, null);

                // Empty values, values with characters not allowed in file names, and values that
                // reduce to . or .. are passed over, and such an item keeps the GeneratedFilePath
                // it already has.
                if (!IsPlainFileName(distItem.MappingColumnName.Replace("\n", string.Empty)))
                {
                }
                else if (LongFile.Exists(LongPath.Combine(this.templateFileSource.FolderPath, distItem.MappingColumnName.Replace("\n", string.Empty).ToLower())))
                {
                    distItem.GeneratedFilePath = LongPath.Combine(this.templateFileSource.FolderPath, distItem.MappingColumnName.Replace("\n", string.Empty).ToLower());
                }
                else if (LongFile.Exists(LongPath.Combine(this.templateFileSource.FolderPath, distItem.MappingColumnName.Replace("\n", string.Empty).ToLower().Replace(" ", string.Empty))))
                {
                    distItem.GeneratedFilePath = LongPath.Combine(this.templateFileSource.FolderPath, distItem.MappingColumnName.Replace("\n", string.Empty).ToLower().Replace(" ", string.Empty));
                }


                ///Calculate File size if file path detected
                if (distItem.GeneratedFilePath != null)
                {
                    distItem.fileSize = Lanvivio.Common.Utilities.CommonUtilities.BytesToString(
                                        new FileInfo(distItem.GeneratedFilePath).Length);

                    // For example, FileName 'Report A' with a found file 'report a.pdf' becomes
                    // 'Report A.pdf'.
                    distItem.FileName += LongPath.GetExtension(distItem.GeneratedFilePath);
                }


                index++;
            }

        }

        /// <summary>
        /// A plain name is non-empty, has none of the platform's invalid file-name characters, and
        /// is not . or .. once spaces are removed. For example, ' .. ' compacts to '..' and is
        /// rejected, while 'Report A' is accepted.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0)
                return false;
            string compact = name.Replace(" ", string.Empty);
            return compact != "." && compact != "..";
        }
    }
}
