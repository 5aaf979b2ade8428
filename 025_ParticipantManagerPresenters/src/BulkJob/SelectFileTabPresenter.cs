/*
 * Drives the wizard step where the user picks a .csv, .xls or .xlsx file and sets which rows to
 * import. Opening a file creates an import task, through the workspace when one is set and through
 * the current user otherwise, hands it to the parent wizard presenter and sends it the file path.
 * Row edits in the view are sent to the task. The view's row fields and preview are refilled when
 * the task is reported dirty or when an update fails. Next becomes possible once a task exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.DataSource;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;

namespace ParticipantManager.Presenters.BulkJob
{

	public class SelectFileTabPresenter : IBulkBasePresenter
	{
		private ISelectFileTab m_view;
		private IImportTask m_fileSource;
		/// <summary>
		/// Kind of object being imported, passed unchanged to every import task this presenter
		/// creates.
		/// </summary>
		private ImportObjectTypes importObjectContext;

		public SelectFileTabPresenter(ISelectFileTab view, ImportObjectTypes importObjectContext )
		{
			m_view = view;
			view.OpenFile += OnOpenFile;
			view.UpdateDetails += OnUpdateDetails;
			this.importObjectContext = importObjectContext;
			DirtyObjectsRenderer.dirtyObjectHandler += OnDirtyObject;
		}

		#region IBulkBasePresenter Members

		public bool CanGoBack => true;

	    public bool CanGoNext => m_fileSource != null;

	    public void Activate()
		{
		}

		public bool GoNext()
		{
			return true;
		}

		/// <summary>
		/// Determines whether the specified tab should be skipped
		/// </summary>
		/// <returns>Whether the tab should be skipped</returns>
		public bool Skip()
		{
			// do not skip from one view to another.
			return false;
		}
		#endregion

		void OnDirtyObject(System.Collections.Generic.ICollection<IBusinessObject> bo)
		{
			foreach (IBusinessObject obj in bo)
			{
				IImportTask iFile = obj as IImportTask;
				if (iFile != null && iFile == m_fileSource)
				{
					DataTable dataTable = null;
					try
					{
						// A communication failure is handled, and the fields are still filled,
						// with a null preview table.
						dataTable = iFile.GetPreviewData();
					}
					catch (WSBCommunicationException wsx)
					{
						ILCException.HandleException(wsx);
					}
					m_view.SetFileSourceFields(iFile.ColumnHeaderRow, iFile.FirstRowToImport, iFile.LastRow, iFile.TotalRows, dataTable, iFile.ErrorCode);
				}
			}
		}

		void OnOpenFile(object sender, FileSysSelectedArgs e)
		{
			// The extension is lowercased, so "Data.CSV" passes as ".csv"; any other extension
			// cancels the selection.
			string ext = new FileInfo(e.FilePath).Extension.ToLower();
			if (string.Compare(ext, ".csv") != 0 &&
					string.Compare(ext, ".xls") != 0 &&
					string.Compare(ext, ".xlsx") != 0)
			{
				e.Cancel = true;
				return;
			}

			// default is excel
			DataSourceType sourceType = DataSourceType.EXCEL;
			// Both .xls and .xlsx keep the Excel source type.
			if (ext == ".csv")
			{
				sourceType = DataSourceType.CSV;
			}

			OperationType opType = ((IWizardTab)m_view).ParentView.Presenter.OpType;

			IWorkspace ws = ((IWizardTab)m_view).ParentView.Presenter.Workspace;
			if (ws != null)
			{
				m_fileSource = ws.CreateImportTask(sourceType, opType,importObjectContext);
            }
			else
			{
				IUser user = AbstractController.m_instance.User;

				m_fileSource = user.GetDataSourceForBulkImport(sourceType, opType,importObjectContext);
            }

			// The task is stored on the wizard before the path is sent, so later tabs find it in
			// their Activate.
			if (m_fileSource != null)
			{
				((IWizardTab)m_view).ParentView.Presenter.ImportFile = m_fileSource;
				m_fileSource.UpdateDataFilePath(e.FilePath);
			}
		}

		void OnUpdateDetails(object sender, EventArgs e)
		{
			WSBResponse response = new WSBResponse();
			// Only one setting is sent per event, checked in the order header row, first row, last
			// row; if several differ, only the first is sent.
			if (m_view.ColHeaderRow != m_fileSource.ColumnHeaderRow)
			{
				response = m_fileSource.UpdateColumnHeaderRow(m_view.ColHeaderRow);
			}
			else if (m_view.FirstRow != m_fileSource.FirstRowToImport)
			{
				response = m_fileSource.UpdateFirstRowToImport(m_view.FirstRow);
			}
			else if (m_view.LastRow != m_fileSource.LastRow)
			{
				response = m_fileSource.UpdateImportLastRow(m_view.LastRow);
			}

			// On failure the view is reset from the task's current values and preview.
			if (response.MainResponse == Response.Failure)
			{
				m_view.SetFileSourceFields(m_fileSource.ColumnHeaderRow, m_fileSource.FirstRowToImport, m_fileSource.LastRow, m_fileSource.TotalRows, m_fileSource.GetPreviewData(), m_fileSource.ErrorCode);
			}
		}
	}
}
