/*
 * Shows an offline-mode message in a strip beside an icon; its presenter, or any holder of the
 * view, changes the message through SetOfflineModeText.
 */
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;

namespace Lanvivio.Client.WSBClientV2.OfflineMode
{
    public partial class OfflineModeView : UserControl, IOfflineModeView, IView
    {
        private OfflineModeViewPresenter presenter;

        public OfflineModeView()
        {
            this.InitializeComponent();

            // InitializeComponent runs first, so the label already exists if the presenter writes
            // to it while being built.
            this.presenter = new OfflineModeViewPresenter(this);
        }

        #region IOfflineModeView Members

        public OfflineModeViewPresenter Presenter
        {
            get { return this.presenter; }
            set { this.presenter = value; }
        }

        public void SetOfflineModeText(string message)
        {
            this.labelControl_Offline.Text = message;
        }

        #endregion
    }
}
