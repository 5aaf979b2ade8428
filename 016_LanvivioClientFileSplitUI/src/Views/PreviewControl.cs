/*
 * Lists the items a distribution will produce in a read-only grid and shows the focused item's
 * generated PDF in a viewer beside it. Assigning Data and moving the grid's focus both end in
 * ShowItem, which builds a new PDFDoc only for a file that qualifies and otherwise assigns null.
 * The PDFDocument setter is the only route by which the viewer receives a document.
 * ShowUniqueIdentifier toggles the first grid column, and ShowHidePDFView collapses the split so
 * only the grid remains.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Properties;
using Lanvivio.Common.Utilities;
using pdftron.PDF;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Client.FileSplit.UI.Views
{
    /// <summary>
    /// The confirmation step of the wizard: the documents the distribution will produce, and the
    /// generated PDF of the selected one beside the list.
    /// </summary>
    public class PreviewControl : XtraUserControl
    {
        #region Private Fields
        /// <summary>
        /// Bound as the grid's data source; the grid's focused row, not this list, decides which
        /// item is previewed.
        /// </summary>
        private BindingList<DistributionItemUIObject> data;
        private DistributionType distributionType;
        /// <summary>
        /// Document currently handed to the viewer; a new instance replaces it on every selection,
        /// and it is null when nothing qualifies.
        /// </summary>
        private PDFDoc pdfDocument;
        private SplitContainerControl previewSplitContainer;
        private GridControl itemsGridControl;
        private GridView itemsGridView;
        private GridColumn colUniqueIdentifier;
        private GridColumn colFileName;
        private GridColumn colFolderName;
        private PDFViewCtrl pdfViewCtrl;
        #endregion

        #region Constructor
        public PreviewControl()
        {
            InitializeComponent();
            // Hooked after InitializeComponent so the grid view exists; every focus move reopens
            // the preview through ShowItem.
            this.itemsGridView.FocusedRowChanged += OnFocusedRowChanged;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The documents to preview; the first one is shown at once.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<DistributionItemUIObject> Data
        {
            get { return data; }
            set
            {
                data = value;
                // The grid is bound before it is asked for its focused row, so the first item can
                // be shown at once; with a null or empty list the as-cast yields null and ShowItem
                // clears the viewer.
                this.itemsGridControl.DataSource = data;
                ShowItem(this.itemsGridView.GetFocusedRow() as DistributionItemUIObject);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DistributionType DistributionType
        {
            get { return distributionType; }
            set { distributionType = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowUniqueIdentifier
        {
            // The column's own Visible flag is the stored state, so no separate field has to be
            // kept in step with it.
            get { return this.colUniqueIdentifier.Visible; }
            set { this.colUniqueIdentifier.Visible = value; }
        }

        /// <summary>
        /// The document shown in the viewer.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PDFDoc PDFDocument
        {
            get { return pdfDocument; }
            set
            {
                pdfDocument = value;
                // ShowItem passes null here when the focused item has no usable PDF.
                this.pdfViewCtrl.SetDoc(pdfDocument);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Shows or hides the document viewer beside the list.
        /// </summary>
        public void ShowHidePDFView(bool show)
        {
            // Panel1 alone leaves only the grid; Both brings back the viewer beside it.
            this.previewSplitContainer.PanelVisibility = show ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel1;
        }
        #endregion

        #region Private Methods
        private void OnFocusedRowChanged(object sender, EventArgs e)
        {
            ShowItem(this.itemsGridView.GetFocusedRow() as DistributionItemUIObject);
        }

        /// <summary>
        /// Opens the generated file of the item; an item with no generated PDF clears the viewer.
        /// </summary>
        private void ShowItem(DistributionItemUIObject item)
        {
            // The checks short-circuit left to right, so the file calls never see a null or empty
            // path. The extension test ignores case: "Out.PDF" opens, while "Out.docx" or a path
            // whose file has been deleted clears the viewer.
            if (item != null && !string.IsNullOrEmpty(item.GeneratedFilePath) && LongPaths.File.Exists(item.GeneratedFilePath)
                && string.Equals(LongPaths.Path.GetExtension(item.GeneratedFilePath), ".pdf", StringComparison.OrdinalIgnoreCase))
            {
                // A fresh document is opened for every selection, even when the same item is
                // focused again.
                PDFDocument = new PDFDoc(item.GeneratedFilePath);
            }
            else
            {
                PDFDocument = null;
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Each column's FieldName must match a property name of DistributionItemUIObject, because
        /// the grid binds columns to the bound objects by name.
        /// </summary>
        private void InitializeComponent()
        {
            this.previewSplitContainer = new SplitContainerControl();
            this.itemsGridControl = new GridControl();
            this.itemsGridView = new GridView();
            this.colUniqueIdentifier = new GridColumn();
            this.colFileName = new GridColumn();
            this.colFolderName = new GridColumn();
            this.pdfViewCtrl = new PDFViewCtrl();
            this.SuspendLayout();
            // 
            // previewSplitContainer
            // 
            this.previewSplitContainer.Dock = DockStyle.Fill;
            this.previewSplitContainer.Name = "previewSplitContainer";
            this.previewSplitContainer.Panel1.Controls.Add(this.itemsGridControl);
            this.previewSplitContainer.Panel2.Controls.Add(this.pdfViewCtrl);
            this.previewSplitContainer.SplitterPosition = 360;
            // 
            // itemsGridControl
            // 
            this.itemsGridControl.Dock = DockStyle.Fill;
            this.itemsGridControl.MainView = this.itemsGridView;
            this.itemsGridControl.Name = "itemsGridControl";
            this.itemsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.itemsGridView});
            // 
            // itemsGridView
            // 
            this.itemsGridView.Columns.AddRange(new GridColumn[] {
            this.colUniqueIdentifier,
            this.colFileName,
            this.colFolderName});
            this.itemsGridView.GridControl = this.itemsGridControl;
            this.itemsGridView.Name = "itemsGridView";
            this.itemsGridView.OptionsBehavior.Editable = false;
            this.itemsGridView.OptionsView.ShowGroupPanel = false;
            // 
            // colUniqueIdentifier
            // 
            this.colUniqueIdentifier.Caption = Resources.CRC_UniqueIdentifier;
            this.colUniqueIdentifier.FieldName = "MappingColumnName";
            this.colUniqueIdentifier.Name = "colUniqueIdentifier";
            this.colUniqueIdentifier.Visible = true;
            this.colUniqueIdentifier.VisibleIndex = 0;
            // 
            // colFileName
            // 
            this.colFileName.Caption = Resources.EDISC_FileName;
            this.colFileName.FieldName = "FileName";
            this.colFileName.Name = "colFileName";
            this.colFileName.Visible = true;
            this.colFileName.VisibleIndex = 1;
            // 
            // colFolderName
            // 
            this.colFolderName.Caption = Resources.EDISC_FolderName;
            this.colFolderName.FieldName = "FolderName";
            this.colFolderName.Name = "colFolderName";
            this.colFolderName.Visible = true;
            this.colFolderName.VisibleIndex = 2;
            // 
            // pdfViewCtrl
            // 
            this.pdfViewCtrl.Dock = DockStyle.Fill;
            this.pdfViewCtrl.Name = "pdfViewCtrl";
            // 
            // PreviewControl
            // 
            this.Controls.Add(this.previewSplitContainer);
            this.Name = "PreviewControl";
            this.Size = new Size(774, 433);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
