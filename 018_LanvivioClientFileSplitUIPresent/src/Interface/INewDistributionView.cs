/*
 * Dialog contract for naming a new distribution: on ProcessAction the presenter reads the name and
 * type, then pushes back the length limit, validity and error text.
 */
using System;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    public interface INewDistributionView : IView
    {
        event EventHandler<EventArgs> ProcessAction;

        DistributionAction CurrentAction { get; }

        string NewDistributionName { get; }

        DistributionType NewDistributionType { get; }

        int PostingNameMaxLength { set; }

        string ErrorMessage { set; }

        bool ValidName { set; }
    }
}
