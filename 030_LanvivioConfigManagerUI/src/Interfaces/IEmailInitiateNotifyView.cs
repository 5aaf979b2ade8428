/*
 * Declares the initiate-notification email page with only an editable subject and body.
 */
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public interface IEmailInitiateNotifyView : IBaseOptionsView
    {
        string Body { get; set; }
        string Subject { get; set; }

    }
}
