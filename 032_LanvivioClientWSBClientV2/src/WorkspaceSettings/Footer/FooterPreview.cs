/*
 * Shows a modal form that previews a workspace footer by adding one child control per image or
 * text entry to a single flow layout panel, in the order received. The form creates its own
 * presenter, and the presenter drives it when a shared show-preview event fires: ClearFooterData,
 * then the image setter, then the text setter, then ShowFooterPreview. The setters only append
 * controls, so clearing first keeps earlier previews from piling up.
 */
using System;
using System.Drawing;
using System.IO;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Client.ClientCommon;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common;
using System.Linq;
using Resources = Lanvivio.Client.WSBClientV2.Properties.Resources;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    /// <summary>
    /// This class is responsible for showing the footer preview.
    /// </summary>
    public partial class FooterPreview : XtraForm, IFooterPreview, IView
    {
        /// <summary>
        /// Created in the constructor with this form as its view. Dispose calls RemoveHandlers on
        /// it so the shared event source stops calling into a disposed form.
        /// </summary>
        private FooterPreviewPresenter presenter;

        /// <summary>
        /// FooterPreview constructor.
        /// </summary>
        public FooterPreview()
        {
            InitializeComponent();
            presenter = new FooterPreviewPresenter(this);
            
            this.Text = Resources.FSV_FooterPreview;
          
        }

        #region IFooterPreview Members

        /// <summary>
        /// To Display FooterImageData
        /// </summary>
        public FooterImageData[] FooterImageData
        {
            set
            {
                // A null or empty array adds nothing and leaves the panel as it is.
                if (value != null && value.Length > 0)
                {
                    foreach (FooterImageData footerImageData in value)
                    {
                        // Entries with no image bytes are skipped, even when they carry a URL.
                        if (footerImageData != null && footerImageData.FooterImage != null)
                        {
                            footerImageData.FooterImageURL = string.IsNullOrEmpty(footerImageData.FooterImageURL) || footerImageData.FooterImageURL.Contains("http://") ||
                                footerImageData.FooterImageURL.Contains("https://") || footerImageData.FooterImageURL.Contains("ftp://") ?
                                footerImageData.FooterImageURL : "http://" + footerImageData.FooterImageURL;

                            // The stored bytes are decoded with Image.FromStream; bytes that are
                            // not a valid image make it throw.
                            FooterPreviewFlowLayoutPanel.Controls.Add(
                                new ImageUserControl(footerImageData.FooterImageURL,
                                    Image.FromStream(new MemoryStream(footerImageData.FooterImage))));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// To Display FooterTextData
        /// </summary>
        public FooterTextData[] FooterTextData
        {
            set
            {
                if (value != null && value.Length > 0)
                {
                    foreach (FooterTextData footerText in value)
                    {
                        // Text entries with empty text are skipped, even when they have a URL.
                        if (!string.IsNullOrEmpty(footerText.FooterText))
                        {

                            footerText.FooterURLText = string.IsNullOrEmpty(footerText.FooterURLText) || footerText.FooterURLText.Contains("http://") ||
                                footerText.FooterURLText.Contains("https://") || footerText.FooterURLText.Contains("ftp://") ?
                                footerText.FooterURLText : "http://" + footerText.FooterURLText;

                            FooterPreviewFlowLayoutPanel.Controls.Add(
                                new TextPreviewControl(
                                    footerText.FooterText, footerText.FooterURLText));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to Show Footer Preview.
        /// </summary>
        public void ShowFooterPreview()
        {
            // Modal: the call returns only after the user closes the preview.
            this.ShowDialog();
        }

        /// <summary>
        /// This method clear any previous footer data if exist.
        /// </summary>
        public void ClearFooterData()
        {
            // Removes every preview control added by earlier setter calls.
            this.FooterPreviewFlowLayoutPanel.Controls.Clear();
        }

        #endregion
    }
}
