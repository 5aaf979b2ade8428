/*
 * Describes the tab that runs a bulk download. It raises events for start, skip, retry, print, log
 * and view actions and for workspace selection. In turn it is told which jobs, documents,
 * progress, remaining time and statuses to show, and it answers overwrite and warning prompts with
 * a bool.
 */
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.FileDownloadWizard.Common;
using System;
using System.Collections.Generic;

namespace Lanvivio.FileDownloadWizard.DownloadTab
{
  public interface IDownloadTab : IWizView
  {
    event EventHandler<StatusEventArgs> StartDownload;

    event EventHandler<SelectObjectArg> SkipItem;

    event EventHandler<EventArgs> OpenLog;

    event EventHandler<SelectObjectArg> SelectWorkspace;

    event EventHandler<EventArgs> StartPrint;

    event EventHandler<EventArgs> ViewDownload;

    event EventHandler<EventArgs> RetryFailedDownloads;

    void ShowStatusPanel(BulkOperationStatus status);

    void SetStartBtn(string text);

    void EnableStartBtn(bool enable);

    void EnablePrintBtn(bool enable);

    void SetJobs(IList<IBulkJobEntry> jobs);

    void SetTotalProgress(int progress);

    /// <summary>
    /// Takes whole seconds as a long, the same unit that PrintProgressForm.Remaining converts with
    /// TimeSpan.FromSeconds.
    /// </summary>
    void SetTimeRemaining(long secs);

    void SetJobDocs(IBulkJobEntry jobEntry);

    void SetActiveDownload(IBulkJobEntry activeJob, IBulkJobDocumentEntry activeJobDoc);

    /// <summary>
    /// Receives only the document entries that changed, not the full list.
    /// </summary>
    void UpdateDocListStatus(List<IBulkJobDocumentEntry> changedDocs);

    bool PromptToOverwrite(IBulkJobDocumentEntry activeJobDoc);

    bool ShowSuspiciousWarningMessage();
  }
}
