using System.ComponentModel;
using System.Windows;
using DevExpress.XtraBars;
using Lanvivio.Client.WSBClientV2.WorkspaceExplorer;
using Lanvivio.Client.BaseUI;
namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails.WorkspaceExplorer
{    
    public class WorkspaceExplorerView : DevExpress.XtraEditors.XtraUserControl, IWorkspaceExplorerView, IView
    {
        #region Member Variables        
        private System.ComponentModel.BindingList<Lanvivio.Client.WSBClientV2.Common.UIContentItem> m_contentList;
        private WorkspaceExplorerViewPresenter m_myPresenter;
        #endregion 

        public WorkspaceExplorerView()
        {
            InitializeComponent();
            m_myPresenter = new WorkspaceExplorerViewPresenter(this);
            init();
        }
        public WorkspaceExplorerViewPresenter Presenter
        {
            get
            {
                return m_myPresenter;
            }
        }
        
        public BindingList<Lanvivio.Client.WSBClientV2.Common.UIContentItem> ContentList 
        {
            get { return m_contentList; }
            set { m_contentList = value; treeListTOC.DataSource = m_contentList; } 
        }
        
        private void init()
        {
            m_contentList = new BindingList<Lanvivio.Client.WSBClientV2.Common.UIContentItem>();
            m_contentList.AllowNew = true;
            m_contentList.AllowRemove = false;
            m_contentList.RaiseListChangedEvents = true;
            m_contentList.AllowEdit = true;
            treeListTOC.DataSource = m_contentList;
        }

        #region Component Designer generated code

        /// <summary>
        /// Free resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container(); 
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Lanvivio.Client.WSBClientV2.WorkspaceDetails.WorkspaceExplorer.WorkspaceExplorerView));

            this.toolBar = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barBtnPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnExport = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components); 
            this.treeListTOC = new DevExpress.XtraTreeList.TreeList();
            this.treeColIndex = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeColTitle = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeColAction = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeColSize = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeColDateUpdate = new DevExpress.XtraTreeList.Columns.TreeListColumn();

            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).BeginInit(); 
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit(); 
            ((System.ComponentModel.ISupportInitialize)(this.treeListTOC)).BeginInit(); 

            this.SuspendLayout();
            // 
            // toolBar
            //             
            this.toolBar.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1}); 
            this.toolBar.DockControls.Add(this.barDockControlTop);
            this.toolBar.DockControls.Add(this.barDockControlBottom); 
            this.toolBar.DockControls.Add(this.barDockControlLeft); 
            this.toolBar.DockControls.Add(this.barDockControlRight); 
            this.toolBar.Form = this; 
            this.toolBar.Items.AddRange(new DevExpress.XtraBars.BarItem[] {this.barBtnPrint, this.barBtnExport}); 
            this.toolBar.MaxItemId = 2; 
            // 
            // bar1
            //             
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0; 
            this.bar1.DockRow = 0; 
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top; 
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExport)}); 
            this.bar1.Text = "Tools"; 
            // 
            // barBtnPrint
            //             
            this.barBtnPrint.Caption = "Print"; 
            this.barBtnPrint.Id = 0; 
            this.barBtnPrint.Name = "barBtnPrint";             
            // 
            // barBtnExport
            //             
            this.barBtnExport.Caption = "Export..."; 
            this.barBtnExport.Id = 1; 
            this.barBtnExport.Name = "barBtnExport";             
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream"))); 
                        
            // 
            // treeListTOC
            //
            this.treeListTOC.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {this.treeColIndex, this.treeColTitle, this.treeColAction, this.treeColSize, this.treeColDateUpdate});            
            this.treeListTOC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListTOC.Location = new System.Drawing.Point(0, 24);
            this.treeListTOC.Name = "treeListTOC";           
            this.treeListTOC.BeginUnboundLoad();
            this.treeListTOC.AppendNode(new object[] {
            "1.0",
            "Test",
            null,
            null,
            null}, -1); 
            this.treeListTOC.AppendNode(new object[5], 0); 
            this.treeListTOC.EndUnboundLoad(); 
            this.treeListTOC.OptionsView.ShowIndicator = false; 
            this.treeListTOC.Size = new System.Drawing.Size(413, 249);
            this.treeListTOC.TabIndex = 4; 
            // 
            // treeColIndex
            // 
            this.treeColIndex.Caption = "#";
            this.treeColIndex.FieldName = "Index";
            this.treeColIndex.MinWidth = 38; 
            this.treeColIndex.Name = "treeColIndex"; 
            this.treeColIndex.Visible = true;
            this.treeColIndex.VisibleIndex = 2;
            this.treeColIndex.Width = 46;
            // 
            // treeColTitle
            // 
            this.treeColTitle.Caption = "Title";
            this.treeColTitle.FieldName = "Title";
            this.treeColTitle.MinWidth = 38; 
            this.treeColTitle.Name = "treeColTitle"; 
            this.treeColTitle.Visible = true;
            this.treeColTitle.VisibleIndex = 0;
            this.treeColTitle.Width = 170;
            // 
            // treeColAction
            // 
            this.treeColAction.Caption = "Action";
            this.treeColAction.FieldName = "Action";  
            this.treeColAction.Name = "treeColAction"; 
            this.treeColAction.Visible = true;
            this.treeColAction.VisibleIndex = 1;
            this.treeColAction.Width = 176;
            // 
            // treeColSize
            // 
            this.treeColSize.Caption = "Size";
            this.treeColSize.FieldName = "Size";  
            this.treeColSize.Name = "treeColSize"; 
            // 
            // treeColDateUpdate
            // 
            this.treeColDateUpdate.Caption = "Date Update";
            this.treeColDateUpdate.FieldName = "Date Update";  
            this.treeColDateUpdate.Name = "treeColDateUpdate"; 
            // 
            // WorkspaceExplorerView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeListTOC); 
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop); 
            this.Name = "WorkspaceExplorerView";
            this.Size = new System.Drawing.Size(413, 273);                        
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).EndInit(); 
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit(); 
            ((System.ComponentModel.ISupportInitialize)(this.treeListTOC)).EndInit(); 
            
            this.ResumeLayout(false);
            

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager toolBar;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barBtnPrint;
        private DevExpress.XtraBars.BarButtonItem barBtnExport;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraTreeList.TreeList treeListTOC;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeColIndex;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeColTitle;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeColAction;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeColSize;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeColDateUpdate;
    }


}
