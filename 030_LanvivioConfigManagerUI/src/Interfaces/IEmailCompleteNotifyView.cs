/*
 * Declares a completion email page with an editable subject and body and an include-output flag.
 */
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public interface IEmailCompleteNotifyView : IBaseOptionsView
    {
        string Body { get; set; }
        string Subject { get; set; }
        bool IncludeOutput { get; set; }
    }
}
