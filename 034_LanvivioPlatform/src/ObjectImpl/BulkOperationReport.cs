/*
 * Writes a tab-separated UTF-32 text report for a bulk download or print job and returns the
 * report file's full path. GenerateBulkOperationJobReport gets the file name from
 * GetReportFilename, then writes one section per job entry. Each section has a workspace line, a
 * block of per-status counts, a header row from CreateReportHeaders and one row per document from
 * CreateReportEntries. Download entries add a truncated-file count and total size to the count
 * block, and print entries add a note. The header row and the document rows must keep the same
 * columns, so both add the two location columns only for download entries.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform.PersistenceHelper;

using System;
using System.IO;
using System.Text;
using File = Lanvivio.Common.Utilities.LongPaths.File;
using FileInfo = Lanvivio.Common.Utilities.LongPaths.FileInfo;
using Path = Lanvivio.Common.Utilities.LongPaths.Path;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class BulkOperationReport
    {
        /// <summary>
        /// Localized format string; GetReportFilename puts the timestamp into its {0} placeholder
        /// to form the default report name.
        /// </summary>
        string Report_Name = ILResources.GetString("DownloadReport_ReportName");

        #region PUBLIC METHODS

        /// <summary>
        /// The writer stays open across all entries and is closed only after the loop, so the whole
        /// report goes into one file before its full path is returned.
        /// </summary>
        public string GenerateBulkOperationJobReport(IBulkOperationJob bulkOperationJob)
        {
            string reportFileName = GetReportFilename(bulkOperationJob);

            StreamWriter reportText = File.CreateStreamWriter(reportFileName, false, Encoding.UTF32);

            //for each workspace within the download job,
            //create section
            foreach (IBulkJobEntry jobEntry in bulkOperationJob.GetBulkJobEntries())
            {
                string dispName = jobEntry.Workspace.getName();
                // The name goes through formula encoding first, then gets the label and a tab so
                // label and name land in adjacent columns, and the combined text is escaped as one
                // cell value.
                dispName = CommonUtilities.EncodeWorkspaceNamesHavingExcelFormula(dispName);
                dispName = ILResources.GetString("DownloadReport_Workspace") + "\t" + dispName;
                reportText.Write(CommonUtilities.EscapeCellValue(dispName));
                reportText.WriteLine();
                reportText.WriteLine();

                // An entry that is neither a download nor a print entry gets no count block but
                // still gets its header row and document rows.
                if (jobEntry is DownloadJobEntry)
                {
                    // Each count rescans the entry's documents; for statuses Completed, Completed,
                    // Failed, Skipped, Completed the lines show 3, 1 and 1, and a document with
                    // any other status is counted in none of them.
                    reportText.Write(string.Format(ILResources.GetString("DownloadReport_SuccessfullyDownloaded"), GetTotalStatusCount(BulkOperationStatus.Completed, jobEntry)));
                    reportText.WriteLine();
                    reportText.Write(string.Format(ILResources.GetString("DownloadReport_Skipped"), GetTotalStatusCount(BulkOperationStatus.Skipped, jobEntry)));
                    reportText.WriteLine();
                    reportText.Write(string.Format(ILResources.GetString("DownloadReport_DownloadErrors"), GetTotalStatusCount(BulkOperationStatus.Failed, jobEntry)));
                    reportText.WriteLine();
                    reportText.Write(string.Format(ILResources.GetString("DownloadReport_Truncated"), GetTruncatedFileCount(jobEntry)));
                    reportText.WriteLine();
                    reportText.WriteLine();

                    reportText.Write(ILResources.GetString("DownloadReport_TotalSize") + "\t" + MetadataUtility.BytesToString(jobEntry.TotalSize));
                    reportText.WriteLine();
                    reportText.WriteLine();
                }
                else if (jobEntry is PrintJobEntry)
                {
                    reportText.Write(string.Format(ILResources.GetString("DownloadReport_SuccessfullyPrinted"), GetTotalStatusCount(BulkOperationStatus.Completed, jobEntry)));
                    reportText.WriteLine();
                    reportText.Write(string.Format(ILResources.GetString("DownloadReport_Skipped"), GetTotalStatusCount(BulkOperationStatus.Skipped, jobEntry)));
                    reportText.WriteLine();
                    reportText.Write(string.Format(ILResources.GetString("DownloadReport_PrintingErrors"), GetTotalStatusCount(BulkOperationStatus.Failed, jobEntry)));
                    reportText.WriteLine();
                    reportText.Write(ILResources.GetString("DownloadReport_PrintNote"));
                    reportText.WriteLine();
                }

                reportText.WriteLine();

                // Headers must be written before the rows so the columns read correctly under
                // them.
                CreateReportHeaders(jobEntry, reportText);
                CreateReportEntries(jobEntry, reportText);

                reportText.WriteLine();
            }

            reportText.Close();

            return (new FileInfo(reportFileName)).FullName;
        }

        #endregion

        #region HELPER METHODS

        /// <summary>
        /// Counts the entry's documents flagged with IsFilepathTruncated; an entry with no
        /// documents gives 0.
        /// </summary>
        private int GetTruncatedFileCount(IBulkJobEntry bulkJobEntry)
        {
            int truncatedCount = 0;

            foreach (IBulkJobDocumentEntry documentEntry in bulkJobEntry.Documents)
            {
                if (documentEntry.IsFilepathTruncated)
                {
                    truncatedCount++;
                }
            }

            return truncatedCount;
        }

        /// <summary>
        /// Counts documents whose Status equals the given value exactly; returns 0 when none match.
        /// </summary>
        private int GetTotalStatusCount(BulkOperationStatus status, IBulkJobEntry bulkJobEntry)
        {
            int totalStatusCount = 0;

            foreach (IBulkJobDocumentEntry documentEntry in bulkJobEntry.Documents)
            {
                if (documentEntry.Status == status)
                {
                    totalStatusCount++;
                }
            }

            return totalStatusCount;
        }

        /// <summary>
        /// Writes one tab-separated row per document in the same column order as
        /// CreateReportHeaders; the parent job supplies the IRM flag, the extension lookup and the
        /// time-zone conversion.
        /// </summary>
        private void CreateReportEntries(IBulkJobEntry bulkJobEntry, StreamWriter reportText)
        {
            BulkOperationJob jobEntry = bulkJobEntry.Parent as BulkOperationJob;

            foreach (IBulkJobDocumentEntry documentEntry in bulkJobEntry.Documents)
            {
                string documentName = ((IContent)documentEntry.Document).getName();
                reportText.Write(CommonUtilities.EscapeCellValue(documentName) + "\t");

                // The first matching source wins; for a name ".profile" with no extension or MIME
                // type, LastIndexOf returns 0, which fails the > 0 test, so the kind stays
                // ".unknown".
                string extension = ".unknown";

                // IRM-protected documents are reported as ".pdf" only when both the job and the
                // workspace have PDF conversion turned on.
                if (jobEntry.ViewIRMDocumentsAsPDF && bulkJobEntry.Workspace.ConvertIRMDocsToPDF && documentEntry.IsIRMProtectedDocument())
                {
                    extension = ".pdf";
                }
                else if (!string.IsNullOrEmpty(documentEntry.Document.Extension))
                {
                    extension = documentEntry.Document.Extension;
                }
                else if (!string.IsNullOrEmpty(documentEntry.Document.MimeType))
                {
                    extension = jobEntry.DownloadQueueHelper.GetDocumentFileExtension(documentEntry.Document.MimeType);
                }
                else if (documentName.LastIndexOf('.') > 0)
                {
                    extension = Path.GetExtension(documentName);
                }

                reportText.Write(CommonUtilities.EscapeCellValue(extension) + "\t");

                // An unindexed document writes an empty string, and the tab that follows keeps the
                // later columns aligned.
                string index = ((IContent)documentEntry.Document).Indexer.IsIndexed ? ((IContent)documentEntry.Document).Indexer.Index : "";
                reportText.Write(index + "\t");

                string status = ILResources.GetEnumString(documentEntry.Status);
                reportText.Write(status + "\t");

                // EndTime is converted to the job's time zone, then formatted with the "G" pattern
                // of the current culture.
                string dateTime = jobEntry.GetDateTimeByTimeZone(documentEntry.EndTime).ToString("G");
                reportText.Write(dateTime + "\t");

                string workspacePath = documentEntry.Document.WorkspacePath;
                reportText.Write(CommonUtilities.EscapeCellValue(workspacePath) + "\t");

                // These two columns match the two extra headers that CreateReportHeaders writes
                // for download entries only.
                if (bulkJobEntry is DownloadJobEntry)
                {
                    string localFilePath = documentEntry.LocalFilePath;
                    reportText.Write(CommonUtilities.EscapeCellValue(localFilePath) + "\t");

                    string metadataFilePath = documentEntry.MetadataFilePath;
                    reportText.Write(CommonUtilities.EscapeCellValue(metadataFilePath) + "\t");
                }

                // The comment is the last column, so it has no trailing tab.
                string comment = documentEntry.Comment;
                reportText.Write(CommonUtilities.EscapeCellValue(comment));
                reportText.WriteLine();
            }
        }

        /// <summary>
        /// Writes the column titles for one entry; the layout must stay in step with
        /// CreateReportEntries.
        /// </summary>
        private void CreateReportHeaders(IBulkJobEntry bulkJobEntry, StreamWriter reportText)
        {
            reportText.Write(ILResources.GetString("DownloadReport_Title") + "\t");
            reportText.Write(ILResources.GetString("DownloadReport_Kind") + "\t");
            reportText.Write(ILResources.GetString("DownloadReport_IndexNumber") + "\t");
            reportText.Write(ILResources.GetString("DownloadReport_Status") + "\t");
            reportText.Write(ILResources.GetString("DownloadReport_CompletedOn") + "\t");
            reportText.Write(ILResources.GetString("DownloadReport_WorkspaceLocation") + "\t");

            if (bulkJobEntry is DownloadJobEntry)
            {
                reportText.Write(ILResources.GetString("DownloadReport_DownloadLocation") + "\t");
                reportText.Write(ILResources.GetString("DownloadReport_PropertyFileLocation") + "\t");
            }

            reportText.Write(ILResources.GetString("DownloadReport_ErrorMessage"));
            reportText.WriteLine();
        }

        /// <summary>
        /// Builds the report name from the time-zone-adjusted current time, then places it in the
        /// user's report folder or app-data path unless configuration says to use the application
        /// path.
        /// </summary>
        private string GetReportFilename(IBulkOperationJob bulkJob)
        {
            string fileName = string.Empty;

            DateTime dt = (bulkJob as BulkOperationJob).GetDateTimeByTimeZone(DateTime.Now);

            // The parts are joined without zero padding; for month 3, day 5, hour 9, minute 7 and
            // second 4 the year is followed by "35974".
            string dateTimeString = dt.Year.ToString() + dt.Month + dt.Day + dt.Hour + dt.Minute + dt.Second;

            //create default name from the current date and time
            fileName = string.Format(Report_Name, dateTimeString);

            // Without a current context and user, the bare file name is returned with no folder in
            // front of it.
            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                UserPreferences userPref = Context.currentContext.User.RetrieveUserOption();

                string useAppPath = BusinessConfiguration.GetConfigurationValue("UseApplicationPathForPersistence");

                if (!string.IsNullOrEmpty(useAppPath))
                {
                    // The value is trimmed and lower-cased, so " True " counts as "true"; a
                    // missing value stays null and does not equal "true".
                    useAppPath = useAppPath.Trim().ToLower();
                }

                // When the setting is "true", no folder is added and the bare name is kept.
                if (useAppPath != "true")
                {
                    // The user's report folder is used only if it is set and exists on disk;
                    // otherwise the file goes under the user's app-data path.
                    if (userPref != null &&
                        userPref.General != null &&
                        userPref.General.SynchReportPath != null &&
                        Common.Utilities.LongPaths.Directory.Exists(userPref.General.SynchReportPath))
                    {
                        fileName = userPref.General.SynchReportPath + "\\" + fileName;
                    }
                    else
                    {
                        fileName = PersistenceHelper.PersistenceHelper.GetAppDataPath(Context.currentContext.User.Name, fileName);
                    }
                }
            }

            return fileName;
        }
        #endregion
    }
}
