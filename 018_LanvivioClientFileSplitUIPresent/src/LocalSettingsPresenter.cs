namespace Lanvivio.Client.FileSplit.UI.Presenters
{
    using Lanvivio.Client.FileSplit.UI.Interface;

    /// <summary>
    /// This class is the presenter for the local settings view
    /// </summary>
    public class LocalSettingsPresenter : FileSplitProgressNotificationPresenter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalSettingsPresenter" /> class.
        /// </summary>
        /// <param name="mView">The m view.</param>
        public LocalSettingsPresenter(ILocalSettingsView mView)
            : base(mView)
        {
        }
    }
}
