/*
 * Runs PrintProgressForm for one bulk print or download job. StartPrint or StartDownload starts
 * the job and then shows the form modally. While the form is open, each timer tick reaches
 * OnUpdateProgress, which reads the job's active entry and pushes the name, remaining time and
 * percentage to the view. It tells the view to finish once the job is both at 100 percent and in
 * an end state. A confirmed Stop cancels the job, waits for an end state, and then finishes the
 * view.
 */
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.FileDownloadWizard.Common;
using System;
using System.Threading;
using System.Windows.Forms;

namespace Lanvivio.FileDownloadWizard.BulkPrintForm
{
  public class PrintProgressFormPresenter : BaseWizPresenter
  {
    /// <summary>
    /// When both job fields are set, both handlers use the download job.
    /// </summary>
    private IPrintJob m_printJob;
    private IDownloadJob m_downloadJob;

    /// <summary>
    /// The view must implement IPrintProgressForm, or the casts throw. Subscribing here means ticks
    /// are handled from the first ShowForm onward.
    /// </summary>
    public PrintProgressFormPresenter(IWizView view)
      : base(view)
    {
      ((IPrintProgressForm) this.View).UpdateProgress += new EventHandler<EventArgs>(this.OnUpdateProgress);
      ((IPrintProgressForm) this.View).StopPrint += new EventHandler<EventArgs>(this.OnStopPrint);
    }

    /// <summary>
    /// StartJob runs before ShowForm because ShowForm blocks until the dialog closes. The
    /// completion form appears only after that, whether the dialog ended through Complete or
    /// through Cancel, since the ShowForm result is ignored.
    /// </summary>
    public void StartPrint(IWizView parent, IPrintJob printJob)
    {
      this.m_printJob = printJob;
      ((IBulkJob) this.m_printJob).StartJob();
      ((IPrintProgressForm) this.View).ShowForm(parent, true);
      ((PrintCompleteFormPresenter) new PrintCompleteForm().Presenter).ShowComplete(this.m_printJob, parent);
    }

    /// <summary>
    /// Works the same as StartPrint but uses download wording and shows no completion form
    /// afterwards.
    /// </summary>
    public void StartDownload(IWizView parent, IDownloadJob downloadJob)
    {
      this.m_downloadJob = downloadJob;
      ((IBulkJob) this.m_downloadJob).StartJob();
      ((IPrintProgressForm) this.View).ShowForm(parent, false);
    }

    private void OnUpdateProgress(object sender, EventArgs e)
    {
      IBulkOperationJob bulkOperationJob = (IBulkOperationJob) null;
      if (this.m_downloadJob != null)
        bulkOperationJob = (IBulkOperationJob) this.m_downloadJob;
      else
        bulkOperationJob = (IBulkOperationJob) this.m_printJob;
      // With no active entry nothing is pushed, so the view keeps its last values until the job
      // reports one.
      if (bulkOperationJob == null || bulkOperationJob.ActiveEntry == null)
        return;
      ((IPrintProgressForm) this.View).CurrentDocument = ((IBusinessObject) bulkOperationJob.ActiveEntry.ActiveDocumentEntry.Document).DisplayName;
      ((IPrintProgressForm) this.View).Remaining(bulkOperationJob.TimeRemaining, (long) bulkOperationJob.ActiveEntry.TotalItemsCompleted, (long) bulkOperationJob.ActiveEntry.TotalItems);
      ((IPrintProgressForm) this.View).Progress = bulkOperationJob.PercentageComplete;
      // Finishing needs both conditions. A job at 100 percent that is still running keeps polling,
      // and so does a Failed job at 60 percent; the stop handler covers jobs that end short of
      // 100.
      if (bulkOperationJob.PercentageComplete != 100 || bulkOperationJob.Status != BulkOperationStatus.Completed && bulkOperationJob.Status != BulkOperationStatus.Cancelled && (bulkOperationJob.Status != BulkOperationStatus.PartiallyCompleted && bulkOperationJob.Status != BulkOperationStatus.Failed))
        return;
      ((IPrintProgressForm) this.View).Complete();
    }

    private void OnStopPrint(object sender, EventArgs e)
    {
      // Answering No leaves the job running and the dialog open.
      if (ILWinMessageBox.Show(Lanvivio.FileDownloadWizard.Properties.Resources.PRCF_CancelPrint, Lanvivio.FileDownloadWizard.Properties.Resources.DW_ILDownloadWizard, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        return;
      ILCLogging.HandleLogging("Cancel Bulk Print", Lanvivio.Common.Utilities.LogMessageType.Information, Lanvivio.Common.Utilities.LogMessagePriority.Normal);
      IBulkOperationJob bulkOperationJob = (IBulkOperationJob) null;
      if (this.m_downloadJob != null)
        bulkOperationJob = (IBulkOperationJob) this.m_downloadJob;
      else
        bulkOperationJob = (IBulkOperationJob) this.m_printJob;
      // If no entry is active yet, the job is not cancelled and the dialog stays open.
      if (bulkOperationJob == null || bulkOperationJob.ActiveEntry == null)
        return;
      ((IBulkJob) bulkOperationJob).CancelJob();
      // Polls every 200 ms on the calling thread and moves on only once the job reports one of the
      // four end states also used in OnUpdateProgress. Complete then closes the dialog after its
      // 1.5 second pause.
      do
      {
        Thread.Sleep(200);
      }
      while (bulkOperationJob.Status != BulkOperationStatus.Cancelled && bulkOperationJob.Status != BulkOperationStatus.Completed && (bulkOperationJob.Status != BulkOperationStatus.PartiallyCompleted && bulkOperationJob.Status != BulkOperationStatus.Failed));
      ((IPrintProgressForm) this.View).Complete();
    }
  }
}
