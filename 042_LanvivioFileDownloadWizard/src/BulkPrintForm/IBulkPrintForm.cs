/*
 * Lists the job entries of a bulk print. The form raises events for start, remove, open,
 * new-print, close and init, receives the target list, and takes a write-only IsBulkPrint flag.
 */
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.FileDownloadWizard.Common;
using System;
using System.Collections.Generic;

namespace Lanvivio.FileDownloadWizard.BulkPrintForm
{
  internal interface IBulkPrintForm
  {
    event EventHandler<StatusEventArgs> StartPrint;

    event EventHandler<SelectObjectArg> RemoveItems;

    event EventHandler<EventArgs> InitForm;

    event EventHandler<EventArgs> NewPrint;

    event EventHandler<StatusEventArgs> ClosePrintWizard;

    event EventHandler<SelectObjectArg> OpenDocument;

    bool IsBulkPrint { set; }

    void SetTargetList(IList<IBulkJobEntry> items);

    bool ShowSuspiciousWarningMessage();
  }
}
