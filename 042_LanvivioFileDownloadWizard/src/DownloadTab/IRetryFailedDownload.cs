/*
 * Describes the view that retries failed downloads. It takes the job entries together with the
 * failed documents and shows per-document retry progress as counts. It also switches its buttons
 * at job start and completion and asks before cancelling or overwriting.
 */
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.FileDownloadWizard.Common;
using System;
using System.Collections.Generic;

namespace Lanvivio.FileDownloadWizard.DownloadTab
{
  internal interface IRetryFailedDownload : IWizView
  {
    event EventHandler<StatusEventArgs> RetryDownload;

    event EventHandler<StatusEventArgs> CancelDownloadRetry;

    event EventHandler<SelectObjectArg> RemoveItems;

    event EventHandler<EventArgs> InitForm;

    void SetTargetList(IList<IBulkJobEntry> items, IList<IBulkJobDocumentEntry> failedDocList);

    void SetRetryProgress(IBulkJobDocumentEntry activeDocEntry, int totalRetryDocs, int totalCompletedDocs);

    void SetButtonsOnJobStart();

    void SetButtonsOnJobComplete();

    bool ShowCancelDownload();

    bool PromptToOverwrite(IBulkJobDocumentEntry activeJobDoc);
  }
}
