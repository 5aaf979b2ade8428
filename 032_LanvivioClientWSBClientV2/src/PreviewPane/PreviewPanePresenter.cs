/*
 * Connects a preview pane view to the shared preview-file event. Each PreviewFile notification
 * passes the chosen file path to the view's PDFDocument setter. OnHidePreviewPane asks the view to
 * hide its PDF panel.
 */
using Lanvivio.Client.ClientCommon;
using Lanvivio.Client.WSBClientV2.Common;

namespace Lanvivio.Client.WSBClientV2.PreviewPane
{
    #region Class PreviewPanePresenter

    public class PreviewPanePresenter : WorkspacePresenter
    {
        #region Private Members

        private IPreviewPaneView m_view;

        #endregion

        #region Constructors

        /// <summary>
        /// Sets the PDFNet resources path to the application's startup folder before any document
        /// can arrive.
        /// </summary>
        public PreviewPanePresenter(IPreviewPaneView view) : base(view)
        {
            // PDF viewer...
            pdftron.PDFNet.SetResourcesPath(System.Windows.Forms.Application.StartupPath);

            m_view = view;
            CommonData.Instance().PreviewFile += this.OnPreviewDocument;
        }

        #endregion

        #region Event Handlers

        private void OnPreviewDocument(object sender, FileSysSelectedArgs e)
        {
            m_view.PDFDocument = e.FilePath;
        }
        #endregion

        #region Public Methods

        public void OnHidePreviewPane()
        {
            m_view.ShowHidePDFView(false);
        }
        #endregion
    }
    #endregion
}
