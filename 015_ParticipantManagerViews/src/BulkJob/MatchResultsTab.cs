/*
 * Shows the imported participants in a grid so they can be reviewed, as one tab of the bulk job
 * wizard. The presenter built in the constructor works the view through IMatchResultsTab: it sets
 * the participant array as the grid's data, fills the role combo, and turns Next on or off through
 * EnableNext. A committed row edit raises ParticipantUpdated, the status column is drawn with an
 * icon, and a row's action decides which cells can be edited.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using Lanvivio.Common;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common.BusinessObject.Interface;

using ParticipantManager.Presenters;
using ParticipantManager.Presenters.BulkJob;
using ParticipantManager.Views.Properties;
using System.ComponentModel;

namespace ParticipantManager.Views.BulkJob
{
    public partial class MatchResultsTab : DevExpress.XtraEditors.XtraUserControl, IMatchResultsTab, IWizardTab
    {
        public event EventHandler<StatusEventArgs> EnableNext;
        public event EventHandler<StatusEventArgs> EnableBack;
        public event EventHandler<EventArgs> ActivateTab;
        public event EventHandler<EventArgs> GoNextTab;
        public event EventHandler<EventArgs> ParticipantUpdated;
        MatchResultsTabPresenter m_presenter;
        IBulkJobWizard m_parent;
        /// <summary>
        /// InitializeComponent has to run before the captions are replaced with resource strings,
        /// and the presenter is built last so the grid and columns already exist.
        /// </summary>
        public MatchResultsTab(IBulkJobWizard parentView)
        {
            m_parent = parentView;
            InitializeComponent();
            colFName.Caption = Resources.MRT_ColFName;
            colLName.Caption = Resources.MRT_ColLName;
            colEmail.Caption = Resources.MRT_ColEMail;
            colPhone.Caption = Resources.MRT_Phone;
            colOrg.Caption = Resources.MRT_Org;
            colRole.Caption = Resources.MRT_Role;
            colAction.Caption = Resources.MRT_Status;
            m_presenter = new MatchResultsTabPresenter(this);
        }

        #region IMatchResultsTab members and related

        /// <summary>
        /// This replaces the designer's binding source with the array itself, so current rows can
        /// only be read back from the grid.
        /// </summary>
        public IUIImportParticipant[] Participants { set { gridParticipants.DataSource = value; } }

		public void EnableNextBtn(bool enable)
		{
            if (EnableNext != null)
            {
                EnableNext(this, new StatusEventArgs(enable));
            }
		}

        /// <summary>
        /// The combo is cleared before the null check, so a null list leaves the combo with no
        /// roles instead of the old ones.
        /// </summary>
        public void SetRoleTypes(List<string> roleTypes)
        {
            repComboRoles.Items.Clear();
            if (roleTypes == null)
            {
                return;
            }

            repComboRoles.Items.AddRange(roleTypes.ToArray());
        }
        #endregion

        #region ITaskTab members and related
        public IBulkJobWizard ParentView { get { return m_parent; } }
        public IBulkBasePresenter Presenter
        {
            get
            {
                return m_presenter;
            }
        }
        public string StepName
        {
            get
            {
                return Resources.MRT_StepName;
            }
        }
        public string StepDescription
        {
            get
            {
                return Resources.MRT_StepDesc;
            }
        }
        #endregion

        /// <summary>
        /// The edited participant is passed as the sender and the event args are null, so handlers
        /// must read the sender.
        /// </summary>
        private void gridViewParticipants_RowUpdated(object sender, RowObjectEventArgs e)
        {
            IUIImportParticipant updatedParticipant = e.Row as IUIImportParticipant;
            if (ParticipantUpdated != null && updatedParticipant != null)
            {
                ParticipantUpdated.Invoke(updatedParticipant, null);
            }
        }

        /// <summary>
        /// Only the Action column is drawn by hand; other columns, and rows with no participant,
        /// keep the default drawing.
        /// </summary>
        private void gridViewParticipants_CustomDrawCell(Object sender, RowCellCustomDrawEventArgs e)
        {
            var participant = gridViewParticipants.GetRow(e.RowHandle) as IUIImportParticipant;
            if (participant == null) return;

            // Draw an action image and a text next to it
            if (e.Column == colAction)
            {
                Image image = null;
                switch (participant.Action)
                {
                    case ChangeStatus.ADDABLE:
                    case ChangeStatus.WORKSPACE_USER_GROUP_UPDATE_USER_ROLE:
                        // Indices 0, 1 and 2 of imagesActions are tied to these statuses, so the
                        // image stream order must match them.
                        image = imagesActions.Images[0];
                        break;

                    case ChangeStatus.Removed:
                    case ChangeStatus.Deleted:
                        image = imagesActions.Images[1];
                        break;

                    case ChangeStatus.UPDATABLE:
                        image = imagesActions.Images[2];
                        break;
                }

                // The icon is a square as tall as the cell at its left edge, and the text starts
                // after it. For example, a cell 100 wide and 16 high gets a 16x16 icon and text in
                // the last 80 pixels, starting 20 in; the gap stays even without an image.
                Rectangle r = e.Bounds;
                if (image != null)
                {
                    e.Graphics.DrawImage(image, r.Left, r.Top, r.Height, r.Height);
                }
                    r.Width -= r.Height + 4;
                    r.X += r.Height + 4;
                    e.Appearance.DrawString(e.Cache, e.DisplayText, r);
                // Setting Handled stops the grid from drawing over this output.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Checks run in order: the e-mail of an addable placeholder user is locked, rows with any
        /// other changed action stay editable, and unchanged rows allow only Role.
        /// </summary>
        private void gridViewParticipants_ShowingEditor(object sender, CancelEventArgs e)
        {
            IUIImportParticipant participant = gridViewParticipants.GetRow(gridViewParticipants.FocusedRowHandle) as IUIImportParticipant;
            if (participant == null) return;

            if (gridViewParticipants.FocusedColumn == colEmail && participant.IsPlaceHolderUser && participant.Action == ChangeStatus.ADDABLE)
            {
                e.Cancel = true;
                return;
            }

            if (participant.Action != ChangeStatus.NotChanged) return;

            if (gridViewParticipants.FocusedColumn == colRole) return;

            e.Cancel = true;
        }
    }
}
