namespace Lanvivio.Client.WSBClientV2.ApplicationStatus
{
    using Lanvivio.Client.BaseUI;

    /// <summary>
    /// All members except Presenter are write-only, so the view returns no state through this
    /// contract.
    /// </summary>
    public interface IApplicationStatusView : IView
    {
        ApplicationStatusViewPresenter Presenter { get; }

        string WorkSpaceMessage { set; }

        string LoginMessage { set; }

        bool ShowProgressBar { set; }

        bool ShowOpenLink { set; }

        string LoginMessageTooltip { set; }
    }
}
