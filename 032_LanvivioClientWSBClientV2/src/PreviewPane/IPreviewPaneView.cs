using System;
using System.Windows;
using Lanvivio.Client.BaseUI;


namespace Lanvivio.Client.WSBClientV2.PreviewPane
{
    /// <summary>
    /// Contract for the pane that shows a PDF preview of the selected document.
    /// </summary>
    public interface IPreviewPaneView : IView
    {
        /// <summary>
        /// Holds the PDF to display, as a string.
        /// </summary>
        String PDFDocument { get; set; }

        PreviewPanePresenter Presenter { get; }

        /// <summary>
        /// The PDF should still be loaded even if
        /// the preview pane is hide or off screen
        /// </summary>
        /// <param name="bShow"></param>
        void ShowHidePDFView(bool bShow);
    }
}
