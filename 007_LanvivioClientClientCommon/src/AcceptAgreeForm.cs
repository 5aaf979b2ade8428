/*
 * Shows a workspace agreement dialog. The constructors fill a label, a picture and an HTML message
 * pane from the agreement data, move the splitter between picture and text to fit their content,
 * and choose the accept button's caption. The link from the data is kept in a field, so a click on
 * the picture can open it in the default handler. The accept and cancel buttons close the dialog
 * through their designer-set DialogResult values of OK and Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Client.ClientCommon.Properties;
using System.Threading;
using System.Drawing;
using Lanvivio.Common;
using System.Diagnostics;

namespace Lanvivio.Client.ClientCommon
{
	/// <summary>
	/// Represents accept agree form for workspace splash.
	/// </summary>
	public partial class AcceptAgreeForm : Form
	{
		/// <summary>
		/// Link from the agreement data. A non-empty value gives the picture a hand cursor, and
		/// picAgreement_Click opens it.
		/// </summary>
		private string splashUrl;

		/// <summary>
		/// Initializes a new instance of the <see cref="AcceptAgreeForm"/> class.
		/// </summary>
		public AcceptAgreeForm()
		{
			InitializeComponent();
			// Initial the culture
			Resource.Culture = Thread.CurrentThread.CurrentCulture;

			btnCancel.Text = Resource.AAF_Cancel;
			btnAgree.Text = Resource.AAF_Agree;
			this.Text = Resource.AAF_Title;

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AcceptAgreeForm"/> class.
		/// </summary>
		/// <param name="wad">The name of the wad.</param>
		/// <param name="workspaceName">Name of the workspace.</param>
		/// <param name="showControlBox">if set to <c>true</c> [show control box].</param>
		/// <param name="isAgreeButtonEnabled">if set to <c>true</c> [is agree button enabled].</param>
		/// <param name="isCancelButtonEnabled">if set to <c>true</c> [is cancel button enabled].</param>
		public AcceptAgreeForm(Lanvivio.Common.BusinessObject.WorkspaceAgreementData wad, string workspaceName,
			bool showControlBox, bool isAgreeButtonEnabled, bool isCancelButtonEnabled)
			: this()
		{

			// Any ArgumentException, including the null variant and invalid image bytes rejected
			// by Image.FromStream, goes to ILCException.HandleException, and the remaining setup
			// steps are skipped.
			try
			{
				this.ControlBox = showControlBox;
				this.btnCancel.Enabled = isCancelButtonEnabled;
				this.btnAgree.Enabled = isAgreeButtonEnabled;

				this.labelWorkspace.Text = string.Format(Resource.AAF_Workspace, workspaceName);
				if (wad.SplashImage != null)
				{
					MemoryStream ms = new MemoryStream(wad.SplashImage);
					this.picAgreement.Image = Image.FromStream(ms);

					// The designer starts the picture in StretchImage. A shorter image moves the
					// splitter up to its height and switches to Zoom. A narrower image then gets
					// Zoom if the height check did not fire, or CenterImage if it did, so an image
					// smaller in both directions shows at its own size.
					if (this.picAgreement.Image.Height < this.splitContainer1.Panel1.Height)
					{
						this.splitContainer1.SplitterDistance = this.picAgreement.Image.Height;
						this.picAgreement.SizeMode = PictureBoxSizeMode.Zoom;
					}
					if (this.picAgreement.Image.Width < this.splitContainer1.Panel1.Width)
					{
						if (this.picAgreement.SizeMode == PictureBoxSizeMode.StretchImage)
						{
							this.picAgreement.SizeMode = PictureBoxSizeMode.Zoom;
						}
						else
						{
							this.picAgreement.SizeMode = PictureBoxSizeMode.CenterImage;
						}
					}

				}

				string message = wad.SplashText;
				if (!string.IsNullOrEmpty(message))
				{
					// The message pane renders HTML, so plain line feeds become br tags to keep
					// the line breaks.
					message = wad.SplashText.Replace("\n", "<br>");
				}

				this.webMsg.DocumentText = message;

				SizeF size;
				// Measures the raw text in the form font with no wrapping width, so only explicit
				// line breaks add height.
				size = Graphics.FromHwnd(this.Handle).MeasureString(wad.SplashText, this.Font);

				if (size.Height < this.splitContainer1.Panel2.Height)
				{
					// This runs after the image step and overrides the distance set there. For
					// example, with the designer height of 391 and a measured height of 60, the
					// splitter moves to 391 - 110 = 281, shrinking the text pane to fit.
					this.splitContainer1.SplitterDistance = this.splitContainer1.Height - ((int)size.Height + 50);  //50 for margins, scroll bar height, hidden texts etc..
				}

				string spashButtonTitle = wad.SplashButtonTitle;

				// Only agree and continue, in any case, map to localized captions. Other titles
				// are shown as given, and a null or empty title falls back to the Agree caption.
				if (string.Compare(spashButtonTitle, "agree", StringComparison.OrdinalIgnoreCase) == 0)
				{
					spashButtonTitle = Resource.AAF_Agree;
				}
				else if (string.Compare(spashButtonTitle, "continue", StringComparison.OrdinalIgnoreCase) == 0)
				{
					spashButtonTitle = Resource.AAF_Continue;
				}

				if (string.IsNullOrEmpty(spashButtonTitle))
				{
					spashButtonTitle = Resource.AAF_Agree;
				}

				this.btnAgree.Text = spashButtonTitle;

				splashUrl = wad.SplashUrl;
				if (!string.IsNullOrEmpty(splashUrl))
				{
					this.picAgreement.Cursor = Cursors.Hand;
				}
				else
				{
					this.picAgreement.Cursor = Cursors.Default;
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

		/// <summary>
		/// Initializes a new instance of the <see cref="AcceptAgreeForm"/> class.
		/// </summary>
		/// <param name="wad">The wad.</param>
		/// <param name="workspaceName">Name of the workspace.</param>
		public AcceptAgreeForm(Lanvivio.Common.BusinessObject.WorkspaceAgreementData wad, string workspaceName)
			: this()
		{

			// Same steps as the constructor above, but the control box and both buttons keep their
			// default states.
			try
			{
				this.labelWorkspace.Text = string.Format(Resource.AAF_Workspace, workspaceName);
				if (wad.SplashImage != null)
				{
					MemoryStream ms = new MemoryStream(wad.SplashImage);
					this.picAgreement.Image = Image.FromStream(ms);

					if (this.picAgreement.Image.Height < this.splitContainer1.Panel1.Height)
					{
						this.splitContainer1.SplitterDistance = this.picAgreement.Image.Height;
						this.picAgreement.SizeMode = PictureBoxSizeMode.Zoom;
					}
					if (this.picAgreement.Image.Width < this.splitContainer1.Panel1.Width)
					{
						if (this.picAgreement.SizeMode == PictureBoxSizeMode.StretchImage)
						{
							this.picAgreement.SizeMode = PictureBoxSizeMode.Zoom;
						}
						else
						{
							this.picAgreement.SizeMode = PictureBoxSizeMode.CenterImage;
						}
					}

				}

				string message = wad.SplashText;
				
				if(!string.IsNullOrEmpty(message))
				{
					message = wad.SplashText.Replace("\n", "<br>");
				}
				else
				{
					// A null or empty text becomes an empty string before it reaches the message
					// pane.
					message = "";
				}

				this.webMsg.DocumentText = message;

				SizeF size;
				size = Graphics.FromHwnd(this.Handle).MeasureString(wad.SplashText, this.Font);

				if (size.Height < this.splitContainer1.Panel2.Height)
				{
					this.splitContainer1.SplitterDistance = this.splitContainer1.Height - ((int)size.Height + 50);  //50 for margins, scroll bar height, hidden texts etc..
				}

				string spashButtonTitle = wad.SplashButtonTitle;

				if (string.Compare(spashButtonTitle, "agree", StringComparison.OrdinalIgnoreCase) == 0)
				{
					spashButtonTitle = Resource.AAF_Agree;
				}
				else if (string.Compare(spashButtonTitle, "continue", StringComparison.OrdinalIgnoreCase) == 0)
				{
					spashButtonTitle = Resource.AAF_Continue;
				}
				
				if(string.IsNullOrEmpty(spashButtonTitle))
				{
					  spashButtonTitle = Resource.AAF_Agree;
				}

				this.btnAgree.Text = spashButtonTitle;

				splashUrl = wad.SplashUrl;
				if (!string.IsNullOrEmpty(splashUrl))
				{
					this.picAgreement.Cursor = Cursors.Hand;
				}
				else
				{
					this.picAgreement.Cursor = Cursors.Default;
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

		private void setAgreeImage(byte[] imageBytes)
		{

		}

		private void splitContainer1_Resize(object sender, EventArgs e)
		{
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			
		}
		private void picAgreement_Click(object sender, EventArgs e)
		{
			try
			{
				// Check the url.
				if (!string.IsNullOrEmpty(splashUrl))
				{
					string target;
					if (splashUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || splashUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase) || splashUrl.StartsWith("ftp://", StringComparison.OrdinalIgnoreCase))
					{
						target = splashUrl;
					}
					else
					{
						target = "http://" + splashUrl;

					}

					Uri uri;
					// Only an absolute URI whose scheme is http, https or ftp is started. Anything
					// else is ignored without a message.
					if (Uri.TryCreate(target, UriKind.Absolute, out uri)
						&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFtp))
					{
						// Process.Start hands the address to the shell's default handler. Launch
						// failures of the two caught kinds are shown in a message box.
						Process.Start(uri.AbsoluteUri);
					}
				}
			}
			catch (FileNotFoundException fnfe)
			{
				MessageBox.Show(fnfe.Message);


			}
			catch (System.ComponentModel.Win32Exception we)
			{
				MessageBox.Show(we.Message);


			}
		}

	}
}
