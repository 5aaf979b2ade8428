/*
 * Connects PrintProgressForm and its presenter: the form raises UpdateProgress on each timer tick
 * and StopPrint on Stop, and the presenter pushes back text, time, percentage and Complete.
 */
using Lanvivio.FileDownloadWizard.Common;
using System;

namespace Lanvivio.FileDownloadWizard.BulkPrintForm
{
  internal interface IPrintProgressForm
  {
    event EventHandler<EventArgs> UpdateProgress;

    event EventHandler<EventArgs> StopPrint;

    string CurrentDocument { set; }

    void Remaining(long time, long curItem, long totalItems);

    int Progress { set; }

    bool ShowForm(IWizView parent, bool print);

    void Complete();
  }
}
