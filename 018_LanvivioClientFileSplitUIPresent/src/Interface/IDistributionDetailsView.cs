/*
 * View contract for a distribution's mapping columns: the view raises ProcessAction, the presenter
 * reads CurrentAction, and every other member is a write-only input pushed by the presenter.
 */
using System;
using System.ComponentModel;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    public interface IDistributionDetailsView : IView
    {
        event EventHandler<EventArgs> ProcessAction;

        DistributionAction CurrentAction { get; }

        BindingList<MappingColumn> Data { set; }

        string DistributionName { set; }

        bool HidePostingItems { set; }

        bool ShowPublicationName { set; }
    }
}
