/*
 * Supplies the print complete dialog with its status message and opens the job's report.
 * ShowComplete stores the print job and then shows the view modally; the view's Load handler calls
 * GetStatusText, and its OpenLog event runs OnOpenLog. The job must be stored before the form
 * loads. With no job, the status falls back to the completion message and Open Log does nothing.
 */
using System;
using Lanvivio.FileDownloadWizard.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using System.Diagnostics;

namespace Lanvivio.FileDownloadWizard.BulkPrintForm
{
    /// <summary>
    /// This class acts as the pesenter for the print complete form.
    /// </summary>
    public class PrintCompleteFormPresenter : BaseWizPresenter
    {
        #region Private properties

        private IPrintJob m_printJob;

        #endregion

        #region Constructor / Destructor

        public PrintCompleteFormPresenter(IWizView view)
            : base(view)
        {
            ((IPrintCompleteForm)this.View).OpenLog += OnOpenLog;
        }

        #endregion

        #region Public methods

        #region ShowComplete method

        /// <summary>
        /// This method shows the print complete form.
        /// </summary>
        /// <param name="printJob">The IPrintJob object</param>
        /// <param name="parent">Parent form</param>
        public void ShowComplete(IPrintJob printJob, IWizView parent)
        {
            // Must come before ShowForm, because the form's Load handler reads the status text
            // from this job.
            this.m_printJob = printJob;
            ((IPrintCompleteForm)this.View).ShowForm(parent);
        }
        #endregion

        #region GetStatusText method
        /// <summary>
        /// This method returns the print complete status text string
        /// </summary>
        /// <returns>Status text string</returns>
        public string GetStatusText()
        {
            // The completion text is the default, both when there is no job and for statuses not
            // listed below. For example, Status Failed gives PRCF_PrintFailed, while Pending keeps
            // PRCF_PrintComplete.
            string ret = FileDownloadWizard.Properties.Resources.PRCF_PrintComplete;
            if (this.m_printJob != null)
            {
                switch (this.m_printJob.Status)
                {
                    case BulkOperationStatus.Completed:
                        ret = FileDownloadWizard.Properties.Resources.PRCF_PrintComplete;
                        break;
                    case BulkOperationStatus.Failed:
                        ret = FileDownloadWizard.Properties.Resources.PRCF_PrintFailed;
                        break;
                    case BulkOperationStatus.PartiallyCompleted:
                        ret = FileDownloadWizard.Properties.Resources.PRCF_PrintPartiallyCompleted;
                        break;
                    case BulkOperationStatus.Cancelled:
                        ret = FileDownloadWizard.Properties.Resources.PRCF_PrintCancelled;
                        break;
                }
            }
            return ret;
        }
        #endregion

        #endregion

        #region Private methods

        private void OnOpenLog(object sender, EventArgs e)
        {
            if (this.m_printJob != null)
            {
                // The report path is opened through the shell with whatever program is associated
                // with it.
                string sLogFile = this.m_printJob.GetBulkOperationReport();
                try
                {
                    // Any exception from starting the process is swallowed, so a missing or
                    // unopenable report leaves the dialog as it was, with no message.
                    Process.Start(sLogFile);
                }
                catch (Exception)
                { 
                }
            }
        }

        #endregion
    }
}
