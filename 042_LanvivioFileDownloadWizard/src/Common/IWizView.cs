/*
 * Lets a form or tab expose its presenter, as PrintProgressForm does.
 */
using Lanvivio.FileDownloadWizard.Common;

namespace Lanvivio.FileDownloadWizard.Common
{
    public interface IWizView
    {
        BaseWizPresenter Presenter { get; }
    }
}
