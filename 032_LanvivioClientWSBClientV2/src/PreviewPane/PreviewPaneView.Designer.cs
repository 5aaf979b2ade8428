using System;
namespace Lanvivio.Client.WSBClientV2.PreviewPane
{
	partial class PreviewPaneView
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.pdfViewer = new pdftron.PDF.PDFViewCtrl();
            this.barBtnSave = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnPrint = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnPrev = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnNext = new DevExpress.XtraBars.BarButtonItem();
            this.barLblPageCount = new DevExpress.XtraBars.BarStaticItem();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // pdfViewer
            // 
            this.pdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfViewer.Location = new System.Drawing.Point(0, 24);
            this.pdfViewer.Name = "pdfViewer";
            this.pdfViewer.Size = new System.Drawing.Size(427, 286);
            this.pdfViewer.TabIndex = 1;
#pragma warning disable CS0618
            this.pdfViewer.Leave += new System.EventHandler(this.pdfViewer_Leave);
#pragma warning restore CS0618
            this.pdfViewer.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pdfViewer_MouseClick);
            this.pdfViewer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.pdfViewer_KeyDown);
            // 
            // barBtnSave
            // 
            this.barBtnSave.Caption = "Save";
            this.barBtnSave.Id = 1;
            this.barBtnSave.Name = "barBtnSave";
            this.barBtnSave.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barBtnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSave_ItemClick);
            // 
            // barBtnPrint
            // 
            this.barBtnPrint.Caption = "Print";
            this.barBtnPrint.Id = 0;
            this.barBtnPrint.Name = "barBtnPrint";
            this.barBtnPrint.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barBtnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPrint_ItemClick);
            // 
            // barBtnPrev
            // 
            this.barBtnPrev.Caption = "<< Previous";
            this.barBtnPrev.Id = 3;
            this.barBtnPrev.Name = "barBtnPrev";
            this.barBtnPrev.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barBtnPrev.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnPrev_ItemClick);
            // 
            // barBtnNext
            // 
            this.barBtnNext.Caption = "Next >>";
            this.barBtnNext.Id = 2;
            this.barBtnNext.Name = "barBtnNext";
            this.barBtnNext.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barBtnNext.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnNext_ItemClick);
            // 
            // barLblPageCount
            // 
            this.barLblPageCount.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barLblPageCount.Border = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.barLblPageCount.Caption = "Page {0} of {1}";
            this.barLblPageCount.Id = 4;
            this.barLblPageCount.Name = "barLblPageCount";
            this.barLblPageCount.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.barLblPageCount.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnPrev),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnNext),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLblPageCount)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBtnPrint,
            this.barBtnSave,
            this.barBtnNext,
            this.barBtnPrev,
            this.barLblPageCount});
            this.barManager1.MaxItemId = 11;
            // 
            // PreviewPaneView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pdfViewer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PreviewPaneView";
            this.Size = new System.Drawing.Size(427, 310);
            this.Load += new System.EventHandler(this.PreviewPaneView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

		private pdftron.PDF.PDFViewCtrl pdfViewer;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarButtonItem barBtnPrint;
		private DevExpress.XtraBars.BarButtonItem barBtnSave;
		private DevExpress.XtraBars.BarButtonItem barBtnPrev;
		private DevExpress.XtraBars.BarButtonItem barBtnNext;
		private DevExpress.XtraBars.BarStaticItem barLblPageCount;
	}
}
