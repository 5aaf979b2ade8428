/*
 * Import tab of the upload wizard. It raises OpenFile when a file is picked, then receives row
 * bounds, a total row count, and the parsed DataTable with its error code. Its setters take int,
 * but its HeaderRow, FirstRow and LastRow getters return Int64.
 */
using System;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models;
using System.Data;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces
{
    public interface IImportFileTab
    {
        event EventHandler<FileSysSelectedArgs> OpenFile;

        void SetHeaderRow(int headerRow);
        void SetFirstRow(int firstRow);
        void SetLastRow(int lastRow);
        void SetTotalRowCount(int rowCount);

        void SetDataSourceFields(DataTable dataTable, string errorCode);

        void EnableImportControls(bool enable);

        String ErrorCode { get; set;}

        Int64 HeaderRow { get;}
        Int64 FirstRow { get;}
        Int64 LastRow { get; }
 
    }

}
