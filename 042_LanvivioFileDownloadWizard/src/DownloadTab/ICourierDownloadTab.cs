/*
 * Extends the download tab with a read-write download location and an UpdateDownloadLocation
 * event.
 */
using Lanvivio.FileDownloadWizard.Common;
using System;

namespace Lanvivio.FileDownloadWizard.DownloadTab
{
  public interface ICourierDownloadTab : IDownloadTab, IWizView
  {
    event EventHandler<EventArgs> UpdateDownloadLocation;

    string DownloadLocation { get; set; }
  }
}
