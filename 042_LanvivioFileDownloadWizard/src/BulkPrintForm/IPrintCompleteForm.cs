/*
 * Describes the form that ShowForm displays over a wizard view after printing; the form raises
 * OpenLog.
 */
using Lanvivio.FileDownloadWizard.Common;
using System;

namespace Lanvivio.FileDownloadWizard.BulkPrintForm
{
  internal interface IPrintCompleteForm
  {
    event EventHandler<EventArgs> OpenLog;

    void ShowForm(IWizView parent);
  }
}
