/*
 * Modal dialog that asks whether to open the locally saved copy of a workspace or a current copy;
 * its buttons return Yes for the saved copy, OK for the current copy and Cancel, and the presenter
 * branches on that result. The constructor builds the presenter and takes the main form as owner,
 * CheckOpenWorkspace fills in the workspace-specific texts and shows the dialog, and the Load
 * handler sets the fixed texts and icon as it appears.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Lanvivio.Common.BusinessObject.Interface;
using System.Drawing;
using Lanvivio.Client.BaseUI;
using System.Globalization;
using Lanvivio.Client.WSBClientV2.Properties;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;

namespace Lanvivio.Client.WSBClientV2.OpenWorkspace
{
    public partial class OpenWorkspaceView : DevExpress.XtraEditors.XtraForm, IOpenWorkspaceView, IView
    {
        /// <summary>
        /// Taken once from MainForm.WSBMainForm at construction, it owns both this dialog and the
        /// presenter's message boxes.
        /// </summary>
        private Control m_parentWindow;
        private OpenWorkspacePresenter m_presenter;

        /// <summary>
        /// Creates the view and its presenter.
        /// </summary>
        public OpenWorkspaceView()
        {
            InitializeComponent();

            // create the Presenter for this View.
            m_presenter = new OpenWorkspacePresenter(this);

            m_parentWindow = MainForm.WSBMainForm;
        }

        public Control ParentWindow
        {
            get
            {
                return m_parentWindow;
            }
        }
        #region IOpenWorkspaceForm Members

        public OpenWorkspacePresenter Presenter
        {
            get { return m_presenter; }
        }

        /// <summary>
        /// Fills in the workspace name and the saved copy's date and time before showing; with no
        /// saved file detail the date shown is DateTime.MinValue.
        /// </summary>
        public DialogResult CheckOpenWorkspace(IWorkspace workspace)
        {
            memoSaveWorkspace.Text = string.Format(CultureInfo.CurrentCulture,
                Resources.OWV_OpenSavedCopy, workspace.getName());

            var SavedWorkspaceFileInfo = workspace.getSavedWorkspaceDetail();
            var lastWriteTime = SavedWorkspaceFileInfo != null
                                     ? SavedWorkspaceFileInfo.LastWriteTime
                                     : DateTime.MinValue;
            memoWorkspaceInfo.Text = string.Format(CultureInfo.CurrentCulture,
                Resources.OWV_LocalCopyInfo, 
                lastWriteTime.ToShortDateString(), 
                lastWriteTime.ToShortTimeString());

            // Use transparent backgrounds for the Asphalt World skin
            if (string.Compare(Theme.CurrentSkinName, "The Asphalt World", true) == 0)
            {
                memoSaveWorkspace.BackColor = Theme.TransparentBackColor;
                picIcon.BackColor = Theme.TransparentBackColor;
                memoWorkspaceInfo.BackColor = Theme.TransparentBackColor;
            }

            // The result is the DialogResult of the pressed button, which the presenter reads as
            // the user's choice.
            return ShowDialog(m_parentWindow);
        }

        #endregion
        /// <summary>
        /// Runs during ShowDialog, after CheckOpenWorkspace has set its texts, and replaces the
        /// designer's title, option text and button captions with resource strings.
        /// </summary>
        private void OpenWorkspaceView_Load(object sender, EventArgs e)
        {
            this.picIcon.Image = SystemIcons.Exclamation.ToBitmap();

            // set the form title
            this.Text = ILResources.ILWorkspaceBuilder;

            // set the label on the top of the buttons
            memoSaveOptions.Text = Resources.OWV_OpenWorkspaceOptions;

            // Use a transparent background for the Asphalt World skin
            if (string.Compare(Theme.CurrentSkinName, "The Asphalt World", true) == 0)
            {
                memoSaveOptions.BackColor = Theme.TransparentBackColor;
            }

            // set the SimpleButton text
            this.btnOpenSaved.Text = Resources.OWV_OpenSaved;
            this.btnOpenCurrent.Text = Resources.OWV_OpenCurrent;
            this.btnCancel.Text = Resources.OWV_Cancel;

        }
    }
}
