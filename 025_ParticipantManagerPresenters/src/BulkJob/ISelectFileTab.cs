/*
 * View for choosing an import file and the header, first and last rows, refilled through
 * SetFileSourceFields.
 */
using System;
using System.Data;
using Lanvivio.Client.ClientCommon;

namespace ParticipantManager.Presenters.BulkJob
{
	public interface ISelectFileTab
	{
		event EventHandler<FileSysSelectedArgs> OpenFile;
		event EventHandler<EventArgs> UpdateDetails;

		void SetFileSourceFields(long colHeaderRow, long firstRow, long lastRow,long totalRows, DataTable fileData, string errorCode );

		long ColHeaderRow { get; }
		long FirstRow { get; }
		long LastRow { get; }
	}
}
