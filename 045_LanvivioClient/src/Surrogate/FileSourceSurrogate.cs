/*
 * Represents a file-based import task by forwarding IImportTask members to a wrapped core. The row
 * settings and the field mapping are read through properties and changed only through the Update
 * methods, each of which returns the core's response. Preview, valid and invalid rows come back as
 * DataTable objects from the core, and ImportResult gives the import's outcome. No state is kept
 * in this class, so every read goes to the core.
 */
using System;
using System.Data;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using Lanvivio.Common.BusinessObject.PM;

namespace Lanvivio.Client.Surrogate
{
    [Serializable()]
    public class FileSourceSurrogate : AbstractSurrogate, IImportTask
    {
        public FileSourceSurrogate()
        {
        }

        public FileSourceSurrogate(IImportTask core)
            : base(core)
        {
        }

        /// <summary>
        /// The cast uses as, so a null or non-IImportTask core makes every member throw
        /// NullReferenceException.
        /// </summary>
        private IImportTask getCore()
        {
            return core as IImportTask;
        }

        public string FilePath
        {
            get { return getCore().FilePath; }
        }

        public string[] Headers
        {
            get { return getCore().Headers; }
        }

        public long LastRow
        {
            // Row and column numbers are longs supplied by the core. Nothing here checks that the
            // header row comes before the first imported row, or that either stays within
            // TotalRows.
            get { return getCore().LastRow; }
        }

        public long TotalColumns
        {
            get { return getCore().TotalColumns; }
        }

        public long FirstRowToImport
        {
            get { return getCore().FirstRowToImport; }
        }

        public long ColumnHeaderRow
        {
            get { return getCore().ColumnHeaderRow; }
        }

        public string[] LanvivioFields
        {
            get { return getCore().LanvivioFields; }
        }

        public MappingField[] MappingFields
        {
            get { return getCore().MappingFields; }
        }

        public long TotalRows
        {
            get { return getCore().TotalRows; }
        }

        public string ErrorCode
        {
            get { return getCore().ErrorCode; }
        }

        public WSBResponse UpdateMappingFields(MappingField[] mappingFields)
        {
            // The mapping array is handed over as given. MappingFields then reads the core's
            // mapping, not this argument.
            return getCore().UpdateMappingFields(mappingFields);
        }

        public IImportBaseResult ImportResult()
        {
            return getCore().ImportResult();
        }

        public WSBResponse UpdateDataFilePath(string filePath)
        {
            return getCore().UpdateDataFilePath(filePath);
        }

        public WSBResponse UpdateDataFilePathV2(string filePath)
        {
            // This is a separate core entry point from UpdateDataFilePath, and the wrapper passes
            // each straight through, so the caller picks which one runs.
            return getCore().UpdateDataFilePathV2(filePath);
        }

        public WSBResponse UpdateFirstRowToImport(long firstRowToImport)
        {
            return getCore().UpdateFirstRowToImport(firstRowToImport);
        }

        public WSBResponse UpdateImportLastRow(long importLastRow)
        {
            return getCore().UpdateImportLastRow(importLastRow);
        }

        public WSBResponse UpdateColumnHeaderRow(long columnHeaderRow)
        {
            return getCore().UpdateColumnHeaderRow(columnHeaderRow);
        }

        public WSBResponse UpdateLanvivioFields(string[] lanvivioFields)
        {
            return getCore().UpdateLanvivioFields(lanvivioFields);
        }

        public DataTable GetPreviewData()
        {
            // Each DataTable is produced by the core on every call. Nothing is cached here, so
            // repeated calls reach the core again.
            return getCore().GetPreviewData();
        }

        public DataTable GetInvalidRows()
        {
            return getCore().GetInvalidRows();
        }

        public WSBResponse ValidateUserDetails()
        {
            return getCore().ValidateUserDetails();
        }

        public DataTable GetValidRows()
        {
            return getCore().GetValidRows();
        }

        public string AppendErrorsToSourceFile()
        {
            // The string is returned from the core without being interpreted here.
            return getCore().AppendErrorsToSourceFile();
        }
    }
}
