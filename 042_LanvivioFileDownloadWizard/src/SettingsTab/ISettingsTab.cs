/*
 * A tab view that reads and writes one FileDownloadOptions value.
 */
using Lanvivio.Common.BusinessObject;
using Lanvivio.FileDownloadWizard.Common;

namespace Lanvivio.FileDownloadWizard.SettingsTab
{
    internal interface ISettingsTab : IWizView
    {
        FileDownloadOptions DownloadOptions { get; set; }
    }
}
