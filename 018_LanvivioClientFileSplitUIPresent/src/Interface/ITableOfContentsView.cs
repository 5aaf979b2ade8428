/*
 * View contract for a table of contents. Items come in through the write-only DataSource, and the
 * view raises ItemSelected and exposes the chosen SelectedFolder.
 */
using System;
using System.Collections;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    public interface ITableOfContentsView : IView
    {
        event EventHandler<EventArgs> ItemSelected;

        ArrayList DataSource { set; }

        TOCItem SelectedFolder { get; }

        void SetTitle(string workspaceName);

        void ShowTOCForm();
    }
}
