/*
 * Search view contract: on ProcessAction the presenter reads CurrentAction and the filter, and
 * supplies the exchanges to choose from.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    public interface ISearchView : IView
    {
        event EventHandler<EventArgs> ProcessAction;

        SearchAction CurrentAction { get; }

        SearchFilterUIObject SearchFilterCriteria { get; }

        List<ExchangeUIObject> WorkspaceList { set; }
    }
}
