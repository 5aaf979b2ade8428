namespace Lanvivio.Client.FileSplit.UI.Presenters
{
    using Lanvivio.Client.FileSplit.UI.Interface;

    /// <summary>
    /// This class is the presenter for the main screen view
    /// </summary>
    public class MainScreenPresenter : FileSplitProgressNotificationPresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MainScreenPresenter" /> class.
        /// </summary>
        /// <param name="mView">The m view.</param>
        public MainScreenPresenter(IMainScreenView mView)
            : base(mView)
        {
        }
    }
}
