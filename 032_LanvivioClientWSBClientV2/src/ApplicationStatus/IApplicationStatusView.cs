namespace Lanvivio.Client.WSBClientV2.ApplicationStatus
{
	using BaseUI;

	/// <summary>
	/// Interface IApplicationStatusView
	/// </summary>
	public interface IApplicationStatusView : IView
	{
		/// <summary>
		/// Gets presenter.
		/// </summary>
		/// <value>
		/// The view presenter
		/// </value>
		ApplicationStatusViewPresenter Presenter { get; }

		/// <summary>
		/// Sets Login progress bar message.
		/// </summary>
		/// <value>
		/// The login message.
		/// </value>
		string LoginMessage { set; }

		/// <summary>
		/// Sets Workspace progress bar message.
		/// </summary>
		/// <value>
		/// The work space message.
		/// </value>
		string WorkSpaceMessage { set; }

		/// <summary>
		/// Sets ShowProgressBar.
		/// </summary>
		/// <value>
		/// The show progress bar.
		/// </value>
		bool ShowProgressBar { set; }

		/// <summary>
		/// Sets show open link.
		/// </summary>
		/// <value>
		/// The show open link.
		/// </value>
		bool ShowOpenLink { set; }

        /// <summary>
        /// Sets tool tip message for login message control.
        /// </summary>
        /// <value>
        /// The login message tool tip.
        /// </value>
        string LoginMessageTooltip { set; }
	}
}
