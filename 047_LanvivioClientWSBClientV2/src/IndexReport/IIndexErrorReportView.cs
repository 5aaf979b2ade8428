/*
 * Declares a report of indexing errors, shown over a parent control together with folder,
 * publication and attachment counts.
 */
namespace Lanvivio.Client.WSBClientV2.IndexReport
{
    using BaseUI;
    using System.Windows.Forms;

    public interface IIndexErrorReportView : IView
    {
        IndexErrorReportViewPresenter Presenter { get; }

        bool ShowReport(Control parent, System.Collections.ArrayList indexErrorList, int folders, int pubs, int attachments);
    }
}
