/*
 * A wizard tab user control that shows a grid pairing each mapping field's required flag and
 * display name with an import field picked from a dropdown. The constructor stores the parent
 * wizard, builds the controls, swaps the captions for resource strings, and only then creates its
 * presenter with itself as the view. The presenter side fills the grid through MatchFields and the
 * dropdown choices through ImportFields, and learns of edits through ImportFieldChanged. Error
 * messages look up a code through ILResources and fall back to a generic upload error text when
 * the lookup yields nothing.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Base;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.BaseUI.Messaging;
using ParticipantManager.Presenters.BulkJob;

namespace ParticipantManager.Views.BulkJob
{
    public partial class MatchFieldsTab : DevExpress.XtraEditors.XtraUserControl, IMatchFieldsTab, IWizardTab
    {
        private IBulkJobWizard               m_parent;
        private MatchFieldsTabPresenter      m_presenter;
        private ArrayList                    m_importFields = new ArrayList();

        public event EventHandler<EventArgs>               ImportFieldChanged;
        public event EventHandler<StatusEventArgs>         EnableNext;
        public event EventHandler<StatusEventArgs>         EnableBack;

        public MatchFieldsTab(IBulkJobWizard parentView)
        {
            m_parent = parentView;
            this.InitializeComponent();

            // Resources strings.
            this.labelMatchFields.Text  = ParticipantManager.Views.Properties.Resources.MFT_MatchFields;
            this.colIsRequired.Caption  = ParticipantManager.Views.Properties.Resources.MFT_ColReq;
            this.colILField.Caption     = ParticipantManager.Views.Properties.Resources.MFT_ColILField;
            this.colImportField.Caption = ParticipantManager.Views.Properties.Resources.MFT_ColImportField;

            // The presenter is created last so that anything it touches on the view during
            // construction finds the grid and captions already set up.
            m_presenter = new MatchFieldsTabPresenter(this);
        }

        #region --- Public Properties ---

        public IBulkJobWizard Parent
        {
            get { return m_parent; }
        }

        public IUIMappingField[] MatchFields
        {
            get 
            {
                // The as cast yields null when the data source is not an IUIMappingField array.
                return this.gridMappingFields.DataSource as IUIMappingField[];
            }

            set
            {
                // Assigning here replaces the design-time binding source as the grid's data
                // source.
                this.gridMappingFields.DataSource = value;
            }
        }

        public string[] ImportFields
        {
            set
            {
                // Clearing first stops the choices from piling up when the list is assigned more
                // than once.
                this.repcomboImportFields.Items.Clear();
                this.repcomboImportFields.Items.AddRange(value);
            }
        }
        #endregion

        #region --- Public Methods ---

        public void EnableNextBtn(bool enable)
        {
            // Nothing is raised when no handler is attached.
            if (this.EnableNext != null)
            {
                this.EnableNext(this, new StatusEventArgs(enable));
            }
        }

        public void ShowNoChangesMessage()
        {
            ILMessageBox.Show(this, ParticipantManager.Views.Properties.Resources.MFT_NoUpdateChanges, ParticipantManager.Views.Properties.Resources.PMV_Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public Boolean ShowWrkspcInQueError(string errorCode)
        {
            string ilError =  Lanvivio.Common.ILResources.ILResources.GetString(errorCode);

            // A null or empty lookup result falls back to the generic upload error text.
            if (String.IsNullOrEmpty(ilError))
            {
                ilError = ParticipantManager.Views.Properties.Resources.MFT_UploadError;
            }

            // Returns true only when the user picks OK; Cancel or closing the box returns false.
            return ILMessageBox.Show(this, ilError, ParticipantManager.Views.Properties.Resources.PMV_Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.OK;
        }

        public void ShowError(string errorCode)
        {
            string ilError = Lanvivio.Common.ILResources.ILResources.GetString(errorCode);
            if (String.IsNullOrEmpty(ilError))
            {
                ilError = ParticipantManager.Views.Properties.Resources.MFT_UploadError;
            }

            ILMessageBox.Show(this, ilError, ParticipantManager.Views.Properties.Resources.PMV_Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        #endregion

        #region --- Private Methods ---

        private void gridViewMappingFields_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (this.ImportFieldChanged != null)
            {
                // The grid view's sender and arguments are passed through unchanged, so listeners
                // can read which cell changed.
                this.ImportFieldChanged(sender, e);
            }
        }


        private void repcomboImportFields_EditValueChanged(object sender, EventArgs e)
        {
            // This basically commits the value of the dropdown to the grid so that it does not have to be 
            // double clicked.
            this.gridViewMappingFields.PostEditor();
        }
        #endregion

        #region IWizardTab methods

        public IBulkJobWizard ParentView
        {
            get 
            {
                return m_parent;
            }
        }

        public Presenters.BulkJob.IBulkBasePresenter Presenter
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
                return ParticipantManager.Views.Properties.Resources.MFT_StepName;
            }
        }

        public string StepDescription
        {
            get 
            {
                return ParticipantManager.Views.Properties.Resources.MFT_StepDesc;
            }
        }
        #endregion
    }
}
