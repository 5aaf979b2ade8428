/*
 * Value-set view contract over IValueSetBase: the presenter pushes settings and label visibility,
 * and InWizard is the one value it reads back.
 */
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;

namespace Lanvivio.Client.FileSplit.UI.Interface
{
    public interface IEditValueSet : IValueSetBase
    {
        DistributionSettingsUIObject Data { set; }

        bool InWizard { get; }

        bool ShowAlertLabel { set; }

        bool ShowAlertMessage { set; }

        bool ShowAlertMessageLabel { set; }

        bool ShowAlertSubject { set; }

        bool ShowAlertSubjectLabel { set; }

        bool ShowDeliverImmediatelyLabel { set; }
    }
}
