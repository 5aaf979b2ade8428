/*
 * Shows a workspace agreement dialog with a splash image in the top pane of a split container, the
 * agreement text as HTML in a browser control below, and Agree and Cancel buttons that close the
 * form with DialogResult OK or Cancel when shown modally. The parameterless constructor localizes
 * the fixed texts. Both data constructors chain to it, then fill the panes from
 * WorkspaceAgreementData and move the splitter to fit the image and then the text. The splash URL
 * read there is kept in a field for the image click handler, which opens it through the system
 * shell.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Lanvivio.Client.ClientCommon.Properties;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using IL = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Client.ClientCommon
{
    public partial class AcceptAgreeForm : Form
    {

        /// <summary>
        /// Set by either data constructor. While it stays empty, clicking the image does nothing.
        /// </summary>
        string splashUrl = "";

        public AcceptAgreeForm()
            : base()
        {
            InitializeComponent();

            // The culture must be set before the AAF_ strings below are read, so the labels come
            // out in the current thread's language.
            Resource.Culture = Thread.CurrentThread.CurrentCulture;

            btnCancel.Text = Resource.AAF_Cancel;
            btnAgree.Text = Resource.AAF_Agree;

            this.Text = Resource.AAF_Title;
        }

        /// <summary>
        /// When previewDoc names an existing file, it takes precedence over the image stored in
        /// wad. The three flags control the title bar buttons and whether each button can be
        /// clicked.
        /// </summary>
        public AcceptAgreeForm(WorkspaceAgreementData wad, string workspaceName, bool showControlBox, bool isAgreeButtonEnabled, bool isCancelButtonEnabled, string previewDoc) : this()
        {
            try
            {
                ControlBox = showControlBox;
                btnCancel.Enabled = isCancelButtonEnabled;
                btnAgree.Enabled = isAgreeButtonEnabled;
                labelWorkspace.Text = string.Format(Resource.AAF_Workspace, workspaceName);
                
                // Set image and text
                String msg;
                try
                {
                    if (!String.IsNullOrEmpty(previewDoc) && IL.File.Exists(previewDoc))
                    {
                        picAgreement.Image = System.Drawing.Image.FromFile(previewDoc);
                        // An image shorter than the top pane pulls the splitter up to its height
                        // and switches to Zoom. If it is also narrower, it is then centred
                        // unscaled; one that is narrower but not shorter is zoomed. For example, a
                        // 300×100 image in a 521×182 pane moves the splitter to 100 and ends as
                        // CenterImage.
                        if (picAgreement.Image.Height < splitContainer1.Panel1.Height)
                        {
                            splitContainer1.SplitterDistance = picAgreement.Image.Height;
                            picAgreement.SizeMode = PictureBoxSizeMode.Zoom;
                        }

                        if (picAgreement.Image.Width < splitContainer1.Panel1.Width)
                        {
                            if (picAgreement.SizeMode == PictureBoxSizeMode.StretchImage)
                            {
                                picAgreement.SizeMode = PictureBoxSizeMode.Zoom;
                            }
                            else
                            {
                                picAgreement.SizeMode = PictureBoxSizeMode.CenterImage;
                            }
                        }
                    }
                    else if (wad.SplashImage != null)
                    {
                        // This is used only when no preview file exists, and the image is sized by
                        // the same rules as the preview branch.
                        MemoryStream ms = new MemoryStream(wad.SplashImage);
                        picAgreement.Image = System.Drawing.Image.FromStream(ms);

                        if (picAgreement.Image.Height < splitContainer1.Panel1.Height)
                        {
                            splitContainer1.SplitterDistance = picAgreement.Image.Height;
                            picAgreement.SizeMode = PictureBoxSizeMode.Zoom;
                        }

                        if (picAgreement.Image.Width < splitContainer1.Panel1.Width)
                        {
                            if (picAgreement.SizeMode == PictureBoxSizeMode.StretchImage)
                            {
                                picAgreement.SizeMode = PictureBoxSizeMode.Zoom;
                            }
                            else
                            {
                                picAgreement.SizeMode = PictureBoxSizeMode.CenterImage;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any image load or sizing error is reported here and setup carries on, so the
                    // form still gets its text and buttons without a picture.
                    ILCException.HandleException(ex);
                }

                msg = wad.SplashText;
                if (!string.IsNullOrEmpty(msg))
                {
                    // The text is rendered as HTML, so line feeds become <br> tags. Null or empty
                    // text leaves an empty document.
                    msg = wad.SplashText.Replace("\n", "<br>");
                }
                else
                {
                    msg = string.Empty;
                }

                webMsg.DocumentText = msg;

                // Make splitter closer to picture ...
                var graphics = Graphics.FromHwnd(this.Handle);
                // The raw text is measured with the form font, not as the browser renders it. When
                // it fits in the bottom pane, the splitter moves so that pane is about the text
                // height plus 50 pixels tall: 40-pixel text in a 391-pixel container gives 391 -
                // (40 + 50) = 301. Because this runs after the image sizing, it overrides the
                // splitter set there.
                var sizef = graphics.MeasureString(wad.SplashText, this.Font);
                if (sizef.Height < splitContainer1.Panel2.Height)
                {
                    splitContainer1.SplitterDistance = splitContainer1.Height - ((int)sizef.Height + 50);
                }

                // set buttons text
                string agreeButtonTitle = wad.SplashButtonTitle;
                if (!string.IsNullOrEmpty(agreeButtonTitle))
                {
                    // A title of "agree" or "continue" in any letter case is swapped for its
                    // localized text. Any other non-empty title is shown as given, and a null or
                    // empty one falls back to AAF_Agree.
                    if (string.Compare(agreeButtonTitle.ToLower(), "agree") == 0)
                    {
                        agreeButtonTitle = Resource.AAF_Agree;
                    }
                    else if (string.Compare(agreeButtonTitle.ToLower(), "continue") == 0)
                    {
                        agreeButtonTitle = Resource.AAF_Continue;
                    }
                }

                if (string.IsNullOrEmpty(agreeButtonTitle))
                {
                    agreeButtonTitle = Resource.AAF_Agree;
                }

                btnAgree.Text = agreeButtonTitle;

                splashUrl = wad.SplashUrl;
                if (!string.IsNullOrEmpty(splashUrl))
                {
                    // The hand cursor marks the image as a link that picAgreement_Click will open.
                    picAgreement.Cursor = Cursors.Hand;
                }
                else
                {
                    picAgreement.Cursor = Cursors.Default;
                }
            }
            catch (ArgumentNullException ex)
            {
                // Only argument exceptions are sent to the handler; any other exception leaves the
                // constructor to the caller.
                ILCException.HandleException(ex);
            }
            catch (ArgumentException ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Does the same setup as the longer constructor but takes no preview file or flags, so the
        /// control box and both buttons keep their designer defaults.
        /// </summary>
        public AcceptAgreeForm(WorkspaceAgreementData wad, string workspaceName)
            : this()
        {
            try
            {
                labelWorkspace.Text = string.Format(Resource.AAF_Workspace, workspaceName);

                // Set image and text
                String msg;
                try
                {
                    // Only the image stored in the agreement data is considered here.
                    if (wad.SplashImage != null)
                    {
                        MemoryStream ms = new MemoryStream(wad.SplashImage);
                        picAgreement.Image = System.Drawing.Image.FromStream(ms);

                        if (picAgreement.Image.Height < splitContainer1.Panel1.Height)
                        {
                            splitContainer1.SplitterDistance = picAgreement.Image.Height;
                            picAgreement.SizeMode = PictureBoxSizeMode.Zoom;
                        }

                        if (picAgreement.Image.Width < splitContainer1.Panel1.Width)
                        {
                            if (picAgreement.SizeMode == PictureBoxSizeMode.StretchImage)
                            {
                                picAgreement.SizeMode = PictureBoxSizeMode.Zoom;
                            }
                            else
                            {
                                picAgreement.SizeMode = PictureBoxSizeMode.CenterImage;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex);
                }

                msg = wad.SplashText;
                if (!string.IsNullOrEmpty(msg))
                {
                    msg = wad.SplashText.Replace("\n", "<br>");
                }
                else
                {
                    msg = "";
                }

                webMsg.DocumentText = msg;

                // Make splitter closer to picture ...
                var graphics = Graphics.FromHwnd(this.Handle);
                // The splitter rule matches the other constructor: the text-based position is
                // applied last and wins over the image-based one.
                var sizef = graphics.MeasureString(wad.SplashText, this.Font);
                if (sizef.Height < splitContainer1.Panel2.Height)
                {
                    splitContainer1.SplitterDistance = splitContainer1.Height - ((int)sizef.Height + 50);
                }

                // set buttons text
                string agreeButtonTitle = wad.SplashButtonTitle;
                if (!string.IsNullOrEmpty(agreeButtonTitle))
                {
                    if (string.Compare(agreeButtonTitle.ToLower(), "agree") == 0)
                    {
                        agreeButtonTitle = Resource.AAF_Agree;
                    }
                    else if (string.Compare(agreeButtonTitle.ToLower(), "continue") == 0)
                    {
                        agreeButtonTitle = Resource.AAF_Continue;
                    }
                }

                if (string.IsNullOrEmpty(agreeButtonTitle))
                {
                    // This fallback also covers a title that was non-empty but blank after the
                    // checks above.
                    agreeButtonTitle = Resource.AAF_Agree;
                }

                btnAgree.Text = agreeButtonTitle;

                splashUrl = wad.SplashUrl;
                if (!string.IsNullOrEmpty(splashUrl))
                {
                    picAgreement.Cursor = Cursors.Hand;
                }
                else
                {
                    picAgreement.Cursor = Cursors.Default;
                }
            }
            catch (ArgumentNullException ex)
            {
                ILCException.HandleException(ex);
            }
            catch (ArgumentException ex)
            {
                ILCException.HandleException(ex);
            }
        }

        private void setAgreeImage(byte[] imageBytes) { }

        private void splitContainer1_Resize(object sender, EventArgs e) { }

        private void btnCancel_Click(object sender, EventArgs e) { }

        private void picAgreement_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty URL means the image is not a link, so the click is ignored.
                if (!string.IsNullOrEmpty(splashUrl))
                {
                    if (splashUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || splashUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase) || splashUrl.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase))
                    {
                        System.Diagnostics.Process.Start(splashUrl);
                    }
                    else
                    {
                        System.Diagnostics.Process.Start("http://" + splashUrl);
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                // Launch failures are shown in a message box rather than escaping the click
                // handler.
                MessageBox.Show(ex.Message);
            }
            catch (Win32Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
