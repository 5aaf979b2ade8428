/*
 * Declares four read-write email notification flags, for start, error, completion and all.
 */
using Lanvivio.ConfigManagerUI.Presenters;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.ConfigManagerUI.Interfaces
{
    public interface IEmailNotificationOptionsView : IBaseOptionsView
    {
        bool OnStart  { get; set; }
        bool OnError  { get; set; }
        bool OnComplete { get; set; }
        bool OnAll { get; set; }
    }
}
