/*
 * Declares the index error report view, whose ShowReport takes a parent control, an untyped error
 * list and three counts.
 */
using System.Collections;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.WSBClientV2.IndexReport
{
    public interface IIndexErrorReportView : IView 
    {
        IndexErrorReportViewPresenter Presenter { get; }
        bool ShowReport(Control parent, ArrayList indexErrorList, int folders, int pubs, int attachments);
    }
}
