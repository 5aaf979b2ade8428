/*
 * Table-of-contents view that also reports progress. It takes an untyped ArrayList as data, is
 * shown inside a given parent Control, and shows a title and a footer of item count, document
 * count and total size.
 */
using System.Windows.Forms;
using System.Collections;

using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.WSBClientV2.TableOfContents
{
    public interface ITableOfContentsView : IView, IProgressNotificationView
    {
        TableOfContentsViewPresenter Presenter { get; }
        ArrayList DataSource { set;}
        void SetMenuItemsStatus(bool isARC, bool effDateEnabled, bool pubPrivEnabled);
        void ShowTOCForm(Control parent);
        void SetTitle(string workspaceName);
        void SetSummaryFooter(int itemCount,int docCount, long size);
    }

}
