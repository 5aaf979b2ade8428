/*
 * Runs the Aspose-based steps of the file split job. It fills a Word template by mail merge, reads
 * the template's merge field names into TemplateField records, and cuts the merged document into
 * one PDF per distribution item. The split converts the merged Word file to a single PDF, then
 * walks its pages with PDFTron in fixed-size blocks, saving each block that contains an item's
 * mapping text. Any path longer than a configurable limit is worked on as a copy under the system
 * temp folder, through GetFileToUse, DeleteTempFile, SaveLongPathDocument and their PDF
 * counterparts. The static constructor sets the Aspose licenses before any of this runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform.PersistenceHelper;
using Aspose.Words;
using Aspose.Words.MailMerging;
using System.Linq;
using static Aspose.Words.ControlChar;
using mergeOpt = Aspose.Words.MailMerging.MailMergeCleanupOptions;
using System.Text;
using Lanvivio.Common.Utilities.LongPaths;
using pdftron.PDF;
using pdftron.SDF;

namespace PlatformFileSplit.ObjectImpl
{
    public class WordAsposeHelper
    {

        static WordAsposeHelper()
        {
            Aspose.Pdf.License P2PLicence = new Aspose.Pdf.License();
            P2PLicence.SetLicense("Aspose.Total.lic");

            License WordLicence = new License();
            WordLicence.SetLicense("Aspose.Total.lic");
        }
        #region Aspose Word Methods

        /// <summary>
        /// Splits one batch of distribution items. currentProceesedPostingsCount is the number of
        /// postings merged into the source file and sets how many pages make up one posting. take
        /// and skip choose the batch, and distributionItems only supplies the total shown in
        /// progress messages. Each matched item gets GeneratedFilePath and fileSize set and is
        /// marked dirty; each unmatched item gets a null path. Failures are logged and not
        /// rethrown.
        /// </summary>
        internal static void CreateTempDistributionItemDocsAspose(string mailMergeTempFilePath, int currentProceesedPostingsCount, bool isFirstTime, int take, int skip, string name, IDistributionItem[] DistributionItems, AbstractJob currentJob, List<DistributionItem> distributionItems)
        {
            bool isTempFile = false;
            // A source path over the length limit is replaced by a temp copy, which the finally
            // block deletes.
            string fileToUse = GetFileToUse(mailMergeTempFilePath, ref isTempFile);

            // Configuration is set for the FileSplit platform type before the mail merge temp
            // folder path is read below.
            PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            
            Document doc = new Document(fileToUse);
            
            // Each call gets its own new, randomly named folder under the mail merge temp folder.
            // The first free P1..P9999 subfolder inside it receives the split files.
            string tempDestinationFolderPath = WordHelper.GetTempDirectory(PersistenceHelper.GetMailMergeTempFolderPath());
            
            string targetPdfFilePath = tempDestinationFolderPath + "\\" + name + ".pdf";

            string targetPdfFolderPath = WordHelper.GetNextAvailableTempFolder(tempDestinationFolderPath);

            // Any PDF left at the target path is removed before the conversion writes a new one.
            if (File.Exists(targetPdfFilePath))
            {
                File.Delete(targetPdfFilePath);
            }
            try
            {
                AsposeConverter.ConvertWordToPdf(fileToUse, targetPdfFilePath);

                int TotalPageCount = doc.PageCount;
                int pageCount = 1;

                // Integer division gives the pages per posting: 12 pages and 4 postings give 3.
                // With fewer pages than postings the result is 0, and no item is processed. A
                // posting count of 0 throws, and the outer catch logs it.
                int PageSplit = TotalPageCount / currentProceesedPostingsCount;
                if (PageSplit > 0)
                {

                    string pdffileForPSplit = targetPdfFilePath;
                    bool isTempPdf = false;

                    // PDFTron opens a temp copy when the PDF path is too long. That copy is
                    // deleted after the input document has been disposed.
                    if (CommonUtilities.IsLongPathPDF(targetPdfFilePath))
                    {
                        isTempPdf = true;
                        pdffileForPSplit = CommonUtilities.GetTempFileName(Path.GetExtension(targetPdfFilePath));
                        CommonUtilities.CopyLongFile(targetPdfFilePath, pdffileForPSplit);
                    }
                    using (PDFDoc InputPDFDoc = new PDFDoc(pdffileForPSplit))
                    {
                    InputPDFDoc.InitSecurityHandler();
                    TextExtractor TextPDF = new TextExtractor();
                    int CreationCounter = 1;
                    // CreationCounter is the 1-based position of the item in the whole run and is
                    // used only for the progress text. With skip 20, the first item of this batch
                    // reports 21.
                    if (skip != 0)
                    {
                        CreationCounter = skip + 1;
                    }

                    List<DistributionItem> fileDistributionItems = new List<DistributionItem>();
                    // The first batch ignores skip and takes the first take items; later batches
                    // skip, then take. OfType drops any entries that are not DistributionItem.
                    if (isFirstTime)
                    {
                        fileDistributionItems = DistributionItems.Select(item => item).Take(take).OfType<DistributionItem>().ToList();
                    }
                    else
                    {
                        fileDistributionItems = DistributionItems.Select(item => item).Skip(skip).Take(take).OfType<DistributionItem>().ToList();
                    }


                    foreach (DistributionItem item in fileDistributionItems)
                    {
                        currentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingReports").Replace("<CreationCounter>", CreationCounter.ToString()).Replace("<TotalCount>", distributionItems.Count.ToString()), 1, ProcessingStatus.InProgress, null, null);
                        bool match = false;
                        // pageCount is shared across items, so each item's scan starts where the
                        // previous one stopped. Blocks of PageSplit pages are taken in turn. A
                        // block without the item's text is dropped, the item's path is cleared,
                        // and the next block is tried until one matches or the pages run out.
                        // Example with 2 pages per block: pages 1–2 lack the text and pages 3–4
                        // contain it, so pages 3–4 become this item's PDF and the next item starts
                        // at page 5.
                        while (!match && pageCount <= TotalPageCount)
                        {
                            using (PDFDoc OutputPDFDoc = new PDFDoc())
                            {
                                OutputPDFDoc.InitSecurityHandler();
                                for (int pagesIdx = 0; pagesIdx < PageSplit; pagesIdx++)
                                {
                                    // A page that comes back null is not copied or tested, but
                                    // still advances pageCount.
                                    Page page = InputPDFDoc.GetPage(pageCount);
                                    if (page != null)
                                    {
                                        TextPDF.Begin(page);
                                        // The page text and MappingColumnName are compared with
                                        // newlines and spaces removed and in lower case, so "Acme
                                        // Ltd" is found in "ACME\nLTD". A match on any page of the
                                        // block selects the whole block.
                                        if (TextPDF.GetAsText().Replace("\n", string.Empty).Replace(" ", string.Empty).ToLower().IndexOf(item.MappingColumnName.Replace("\n", string.Empty).Replace(" ", string.Empty).ToLower()) >= 0)
                                        {
                                            match = true;
                                        }
                                        OutputPDFDoc.PagePushBack(page);
                                    }
                                    pageCount = pageCount + 1;
                                }
                                if (match)
                                {
                                    try
                                    {
                                        // Each output gets a random file name in the P folder.
                                        // When that path is too long, the PDF is saved to a temp
                                        // path first and then moved there.
                                        item.GeneratedFilePath = targetPdfFolderPath + "\\" + Path.GetRandomFileName() + ".pdf";

                                        string saveFileName = item.GeneratedFilePath;
                                        bool isTempSaveFile = false;

                                        if (CommonUtilities.IsLongPathPDF(item.GeneratedFilePath))
                                        {
                                            isTempSaveFile = true;
                                            saveFileName = CommonUtilities.GetTempFileName(Path.GetExtension(item.GeneratedFilePath));
                                        }

                                        
                                        OutputPDFDoc.Save(saveFileName, 0);
                                        
                                        if (isTempSaveFile && string.Compare(saveFileName, item.GeneratedFilePath, true) != 0)
                                        {
                                            CommonUtilities.MoveLongFile(saveFileName, item.GeneratedFilePath);
                                        }

                                        // The size is read from the final path, after any move.
                                        item.fileSize = CommonUtilities.BytesToString(new FileInfo(item.GeneratedFilePath).Length);
                                        item.MarkDirty();
                                    }
                                    catch (Exception es)
                                    {
                                        // A save failure leaves the item with a null path. match
                                        // stays true, so this item's loop ends and the next item
                                        // continues from the following pages.
                                        item.GeneratedFilePath = null;
                                        item.MarkDirty();
                                        ILCException.HandleException(es, LogMessageType.System);
                                    }
                                }
                                else
                                {
                                    item.GeneratedFilePath = null;
                                    item.MarkDirty();
                                }

                                OutputPDFDoc.Close();
                            }
                        }
                        CreationCounter++;
                    }
                    }

                    if (isTempPdf && string.Compare(pdffileForPSplit, targetPdfFilePath, true) != 0)
                    {
                        try
                        {
                            File.Delete(pdffileForPSplit);
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.System);
            }
            finally
            {
                if (isTempFile)
                {
                    DeleteTempFile(mailMergeTempFilePath, fileToUse);
                }

                // PDFNet is terminated at the end of every call, whether or not the split
                // succeeded.
                pdftron.PDFNet.Terminate();
            }
        }

        /// <summary>
        /// Fills the template from the rows of dataSource and saves the result at
        /// destinationFilePath. RemoveUnusedRegions drops merge regions that received no data.
        /// Errors are logged and swallowed, so the caller gets no exception.
        /// </summary>
        internal static void ProcessMailMergeAspose(string templateFilePath, string destinationFilePath, DataTable dataSource)
        {
            ILCLogging.HandleLogging(string.Format("Processing MailMerge Started at {0} ", DateTime.Now), LogMessageType.DataConvert | LogMessageType.Debug, LogMessagePriority.Low);
            bool isTempFile = false;
            string fileToUse = GetFileToUse(templateFilePath, ref isTempFile);

            Document doc = new Document(fileToUse);
            try
            {
                doc.MailMerge.CleanupOptions = mergeOpt.RemoveUnusedRegions;
                doc.MailMerge.Execute(dataSource);

                SaveLongPathDocument(destinationFilePath, doc);
                ILCLogging.HandleLogging(string.Format("Processing MailMerge Completed at {0} ", DateTime.Now), LogMessageType.DataConvert | LogMessageType.Debug, LogMessagePriority.Low);
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex, LogMessageType.System);
            }
            finally
            {
                if (isTempFile)
                {
                    DeleteTempFile(templateFilePath, fileToUse);
                }
            }
          
        }

        /// <summary>
        /// Builds one TemplateField per distinct merge field name and registers each under
        /// Id.WorkspaceId, with thisTemplateFile as parent. The incoming templateFields array is
        /// replaced by the new array, which is empty when the document has no merge fields. Names
        /// are de-duplicated by a case-sensitive scan of the fields already built, so
        /// ["Name","Address","Name"] yields two fields. Exceptions propagate after the temp copy is
        /// removed.
        /// </summary>
        internal static ITemplateField[] SetWordTemplateFieldsAspose(string FilePath, TemplateFile thisTemplateFile, ObjectId Id, ITemplateField[] templateFields, int totalPages)
        {
            bool isTempFile = false;
            string fileToUse = GetFileToUse(FilePath, ref isTempFile);

            List<TemplateField> templateFieldsList = new List<TemplateField>();
            try
            {
                Document doc = new Document(fileToUse);

                bool fieldExist;
                // Either creating the templateField of not if it is already exist for the TemplateFile
                int templateFieldCount = 0;
                string[] names = doc.MailMerge.GetFieldNames();

                if (names != null && names.Length > 0)
                {

                    foreach (var name in names)
                    {

                        fieldExist = false;
                        for (int j = 0; j < templateFieldCount; j++)
                        {

                            if (templateFieldsList[j].Name == name.ToString())
                            {
                                fieldExist = true;
                                break;
                            }
                        }

                        if (!(fieldExist) && name.ToString() != null)
                        {
                            TemplateField field = new TemplateField();
                            field.Name = name.ToString();
                            field.Parent = thisTemplateFile;

                            field.online();
                            field.register(Id.WorkspaceId);
                            templateFieldsList.Add(field);
                            templateFieldCount++;
                        }
                    }


                }
                templateFields = templateFieldsList.ToArray();
            }
            catch
            {
                throw;
            }
            finally
            {
                if (isTempFile)
                {
                    DeleteTempFile(FilePath, fileToUse);
                }
            }

            return templateFields;
        }

        #region Helper Methods
        /// <summary>
        /// Saves straight to filePath when it is within the length limit. Otherwise it saves to a
        /// temp file with the same extension and moves that file over filePath.
        /// </summary>
        private static void SaveLongPathDocument(string filePath, Document document, SaveFormat format)
        {
            if (IsLongFilePath(filePath))
            {
                string tempFilePath = GetTempFilePath(Path.GetExtension(filePath));
                document.Save(tempFilePath, format);
                MoveFile(tempFilePath, filePath);
            }
            else
            {
                document.Save(filePath, format);
            }
        }

        /// <summary>
        /// Same as the overload above, but without an explicit format, so Aspose chooses the format
        /// from the file extension.
        /// </summary>
        private static void SaveLongPathDocument(string filePath, Document document)
        {
            if (IsLongFilePath(filePath))
            {
                string tempFilePath = GetTempFilePath(Path.GetExtension(filePath));
                document.Save(tempFilePath);
                MoveFile(tempFilePath, filePath);
            }
            else
            {
                document.Save(filePath);
            }
        }

        /// <summary>
        /// Returns sourceFile unchanged unless it exists and exceeds the length limit. In that case
        /// it copies the file to a temp path, returns that path and sets isTempFile. isTempFile is
        /// only ever set to true, so callers initialise it to false and later hand both paths to
        /// DeleteTempFile.
        /// </summary>
        private static string GetFileToUse(string sourceFile, ref bool isTempFile)
        {
            string fileToUse = sourceFile;
            if (File.Exists(sourceFile) && IsLongFilePath(sourceFile))
            {
                isTempFile = true;
                string newFilePath = GetTempFilePath(Path.GetExtension(sourceFile));
                CopyFile(sourceFile, newFilePath);
                fileToUse = newFilePath;
            }

            return fileToUse;
        }

        /// <summary>
        /// Deletes fileToUse only when it differs from sourceFile ignoring case, so the original
        /// file is left in place. Delete errors are ignored.
        /// </summary>
        private static void DeleteTempFile(string sourceFile, string fileToUse)
        {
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
        /// The limit comes from the MSWordFileFolderPathLimit setting and defaults to 259. A
        /// missing, non-numeric, zero or negative value also ends at 259, because TryParse leaves 0
        /// on failure. With 259, a path of 260 characters counts as long and one of 259 does not.
        /// </summary>
        private static bool IsLongFilePath(string filePath)
        {
            bool isLongFile = false;
            int maxLimit = 259;
            int.TryParse(BusinessConfiguration.GetConfigurationValue("MSWordFileFolderPathLimit") != null ? BusinessConfiguration.GetConfigurationValue("MSWordFileFolderPathLimit") : "259", out maxLimit);
            if (maxLimit <= 0)
            {
                maxLimit = 259;
            }

            if (!String.IsNullOrEmpty(filePath) && filePath.Length > maxLimit)
            {
                isLongFile = true;
            }

            return isLongFile;
        }

        /// <summary>
        /// The random name's extension is replaced with the given one, which includes its dot as
        /// returned by Path.GetExtension. The file itself is not created.
        /// </summary>
        private static string GetTempFilePath(string extension)
        {
            string fileName = string.Empty;
            string tempPath = Path.GetTempPath();
            fileName = Path.GetRandomFileName();

            if (Path.HasExtension(fileName))
            {
                fileName = Path.ChangeExtension(fileName, extension);
            }
            else
            {
                fileName += extension;
            }

            string tempFilePath = Path.Combine(tempPath, fileName);
            return tempFilePath;
        }

        /// <summary>
        /// Does nothing when source is missing. Otherwise an existing destination is deleted first,
        /// with delete failures ignored, before the move.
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
                    {

                    }
                }
                File.Move(source, destination);
            }
        }

        /// <summary>
        /// Follows the same pattern as MoveFile: no action when source is missing, and an existing
        /// destination is deleted first, ignoring failure, before copying.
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
                    {

                    }
                }
                File.Copy(source, destination);
            }
        }
        #endregion

        #endregion
    }
}
