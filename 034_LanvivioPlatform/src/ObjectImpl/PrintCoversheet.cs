/*
 * Builds a plain-text coversheet for one printed document, writes it in the same folder as the
 * document and returns the coversheet's path. CreateCoverSheet collects lines in a StringBuilder
 * through WriteValue and WriteText and writes them with a single File.WriteAllText call at the
 * end. Dates are shown in the parent job's time zone. Extra document properties appear only for
 * ArcEnabled workspaces, and the effective date appears only when the workspace enables it and the
 * document has one.
 */
using System;
using System.Text;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.LongPaths;
using System.Xml.Serialization;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class PrintCoversheet
    {
        #region PUBLIC METHODS

        /// <summary>
        /// The entry's parent is its job entry and the grandparent is the bulk job, which supplies
        /// the user, the time zone and the IRM setting.
        /// </summary>
        public string CreateCoverSheet(string filePath, IBulkJobDocumentEntry documentEntry)
        {
            // path to the coversheet; it is in the same folder, but with '_info' added to the name
            string coversheetPath = Path.GetFileNameWithoutExtension(filePath) + ILResources.GetString("PrintCoversheet_Prefix") +
                ILResources.GetString("PrintCoversheet_Extension");

            // For "dir\a.docx", the name becomes "a" plus the two resource strings and is placed
            // back in "dir".
            coversheetPath = Path.Combine(Path.GetDirectoryName(filePath), coversheetPath);

            StringBuilder output = new StringBuilder();

            AbstractDocument document = documentEntry.Document as AbstractDocument;
            BulkOperationJob operationJob = documentEntry.Parent.Parent as BulkOperationJob;

            WriteValue(output, ILResources.GetString("PrintCoversheet_Workspace"), document.Workspace.getDisplayName());

            string formatString = ILResources.GetString("FirstName_LastName_Format");
            // The login name is used unless the format string, first name and last name are all
            // non-empty; the format then gets the first name as {0} and the last name as {1}.
            string userName = operationJob.CurrentContext.User.Name; //by default

            if (!string.IsNullOrEmpty(formatString) && !string.IsNullOrEmpty(operationJob.CurrentContext.User.FirstName) && !string.IsNullOrEmpty(operationJob.CurrentContext.User.LastName))
            {
                userName = string.Format(formatString, operationJob.CurrentContext.User.FirstName, operationJob.CurrentContext.User.LastName);
            }

            WriteValue(output, ILResources.GetString("PrintCoversheet_User"), userName);
            WriteValue(output, ILResources.GetString("PrintCoversheet_DateAndTime"), operationJob.GetDateTimeByTimeZone(DateTime.Now).ToString("G"));
            WriteText(output, "");
            WriteText(output, ILResources.GetString("PrintCoversheet_DocProperties"));
            WriteText(output, "");
            WriteValue(output, ILResources.GetString("PrintCoversheet_Title"), document.getName());
            WriteValue(output, ILResources.GetString("PrintCoversheet_IndexNumber"), document.Indexer.Index);
            WriteValue(output, ILResources.GetString("PrintCoversheet_Location"), document.WorkspacePath);

            if (document.Workspace.ArcEnabled == true)
            {
                // Uses the same three-part IRM test as the download report, so a converted
                // document is listed with a PDF MIME type instead of its stored one.
                if (documentEntry.Parent.Parent.ViewIRMDocumentsAsPDF && documentEntry.Parent.Workspace.ConvertIRMDocsToPDF && documentEntry.IsIRMProtectedDocument())
                {
                    WriteValue(output, ILResources.GetString("PrintCoversheet_MimeType"), "APPLICATION/PDF");
                }
                else
                {
                    WriteValue(output, ILResources.GetString("PrintCoversheet_MimeType"), document.MimeType);
                }

                WriteValue(output, ILResources.GetString("PrintCoversheet_PageCount"), document.PageCount);
                WriteValue(output, ILResources.GetString("PrintCoversheet_Note"), document.Note);
                WriteText(output, "");
                // The stored creation and modification dates are strings; GetConversheetDate
                // converts them to the job's time zone where it can parse them.
                WriteValue(output, ILResources.GetString("PrintCoversheet_CreatedOn"), GetConversheetDate(document.CreatedOn, operationJob));
                WriteValue(output, ILResources.GetString("PrintCoversheet_CreatedBy"), document.CreatedBy);
                WriteValue(output, ILResources.GetString("PrintCoversheet_LastModifedOn"), GetConversheetDate(document.LastModifiedOn, operationJob));
                WriteValue(output, ILResources.GetString("PrintCoversheet_LastModifiedBy"), document.LastModifiedBy);
            }

            // The effective-date line requires both that the workspace reports Success and that
            // the document has a value.
            if (document.Workspace.IsEffectiveDateEnabled() == Common.Response.Success)
            {
                if (document.GetEffectiveDate() != null)
                {
                    WriteValue(output, ILResources.GetString("PrintCoversheet_EffectiveDate"), operationJob.GetDateTimeByTimeZone(document.GetEffectiveDate().Value).ToString("G"));
                }
            }
            // Everything is written at once, so the file is created only after every line has been
            // built.
            File.WriteAllText(coversheetPath, output.ToString());

            return coversheetPath;
        }

        #endregion

        #region HELPER METHODS

        /// <summary>
        /// Returns the input unchanged when it is empty, when it parses to DateTime.MinValue, or
        /// when parsing throws; a thrown error is passed to HandleException and not rethrown.
        /// </summary>
        private string GetConversheetDate(string dateTime, BulkOperationJob bulkOperationJob)
        {
            string modifedDateTime = dateTime;
            try
            {
                if (!string.IsNullOrEmpty(dateTime))
                {
                    // Parsing uses the current culture, so the same string can succeed or fail
                    // depending on machine settings.
                    DateTime convertedDate = DateTime.Parse(dateTime);
                    if (convertedDate != DateTime.MinValue)
                    {
                        modifedDateTime = bulkOperationJob.GetDateTimeByTimeZone(convertedDate).ToString("G");
                    }
                }
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
            }
            return modifedDateTime;
        }

        /// <summary>
        /// Writes "label" + separator + value on one line; a null value still produces the label
        /// and separator, leaving an empty field.
        /// </summary>
        private void WriteValue(StringBuilder output, string valueName, object value)
        {
            output.Append(valueName + ILResources.GetString("PrintCoversheet_EntrySeperator"));

            if (value != null)
            {
                output.Append(value);
            }

            output.AppendLine();
        }

        private void WriteText(StringBuilder output, string text)
        {
            output.AppendLine(text);
        }

        #endregion
    }
}
