/*
 * Collects per-document outcomes of a bulk copy in a list and writes them as a tab-separated
 * report once the updated entries match the passed reviews. Callers register each review result
 * with AddReportEntry and keep the returned GUID. They later pass that GUID with the sync outcome
 * to UpdateReportEntry. Each successful update re-counts the entries, and when the updated count
 * equals the passed count it stamps ImportEndTime and calls GenerateReport. GenerateReport writes
 * a file under the user's application data folder, then resets all import state so the instance
 * can track a new import.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Platform.ObjectImpl.BulkImports
{
    public class CopyDocumentReport
    {
        /// <summary>
        /// Contains logged in user name
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Contains local file name
        /// </summary>
        public string LocalFile { get; set; }

        /// <summary>
        /// Contains import start time
        /// </summary>
        public DateTime ImportStartTime { get; set; }

        /// <summary>
        /// Contains import end time
        /// </summary>
        public DateTime ImportEndTime { get; set; }

        /// <summary>
        /// Contains custom field columns
        /// </summary>
        public List<string> CustomFieldColumns { get; set; }

        /// <summary>
        /// Contains list of report entries
        /// </summary>
        public List<CopyDocumentReportItem> ReportEntries { get; set; }

        /// <summary>
        /// Method to add report entry
        /// </summary>
        /// <param name="reviewResult"></param>
        /// <returns></returns>
        public string AddReportEntry(CopyDocumentReviewResult reviewResult)
        {
            CopyDocumentReportItem entry = new CopyDocumentReportItem();
            entry.ReviewResult = reviewResult;
            // A fresh GUID per entry is the only key UpdateReportEntry uses to find the entry
            // again.
            entry.GUID = Guid.NewGuid().ToString();
            // The list is created lazily, so the first call works even if ReportEntries was never
            // assigned.
            if (ReportEntries == null)
            {
                ReportEntries = new List<CopyDocumentReportItem>();
            }
            ReportEntries.Add(entry);

            // The caller must keep this value, because it is the only way to attach the sync
            // outcome to this entry later.
            return entry.GUID;
        }

        /// <summary>
        /// This method updates report entries
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="syncResult"></param>
        /// <param name="documentId"></param>
        /// <param name="documentName"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public bool UpdateReportEntry(string guid, string syncResult, string documentId, string documentName, string details)
        {
            bool updated = false;
            // Returns false and changes nothing when the guid is null or empty, when there are no
            // entries, or when no entry matches.
            if (!string.IsNullOrEmpty(guid) && ReportEntries != null && ReportEntries.Count > 0)
            {
                // The match ignores case, and Find returns the first matching entry.
                var item = ReportEntries.Find(x => string.Compare(x.GUID, guid, true) == 0);
                if (item != null)
                {                    
                    item.SyncResult = syncResult;
                    item.DocumentId = documentId;
                    item.DocumentName = documentName;
                    // The timestamp records when the outcome was reported here, in local time.
                    item.Timestamp = DateTime.Now;
                    item.Details = details;
                    // This flag is what CheckForReportGeneration counts, so every update that
                    // matches moves the import closer to generating the report.
                    item.Updated = true;

                    updated = true;

                    // This can trigger GenerateReport, which clears ReportEntries, so a later
                    // update with an older GUID finds nothing and returns false.
                    CheckForReportGeneration();
                }
            }

            return updated;
        }

        /// <summary>
        /// Checks for report generation
        /// </summary>
        private void CheckForReportGeneration()
        {
            if (ReportEntries != null && ReportEntries.Count > 0)
            {
                // Only totals are compared below, not which entries were updated.
                var updatedItems = ReportEntries.FindAll(x => x.Updated);
                int updatedItemCount = 0;
                if (updatedItems != null & updatedItems.Count > 0)
                {
                    updatedItemCount = updatedItems.Count;
                }

                // Entries whose review failed are counted out here, because they are not expected
                // to receive a sync outcome.
                var resultPassed = ReportEntries.FindAll(x => x.ReviewResult.Result);
                int resultPassedCount = 0;
                if (resultPassed != null & resultPassed.Count > 0)
                {
                    resultPassedCount = resultPassed.Count;
                }

                // Example: with three entries where two passed and one failed, the report is
                // generated when the second update arrives (2 == 2). An update to the failed entry
                // would also count toward the first total.
                if (updatedItemCount > 0 && resultPassedCount > 0 && updatedItemCount == resultPassedCount)
                {
                    //To initiate report generation
                    ImportEndTime = DateTime.Now;
                    // GenerateReport resets the state in its finally block, so the report is
                    // generated only once per batch of entries.
                    GenerateReport();
                }
            }
        }

        /// <summary>
        /// Gets column header string for custom fields
        /// </summary>
        /// <returns></returns>
        private string GetCustomFieldColumnHeadersForExport()
        {
            // Each header is followed by a tab, so the result slots directly between the document
            // name and timestamp columns. It is empty when there are no custom columns.
            string customFieldColumnHeaders = string.Empty;
            if (CustomFieldColumns != null && CustomFieldColumns.Count > 0)
            {
                foreach (string columnName in CustomFieldColumns)
                {
                    customFieldColumnHeaders = customFieldColumnHeaders + columnName + "\t";
                }
            }

            return customFieldColumnHeaders;
        }

        /// <summary>
        /// Gets value string for custom fields
        /// </summary>
        /// <param name="reviewResult"></param>
        /// <returns></returns>
        private string GetCustomFieldValuesForExport(CopyDocumentReviewResult reviewResult)
        {
            string customFieldValues = string.Empty;
            if (reviewResult != null && CustomFieldColumns != null && CustomFieldColumns.Count > 0)
            {
                // Slots are indexed by column position, so values appear in header order whatever
                // their order in the review result, and unmatched slots stay null.
                string[] customFieldValueArray = new string[CustomFieldColumns.Count];

                if (reviewResult.CustomFields != null && reviewResult.CustomFields.Count > 0)
                {
                    foreach (CopyDocumentReviewResultCF item in reviewResult.CustomFields)
                    {
                        if (item != null)
                        {
                            //adding value for parent level fields
                            int pointer = CustomFieldColumns.FindIndex(x => string.Compare(item.CustomFieldName, x, true) == 0);
                            // Names match without regard to case, and a field with no matching
                            // column is dropped. If two fields map to one column, the later field
                            // wins.
                            if (pointer >= 0)
                            {
                                customFieldValueArray[pointer] = item.CustomFieldValue;
                            }                            

                            //Adding value for the child level fields if any
                            if (item.ChildCustomField != null && item.ChildCustomField.Count > 0)
                            {
                                foreach (CopyDocumentReviewResultCF childItem in item.ChildCustomField)
                                {
                                    if (childItem != null)
                                    {
                                        // Child columns use the form "Parent\Child". For example,
                                        // parent "Address" with child "City" fills the column
                                        // named "Address\City".
                                        string combinedName = item.CustomFieldName + "\\" + childItem.CustomFieldName;
                                        pointer = CustomFieldColumns.FindIndex(x => string.Compare(combinedName, x, true) == 0);
                                        if (pointer >= 0)
                                        {
                                            customFieldValueArray[pointer] = childItem.CustomFieldValue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Every slot emits exactly one tab, with or without a value, so rows stay aligned
                // with the headers. Example: for columns [A, B, C] where only C has "x", the
                // result is "\t\tx\t".
                if (customFieldValueArray != null && customFieldValueArray.Length > 0)
                {
                    foreach (string cfValue in customFieldValueArray)
                    {
                        if (!string.IsNullOrEmpty(cfValue))
                        {
                            customFieldValues = customFieldValues + cfValue + "\t";
                        }
                        else
                        {
                            customFieldValues += "\t"; //To add space for empty value
                        }
                    }
                }
            }

            // Empty when reviewResult is null or no custom columns are defined, which matches the
            // empty header string.
            return customFieldValues;
        }

        /// <summary>
        /// Main method to generate report
        /// </summary>
        public void GenerateReport()
        {
            try
            {
                DateTime currentTime = DateTime.Now;
                // The components are joined without zero padding, so the length of this string
                // varies with the current time.
                string dateValue = currentTime.Year.ToString() + currentTime.Month.ToString() + currentTime.Day.ToString() + currentTime.Hour.ToString() + currentTime.Minute.ToString() + currentTime.Second.ToString();
                string userFolderName = string.Empty;

                // The resource string is a format string whose placeholder receives the time
                // value, which gives each report its own file name.
                string reportName = string.Format(ILResources.GetString("CDWR_ReportName"), dateValue);
                // When there is no current user, no file is written, but the finally block still
                // clears the state.
                if (Context.currentContext.User != null)
                {
                    userFolderName = Context.currentContext.User.Name;
                    // The path is ApplicationData\ILClient\<user name>\<configured
                    // ClientName>\<reportName>. Passing false overwrites an existing file, and the
                    // text is written in UTF-32.
                    using (StreamWriter writer = LongPaths.File.CreateStreamWriter(LongPaths.Path.Combine(LongPaths.Path.Combine(LongPaths.Path.Combine(LongPaths.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ILClient"), userFolderName), BusinessConfiguration.GetConfigurationValue("ClientName")), reportName), false, new UTF32Encoding()))
                    {
                        // The header uses the context user's name, not the Username property.
                        writer.WriteLine(ILResources.GetString("CDWR_UserHeader") + "\t" + userFolderName);
                        writer.WriteLine(ILResources.GetString("CDWR_LocalFileHeader") + "\t" + LocalFile);
                        // These times are formatted with the current culture's default DateTime
                        // format.
                        writer.WriteLine(ILResources.GetString("CDWR_ImportStartTimeHeader") + "\t" + ImportStartTime.ToString());
                        writer.WriteLine(ILResources.GetString("CDWR_ImportEndTimeHeader") + "\t" + ImportEndTime.ToString());
                        // Two blank lines separate the header block from the table.
                        writer.WriteLine("");
                        writer.WriteLine("");
                        // This column order must match the row layout below, with the custom field
                        // headers placed between the document name and the timestamp.
                        writer.WriteLine(ILResources.GetString("CDWR_ExchangeIdCol") + "\t" +
                            ILResources.GetString("CDWR_ExchangeNameCol") + "\t" +
                            ILResources.GetString("CDWR_FolderIdCol") + "\t" +
                            ILResources.GetString("CDWR_FolderPathCol") + "\t" +
                            ILResources.GetString("CDWR_EffectiveDate") + "\t" +
                            ILResources.GetString("CDWR_MatchFoundCol") + "\t" +
                            ILResources.GetString("CDWR_DocumentIdCol") + "\t" +
                            ILResources.GetString("CDWR_DocumentNameCol") + "\t" +
                            GetCustomFieldColumnHeadersForExport() +
                            ILResources.GetString("CDWR_TimeStampCol") + "\t" +
                            ILResources.GetString("CDWR_SyncStatusCol") + "\t" +
                            ILResources.GetString("CDWR_DetailsCol"));
                        
                        // Every entry with a review result gets a row, whether its review passed
                        // or failed.
                        foreach (CopyDocumentReportItem reportItem in ReportEntries)
                        {
                            if (reportItem != null && reportItem.ReviewResult != null)
                            {
                                string match = "";
                                // DoNotCheckFolder makes the match column show not applicable,
                                // whatever the value of Result.
                                if (reportItem.ReviewResult.DoNotCheckFolder)
                                {
                                    match = ILResources.GetString("CDWR_NotApplicable");
                                }
                                else
                                {
                                    match = reportItem.ReviewResult.Result ? ILResources.GetString("CDWR_Found") : ILResources.GetString("CDWR_NotFound");
                                }

                                string reportRow = "";
                                reportRow = reportItem.ReviewResult.ExchangeId + "\t" +
                                            reportItem.ReviewResult.ExchangeName + "\t" +
                                            reportItem.ReviewResult.FolderId + "\t" +
                                            reportItem.ReviewResult.FolderPath + "\t" +
                                            reportItem.ReviewResult.EffectiveDate + "\t" +
                                            match + "\t";

                                // Only passed reviews carry the document, timestamp, sync and
                                // details values filled in by UpdateReportEntry.
                                if (reportItem.ReviewResult.Result)
                                {
                                    reportRow = reportRow + reportItem.DocumentId + "\t" + 
                                                reportItem.DocumentName + "\t" + 
                                                GetCustomFieldValuesForExport(reportItem.ReviewResult) +
                                                reportItem.Timestamp.ToString() + "\t" +
                                                reportItem.SyncResult + "\t" +
                                                reportItem.Details;
                                }
                                else
                                {
                                    string comment = "";
                                    // The detailed comment is preferred, and the short comment is
                                    // used only when the detailed one is null or empty.
                                    if (!string.IsNullOrEmpty(reportItem.ReviewResult.DetailedComment))
                                    {
                                        comment = reportItem.ReviewResult.DetailedComment;
                                    }
                                    else
                                    {
                                        comment = reportItem.ReviewResult.Comment;
                                    }
                                    // The first "\t\t" leaves the DocumentId and DocumentName
                                    // cells empty. After the custom values, the second "\t\t"
                                    // skips Timestamp and SyncStatus, so the comment lands under
                                    // Details.
                                    reportRow = reportRow + "\t\t" +
                                                GetCustomFieldValuesForExport(reportItem.ReviewResult) +
                                                "\t\t" +
                                                comment;
                                }

                                writer.WriteLine(reportRow);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including file creation, goes to ILCException.HandleException
                // rather than propagating from here, and the finally block still runs.
                ILCException.HandleException(ex);
            }
            finally
            {
                //To reset all the properties, once other objects consume the properties to generate report
                ImportEndTime = DateTime.MinValue;
                // This reset runs on success, on failure and when there is no user, so the entries
                // are cleared even if no report was written.
                ImportStartTime = DateTime.MinValue;
                LocalFile = string.Empty;
                Username = string.Empty;
                if (ReportEntries != null)
                {
                    ReportEntries.Clear();
                }
                if (Context.currentContext.User != null)
                {
                    // The user's upload reference is cleared together with the report state,
                    // ending this bulk import for that user.
                    Context.currentContext.User.BulkDocumentUploadReference = null;
                }
            }
        }

    }
}
