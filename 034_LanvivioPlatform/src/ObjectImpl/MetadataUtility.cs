/*
 * Builds a plain-text metadata file beside a downloaded document when the workspace has Arc
 * enabled and either the document needs a note or the download options ask for metadata.
 * WriteMetadata chooses the target path, and CreateMetadataFile assembles one "label: value" line
 * per field through WriteValue. Dates are formatted by GetMetadataDate and the size by
 * BytesToString, then the text is written in one call and the path is recorded on the entry.
 */
using System;
using System.Security.Permissions;

using Lanvivio.Common.ILResources;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;

using System.Text;

namespace Lanvivio.Platform.ObjectImpl
{
    public class MetadataUtility
    {
        public static void WriteMetadata(IBulkJobDocumentEntry documentEntry)
        {
            if (documentEntry.Parent.Workspace.ArcEnabled)
            {
                // Requires the entry's grandparent to be a DownloadJob; the "as" cast yields null
                // otherwise and the options call throws NullReferenceException.
                FileDownloadOptions fileDownloadOptions = (documentEntry.Parent.Parent as DownloadJob).GetFileDownloadOptions();
                bool createNewMetadataFile = false;
                // Either condition alone is enough to produce a metadata file.
                if ((documentEntry.Document as AbstractDocument).NoteRequired)
                {
                    createNewMetadataFile = true;
                }
                else if (fileDownloadOptions.AlwaysDownloadMetadata)
                {
                    createNewMetadataFile = true;
                }
                if (createNewMetadataFile)
                {
                    string metadataFilePath = string.Empty;
                    // When the download already carries the metadata extension, a prefix is
                    // inserted so the two files do not share a name: "C:\out\a<ext>" becomes
                    // "C:\out\a<prefix><ext>", while "C:\out\report.docx" becomes
                    // "C:\out\report<ext>". Only the file's extension is lowercased, so the
                    // resource value must be lowercase to match.
                    if (IOHelper.Path_GetExtension(documentEntry.LocalFilePath).ToLower() == ILResources.GetString("DW_MetadataFileExtension"))
                    {
                        metadataFilePath = (IOHelper.Path_GetDirectoryName(documentEntry.LocalFilePath) + @"\" + IOHelper.Path_GetFileNameWithoutExtension(documentEntry.LocalFilePath)) + ILResources.GetString("DW_MetadataPrefix") + (ILResources.GetString("DW_MetadataFileExtension"));
                    }
                    else
                    {
                        metadataFilePath = (IOHelper.Path_GetDirectoryName(documentEntry.LocalFilePath) + @"\" + IOHelper.Path_GetFileNameWithoutExtension(documentEntry.LocalFilePath)) + (ILResources.GetString("DW_MetadataFileExtension"));
                    }
                    CreateMetadataFile(metadataFilePath, documentEntry);
                    // Set only after the file is written, so a failed write leaves the entry's
                    // path unchanged.
                    documentEntry.MetadataFilePath = metadataFilePath;
                }
            }
        }

        private static void CreateMetadataFile(string path, IBulkJobDocumentEntry documentEntry)
        {
            StringBuilder metadata = new StringBuilder();
            AbstractDocument document = (documentEntry.Document as AbstractDocument);

            WriteValue(metadata, ILResources.GetString("DW_MetadataDocumentTitle"), document.getName());
            WriteValue(metadata, ILResources.GetString("DW_MetadataSourceFolderPath"), document.WorkspacePath);
            WriteValue(metadata, ILResources.GetString("DW_MetadataDownloadFolderPath"), documentEntry.LocalFilePath);
            WriteValue(metadata, ILResources.GetString("DW_MetadataNote"), document.Note);
            if (documentEntry.Parent.Workspace.GetWorkspaceSettings().IsPublicPrivateEnable)
            {
                // Labels come from resources, so the written words follow the current resource
                // culture.
                var publicPrivateMetadataValue = document.IsPrivate ? ILResources.GetString("Private_Title") : ILResources.GetString("Public_Title");
                WriteValue(metadata, ILResources.GetString("DW_PvP_ValueLabel"), publicPrivateMetadataValue);
            }
            WriteValue(metadata, ILResources.GetString("DW_MetadataCreatedOn"), GetMetadataDate(document.CreatedOn, documentEntry.Parent.Parent as BulkOperationJob));
            WriteValue(metadata, ILResources.GetString("DW_MetadataCreatedBy"), document.CreatedBy);
            WriteValue(metadata, ILResources.GetString("DW_MetadataLastModifiedOn"), GetMetadataDate(document.LastModifiedOn, documentEntry.Parent.Parent as BulkOperationJob));
            WriteValue(metadata, ILResources.GetString("DW_MetadataLastModifiedBy"), document.LastModifiedBy);

            if (document.Workspace.IsEffectiveDateEnabled() == Common.Response.Success)
            {
                if (document.GetEffectiveDate() != null)
                {
                    WriteValue(metadata, ILResources.GetString("DW_MetadataEffectiveDate"), document.GetEffectiveDate());
                }
            }
            // PDF is reported only when the job, the workspace and the document itself all call
            // for IRM-to-PDF conversion; otherwise the document's own MIME type is used.
            if (documentEntry.Parent.Parent.ViewIRMDocumentsAsPDF && documentEntry.Parent.Workspace.ConvertIRMDocsToPDF && documentEntry.IsIRMProtectedDocument())
            {
                WriteValue(metadata, ILResources.GetString("DW_MetadataFormat"), "APPLICATION/PDF");
            }
            else
            {
                WriteValue(metadata, ILResources.GetString("DW_MetadataFormat"), documentEntry.Document.MimeType);
            }
            WriteValue(metadata, ILResources.GetString("DW_MetadataFileSize"), BytesToString(((IContent)documentEntry.Document).Size));
            WriteValue(metadata, ILResources.GetString("DW_MetadataPageCount"), document.PageCount);
            // All fields are collected first and written in a single call, so a partly built text
            // is never written to disk.
            IOHelper.File_WriteAllText(path, metadata.ToString());
        }

        /// <summary>
        /// Returns the input unchanged when it is null, empty, equal to DateTime.MinValue or
        /// unparsable. A parse failure, or a null job, is passed to HandleException and the
        /// original string is kept. Otherwise, the date is converted through the job's time zone
        /// and written with the "G" pattern of the current culture.
        /// </summary>
        private static string GetMetadataDate(string dateTime, BulkOperationJob bulkOperationJob)
        {
            string metadataDate = dateTime;
            try
            {
                if (!string.IsNullOrEmpty(dateTime))
                {
                    DateTime docDateTime = DateTime.Parse(dateTime);
                    if (docDateTime != DateTime.MinValue)
                    {
                        metadataDate = bulkOperationJob.GetDateTimeByTimeZone(docDateTime).ToString("G");
                    }
                }
            }
            catch (Exception e)
            {
                ILCException.HandleException(e);
            }
            return metadataDate;
        }

        public static string BytesToString(double bytes)
        {
            string[] Suffix = { ILResources.GetString("DW_FileSize_Bytes"), ILResources.GetString("DW_FileSize_KB"), ILResources.GetString("DW_FileSize_MB"),
            ILResources.GetString("DW_FileSize_GB"), ILResources.GetString("DW_FileSize_TB"), ILResources.GetString("DW_FileSize_PB"), ILResources.GetString("DW_FileSize_EB"),
            ILResources.GetString("DW_FileSize_ZB"), ILResources.GetString("DW_FileSize_YB")
            };
            int i = 0;
            // 921.6 is 0.9 × 1024, so a value moves to the next unit once it reaches 90% of it.
            // For example, 1000 bytes becomes 1000 / 1024 ≈ 0.977 with the KB suffix, while 900
            // bytes stays in bytes.
            while (bytes >= 921.6)
            {
                bytes /= 1024;
                i++;
            }
            // The resource format string receives the scaled number as argument 0 and the suffix
            // as argument 1; the nine suffixes run from bytes to yottabytes.
            return string.Format(ILResources.GetString("DW_FileSizeFormat"), bytes, Suffix[i]);
        }

        private static void WriteValue(StringBuilder output, string valueName, object value)
        {
            output.Append(valueName);
            output.Append(": ");
            // A null value still produces its label followed by ": " and an empty value, so every
            // field appears on its own line.
            if (value != null)
            {
                output.Append(value);
            }
            output.AppendLine();
        }

    }
}
