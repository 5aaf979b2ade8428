/*
 * Shows a grid that pairs each IL field with an import field picked from a drop-down, as one step
 * of the upload document wizard. The presenter it creates supplies mapping rows through
 * MatchFields and the choices through ImportFields. The view reports back with events: EnableNext
 * when asked, and ImportFieldChanged whenever a grid cell changes. Picking from the drop-down
 * posts the editor at once, so the row updates and the event fires before the user leaves the
 * cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Windows.Forms;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Interfaces;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Presenters;
using Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Views
{
    public partial class MatchFieldsView : DevExpress.XtraEditors.XtraUserControl, IMatchFieldsTab
    {
        private IUploadDocumentWizard m_parent;
        private MatchFieldsTabPresenter m_presenter;
        private ArrayList m_importFields = new ArrayList();

        public event EventHandler<StatusEventArgs> EnableNext;
        public event EventHandler<StatusEventArgs> EnableBack;
        public event EventHandler<StatusEventArgs> EnableImport;
        public event EventHandler<EventArgs> ImportFieldChanged;


        public MatchFieldsView(IUploadDocumentWizard parentView)
        {
            // Controls must exist before InitializeResources replaces the designer's column
            // captions with the resource text.
            InitializeComponent();
            InitializeResources();

            m_parent = parentView;
            // The presenter is created last and is given this view as its IMatchFieldsTab.
            m_presenter = new MatchFieldsTabPresenter(this);
        }

        private void InitializeResources()
        {
            colIsRequired.Caption = Properties.Resources.MFT_ColReq;
            colILField.Caption = Properties.Resources.MFT_ColILField;
            colImportField.Caption = Properties.Resources.MFT_ColImportField;
        }

        public UIMappingField[] MatchFields
        {
            // Returns null if the grid holds anything other than a UIMappingField array, including
            // before any rows are set.
            get { return gridMappingFields.DataSource as UIMappingField[]; }
            set { gridMappingFields.DataSource = value; }
        }

        public string[] ImportFields
        {
            set
            {
                // Clearing first means the new list replaces, rather than adds to, the choices
                // offered in every row's import field editor.
                this.repcomboImportFields.Items.Clear();
                this.repcomboImportFields.Items.AddRange(value);
            }
        }

        public void EnableNextBtn(bool enable)
        {
            if (this.EnableNext != null)
                this.EnableNext(this, new StatusEventArgs(enable));
        }

        public IUploadDocumentWizard ParentView
        {
            get { return this.m_parent; }
        }

        public ITabBasePresenter Presenter
        {
            get { return this.m_presenter; }
        }

        public string StepName
        {
            get { return Properties.Resources.MFT_StepName; }
        }

        public string StepDescription
        {
            get { return Properties.Resources.MFT_StepDesc; }
        }

        private void gridViewMappingFields_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Passes on the grid view as sender, with the original cell arguments unchanged.
            if (this.ImportFieldChanged != null)
                this.ImportFieldChanged(sender, e);
        }

        private void repcomboImportFields_EditValueChanged(object sender, EventArgs e)
        {
            this.gridViewMappingFields.PostEditor();
        }
    }
}
