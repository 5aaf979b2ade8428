/*
 * Splits a template PDF into one file per distribution item and then links, names, checks and
 * copies those files. One split mode cuts the PDF into chunks that each begin on a page containing
 * the template delimiter. Each chunk goes to the first item that has no file yet and whose mapping
 * name appears in that chunk, and later hits are recorded in ConflictEntries. The other mode walks
 * the items in order, and each item claims the pages from its own delimiter up to the next common
 * delimiter, with a "(n)" suffix from GetFileNumberSuffix added to its file name. Both modes set
 * GeneratedFilePath and the size on each item, which HasAnyExistingPostingReportToSubmit and
 * SaveFileLocally read later.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using pdftron.PDF;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Common.FileSplit;
using Lanvivio.Common;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.PersistenceHelper;


namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        /// <summary>
        /// Splits on the template delimiter and gives each chunk to at most one item. A chunk holds
        /// a page that contains the delimiter plus the pages after it that lack the delimiter.
        /// Pages before the first delimiter page never belong to any chunk.
        /// </summary>
        private void SplitPDFByVarLenDelimiter()
        {
            bool updateLongPath = false;
            string updatedFilePath = templateFileSource.FilePath;

            // For a long-path source, the PDF library opens a temporary copy instead of the
            // source. updateLongPath tells the finally block to delete that copy.
            if (CommonUtilities.IsLongPathPDF(templateFileSource.FilePath))
            {
                updatedFilePath = CommonUtilities.GetTempFileName(LongPaths.Path.GetExtension(templateFileSource.FilePath));
                CommonUtilities.CopyLongFile(templateFileSource.FilePath, updatedFilePath);
                updateLongPath = true;
            }
            foreach (DistributionItem item in distributionItems)
            {
                item.FileSize = null;
                item.GeneratedFilePath = null;
            }

            // ConflictEntries is reused across runs, so it is emptied instead of replaced when it
            // already exists.
            if (this.ConflictEntries == null)
            {
                this.ConflictEntries = new Dictionary<string, List<int>>();
            }
            else
            {
                this.ConflictEntries.Clear();
            }

            bool exactMatch = false;
            if(DistributionSettings != null && DistributionSettings.IsExactMatch)
            {
                exactMatch = true;
            }
            // Maps each normalized mapping name to the source page of the match that won it a
            // file. The conflict pass merges these pages into the conflict lists.
            Dictionary<string, int> _docPageFilters = new Dictionary<string, int>();
            using (PDFDoc doc = new PDFDoc(updatedFilePath))
            {
                PersistenceHelper.SetConfiguration(PlatfromType.fileSplit);
                string tempFolderPath = PersistenceHelper.GetMailMergeTempFolderPath();
                try
                {
                    doc.InitSecurityHandler(); ;
                    TextExtractor txt = new TextExtractor();
                    PageIterator itr = doc.GetPageIterator();
                    int outputFileNumber = 1;
                    // Chunk files go into a new random subfolder of the mail-merge temp folder,
                    // which keeps them apart from other runs.
                    string tempFolder = LongPaths.Path.GetRandomFileName();
                    LongPaths.DirectoryInfo tempDirectory = new LongPaths.DirectoryInfo(LongPaths.Path.Combine(tempFolderPath, tempFolder));
                    if (!tempDirectory.Exists)
                    {
                        tempDirectory.Create();
                    }
                    // Keys are the chunk paths already given to an item. Each chunk is given to at
                    // most one item, so the count equals the number of items that received a file.
                    Dictionary<string, bool> listGeneratedFiles = new Dictionary<string, bool>();
                    int progressCounter = 1;
                    string progressMsg = ILResources.GetString("FS_ProgressMessageCreatingReports");
                    while (itr.HasNext())
                    {

                        Page page = itr.Current();
                        txt.Begin(page);
                        string fullText = txt.GetAsText();
                        string fullTextLowerCase = txt.GetAsText(false);
                        // The test ignores case because both the page text and the delimiter are
                        // upper-cased first.
                        if (fullText.ToUpper().IndexOf(TemplateFileSource.Delimiter.ToUpper()) >= 0)
                        {
                            // chunkStart keeps the first page of this chunk, and page numbers
                            // computed below are offsets from it.
                            int chunkStart = itr.GetPageNumber();

                            // Both text forms of every page in the chunk are kept, because the
                            // mapping-name search reports the index of the matching page inside
                            // this list.
                            List<Tuple<string, string>> pageTextList = new List<Tuple<string, string>>();
                            ArrayList pagelist = new ArrayList();
                            PDFDoc pd = new PDFDoc();
                            pd.InitSecurityHandler();
                            pagelist.Add(itr.Current());
                            pageTextList.Add(new Tuple<string, string>(fullText, fullTextLowerCase));
                            // Moves past the delimiter page and reads the next page's text in
                            // advance, so that the while condition tests a fresh page.
                            itr.Next();
                            if (itr.HasNext())
                            {
                                txt.Begin(itr.Current());
                                fullText = txt.GetAsText();
                                fullTextLowerCase = txt.GetAsText(false);
                            }
                            // Adds following pages until a page contains the delimiter again or
                            // the pages run out. The page with the next delimiter is not added, so
                            // the outer loop starts the next chunk with it.
                            while (itr.HasNext() && fullText.ToUpper().IndexOf(TemplateFileSource.Delimiter.ToUpper()) < 0)
                            {
                                pagelist.Add(itr.Current());
                                pageTextList.Add(new Tuple<string, string>(fullText, fullTextLowerCase));
                                itr.Next();
                                if (itr.HasNext())
                                {
                                    page = itr.Current();
                                    txt.Begin(page);
                                    fullText = txt.GetAsText();
                                    fullTextLowerCase = txt.GetAsText(false);
                                }
                            }
                            // The chunk is written to disk before any item is matched. If no item
                            // claims it, it stays in the temp folder until the cleanup below
                            // deletes it.
                            if (pagelist.Count > 0 && pageTextList.Count > 0)
                            {
                                // {0} is filled in with outputFileNumber, giving Tmp1.pdf, Tmp2.pdf and
                                // so on, one per chunk.
                                string outputFilePathFormat = LongPaths.Path.Combine(tempDirectory.FullName, "Tmp{0}.pdf"); ;

                                // Pages are imported into the new document first and then appended
                                // in their original order.
                                ArrayList alResult = pd.ImportPages(pagelist);
                                for (int j = 0; j != alResult.Count; j++)
                                {
                                    pd.PagePushBack((Page)alResult[j]);
                                }

                                string outputFile = string.Format(outputFilePathFormat, outputFileNumber);
                                pd.Save(outputFile, pdftron.SDF.SDFDoc.SaveOptions.e_linearized);

                                outputFileNumber++;
                                pd.Close();
                                // tempFile points at the chunk just saved. The first item that
                                // claims it moves the file away, so the tmp*.pdf cleanup will not
                                // find it.
                                LongPaths.FileInfo tempFile = new LongPaths.FileInfo(outputFile);
                                // addFlag allows only one item to claim this chunk. Every later
                                // item that matches the same chunk becomes a conflict instead.
                                bool addFlag = false;
                                foreach (DistributionItem item in distributionItems)
                                {
                                    //remove whitespace from the template mapping name
                                    string mappingColumn = item.MappingColumnName.Replace("\n", string.Empty);
                                    // Without exact matching, spaces are stripped and the name is
                                    // lower-cased before the search. The same normalized name is
                                    // used as the key in _docPageFilters and ConflictEntries.
                                    if (!exactMatch)
                                    {
                                        mappingColumn = mappingColumn.Replace(" ", string.Empty);
                                    }
                                    bool findFlag = false;
                                    int pageIndex = -1;
                                    if (!exactMatch)
                                    {
                                        findFlag = PDFLib.FindText(mappingColumn.ToLower(), pageTextList, ref pageIndex);
                                    }
                                    else
                                    {
                                        findFlag = PDFLib.FindExactText(mappingColumn, pageTextList, ref pageIndex);
                                    }
                                    if (findFlag)
                                    {
                                        //save the file to distribution
                                        try
                                        {
                                            // A file is assigned only when three things hold: no
                                            // item has claimed this chunk, the item has no file
                                            // yet, and the chunk path is not already registered.
                                            // Otherwise the else branch records the match as a
                                            // conflict.
                                            if (!addFlag && string.IsNullOrEmpty(item.GeneratedFilePath) && !listGeneratedFiles.ContainsKey(outputFile))
                                            {
                                                // The progress text replaces its <CreationCounter>
                                                // and <TotalCount> placeholders. The counter moves
                                                // on only when a file is actually assigned.
                                                CurrentJob.UpdateStatus(progressMsg.Replace("<CreationCounter>", progressCounter.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString())
                                                                            , 1
                                                                            , ProcessingStatus.NotProcessed, null);
                                                addFlag = true;
                                                tempFolder = LongPaths.Path.GetRandomFileName();
                                                LongPaths.DirectoryInfo tempFileDirectory = new LongPaths.DirectoryInfo(LongPaths.Path.Combine(tempFolderPath, tempFolder));
                                                if (!tempFileDirectory.Exists)
                                                {
                                                    tempFileDirectory.Create();
                                                }
                                                // Each assigned file gets its own random folder and
                                                // a random .pdf name, so items never overwrite each
                                                // other.
                                                item.GeneratedFilePath = tempFileDirectory.FullName + "\\" + LongPaths.Path.GetRandomFileName() + ".pdf";
                                                tempFile.MoveTo(item.GeneratedFilePath);
                                                item.fileSize = CommonUtilities.BytesToString(new LongPaths.FileInfo(item.GeneratedFilePath).Length);
                                                item.MarkDirty();
                                                listGeneratedFiles.Add(outputFile, true);
                                                // Only the first winning match for a mapping name is
                                                // kept as its source page.
                                                if (!_docPageFilters.ContainsKey(mappingColumn))
                                                {
                                                    // Converts the match position inside this chunk into
                                                    // a page number of the source document. It counts
                                                    // from this chunk's first page (chunkStart). For
                                                    // example, with chunkStart 7 and pageIndex 1, idx
                                                    // is 7 + 1 - 1 = 7.
                                                    int idx = chunkStart + pageIndex - 1;
                                                    _docPageFilters.Add(mappingColumn, idx);
                                                }
                                                progressCounter++;
                                            }
                                            else
                                            {
                                                // A conflict is either an item that already has a
                                                // file and matches again, or an item that loses a
                                                // chunk claimed earlier by another item. The page is
                                                // computed the same way as in the success branch.
                                                int idx = chunkStart + pageIndex - 1;
                                                if (!this.ConflictEntries.ContainsKey(mappingColumn))
                                                {
                                                    this.ConflictEntries.Add(mappingColumn, new List<int>(){idx});
                                                }
                                                else
                                                {
                                                    List<int> val = this.ConflictEntries[mappingColumn];
                                                    if (val == null)
                                                    {
                                                        val = new List<int>();
                                                    }
                                                    val.Add(idx);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failure in moving or sizing a file is handled for
                                            // this item only, and the remaining items are still
                                            // tried against the same chunk.
                                            ILCException.HandleException(ex);
                                        }
                                    }
                                }
                                // Stops scanning the PDF once every item has a file, so any later
                                // pages are not read.
                                if (listGeneratedFiles.Count == distributionItems.Count)
                                {
                                    break;
                                }
                            }
                            continue;
                        }
                        // A page without the delimiter that comes before any chunk is skipped.
                        if (itr.HasNext())
                        {
                            itr.Next();
                        }
                    }
                    // Resolves conflicts after the scan. For example, suppose A and B both match
                    // chunk 1 and A wins. B gets a conflict entry, which is dropped if B never
                    // receives a file. If A also matches chunk 2, A's conflict list gets chunk 2's
                    // page and then its winning page from chunk 1.
                    if (this.ConflictEntries != null && this.ConflictEntries.Count > 0)
                    {
                        // Items that never received a file are found here. Their conflict entries
                        // are removed, so only items that actually got a file keep conflicts.
                        IDistributionItem[] generatedItems = Array.FindAll(DistributionItems, x => string.IsNullOrEmpty(x.GeneratedFilePath));
                        if (generatedItems != null && generatedItems.Length > 0)
                        {
                            foreach (IDistributionItem generatedItem in generatedItems)
                            {
                                if (generatedItem != null)
                                {
                                    string mappingColumn = generatedItem.MappingColumnName.Replace("\n", string.Empty);
                                    if (!exactMatch)
                                    {
                                        mappingColumn = mappingColumn.Replace(" ", string.Empty);
                                    }
                                    if (this.ConflictEntries.ContainsKey(mappingColumn))
                                    {
                                        this.ConflictEntries.Remove(mappingColumn);
                                    }
                                }
                            }
                        }
                        // Adds the page of each item's winning match to its conflict list, unless
                        // the page is already present. The list then shows every page where that
                        // name was found.
                        foreach (var entry in this.ConflictEntries)
                        {
                            if (_docPageFilters.ContainsKey(entry.Key))
                            {
                                int key1 = _docPageFilters[entry.Key];
                                if (entry.Value != null && !entry.Value.Contains(key1))
                                {
                                    entry.Value.Add(key1);
                                }
                            }
                        }
                    }

                    //Cleanup all temporary PDF
                    foreach (LongPaths.FileInfo file in tempDirectory.GetFiles("tmp*.pdf"))
                    {
                        try
                        {
                            file.Delete();
                        }
                        catch
                        {
                            //ignore failure to delete as these can be cleared off later.
                        }
                    }
                    // Returning inside the try still runs the finally block, which closes the
                    // source document and removes any temporary long-path copy.
                    return;
                }
                catch (Exception ex)
                {
                    // Any failure during the split goes to ILCException.HandleException, and the
                    // finally block still runs after it.
                    ILCException.HandleException(ex);
                }
                finally
                {
                    doc.Close();
                    // The temporary file is deleted only when one was made and its path differs
                    // from the source path, so the template itself is never removed here.
                    if (updateLongPath && string.Compare(updatedFilePath, templateFileSource.FilePath, true) != 0)
                    {
                        try
                        {
                            LongPaths.File.Delete(updatedFilePath);
                        }
                        catch
                        {
                            //ignore exception of delete.
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses files that already exist in the template folder instead of splitting, and links
        /// each item to the file named after its mapping name. If no matching file exists, the
        /// item's GeneratedFilePath keeps whatever value it had before.
        /// </summary>
        public void WireExistingFileNameWithItem()
        {
            int counter = 1;
            foreach (DistributionItem item in distributionItems)
            {
                //Notify the job about the progress of the file creation.
                CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingReports").Replace("<CreationCounter>", counter.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString())
                                        , 1
                                        , ProcessingStatus.NotProcessed, null);

                // Looks first for a file named after the lower-cased mapping name. If none exists,
                // it tries the lower-cased mapping name with all spaces removed.
                if (LongPaths.File.Exists(LongPaths.Path.Combine(templateFileSource.FolderPath, item.MappingColumnName.Replace("\n", string.Empty).ToLower())))
                {
                    item.GeneratedFilePath = LongPaths.Path.Combine(templateFileSource.FolderPath, item.MappingColumnName.Replace("\n", string.Empty).ToLower()); // Now distributionitem contains the full path to the existing file
                }
                else if (LongPaths.File.Exists(LongPaths.Path.Combine(templateFileSource.FolderPath, item.MappingColumnName.Replace("\n", string.Empty).ToLower().Replace(" ", string.Empty))))
                {
                    item.GeneratedFilePath = LongPaths.Path.Combine(templateFileSource.FolderPath, item.MappingColumnName.Replace("\n", string.Empty).ToLower().Replace(" ", string.Empty)); // Now distributionitem contains the full path to the existing file

                }
                // For a linked file, the item records its size and appends the file's extension to
                // its FileName. Each call appends the extension again.
                if (item.GeneratedFilePath != null)
                {
                    item.fileSize = CommonUtilities.BytesToString(new LongPaths.FileInfo(item.GeneratedFilePath).Length);
                    item.FileName += LongPaths.Path.GetExtension(item.GeneratedFilePath);
                }
                counter++;
            }
        }

        /// <summary>
        /// Returns the number to put in "(n)" after the item's file name, or 0 when no clash is
        /// found. It checks PDF documents in the item's folder whose names start with the file
        /// name, and names already chosen in this run for the same folder. For example, "Report"
        /// and "Report(3)" give 4 whatever their order: a bare match sets 2 only while the result
        /// is 0, and a number n raises the result to n+1 when n is at least the current value.
        /// </summary>
        private int GetFileNumberSuffix(DistributionItem item, List<string[,]> distItemFileList)
        {
            int fileNumberSuffix = 0;

            AbstractFolder folder = WSBHelper.GetFolderById(item.WorkspaceId, item.folderId);
            // If the folder cannot be found, the result stays 0, and the names in distItemFileList
            // are not checked either.
            if (folder != null)
            {
                foreach (IContent content in folder.Children)
                {
                    if (content is AbstractDocument)
                    {
                        AbstractDocument doc = content as AbstractDocument;

                        // The comparison is a prefix match that ignores case. So "Reports(5)" also
                        // counts for "Report" and pushes the result to 6.
                        if (doc.Name.ToUpper().StartsWith(item.FileName.ToUpper())
                            && doc.Extension != null
                            && doc.Extension.ToUpper().Contains("PDF"))
                        {
                            // get closing parenthese position
                            int closeParentheseIdx = doc.Name.LastIndexOf(")");
                            // get opening parenthese position
                            int startIndex = doc.Name.LastIndexOf("(");
                            // Only a trailing group counts, where ")" is the last character and
                            // "(" comes after position 0. A name such as "(3)" on its own is
                            // therefore treated like a plain name.
                            if (startIndex > 0 && closeParentheseIdx > 0 && closeParentheseIdx > startIndex
                                && closeParentheseIdx == doc.Name.Length - 1)
                            {
                                //increment by 1 for the start index after "(" sign
                                startIndex++;

                                //get substring of file number inside the parentheses
                                string num = doc.Name.Substring(startIndex, closeParentheseIdx - startIndex);
                                int result = 0;
                                // Text inside the parentheses that is empty or not a number, such
                                // as "Report(a)", is treated like an exact clash and gives 2 when
                                // no number has been found yet.
                                if (num != "" && int.TryParse(num, out result))
                                {
                                    int newNumber = result;
                                    if (newNumber >= fileNumberSuffix)
                                    {
                                        fileNumberSuffix = newNumber + 1;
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
                                //add (2) if there file name already exist.
                                if (doc.Name == item.FileName && fileNumberSuffix == 0)
                                {
                                    fileNumberSuffix += 2;
                                }
                            }
                        }
                    }
                }

                //if needed to consider current file name generating in singlemode
                if (distItemFileList != null)
                {
                    // Each array holds a file name at [0,0] and a folder id at [0,1]. Only names
                    // recorded for the same folder are checked, using the same rules as for the
                    // folder's documents.
                    foreach (string[,] fileNameArray in distItemFileList)
                    {
                        if (!string.IsNullOrEmpty(fileNameArray[0, 0])
                            && fileNameArray[0, 0].ToUpper().StartsWith(item.FileName.ToUpper())
                            && fileNameArray[0, 1] == item.folderId
                            )
                        {
                            string currentFileName = fileNameArray[0, 0];

                            // get closing parenthese position
                            int closeParentheseIdx = currentFileName.LastIndexOf(")");
                            // get opening parenthese position
                            int startIndex = currentFileName.LastIndexOf("(");
                            if (startIndex > 0 && closeParentheseIdx > 0 && closeParentheseIdx > startIndex
                                && closeParentheseIdx == currentFileName.Length - 1)
                            {
                                //increment by 1 for the start index after "(" sign
                                startIndex++;

                                //get substring of file number inside the parentheses
                                string num = currentFileName.Substring(startIndex, closeParentheseIdx - startIndex);
                                int result = 0;
                                if (num != "" && int.TryParse(num, out result))
                                {
                                    int newNumber = result;
                                    if (newNumber >= fileNumberSuffix)
                                    {
                                        fileNumberSuffix = newNumber + 1;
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
                                //add (2) if there file name already exist.
                                if (currentFileName == item.FileName && fileNumberSuffix == 0)
                                {
                                    fileNumberSuffix += 2;
                                }
                            }
                        }

                    }
                }
            }

            return fileNumberSuffix;
        }

        /// <summary>
        /// Splits by walking the items in order with one shared page iterator. Each item searches
        /// forward for its own delimiter, and the search is case-sensitive. Items must therefore
        /// appear in the PDF in the same order as in distributionItems. If one item's delimiter is
        /// not found, the scan reaches the end and every later item gets no file.
        /// </summary>
        private void SplitPDFDocByDelimiter()
        {
            // Records the names chosen so far in this run, so that GetFileNumberSuffix can avoid
            // clashes between items that target the same folder.
            List<string[,]> distItemFileList = new List<string[,]>();

            bool updateLongPath = false;
            string updatedFilePath = templateFileSource.FilePath;

            if (CommonUtilities.IsLongPathPDF(templateFileSource.FilePath))
            {
                updatedFilePath = CommonUtilities.GetTempFileName(LongPaths.Path.GetExtension(templateFileSource.FilePath));
                CommonUtilities.CopyLongFile(templateFileSource.FilePath, updatedFilePath);
                updateLongPath = true;
            }
            // This document is not inside a using block. The finally block below closes it.
            PDFDoc doc = new PDFDoc(updatedFilePath);
            PersistenceHelper.SetConfiguration(PlatfromType.fileSplit);
            PageIterator itr = doc.GetPageIterator();
            string tempFolderPath = GetNextAvailableTempFolder(PersistenceHelper.GetMailMergeTempFolderPath());
            try
            {

                doc.InitSecurityHandler(); ;
                TextExtractor txt = new TextExtractor();
                // k numbers the per-item temp subfolders tmp1, tmp2 and so on, one for each item
                // that is found.
                int k = 1;
                int progressCounter = 1;
                foreach (DistributionItem item in distributionItems)
                {
                    CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingReports").Replace("<CreationCounter>", progressCounter.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString())
                                            , 1
                                            , ProcessingStatus.NotProcessed, null);
                    bool found = false;
                    ArrayList pagelist = new ArrayList();
                    // Pages that come before the item's delimiter are skipped with the else
                    // branch's Next, and the loop stops at the first page that contains the
                    // delimiter.
                    while (!found && itr.HasNext())
                    {

                        Page page = itr.Current();
                        txt.Begin(page);
                        string fullText = txt.GetAsText();
                        if (fullText.IndexOf(item.Delimiter) >= 0)
                        {
                            found = true;
                            PDFDoc pd = new PDFDoc();
                            pd.InitSecurityHandler();
                            pagelist.Add(itr.Current());
                            itr.Next();
                            if (itr.HasNext())
                            {
                                txt.Begin(itr.Current());
                                fullText = txt.GetAsText();
                            }
                            // Collection stops at the first page containing
                            // FileSplitConstants.Delimiter, not the item's own delimiter. That
                            // page is left for the next item's search.
                            while (itr.HasNext() && fullText.IndexOf(FileSplitConstants.Delimiter) < 0)
                            {
                                pagelist.Add(itr.Current());
                                itr.Next();
                                if (itr.HasNext())
                                {
                                    page = itr.Current();
                                    txt.Begin(page);
                                    fullText = txt.GetAsText();
                                }
                            }

                            try
                            {
                                string tempFolderName = string.Empty;
                                tempFolderName += "tmp" + k++;
                                LongPaths.DirectoryInfo tempDirectory = new LongPaths.DirectoryInfo(tempFolderPath + "\\" + tempFolderName);
                                if (!tempDirectory.Exists)
                                {
                                    tempDirectory.Create();
                                }

                                // The suffix is decided before this item's name is recorded, so
                                // the next item in the same folder sees this name and moves past
                                // it.
                                int idx = GetFileNumberSuffix(item, distItemFileList);
                                if (idx > 0)
                                {
                                    item.FileName = item.FileName + "(" + idx.ToString() + ")";
                                }
                                string[,] filenameResult = new string[1, 2];
                                filenameResult[0, 0] = item.FileName;
                                filenameResult[0, 1] = item.folderId;
                                distItemFileList.Add(filenameResult);

                                ArrayList alResult = pd.ImportPages(pagelist);
                                for (int j = 0; j != alResult.Count; j++)
                                {
                                    pd.PagePushBack((Page)alResult[j]);
                                }
                                // The file gets a random name inside this item's numbered temp
                                // folder.
                                item.GeneratedFilePath = tempDirectory.FullName + "\\" + LongPaths.Path.GetRandomFileName() + ".pdf";
                                pd.Save(item.GeneratedFilePath, pdftron.SDF.SDFDoc.SaveOptions.e_linearized);
                                item.fileSize = CommonUtilities.BytesToString(new LongPaths.FileInfo(item.GeneratedFilePath).Length);
                                item.MarkDirty();
                            }
                            catch (Exception ex)
                            {
                                // A failure while writing this item's file is handled here, and
                                // the loop goes on to the next item from the current page.
                                ILCException.HandleException(ex);
                            }
                        }
                        else
                        {
                            itr.Next();
                        }
                    }
                }
                // As in the other split mode, the return still runs the finally block that closes
                // the document and removes any temporary copy.
                return;
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
            finally
            {
                doc.Close();
                if (updateLongPath && string.Compare(updatedFilePath, templateFileSource.FilePath, true) != 0)
                {
                    try
                    {
                        LongPaths.File.Delete(updatedFilePath);
                    }
                    catch
                    {
                        //ignore exception of delete.
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one item is marked for upload and its generated file exists on
        /// disk. An empty item list gives false.
        /// </summary>
        private bool HasAnyExistingPostingReportToSubmit()
        {
            foreach (DistributionItem item in distributionItems)
            {
                if (item.Upload && !string.IsNullOrEmpty(item.GeneratedFilePath) && new LongPaths.FileInfo(item.GeneratedFilePath).Exists)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Copies the item's generated file into the configured local folder and returns an error
        /// message, or an empty string on success or when nothing is copied. No copy is made unless
        /// the item has a generated file and saving locally is turned on with a local folder that
        /// exists.
        /// </summary>
        public string SaveFileLocally(DistributionItem item)
        {
            string errorMsg = string.Empty;
            try
            {
                if (item != null && !string.IsNullOrEmpty(item.GeneratedFilePath)
                    && DistributionSettings != null && DistributionSettings.IsSaveLocally
                    && !string.IsNullOrEmpty(DistributionSettings.LocalPath)
                    && LongPaths.Directory.Exists(DistributionSettings.LocalPath))
                {
                    // The cleaned name is built from the item's FileName, the target folder and
                    // the generated file's extension. An empty result is reported as a failure and
                    // nothing is copied.
                    string newFileName = CommonUtilities.ReplaceNTruncateInvalidChars(item.FileName, DistributionSettings.LocalPath, LongPaths.Path.GetExtension(item.GeneratedFilePath));
                    string fullFilePath = string.Empty;
                    if (!string.IsNullOrEmpty(newFileName))
                    {
                        // Only non-custom-delimiter distributions get ".pdf" appended here.
                        // Custom-delimiter names are used exactly as cleaned.
                        if (DistributionType == DistributionType.CUSTOM_DELIMITER)
                        {
                            fullFilePath = DistributionSettings.LocalPath + "\\" + newFileName;
                        }
                        else
                        {
                            fullFilePath = DistributionSettings.LocalPath + "\\" + newFileName + ".pdf";
                        }
                    }
                    else
                    {
                        errorMsg = ILResources.GetString("FileSplit_SaveFail") + " " + LongPaths.Path.GetFileName(item.FileName) + " " + ILResources.GetString("FileSplit_DueTo") + " " + ILResources.GetString("FileSplit_TruncatedReplacedFileInvalid");
                        return errorMsg;
                    }
                    // The copy overwrites any file that already has the same name in the local
                    // folder.
                    LongPaths.File.Copy(item.GeneratedFilePath, fullFilePath, true);
                }
            }
            catch (Exception ex)
            {
                // An exception is passed to ILCException.HandleException and also turned into a
                // returned message that includes the exception text, so the caller can report
                // which file failed.
                ILCException.HandleException(ex);
                if (string.IsNullOrEmpty(errorMsg))
                {
                    errorMsg = ILResources.GetString("FileSplit_SaveFail") + LongPaths.Path.GetFileName(item.FileName) + ILResources.GetString("FileSplit_DueTo") + ex.Message;
                }
                else
                {
                    errorMsg += Environment.NewLine + ILResources.GetString("FileSplit_SaveFail") + LongPaths.Path.GetFileName(item.FileName) + ILResources.GetString("FileSplit_DueTo") + ex.Message;
                }
            }
            return errorMsg;
        }
    }
}
