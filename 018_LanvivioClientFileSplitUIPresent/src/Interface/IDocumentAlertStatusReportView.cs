/*
 * Report view contract with no events: the presenter only pushes mapping rows and a name, and
 * reports errors through a method that takes two extra bool flags.
 */
using System.ComponentModel;

using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    public interface IDocumentAlertStatusReportView : IView
    {
        BindingList<MappingColumn> Data { set; }

        string DistributionName { set; }

        void ShowErrorMessage(string errorMessage, bool isCaptionRequired, bool isGeneralException);
    }
}
