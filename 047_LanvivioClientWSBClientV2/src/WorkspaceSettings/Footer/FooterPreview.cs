/*
 * Modal form that previews a workspace footer by adding one control for each image entry and one
 * for each text entry to a flow layout panel. The FooterPreviewPresenter created in the
 * constructor fills it through the IFooterPreview members. The data setters only append, so
 * ClearFooterData has to run before new data is assigned.
 */
using System;
using System.Windows.Forms;
using Lanvivio.Common.BusinessObject;
using Res = Lanvivio.Common.ILResources.ILResources;
using WSBRes = Lanvivio.Client.WSBClientV2.Properties.Resources;

namespace Lanvivio.Client.WSBClientV2.WorkspaceSettings.Footer
{
    public partial class FooterPreview : DevExpress.XtraEditors.XtraForm, IFooterPreview
    {
        #region Constructors
        public FooterPreview()
        {
            InitializeComponent();

            // The presenter subscribes to the shared preview request when it is constructed;
            // Dispose calls its RemoveHandlers to detach it.
            presenter = new FooterPreviewPresenter(this);

            this.Text = WSBRes.FSV_FooterPreview;
        }
        #endregion

        #region IFooterPreview Members
        public FooterImageData[] FooterImageData
        {
            set
            {
                if (value == null || value.Length < 1)
                {
                    return;
                }

                foreach (FooterImageData imageData in value)
                {
                    if (imageData != null && imageData.FooterImage != null)
                    {
                        // check if url entered contains http:// otherwise add it.
                        imageData.FooterImageURL = string.IsNullOrEmpty(imageData.FooterImageURL) ||
                                                    imageData.FooterImageURL.Contains("http://") ||
                                                    imageData.FooterImageURL.Contains("https://") ||
                                                    imageData.FooterImageURL.Contains("ftp://") ?
                                                    imageData.FooterImageURL : "http://" + imageData.FooterImageURL;

                        this.FooterPreviewFlowLayoutPanel.Controls.Add(new ImageUserControl(imageData.FooterImageURL, System.Drawing.Image.FromStream(new System.IO.MemoryStream(imageData.FooterImage))));
                    }
                }
            }
        }

        public FooterTextData[] FooterTextData
        {
            set
            {
                if (value == null || value.Length < 1)
                {
                    return;
                }

                foreach (FooterTextData textData in value)
                {
                    if (!string.IsNullOrEmpty(textData.FooterText))
                    {
                        // check if url entered contains http:// otherwise add it.
                        textData.FooterURLText = string.IsNullOrEmpty(textData.FooterURLText) ||
                                                 textData.FooterURLText.Contains("http://") ||
                                                 textData.FooterURLText.Contains("https://") ||
                                                 textData.FooterURLText.Contains("ftp://") ?
                                                 textData.FooterURLText : "http://" + textData.FooterURLText;

                        this.FooterPreviewFlowLayoutPanel.Controls.Add(new TextPreviewControl(textData.FooterText, textData.FooterURLText));
                    }
                }
            }
        }

        /// <summary>
        /// Blocks until the user closes the form.
        /// </summary>
        public void ShowFooterPreview()
        {
            this.ShowDialog();
        }

        public void ClearFooterData()
        {
            this.FooterPreviewFlowLayoutPanel.Controls.Clear();
        }
         #endregion
    }
}
