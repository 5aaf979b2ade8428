/*
 * Shows a PDF file in a docked pane and lets the user page through it, save it and print it. The
 * presenter created in the constructor feeds file paths into the PDFDocument setter, which loads
 * the file into the PDFNet viewer, finds the enclosing dock panel on first use and makes it
 * visible. Hiding the panel unloads the document and clears the stored path. Printing shares a
 * page iterator and a renderer between the Print click and the PrintPage callback. Input handlers
 * keep the page label current.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using System.Drawing;
using Lanvivio.Common.Utilities;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.Exceptions;
using System.Globalization;

namespace Lanvivio.Client.WSBClientV2.PreviewPane
{
    #region Class PreviewPaneView

    public partial class PreviewPaneView : DevExpress.XtraEditors.XtraUserControl, IPreviewPaneView, IView
    {
        #region Private Members

        /// <summary>
        /// Path of the document shown in the viewer; set only after a successful load and emptied
        /// when the panel is hidden.
        /// </summary>
        private string m_curPDFDoc;
        /// <summary>
        /// First DockPanel ancestor of the viewer, looked up by the PDFDocument setter; while it is
        /// null, ShowHidePDFView does nothing.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockPanel m_dockPanel;
        private PreviewPanePresenter m_myPresenter;
        /// <summary>
        /// Non-null only while a print job runs, so it also marks printing as busy.
        /// </summary>
        private pdftron.PDF.PDFDraw m_pdfDraw;
        private pdftron.PDF.PageIterator m_printIter;

        #endregion

        #region Constructors

        public PreviewPaneView()
        {
            InitializeComponent();
            // The presenter subscribes to preview events, so file paths can reach PDFDocument from
            // this point on.
            m_myPresenter = new PreviewPanePresenter(this);
            pdfViewer.MouseWheel += this.pdfViewer_MouseWheel;
        }
        #endregion

        #region IView interface

        public PreviewPanePresenter Presenter
        {
            get
            {
                return m_myPresenter;
            }
        }

        #endregion

        #region Public Methods

        public string PDFDocument
        {
            get
            {
                return m_curPDFDoc;
            }
            set
            {
                // Paths that do not exist are ignored with no message and no change to the pane.
                if (LongPaths.File.Exists(value) == true)
                {
                    try
                    {
                        // Case-insensitive match: asking for the file already loaded skips
                        // reloading but still shows the panel and refreshes the label below.
                        if (string.Compare(value, m_curPDFDoc, true, CultureInfo.CurrentCulture) != 0)
                        {
                            pdftron.PDF.PDFDoc oldDoc = pdfViewer.GetDoc();

                            pdftron.PDF.PDFDoc newDoc = new pdftron.PDF.PDFDoc(value);
                            // If the security handler cannot be set up, the setter returns before
                            // touching the viewer, the stored path or the panel.
                            if (!newDoc.InitSecurityHandler())
                            {
                                return;
                            }
                            m_curPDFDoc = value;
                            pdfViewer.SetDoc(newDoc);
                            pdfViewer.GotoFirstPage();
                            // The old document is closed only after the viewer has switched to the
                            // new one, so the viewer never holds a closed document.
                            if (oldDoc != null)
                                oldDoc.Close();
                        }

                        if (m_dockPanel == null)
                        {
                            // Walks up the parent chain to the nearest DockPanel; if none is found
                            // the field stays null and the search repeats on the next call.
                            for (Control ctrl = pdfViewer.Parent; ctrl != null; ctrl = ctrl.Parent)
                            {
                                if ((m_dockPanel = ctrl as DevExpress.XtraBars.Docking.DockPanel) == null)
                                    continue;
                                m_dockPanel.VisibilityChanged += this.dockPanel_VisibilityChanged;
                                int wd = m_dockPanel.DockManager.Form.Width;
                                int ht = m_dockPanel.DockManager.Form.Height;
                                // Float size is two thirds of the host form, truncated: a 1200 by
                                // 900 form gives 799 by 599.
                                m_dockPanel.FloatSize = new System.Drawing.Size((int)(wd * 0.666), (int)(ht * 0.666));
                                // Centres using the panel's current size: form left 100, form
                                // width 1200 and panel width 400 give 100 + (1200 - 400) / 2 =
                                // 500.
                                m_dockPanel.FloatLocation = new Point(m_dockPanel.DockManager.Form.Left + (wd - m_dockPanel.Width) / 2,
                                                                      m_dockPanel.DockManager.Form.Top + (ht - m_dockPanel.Height) / 2);
                                m_dockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                                break;
                            }
                        }
                        if (m_dockPanel != null)
                        {
                            m_dockPanel.Text = value;			// leaving this value shows as the doc's title on the float menu
                            m_dockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Visible;
                        }
                        updatePageLabel();
                    }
                    catch (pdftron.Common.PDFNetException ex)
                    {
                        // Load failures from PDFNet are logged and shown; other exception types
                        // are not caught here.
                        ILCException.HandleException(ex, LogMessageType.Error);
                        ILMessageBox.Show(this, Properties.Resources.PPV_ViewPDFError, ILResources.ILWorkspaceBuilder,
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
        }

        public void ShowHidePDFView(bool bShow)
        {
            if (m_dockPanel != null)
            {
                m_dockPanel.Visibility = bShow ? DevExpress.XtraBars.Docking.DockVisibility.Visible : DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            }
        }
        #endregion

        #region Event Handlers

        private void dockPanel_VisibilityChanged(object sender, DevExpress.XtraBars.Docking.VisibilityChangedEventArgs e)
        {
            if (e.Visibility == DevExpress.XtraBars.Docking.DockVisibility.Hidden)
            {
                pdftron.PDF.PDFDoc doc = null;
                try
                {
                    doc = pdfViewer.GetDoc();
                    // An empty document replaces the loaded one so the file can be closed while
                    // the viewer stays usable.
                    pdfViewer.SetDoc(new pdftron.PDF.PDFDoc());
                }
                catch (pdftron.Common.PDFNetException ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                }
                if (doc != null)
                    doc.Close();
                // Clearing the path makes the next request for the same file differ from it, so
                // the setter reloads the file.
                m_curPDFDoc = string.Empty;
            }
        }

        private void updatePageLabel()
        {
            // Fills the resource format with the viewer's current page and page count, for example
            // page 3 of a 10-page file.
            barLblPageCount.Caption = string.Format(CultureInfo.CurrentCulture, Properties.Resources.PPV_PgCount,
                pdfViewer.GetCurrentPage(), pdfViewer.GetPageCount());
        }

        private void PreviewPaneView_Load(object sender, EventArgs e)
        {
            barBtnSave.Caption = Properties.Resources.PPV_Save;
            barBtnPrint.Caption = Properties.Resources.PPV_Print;
            barBtnPrev.Caption = Properties.Resources.PPV_Prev;
            barBtnNext.Caption = Properties.Resources.PPV_Next;
        }

        private void barBtnSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            string path = string.Empty;
            try
            {
                SaveFileDialog dialogSave = new SaveFileDialog();
                dialogSave.Reset();
                dialogSave.Filter = "Adobe files (*.pdf)|*.pdf";
                dialogSave.FileName = m_curPDFDoc;
                dialogSave.RestoreDirectory = true;
                dialogSave.ValidateNames = false;
                if (dialogSave.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        path = CommonUtilities.GetFullPathIO(dialogSave.FileName);

                    }
                    catch (NotSupportedException)
                    {
                        ILMessageBox.Show(ILResources.GetString("FileOpenSave_LongPath_Error"), Properties.Resources.ABV_Title,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        // Reopens the dialog by calling itself; path is still empty in this call,
                        // so the save below is skipped here and done by the inner call.
                        barBtnSave_ItemClick(sender, e);
                    }
                }
                else
                    return;
            }
            catch (Exception ex)
            {
                // Any other failure while choosing the file is logged and reported, and nothing is
                // saved.
                ILCException.HandleException(ex);

                ILMessageBox.Show(ILResources.GetString("FileOpenSave_LoadError"), Properties.Resources.ABV_Title,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    // Long-path targets are written to a temporary local file first and then moved
                    // into place.
                    if (CommonUtilities.IsLongPathPDF(path))
                    {
                        // write to temp local file
                        var tempFileName = CommonUtilities.GetTempFileName(LongPaths.Path.GetExtension(path));
                        pdfViewer.GetDoc().Save(tempFileName, pdftron.SDF.SDFDoc.SaveOptions.e_remove_unused);

                        CommonUtilities.MoveLongFile(tempFileName, path);
                    }
                    else
                    {
                        pdfViewer.GetDoc().Save(path, pdftron.SDF.SDFDoc.SaveOptions.e_remove_unused);
                    }
                }
                catch (pdftron.Common.PDFNetException ex)
                {
                    ILCException.HandleException(ex, LogMessageType.Error);
                    ILMessageBox.Show(this, Properties.Resources.PPV_SavePDFError, ILResources.ILWorkspaceBuilder,
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void barBtnPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A running print job leaves m_pdfDraw set, so a second click returns at once.
            if (m_pdfDraw != null)
                return;

            PrintDialog printDlg = new PrintDialog();
            // Cancel stops here, before any document or renderer is touched.
            if (printDlg.ShowDialog() == DialogResult.Cancel)
                return;

            try
            {
                pdftron.PDF.PDFDoc pdfDoc = pdfViewer.GetDoc();
                if (pdfDoc == null)
                    return;

                m_printIter = pdfDoc.GetPageIterator();

                m_pdfDraw = new pdftron.PDF.PDFDraw();
                m_pdfDraw.SetRasterizerType(pdftron.PDF.PDFRasterizer.Type.e_BuiltIn);

                System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                pd.PrinterSettings = printDlg.PrinterSettings;
                pd.PrintPage += this.printer_PrintPage;
                // Print raises PrintPage once per page before returning, so the finally block
                // disposes the renderer only after the job ends.
                pd.Print();
            }
            catch (pdftron.Common.PDFNetException ex)
            {
                ILCException.HandleException(ex, LogMessageType.Error);
                ILMessageBox.Show(this, ex.Message, ILResources.ILWorkspaceBuilder,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                if (m_pdfDraw != null)
                {
                    m_pdfDraw.Dispose();
                    m_pdfDraw = null;
                }
            }
        }

        private void printer_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            // Drawing is in inches while PageBounds comes in hundredths of an inch, hence the
            // division by 100 below.
            g.PageUnit = GraphicsUnit.Inch;
            Rectangle rect = e.PageBounds;
            float xdpi = g.DpiX;
            if (xdpi > 300f)
                xdpi = 300f;

            // Hundredths of an inch become inches, then PDF points at 72 per inch: a Letter page
            // of 850 by 1100 gives a rect from (0, 792) to (612, 0).
            double left = (double)rect.Left / 100.0;
            double right = (double)rect.Right / 100.0;
            double top = (double)rect.Top / 100.0;
            double bottom = (double)rect.Bottom / 100.0;

            // inverted because the top coordinates are a smaller value...
            pdftron.PDF.Rect pageFitRect = new pdftron.PDF.Rect(left * 72.0, bottom * 72.0, right * 72.0, top * 72.0);
            try
            {
                m_pdfDraw.SetDPI(xdpi);
                m_pdfDraw.DrawInRect(m_printIter.Current(), g, pageFitRect);
            }
            catch (pdftron.Common.PDFNetException ex)
            {
                // A page that fails to draw is only logged; the job still advances to the next
                // page.
                ILCException.HandleException(ex, LogMessageType.Error);
            }

            m_printIter.Next();
            // Printing continues while the iterator reports another page.
            e.HasMorePages = m_printIter.HasNext();
        }

        private void barBtnPrev_ItemClick(object sender, ItemClickEventArgs e)
        {
            pdfViewer.GotoPreviousPage();
            updatePageLabel();
        }

        private void barBtnNext_ItemClick(object sender, ItemClickEventArgs e)
        {
            pdfViewer.GotoNextPage();
            updatePageLabel();
        }

        private void pdfViewer_MouseClick(object sender, MouseEventArgs e)
        {
            // Mouse clicks, wheel turns and keys can change the viewer's page, so each of these
            // handlers refreshes the label.
            updatePageLabel();
        }

        private void pdfViewer_MouseWheel(object sender, MouseEventArgs e)
        {
            updatePageLabel();
        }

        private void pdfViewer_KeyDown(object sender, KeyEventArgs e)
        {
            updatePageLabel();
        }

        private void pdfViewer_Leave(object sender, EventArgs e)
        {
        }

        #endregion
    }

    #endregion
}
