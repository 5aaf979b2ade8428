/*
 * Drives a multi-step wizard in which m_step indexes the view's tabs. Next first asks the current
 * tab's presenter for approval, both directions step over tabs the view reports as skippable, and
 * moving past the last tab closes the form with true. Progress events from the AbstractController
 * instance are marshalled onto the view's thread and filtered by sender. Review results can be
 * exported to a tab-separated report and opened, or imported through a server job followed by a
 * bulk workspace update, each polled to completion on the calling thread. DetachProgressHandlers
 * removes the controller subscriptions the constructor makes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.Collections;
using Lanvivio.Common;
using Lanvivio.Common.Utilities.Exceptions;
using System.Security.Permissions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.ILResources;
using System.Text;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Presenters
{
    public class UploadDocumentWizardPresenter
	{
		public DataTable DataSource { get; set; }
        public UIMappingField[] MatchFields { get; set; }
        public List<String> CustomFieldColumnHeaders { get; set; }
        private Interfaces.IUploadDocumentWizard m_view;
		/// <summary>
		/// Index of the tab shown; starts at 0 and is changed only by the Next and Previous
		/// handlers.
		/// </summary>
		private int m_step;
		private List<CopyDocumentReviewResult> m_reviewResults = null;		
		/// <summary>
		/// Set by SaveReviewResultsToCSV after the report is written. It is empty until then, which
		/// sends OnOpenReviewReport into its error branch.
		/// </summary>
		private string excelFilePath = "";
		/// <summary>
		/// Both flags are only ever set to true, by ImportReviewResults, which reads them at its
		/// end to choose between success and the error message.
		/// </summary>
		bool isImportTriggeredSuccessfully = false;
		bool isLocalFileDeleted = false;

		public List<CopyDocumentReviewResult> ReviewResults {
			get { return m_reviewResults; }
			set { m_reviewResults = value; }
		}

		public String InputDocumentPath { get; set; } = string.Empty;
		public UploadDocumentWizardPresenter(Interfaces.IUploadDocumentWizard view)
        {
            m_view = view;
			this.m_view.NextTab += new EventHandler<EventArgs>(this.OnNextTab);
            m_view.PreviousTab += new EventHandler<EventArgs>(this.OnPreviousTab);
            m_view.Cancel += new EventHandler<EventArgs>(this.OnCancel);
			if ( AbstractController.getInstance() != null )
			{
				AbstractController.m_instance.StartProgress += new EventHandler<EventArgs>(OnShowProgressBar);
				AbstractController.m_instance.FinishProgress += new EventHandler<EventArgs>(OnHideProgressBar);
				AbstractController.m_instance.UpdateProgress += new EventHandler<EventArgs>(OnUpdateProgress);
			}
			m_view.OpenReviewReport += new EventHandler<EventArgs>(OnOpenReviewReport);
            // Shows step 0 with the Back button disabled.
            ShowTab();
        }

		public void RemoveExchangesFromCache()
		{
			if(m_reviewResults != null && m_reviewResults.Count > 0)
			{
				// Distinct IDs of exchanges flagged as opened. For example, results on X, X and Y
				// give X and Y, and each is looked up on the current user and removed from the
				// cache once.
				IEnumerable<string> exchangesOpened = m_reviewResults.FindAll(x => x.ExchangeOpened == true).Select(y => y.ExchangeId).Distinct();
				if (exchangesOpened != null && exchangesOpened.Count() > 0)
				{
					IUser user = AbstractController.m_instance.User;
					foreach (string exchangeId in exchangesOpened)
					{
						if (user != null)
						{
							IWorkspace ws = user.GetWorkspaceById(exchangeId);
							if (ws != null)
							{
								ws.RemoveWorkspaceFromCache();
							}
						}
					}
				}
			}
		}

		private void OnUpdateProgress(object sender, EventArgs e)
		{
			// Called off the UI thread, the handler re-posts itself through ViewInvoke with the
			// same arguments and returns; the second call runs on the view's thread.
			if(m_view.ViewInvokeRequired)
			{
				m_view.ViewInvoke(new UpdateProgress(OnUpdateProgress), new object[] { sender, e });
				return;
			}
			// Only ProgressEventArgs carry a status text; other argument types are ignored.
			ProgressEventArgs args = e as ProgressEventArgs;
			if(args != null)
			{ 
				m_view.StatusMessage = args.CurrentStatus;
			}
		}

		private void OnShowProgressBar(object sender, EventArgs e)
		{
			if(m_view.ViewInvokeRequired)
			{
				m_view.ViewInvoke(new UpdateProgress(OnShowProgressBar), new object[] { sender, e });
				return;
			}
			// A null sender or this wizard's own view shows the bar; progress started by any other
			// sender is ignored.
			if (sender != null && sender != m_view)
				return;
			m_view.ShowProgress(true);
		}


		private void OnHideProgressBar(object sender, EventArgs e)
		{
			if (sender != null && sender != m_view)
				return;
			m_view.ShowProgress(false);
		}


		/// <summary>
		/// Called to Close Form
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnCancel(object sender, EventArgs e)
		{
			m_view.CloseForm(false);
		}

		private void OnPreviousTab(object sender, EventArgs e)
		{			
			// Example: from step 3 with steps 2 and 1 skippable, the loop stops at 0. Step 0 is
			// shown even if it would be skippable.
			m_step--;

			while (m_step > 0)
			{
				if (!m_view.SkipTab(m_step))
					break;
				m_step--;
			}
			ShowTab();
		}

		private void OnNextTab(object sender, EventArgs e)
		{
			// The current tab's presenter can refuse to move on, in which case the step stays
			// unchanged.
			if (!m_view.CurrentTab.Presenter.GoNext())
				return;

			// Example: with StepCount 4, on step 2 and step 3 skippable, m_step reaches 4 and the
			// form closes with true instead of showing a tab.
			m_step++;
			while (m_step < m_view.StepCount)
			{
				if (!m_view.SkipTab(m_step))
					break;

				m_step++;
			}

			if (m_step >= m_view.StepCount)
			{
				m_view.CloseForm(true);
				return;
			}

			ShowTab();
		}

		private void ShowTab()
		{
			m_view.ShowStep(m_step);
            m_view.EnableBackBtn(m_step > 0);
		}

		/// <summary>
		/// OnOpenReviewReport
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void OnOpenReviewReport(object sender, EventArgs e)
		{
			string reportPath = excelFilePath;
			try
			{
				// Opens the saved report by its path; an empty path makes the start fail and lands
				// in the catch.
				Process.Start(reportPath);
			}
			catch (Exception ex)
			{
				ILCException.HandleException(ex, LogMessageType.ERROR);
				if(!string.IsNullOrEmpty(reportPath))
				{
					ILMessageBox.Show(string.Format(Properties.Resources.CDW_OpenReportError, reportPath), Properties.Resources.CDW_Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
				else
				{
					ILMessageBox.Show(Properties.Resources.CDW_ExportReportError, Properties.Resources.CDW_Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Every header is followed by a tab, so headers A and B give A, tab, B, tab, and the
		/// result joins directly before the Result column. No headers give an empty string.
		/// </summary>
		private string GetCustomFieldColumnHeadersForExport()
		{
			string columnsCF = string.Empty;
			if (CustomFieldColumnHeaders != null && CustomFieldColumnHeaders.Count > 0)
			{
				foreach (string columnCF in CustomFieldColumnHeaders)
				{
					columnsCF = columnsCF + columnCF + "\t";
				}
			}
			return columnsCF;
		}

		private string GetCustomFieldValuesForExport(CopyDocumentReviewResult reviewResult)
		{
			string finalCFColumns = string.Empty;
			if (reviewResult != null && CustomFieldColumnHeaders != null && CustomFieldColumnHeaders.Count > 0)
			{
				// One slot per header, filled by position, so each row has as many custom-field
				// cells as the header line.
				string[] cfColumns = new string[CustomFieldColumnHeaders.Count];
				if (reviewResult.CustomFields != null && reviewResult.CustomFields.Count > 0)
				{
					//CustomField
					foreach (CopyDocumentReviewResultCF cf in reviewResult.CustomFields)
					{
						if (cf != null)
						{
							// Case-insensitive match of the field name against the headers; fields
							// without a matching header are dropped.
							int index = CustomFieldColumnHeaders.FindIndex(x =>
							String.Compare(cf.CustomFieldName, x, true) == 0);
							if (index >= 0)
							{
								cfColumns[index] = cf.CustomFieldValue;
							}

							//ChildCustomField
							if (cf.ChildCustomField != null && cf.ChildCustomField.Count > 0)
							{
								foreach (CopyDocumentReviewResultCF childItem in cf.ChildCustomField)
								{
									if (childItem != null)
									{
										// Child fields match a header of the form parent\child.
										// For example, headers Region and Region\City, with field
										// Region = v1 and child City = v2, give v1, tab, v2, tab.
										int childIndex = CustomFieldColumnHeaders.FindIndex(x =>
											String.Compare(cf.CustomFieldName + "\\" + childItem.CustomFieldName, x, true) == 0);
										if (childIndex >= 0)
										{
											cfColumns[childIndex] = childItem.CustomFieldValue;
										}
									}
								}
							}
						}
					}
				}

				if (cfColumns != null && cfColumns.Length > 0)
				{
					// Unset or empty slots still emit a tab, which keeps the later columns
					// aligned.
					foreach (string columnValue in cfColumns)
					{
						if (!string.IsNullOrEmpty(columnValue))
						{
							finalCFColumns = finalCFColumns + columnValue + "\t";
						}
						else
						{
							finalCFColumns = finalCFColumns + "\t";
						}
					}
				}
			}

			return finalCFColumns;
		}

		public void SaveReviewResultsToCSV()
		{
			string filePath = string.Empty;
			DateTime now = DateTime.Now;
			// Year, month, day, hour, minute and second are concatenated as plain integers to form
			// the file name stamp.
			string date = now.Year.ToString() + now.Month.ToString() + now.Day.ToString() + now.Hour.ToString() + now.Minute.ToString() + now.Second.ToString();
			string name = string.Empty;
			IUser user = AbstractController.m_instance.User;
			string csvFilePath = string.Format("ExportResult_Report_{0}.csv", date);
			if (user != null)
			{
				try
				{
					name = user.Name;
					// The report goes under the application data folder, then ILClient, the user's
					// name, the configured ClientName and the file name. Despite the .csv
					// extension the content is tab-separated and written as UTF-32.
					filePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ILClient");

					filePath = Path.Combine(filePath, name);
					filePath = Path.Combine(filePath, BusinessConfiguration.GetConfigurationValue("ClientName"));
					filePath = Path.Combine(filePath, csvFilePath);
					using (System.IO.StreamWriter sw = File.CreateStreamWriter(filePath, false, new System.Text.UTF32Encoding()))
					{
						bool isEffectiveDateApplicable = false;
						// If any result can take an effective date, that column is added to the
						// header and to every row.
						if (ReviewResults.Find(x => x.CanApplyEffectiveDate) != null)
						{
							isEffectiveDateApplicable = true;
						}

						//create all the string for header
						if (isEffectiveDateApplicable)
						{
							sw.WriteLine(Properties.Resources.RRT_ColExchangeId + "\t" + Properties.Resources.RRT_ColExchangeName + "\t" +
							Properties.Resources.RRT_ColFolderId + "\t" + Properties.Resources.RRT_ColFolderName + "\t" +
							Properties.Resources.RRT_ColEffectiveDate + "\t" +
							this.GetCustomFieldColumnHeadersForExport() +
							Properties.Resources.RRT_ColResult + "\t" + Properties.Resources.RRT_ColComment);
						}
						else
						{
							sw.WriteLine(Properties.Resources.RRT_ColExchangeId + "\t" + Properties.Resources.RRT_ColExchangeName + "\t" +
							Properties.Resources.RRT_ColFolderId + "\t" + Properties.Resources.RRT_ColFolderName + "\t" +
							this.GetCustomFieldColumnHeadersForExport() +
							Properties.Resources.RRT_ColResult + "\t" + Properties.Resources.RRT_ColComment);
						}
					

						foreach (CopyDocumentReviewResult var in ReviewResults)
						{
							string result = "";
							string comment = "";

							// The Result cell reads not applicable when the folder is not checked;
							// otherwise it reads found or not found from Result.
							if (var.DoNotCheckFolder)
							{
								result = Properties.Resources.CDW_ExportReport_NotApplicable;
							}
							else
							{
								result = var.Result ? Properties.Resources.CDW_ExportReport_Found : Properties.Resources.CDW_ExportReport_NotFound;
							}

							// DetailedComment takes precedence over Comment when it is non-empty.
							if (!string.IsNullOrEmpty(var.DetailedComment))
							{
								comment = var.DetailedComment;
							}
							else
							{
								comment = var.Comment;
							}

							//Creata data
							if (isEffectiveDateApplicable)
							{
								sw.WriteLine(var.ExchangeId.ToString() + "\t" + var.ExchangeName.ToString() + "\t" + var.FolderId.ToString() + "\t" + var.FolderPath.ToString() + "\t" + var.EffectiveDate.ToString() + "\t" + this.GetCustomFieldValuesForExport(var)
									+ result + "\t" + comment);
							}
							else
							{
								sw.WriteLine(var.ExchangeId.ToString() + "\t" + var.ExchangeName.ToString() + "\t" + var.FolderId.ToString() + "\t" + var.FolderPath.ToString() + "\t"	+ this.GetCustomFieldValuesForExport(var)
									+ result + "\t" + comment);
							}
						}
					}
					// The path is stored only after the writer is closed, so the report that opens
					// is the one just written.
					excelFilePath = filePath;
					OnOpenReviewReport(this, null);
				}
				catch (Exception ex)
				{
					ILCException.HandleException(ex, LogMessageType.ERROR);
					ILMessageBox.Show(Properties.Resources.CDW_ExportReportError, Properties.Resources.CDW_Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		}

		public void DetachProgressHandlers()
		{
			if ( AbstractController.getInstance() != null )
			{
				// Removing a new delegate instance works because delegates with the same target
				// and method compare equal.
				AbstractController.m_instance.StartProgress -= new EventHandler<EventArgs>(OnShowProgressBar);
				AbstractController.m_instance.FinishProgress -= new EventHandler<EventArgs>(OnHideProgressBar);
				AbstractController.m_instance.UpdateProgress -= new EventHandler<EventArgs>(OnUpdateProgress);
			}
		}

		public void CloseParentView()
		{
			m_view.CloseForm(true);
		}

		/// <summary>
		/// Set to true only by ImportReviewResults, when an import from an existing input file
		/// returned workspaces.
		/// </summary>
		public bool ShowExchangeUpdater
		{
			get; set;
		}

		public void ImportReviewResults()
		{
			IUser user = AbstractController.m_instance.User;
			if (user != null)
			{
				user.PreCallCheck();
			}

			m_view.ShowWaitWindow = true;
			if (ReviewResults != null)
			{
				// A missing input file sets isLocalFileDeleted and skips the import.
				if (File.Exists(InputDocumentPath))
				{
					if (user != null)
					{
						IJob job = user.ImportCopyDocumentResults(ReviewResults, InputDocumentPath, CustomFieldColumnHeaders);

						if (job != null)
						{
							// Polls the job every 500 ms on the calling thread, which stays
							// blocked until the job completes, and copies each status message to
							// the view.
							while (!job.IsJobCompleted())
							{
								JobProgress progress = job.GetProcessStatus();
								if (progress != null)
								{
									m_view.StatusMessage = progress.StatusMessage;
								}
								//Sleep
								Thread.Sleep(500);
							}
						}

						m_view.ShowWaitWindow = false;
						m_view.ShowWaitWindow = true;

						// The job's return value is cast to an array of workspaces. A non-empty
						// array counts as a triggered import and is passed to a bulk update that
						// is polled the same way.
						IWorkspace[] results = job != null ? (IWorkspace[])job.JobReturnValue : null;

						if (results != null && results.Length > 0)
						{
							isImportTriggeredSuccessfully = true;
							IJob bulkJob = user.BulkUpdateWorkspaces(results);
							if (bulkJob != null)
							{
								while (!bulkJob.IsJobCompleted())
								{
									JobProgress progress = bulkJob.GetProcessStatus();
									if (progress != null)
									{
										m_view.StatusMessage = progress.StatusMessage;
									}
									//Sleep
									Thread.Sleep(500);
								}
							}
						}
					}
				}
				else
				{
					isLocalFileDeleted = true;
				}
			}

			m_view.ShowWaitWindow = false;

			// Every other outcome shows the local-file-deleted message, including null review
			// results, no user or an empty job result. Both branches close the form with true.
			if (isImportTriggeredSuccessfully && !isLocalFileDeleted)
			{
				this.ShowExchangeUpdater = true;
				CloseParentView();
			}
			else
			{
				ILMessageBox.Show(Properties.Resources.CDW_LocalFileDeleted, Properties.Resources.CDW_Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				CloseParentView();
			}
		}
		/// <summary>
		/// Returns the first job for the workspace whose display status is Staged, or null when
		/// none matches.
		/// </summary>
		private ISyncJob GetSyncJob(ISyncJob[] syncJobList, string workspaceId)
		{
			foreach (ISyncJob job in syncJobList)
			{
				if (job.WorkspaceID == workspaceId && (SyncJobStatus)job.DisplayStatus == SyncJobStatus.Staged)
				{
					return job;
				}
			}
			return null;
		}
        #region Delegates
        /// <summary>
        /// Matches the progress handlers' signature, so ViewInvoke can re-run them on the view's
        /// thread.
        /// </summary>
        delegate void UpdateProgress(object sender, EventArgs e);
		#endregion
	}
}
