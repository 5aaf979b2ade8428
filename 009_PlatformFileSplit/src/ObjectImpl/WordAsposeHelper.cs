/*
 * Turns Word templates into mail-merged documents and per-recipient PDFs with Aspose.Words and
 * PDFTron, and reads a template's merge field names. Each entry method first passes its input
 * through GetFileToUse, which copies a file with a too-long path to a short temporary path, and
 * its finally block hands that copy to DeleteTempFile. Saves run the same way in reverse: the file
 * is written to a temporary path and then moved into place. The static constructor loads the
 * Aspose license before any method runs. CreateTempDistributionItemDocsAspose splits one converted
 * PDF into equal page groups and gives each distribution item the next group whose text contains
 * the item's MappingColumnName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Domain;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.ILResources;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.DocStore;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Logging;
using System.Data.SqlClient;
using Lanvivio.Platform.PersistenceHelper;
using pdftron;
using pdftron.PDF;
using Aspose.Words;
using Aspose.Words.MailMerging;
using System.Runtime;
using System.Security.Permissions;
using System.IO;
using System.Data.SqlTypes;
using System.Security.Cryptography;
using Lanvivio.Common.Utilities.LongPaths;
using Path = Lanvivio.Common.Utilities.LongPaths.Path;
using Directory = Lanvivio.Common.Utilities.LongPaths.Directory;
using File = Lanvivio.Common.Utilities.LongPaths.File;
using FileInfo = Lanvivio.Common.Utilities.LongPaths.FileInfo;
using PDFNet = pdftron.PDF.PDFNet;

namespace PlatformFileSplit.ObjectImpl
{
    public class WordAsposeHelper
    {

        /// <summary>
        /// Runs once, before the first use of any member of this class, so every method below works
        /// with the license in place; only a file name is given, with no folder.
        /// </summary>
        static WordAsposeHelper()
        {
            Aspose.Words.License AsLicense = new Aspose.Words.License();

            // Set the license by loading from a local file.
            AsLicense.SetLicense("Aspose.Total.lic");


        }

        /// <summary>
        /// Generate Pdfs using Aspose
        /// </summary>
        /// <param name="mailMergeTempFilePath"></param>
        /// <param name="currentProceesedPostingsCount"></param>
        /// <param name="isFirstTime"></param>
        /// <param name="take"></param>
        /// <param name="skip"></param>
        /// <param name="name"></param>
        /// <param name="DistributionItems"></param>
        /// <param name="currentJob"></param>
        /// <param name="distributionItems"></param>
        internal static void CreateTempDistributionItemDocsAspose(string mailMergeTempFilePath, int currentProceesedPostingsCount, bool isFirstTime, int take, int skip, string name, IDistributionItem[] DistributionItems, AbstractJob currentJob, List<DistributionItem> distributionItems)
        {
            // GetFileToUse only ever sets this to true, so it must start false; when true,
            // UseWordFile is a temporary copy that the finally block deletes.
            bool useTempFile = false;
            string UseWordFile = GetFileToUse(mailMergeTempFilePath, ref useTempFile);
            PersistenceHelper.SetConfiguration(PlatfromType.WindowsService);
            // The Aspose document is read only for its page count; the PDF itself is produced from
            // the same file by AsposeConverter.
            Document doc = new Document(UseWordFile);
            string mailMergedTempFolderPath = WordHelper.GetTempDirectory(PersistenceHelper.GetMailMergeTempFolderPath());
            // The merged PDF goes into a new randomly named folder under the mail-merge temp
            // folder, and the per-item PDFs go into a P-numbered subfolder of that folder.
            string pdfFilePath = mailMergedTempFolderPath + "\\" + name + ".pdf";
            string tempPath = WordHelper.GetNextAvailableTempFolder(mailMergedTempFolderPath);
            if (File.Exists(pdfFilePath))
            {
                File.Delete(pdfFilePath);
            }
            try
            {
                AsposeConverter.ConvertWordToPdf(UseWordFile, pdfFilePath);
                int docPageCount = doc.PageCount;


                int docPageCounter = 1;
                // Pages per item come from integer division: 12 pages for 4 postings gives 3; 7
                // pages for 4 gives 1, and if every group matches, pages 5 to 7 are never visited;
                // 3 pages for 4 gives 0, and no item is processed. A count of zero throws, and the
                // outer catch passes the exception to HandleException.
                int countPagesToIterate = docPageCount / currentProceesedPostingsCount;
                if (countPagesToIterate > 0)
                {
                    string filePath_1 = pdfFilePath;
                    bool useTempFile_1 = false;
                    // PDFTron opens the PDF from a short temporary copy when its path is too long;
                    // that copy is deleted after the using block.
                    if (CommonUtilities.IsLongPathPDF(pdfFilePath))
                    {
                        useTempFile_1 = true;
                        filePath_1 = CommonUtilities.GetTempFileName(Path.GetExtension(pdfFilePath));
                        CommonUtilities.CopyLongFile(pdfFilePath, filePath_1);
                    }
                    using (PDFDoc doc_1 = new PDFDoc(filePath_1))
                    {
                        doc_1.InitSecurityHandler();
                        TextExtractor extractor1 = new TextExtractor();
                        // cc is used only in progress messages; with skip 20 the first item of
                        // this batch is reported as 21.
                        int cc = 1;
                        if (skip != 0)
                        {
                            cc = skip + 1;
                        }

                        List<DistributionItem> itemsToiterate = new List<DistributionItem>();
                        // The first batch takes the first take items and ignores skip; later
                        // batches skip and then take. OfType drops any entry that is not a
                        // DistributionItem, so a batch can hold fewer than take items.
                        if (isFirstTime)
                        {
                            itemsToiterate = DistributionItems.Select(item => item).Take(take).OfType<DistributionItem>().ToList();
                        }
                        else
                        {
                            itemsToiterate = DistributionItems.Select(item => item).Skip(skip).Take(take).OfType<DistributionItem>().ToList();
                        }

                        foreach (DistributionItem PostingItem in itemsToiterate)
                        {

                            currentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingReports").Replace("<CreationCounter>", cc.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 1);

                            bool flag = false;
                            // docPageCounter is shared by all items, so each item scans forward
                            // from where the previous one stopped. A group that does not match is
                            // dropped, and the item's GeneratedFilePath is reset to null each
                            // time; when the pages run out without a match, the item keeps null.
                            while (!flag && docPageCounter <= docPageCount)
                            {
                                using (PDFDoc newDoc = new PDFDoc())
                                {
                                    newDoc.InitSecurityHandler();
                                    // Each pass takes countPagesToIterate consecutive page
                                    // numbers, and one matching page is enough for the whole group
                                    // to be given to the item.
                                    for (int i = 0; i < countPagesToIterate; i++)
                                    {
                                        //We will insert N pages into this Dist.Item
                                        Page newPgC = doc_1.GetPage(docPageCounter);
                                        if (newPgC != null)
                                        {
                                            extractor1.Begin(newPgC);
                                            // Matching ignores spaces, newlines and case: a page
                                            // reading "Ref No: AB 12" contains the key "ab12",
                                            // because both collapse to text that includes "ab12".
                                            if (extractor1.GetAsText().Replace("\n", string.Empty).Replace(" ", string.Empty).ToLower().IndexOf(PostingItem.MappingColumnName.Replace("\n", string.Empty).Replace(" ", string.Empty).ToLower()) >= 0)
                                            {
                                                flag = true;

                                            }

                                            // Every page of the group is appended, matching or
                                            // not, so the saved PDF holds the whole group.
                                            newDoc.PagePushBack(newPgC);
                                        }
                                        docPageCounter++;
                                    }

                                    if (flag)
                                    {
                                        //Save this posting item into file system
                                        try
                                        {
                                            // Each item gets a random file name inside the P
                                            // folder; a long target path is first saved to a
                                            // temporary file and then moved into place.
                                            PostingItem.GeneratedFilePath = tempPath + @"\" + Path.GetRandomFileName() + ".pdf";
                                            string saveFile = PostingItem.GeneratedFilePath;
                                            bool isUseTemp = false;
                                            if (CommonUtilities.IsLongPathPDF(PostingItem.GeneratedFilePath))
                                            {
                                                isUseTemp = true;
                                                saveFile = CommonUtilities.GetTempFileName(Path.GetExtension(PostingItem.GeneratedFilePath));
                                            }
                                            newDoc.Save(saveFile, default(pdftron.SDF.SDFDoc.SaveOptions));
                                            if (isUseTemp && string.Compare(saveFile, PostingItem.GeneratedFilePath, true) != 0)
                                            {
                                                CommonUtilities.MoveLongFile(saveFile, PostingItem.GeneratedFilePath);
                                            }

                                            FileInfo thisFile = new FileInfo(PostingItem.GeneratedFilePath);
                                            // fileSize is BytesToString of the saved file's
                                            // length. MarkDirty is called on every outcome,
                                            // success or failure.
                                            PostingItem.fileSize = CommonUtilities.BytesToString(thisFile.Length);
                                            PostingItem.MarkDirty();
                                        }
                                        catch (Exception ex)
                                        {
                                            // A failed save leaves the item without a file and
                                            // reports the error, and the while loop still ends
                                            // because flag is already set.
                                            PostingItem.GeneratedFilePath = null;
                                            PostingItem.MarkDirty();
                                            ILCException.HandleException(ex);
                                        }
                                    }
                                    else
                                    {
                                        //Skip the posting item and go to final update
                                        PostingItem.GeneratedFilePath = null;
                                        PostingItem.MarkDirty();
                                    }
                                    newDoc.Close();
                                }
                            }
                            cc = cc + 1;
                        }
                    }

                    // Failures to delete the temporary PDF copy are ignored; the merged PDF at
                    // pdfFilePath is left in place.
                    if(useTempFile_1 && string.Compare(filePath_1, pdfFilePath, true) != 0)
                    {
                        try
                        {
                            File.Delete(filePath_1);
                        }
                        catch
                        {

                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // Errors are handed to HandleException and not rethrown, so items not yet reached
                // keep whatever GeneratedFilePath they had.
                ILCException.HandleException(exp);
            }
            finally
            {
                if (useTempFile)
                {
                    DeleteTempFile(mailMergeTempFilePath, UseWordFile);
                }
            }
        }

        /// <summary>
        /// Generate Pdfs using Aspose
        /// </summary>
        /// <param name="templateFilePath"></param>
        /// <param name="destinationFilePath"></param>
        /// <param name="dataSource"></param>
        internal static void ProcessMailMergeAspose(string templateFilePath, string destinationFilePath, DataTable dataSource)
        {
            // Merges every row of the DataTable into the template and saves the result to
            // destinationFilePath, logging start and end times to the console.
            ILCLogging.HandleLogging(string.Format("Processing MailMerge Started at {0} ", DateTime.Now), LogMessageType.ConsoleMessage);
            bool useTempFile = false;
            string UseWordFile = GetFileToUse(templateFilePath, ref useTempFile);
            Document doc = new Document(UseWordFile);
            try
            {
                // RemoveUnusedRegions drops mail-merge regions that receive no data.
                doc.MailMerge.CleanupOptions = MailMergeCleanupOptions.RemoveUnusedRegions;
                doc.MailMerge.Execute(dataSource);
                // This overload lets Aspose pick the save format from the destination's extension;
                // a long path is saved through a temporary file with the same extension.
                SaveLongPathDocument(destinationFilePath, doc);
                ILCLogging.HandleLogging(string.Format("Processing MailMerge Completed at {0} ", DateTime.Now), LogMessageType.ConsoleMessage);

            }
            catch (Exception exp)
            {
                // Failures go to HandleException and are not rethrown, so the end time is not
                // logged and the destination may not exist.
                ILCException.HandleException(exp);
            }
            finally
            {
                if (useTempFile)
                {
                    DeleteTempFile(templateFilePath, UseWordFile);
                }
            }
        }

        /// <summary>
        /// Use Aspose Library to Set the Word Template Fields
        /// </summary>
        /// <param name="FilePath"></param>
        /// <param name="thisTemplateFile"></param>
        /// <param name="Id"></param>
        /// <param name="templateFields"></param>
        /// <param name="totalPages"></param>
        /// <returns></returns>
        internal static ITemplateField[] SetWordTemplateFieldsAspose(string FilePath, TemplateFile thisTemplateFile, ObjectId Id, ITemplateField[] templateFields, int totalPages)
        {


            // Returns one TemplateField per distinct merge field name in the template. The
            // templateFields argument is only overwritten, and an empty array comes back when the
            // template has no merge fields.
            bool useTempFile = false;
            string UseWordFile = GetFileToUse(FilePath, ref useTempFile);

            List<TemplateField> fields = new List<TemplateField>();

            try
            {

                Document doc = new Document(UseWordFile);
                bool IsContains;
                int counter = 0;


                String[] a = doc.MailMerge.GetFieldNames();
                if (a != null && a.Length != 0)
                {
                    foreach (Object MergeField in a)
                    {

                        IsContains = false;
                        // counter always equals fields.Count, so this is a linear scan for an
                        // earlier field with the same case-sensitive name; ["Name","Date","Name"]
                        // yields Name and Date, in that order.
                        for (int i = 0; i < counter; i++)
                        {
                            if ((fields[i]).Name == MergeField.ToString())
                            {
                                IsContains = true;
                                break;
                            }
                        }
                        if (!IsContains && (MergeField.ToString() != null))
                        {
                            TemplateField templateField = new TemplateField();
                            templateField.Name = MergeField.ToString();
                            templateField.Parent = thisTemplateFile;
                            // Each new field is attached to the template file, put online and
                            // registered in the workspace of Id before it is kept.
                            templateField.online();
                            templateField.register(Id.WorkspaceId);
                            fields.Add(templateField);
                            counter++;
                        }
                    }
                }
                templateFields = fields.ToArray();
            }
            catch
            {
                // Errors are rethrown unchanged, and the finally block still removes any temporary
                // copy.
                throw;
            }
            finally
            {
                if (useTempFile)
                {
                    DeleteTempFile(FilePath, UseWordFile);
                }
            }
            return templateFields;
        }



        /// <summary>
        /// Save long path word document
        /// </summary>
        private static void SaveLongPathDocument(string filePath, Document document, Aspose.Words.SaveFormat format)
        {
            // A long destination is written to a short temporary path with the same extension and
            // then moved over any existing file by MoveFile.
            if (IsLongFilePath(filePath))
            {
                var tmpPath = GetTempFilePath(Path.GetExtension(filePath));
                document.Save(tmpPath, format);
                MoveFile(tmpPath, filePath);
            }
            else
            {
                document.Save(filePath, format);
            }
        }

        /// <summary>
        /// Save long path word document
        /// </summary>
        private static void SaveLongPathDocument(string filePath, Document document)
        {
            if (IsLongFilePath(filePath))
            {
                var tmpPath = GetTempFilePath(Path.GetExtension(filePath));
                document.Save(tmpPath);
                MoveFile(tmpPath, filePath);
            }
            else
            {
                document.Save(filePath);
            }
        }

        /// <summary>
        /// Returns the path to read from: the source itself, or a fresh temporary copy when the
        /// file exists and its path is long. isTempFile is only set, never cleared, so callers pass
        /// false.
        /// </summary>
        private static string GetFileToUse(string sourceFile, ref bool isTempFile)
        {
            string targetFile = sourceFile;
            if (File.Exists(sourceFile) && IsLongFilePath(sourceFile))
            {
                isTempFile = true;
                targetFile = GetTempFilePath(Path.GetExtension(sourceFile));
                CopyFile(sourceFile, targetFile);
            }
            return targetFile;
        }

        private static void DeleteTempFile(string sourceFile, string fileToUse)
        {
            // The case-insensitive comparison keeps the original source from being deleted when no
            // copy was made; delete errors are ignored.
            if (string.Compare(sourceFile, fileToUse, true) != 0)
            {
                try
                {
                    File.Delete(fileToUse);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// A path is long when it has more characters than the MSWordFileFolderPathLimit setting,
        /// 259 by default; with 259, a 260-character path is long. Null or empty paths are never
        /// long.
        /// </summary>
        private static bool IsLongFilePath(string filePath)
        {
            bool returnVal = false;
            int limit = 259;
            // TryParse writes 0 to limit when the setting is not a number, and the check below
            // turns that, or any value of 0 or less, back into 259.
            int.TryParse((BusinessConfiguration.GetConfigurationValue("MSWordFileFolderPathLimit") != null ? BusinessConfiguration.GetConfigurationValue("MSWordFileFolderPathLimit") : "259"), out limit);
            if (limit <= 0)
            {
                limit = 259;
            }
            if (!string.IsNullOrEmpty(filePath) && filePath.Length > limit)
            {
                returnVal = true;
            }
            return returnVal;
        }

        /// <summary>
        /// Builds a random file name in the system temp folder with the given extension, passed in
        /// the form that Path.GetExtension returns.
        /// </summary>
        private static string GetTempFilePath(string extension)
        {
            string tempFileName = string.Empty;
            string tempPath = Path.GetTempPath();

            tempFileName = Path.GetRandomFileName();
            if (Path.HasExtension(tempFileName))
            {
                tempFileName = Path.ChangeExtension(tempFileName, extension);
            }
            else
            {
                tempFileName = tempFileName + extension;
            }
            tempPath = Path.Combine(tempPath, tempFileName);
            return tempPath;
        }

        /// <summary>
        /// Does nothing when source is missing. An existing destination is deleted first; a failed
        /// delete is ignored, so the move then meets that file.
        /// </summary>
        private static void MoveFile(string source, string destination)
        {
            if (File.Exists(source))
            {
                if (File.Exists(destination))
                {
                    try
                    {
                        File.Delete(destination);
                    }
                    catch
                    { }
                }
                File.Move(source, destination);
            }
        }

        /// <summary>
        /// Follows the same rules as MoveFile, but the source stays in place.
        /// </summary>
        private static void CopyFile(string source, string destination)
        {
            if (File.Exists(source))
            {
                if (File.Exists(destination))
                {
                    try
                    {
                        File.Delete(destination);
                    }
                    catch
                    { }
                }
                File.Copy(source, destination);
            }
        }
    }
}
