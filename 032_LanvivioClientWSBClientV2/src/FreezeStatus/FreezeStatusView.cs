using System;
using System.Windows.Forms;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.ClientCommon;
using System.Drawing;
using Lanvivio.Common.Protocol.Remoting;
using System.Collections.Generic;

namespace Lanvivio.Client.WSBClientV2.FreezeStatus
{
    /// <summary>
    /// Represents freeze status bar.
    /// </summary>
    public partial class FreezeStatusView : UserControl, IFreezeStatusView, IView
    {
        #region Private Members

        private FreezeStatusViewPresenter presenter;

        #endregion

        #region Constructor

        public FreezeStatusView()
        {
            InitializeComponent();
            // The presenter subscribes to this view's UnFreeze event and to CommonData events in
            // its constructor. The bar reacts only after the view has been created.
            presenter = new FreezeStatusViewPresenter(this);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Retrieves the freeze status view presenter associated to this view.
        /// </summary>
        public FreezeStatusViewPresenter Presenter
        {
            get
            {
                return presenter;
            }
        }

        #endregion

        #region Public Method(s)

        /// <summary>
        /// Set text status for freeze status bar.
        /// </summary>
        public void SetFreezeStatusBarText(string message, string link)
        {
            labelControl_FreezeUnfreeze.Text = message;
            hyperLinkEdit1.Text = link;
        }

        /// <summary>
        /// Status for setting freezing form at runtime
        /// </summary>
        public void HighlightFreezeStatusBar()
        {
            // sets each freeze status bar inner control background color to yellow defined by #FFFF05
            this.BackColor = Color.FromArgb(255, 255, 5);
            // The inner controls have their own BackColor with UseBackColor set, so changing only
            // the UserControl's color would not repaint them.
            this.pictureEdit1.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 5);
            this.hyperLinkEdit1.Properties.Appearance.BackColor = Color.FromArgb(255, 255, 5);
        }
        #endregion

        #region Public event(s)

        /// <summary>
        /// Unfreeze event to notify about changing of freeze status
        /// </summary>
        public event EventHandler<StatusEventArgs> UnFreeze;

        #endregion

        #region Private method(s)

        /// <summary>
        /// Method that handles Unfreeze link event
        /// </summary>
        private void hyperLinkEdit1_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // With no subscriber, the click only records analytics and does not change the freeze
            // state.
            if (this.UnFreeze != null)
            {
                // Status false means unfreeze. The presenter forwards it to CommonData.
                this.UnFreeze(sender, new StatusEventArgs(false));
            }

            //track analytics for Unfreeze link
            AbstractController.m_instance.User.TrackAnalytics(Lanvivio.Common.Utilities.AnalyticsEventType_DALVIRIA.FreezeStatusAndUnfreezeLinkView, new Dictionary<string, object>()
            {
                { "Action", "UnFreeze Exchange" },
                { "Feature", "Exchange Freeze" },
                { "Exchange Frozen", false },
                { "Exchange ID", CommonData.Instance().CurrentWorkspace.WorkSpaceID }
            });
        }

        #endregion
    }
}
