/*
 * Displays a workspace agreement as a PDF inside a form whose two buttons return DialogResult.OK
 * and DialogResult.Cancel. Both richer constructors chain to the parameterless one, which builds
 * the controls and the PDFViewCtrl. They then choose the accept-button caption and produce a PDF
 * file on disk in one of three ways: from a caller-supplied preview path, from the agreement's PDF
 * bytes, or by converting its Word bytes with AsposeConverter. That file is loaded into the
 * viewer, and UpdatePageLabel keeps the page counter and the Previous and Next links in step,
 * driven by link clicks, the mouse wheel and a one-second timer. On closing, the form deletes the
 * PDF unless it is the caller's own preview file, and stops the timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using pdftron;
using pdftron.PDF;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace Lanvivio.Client.ClientCommon
{
    /// <summary>
    /// Holds the agreement preview and its navigation; the caller reads the outcome from
    /// DialogResult, which the Accept and Cancel buttons set.
    /// </summary>
    public class AcceptAgreementDocView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Created only once a document has loaded successfully, so it stays null when no document
        /// is shown; FormClosing stops it and clears it.
        /// </summary>
        System.Windows.Forms.Timer bgTimer;

    	#region private members

        /// <summary>
        /// Path of the PDF the viewer opens; stays empty when a preview path has neither a .pdf nor
        /// a .docx extension, so nothing is loaded.
        /// </summary>
        private string pdfDocPath = String.Empty;
        private PDFViewCtrl pdfViewer;
        /// <summary>
        /// Cleared only when the caller passes an existing .pdf preview, so the caller's file
        /// survives closing while generated temp PDFs are removed.
        /// </summary>
        private bool deleteTempFile=true;
        /// <summary>
        /// Last page shown in the label; it starts at 0, so the first refresh after loading
        /// rewrites the label whenever the viewer reports any other page.
        /// </summary>
        private int currentPageNumber;

        private System.Windows.Forms.TableLayoutPanel tblLayoutMain;
        private System.Windows.Forms.TableLayoutPanel tblPreviewLayout;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPreviewControls;
        private System.Windows.Forms.LinkLabel lnkPrev;
        private System.Windows.Forms.LinkLabel lnkNext;
        private System.Windows.Forms.Label lblPageNumber;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutBottom;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblWorkspace;

        #endregion private members
        #region Constructors

        /// <summary>
        /// Runs before the body of each other constructor, so the captions set here are defaults
        /// they may override.
        /// </summary>
        public AcceptAgreementDocView()
        {
            InitializeComponent();
            // Makes later resource lookups use the current thread culture, so the captions below
            // come out in the user's language.
            Properties.Resource.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            btnCancel.Text = Properties.Resource.AAF_Cancel;
            btnAccept.Text = Properties.Resource.AAF_Agree;
            this.Text = Properties.Resource.AAF_Title;
            pdfViewer = new PDFViewCtrl();
            pdfViewer.Dock = DockStyle.Fill;
            // Row 2 is the autosized row under the workspace label in row 0 and the navigation
            // links in row 1, so the viewer takes the remaining height.
            tblPreviewLayout.Controls.Add(pdfViewer, 0, 2);
            pdfViewer.MouseWheel+=new MouseEventHandler(PdfViewer_MouseWheel);

        }

        /// <summary>
        /// Scrolls by hand and refreshes the counter, since wheel scrolling can change the current
        /// page without a click. WinForms reports one notch away from the user as Delta 120, so the
        /// scroll position drops by 120 and the view moves up.
        /// </summary>
        void PdfViewer_MouseWheel(object sender, MouseEventArgs e)
        {
            pdfViewer.SetVScrollPos(pdfViewer.GetVScrollPos() - e.Delta);
            UpdatePageLabel();
        }

        /// <summary>
        /// Lets the caller set the close box and enable or disable each button, and optionally show
        /// a file from disk instead of the agreement's stored document. All document loading sits
        /// inside the wad null check, so a null wad shows no document even when previewDoc is
        /// given.
        /// </summary>
        public AcceptAgreementDocView(WorkspaceAgreementData wad, string workspaceName,bool showControlBox,bool isAgreeButtonEnabled,bool isCancelButtonEnabled, string previewDoc) : this()
        {
            try
            {
                this.ControlBox = showControlBox;
                this.btnCancel.Enabled = isCancelButtonEnabled;
                this.btnAccept.Enabled = isAgreeButtonEnabled;

               this.lblWorkspace.Text = String.Format(Properties.Resource.AAF_Workspace, workspaceName);

                if (wad != null)
                {
                    // Titles "agree" and "continue", in any letter case, map to localized
                    // captions; any other non-empty title is shown as given. For example
                    // "CONTINUE" becomes AAF_Continue, while "Proceed" stays "Proceed". A null or
                    // empty title falls back to AAF_Agree.
                    string buttonTitle = wad.SplashButtonTitle;
                    if (!string.IsNullOrEmpty(buttonTitle))
                    {
                        if (string.Compare(buttonTitle.ToLower(), "agree") == 0)
                        {
                            buttonTitle = Properties.Resource.AAF_Agree;
                        }
                        else if (string.Compare(buttonTitle.ToLower(), "continue") == 0)
                        {
                            buttonTitle = Properties.Resource.AAF_Continue;
                        }
                    }
                    if (string.IsNullOrEmpty(buttonTitle))
                    {
                        buttonTitle = Properties.Resource.AAF_Agree;
                    }
                    this.btnAccept.Text = buttonTitle;

                    if(!String.IsNullOrEmpty(previewDoc))
                    {
                        // The extension check ignores case, so ".PDF" also matches. A PDF preview
                        // is shown in place, and deleteTempFile is cleared so closing leaves the
                        // caller's file alone.
                        if(0==string.Compare(".pdf",LongPaths.Path.GetExtension(previewDoc),true))
                        {
                            deleteTempFile=false;
                            pdfDocPath=previewDoc;
                        }
                        else if(0==string.Compare(".docx",LongPaths.Path.GetExtension(previewDoc),true))
                        {
                            // A .docx preview is converted into a new temp PDF, which keeps
                            // deleteTempFile true and is therefore deleted on close.
                            pdfDocPath=CommonUtilities.GetTempFileName(".pdf");
                            AsposeConverter.ConvertWordToPdf(previewDoc,pdfDocPath);     
                        }
                    }
                    else
                    {

                        this.pdfDocPath = CommonUtilities.GetTempFileName(".pdf");

                      // PDF bytes take priority over Word bytes. If neither is set, no bytes are
                      // written here.
                      if (wad.SplashPDFDoc != null)
                      {

                          File.WriteAllBytes(this.pdfDocPath, wad.SplashPDFDoc);

                      }
                      else if (wad.SplashWordDoc != null)
                      {
                          // The Word bytes go to their own temp .docx only so the converter can
                          // read them. That file is removed straight after conversion, and a
                          // failed delete is ignored.
                          string tempWordPath = CommonUtilities.GetTempFileName(".docx");
                          File.WriteAllBytes(tempWordPath, wad.SplashWordDoc);
                          AsposeConverter.ConvertWordToPdf(tempWordPath, this.pdfDocPath);
                          if (File.Exists(tempWordPath))
                          {
                              try
                              {
                                  File.Delete(tempWordPath);
                              }
                              catch
                              {
                              }
                          }
                      }
                    }
                    #region Write the PDF to a temporary file and display it in the Preview window
                    if (LongPaths.File.Exists(this.pdfDocPath))
                    {
                        // If the security handler cannot be initialised, the constructor returns
                        // early. The viewer then stays empty and no timer starts.
                        PDFDoc pdfDoc = new PDFDoc(pdfDocPath);
                        bool bSuccess=pdfDoc.InitSecurityHandler();
                        if(!bSuccess)
                        {
                            return;
                        }

                        pdfViewer.SetDoc(pdfDoc);
                        // The viewer opens on page 1, fitted to the window, before the counter is
                        // first drawn.
                        pdfViewer.GotoFirstPage();
                        pdfViewer.SetPageViewMode(PDFViewCtrl.PageViewMode.e_fit_page);
                        if (!pdfViewer.Visible)
                        {
                            pdfViewer.Show();
                        }
                        UpdatePageLabel();

                        // The Windows Forms timer ticks on the UI thread every 1000 ms and
                        // re-checks the page. This catches page changes made by scrolling that no
                        // handler here sees.
                        bgTimer = new System.Windows.Forms.Timer();
                        bgTimer.Tick += new System.EventHandler(TimerEventProcessor);
                        bgTimer.Interval = 1000;
                        bgTimer.Start();

                    }
                    #endregion Write the PDF to a temporary file and display it in the Preview window
                }

            }
            catch (Exception ex)
            {
                // Any failure in loading or converting is passed to ILCException.HandleException,
                // and the form is still created, possibly with an empty viewer.
                ILCException.HandleException(ex);
            }
            
        }
        private void TimerEventProcessor(Object sender, EventArgs args)
        {
            UpdatePageLabel();
        }

        /// <summary>
        /// Same flow as the richer constructor, but the close box and buttons keep their designer
        /// defaults. The document always comes from the agreement's stored PDF or Word bytes.
        /// </summary>
        public AcceptAgreementDocView(WorkspaceAgreementData wad, string workspaceName)
            : this()
        {
            try
            {
                this.lblWorkspace.Text = String.Format(Properties.Resource.AAF_Workspace, workspaceName);

                if (wad != null)
                {
                    string buttonTitle = wad.SplashButtonTitle;
                    if (!string.IsNullOrEmpty(buttonTitle))
                    {
                        if (string.Compare(buttonTitle.ToLower(), "agree") == 0)
                        {
                            buttonTitle = Properties.Resource.AAF_Agree;
                        }
                        else if (string.Compare(buttonTitle.ToLower(), "continue") == 0)
                        {
                            buttonTitle = Properties.Resource.AAF_Continue;
                        }
                    }
                    if (string.IsNullOrEmpty(buttonTitle))
                    {
                        buttonTitle = Properties.Resource.AAF_Agree;
                    }
                    this.btnAccept.Text = buttonTitle;

                    this.pdfDocPath = CommonUtilities.GetTempFileName(".pdf");

                    if (wad.SplashPDFDoc != null)
                    {

                        File.WriteAllBytes(this.pdfDocPath, wad.SplashPDFDoc);

                    }
                    else if (wad.SplashWordDoc != null)
                    {
                        string tempWordPath = CommonUtilities.GetTempFileName(".docx");
                        File.WriteAllBytes(tempWordPath, wad.SplashWordDoc);
                        AsposeConverter.ConvertWordToPdf(tempWordPath, this.pdfDocPath);
                        if (File.Exists(tempWordPath))
                        {
                            try
                            {
                                File.Delete(tempWordPath);
                            }
                            catch
                            {
                            }
                        }
                    }
                    #region Write the PDF to a temporary file and display it in the Preview window
                    if (LongPaths.File.Exists(this.pdfDocPath))
                    {
                        PDFDoc pdfDoc = new PDFDoc(pdfDocPath);
                        bool bSuccess = pdfDoc.InitSecurityHandler();
                        if (!bSuccess)
                        {
                            return;
                        }

                        pdfViewer.SetDoc(pdfDoc);
                        pdfViewer.GotoFirstPage();
                        pdfViewer.SetPageViewMode(PDFViewCtrl.PageViewMode.e_fit_page);
                        if (!pdfViewer.Visible)
                        {
                            pdfViewer.Show();
                        }
                        UpdatePageLabel();

                        bgTimer = new System.Windows.Forms.Timer();
                        bgTimer.Tick += new System.EventHandler(TimerEventProcessor);
                        bgTimer.Interval = 1000;
                        bgTimer.Start();

                    }
                    #endregion Write the PDF to a temporary file and display it in the Preview window
                }

            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }

        }

        /// <summary>
        /// Before deleting the generated PDF, the viewer is given an empty PDFDoc so it no longer
        /// has the file open. Any failure is swallowed, which leaves the file in place. The timer
        /// is stopped in every case.
        /// </summary>
        private void AcceptAgreementDocView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (
                deleteTempFile &&
                LongPaths.File.Exists(this.pdfDocPath))
            {
                try
                {
                    pdfViewer.SetDoc(new PDFDoc());
                    LongPaths.File.Delete(this.pdfDocPath);
                }
                catch
                {
                }
            }
            if (bgTimer != null)
            {
                bgTimer.Stop();
                bgTimer = null;
            }
        }

        /// <summary>
        /// Rewrites the label and link states only when the viewer's page differs from
        /// currentPageNumber, so repeated timer ticks cost little. Calls from a non-UI thread are
        /// marshalled with Invoke and run the same logic.
        /// </summary>
        private void UpdatePageLabel()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new System.Action(() =>
                    {
                        if (currentPageNumber != pdfViewer.GetCurrentPage())
                        {
                            currentPageNumber = pdfViewer.GetCurrentPage();
                            // For example, page 3 of 3 disables Next and enables Prev, while page
                            // 1 of 1 disables both through the page-count check below.
                            lblPageNumber.Text = string.Format(Properties.Resource.AADV_PageCount, pdfViewer.GetCurrentPage(), pdfViewer.GetPageCount());
                            if (pdfViewer.GetCurrentPage() == pdfViewer.GetPageCount())
                            {
                                lnkNext.Enabled = false;
                            }
                            else
                            {
                                lnkNext.Enabled = true;
                            }
                            if (pdfViewer.GetCurrentPage() <= 1)
                            {
                                lnkPrev.Enabled = false;
                            }
                            else
                            {
                                lnkPrev.Enabled = true;
                            }

                            // A document with one page or none disables both links, overriding the
                            // two checks above.
                            if (pdfViewer.GetPageCount() <= 1)
                            {
                                lnkPrev.Enabled = false;
                                lnkNext.Enabled = false;
                            }
                        }
                    }));
                }
                else
                {
                    // Same steps as the invoked branch, run directly when already on the UI
                    // thread, which is the case for the timer and the event handlers.
                    if (currentPageNumber != pdfViewer.GetCurrentPage())
                    {
                        currentPageNumber = pdfViewer.GetCurrentPage();
                        lblPageNumber.Text = string.Format(Properties.Resource.AADV_PageCount, pdfViewer.GetCurrentPage(), pdfViewer.GetPageCount());
                        if (pdfViewer.GetCurrentPage() == pdfViewer.GetPageCount())
                        {
                            lnkNext.Enabled = false;
                        }
                        else
                        {
                            lnkNext.Enabled = true;
                        }
                        if (pdfViewer.GetCurrentPage() <= 1)
                        {
                            lnkPrev.Enabled = false;
                        }
                        else
                        {
                            lnkPrev.Enabled = true;
                        }

                        if (pdfViewer.GetPageCount() <= 1)
                        {
                            lnkPrev.Enabled = false;
                            lnkNext.Enabled = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Moves back one page, then refreshes so the link states follow the new page; errors go to
        /// the shared handler.
        /// </summary>
        private void lnkPrev_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.pdfViewer.GotoPreviousPage();
                UpdatePageLabel();
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Moves forward one page, then refreshes the label the same way.
        /// </summary>
        private void lnkNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.pdfViewer.GotoNextPage();
                UpdatePageLabel();
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Mouse and key handlers only refresh the counter, because clicks or keys in the viewer
        /// may change the page.
        /// </summary>
        private void pdfViewer_MouseClick(object sender, MouseEventArgs e)
        {
            UpdatePageLabel();
        }

        private void pdfViewer_KeyDown(object sender, KeyEventArgs e)
        {
            UpdatePageLabel();
        }

        private void pdfViewer_MouseUp(object sender, MouseEventArgs e)
        {
            UpdatePageLabel();
        }

        /// <summary>
        /// Disposes the designer container when present; base.Dispose disposes child controls,
        /// including the viewer added in code.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion Constructors

        #region Component Designer generated code
        /// <summary>
        /// Required by the Windows Form Designer
        /// </summary>
        private System.ComponentModel.IContainer components=null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcceptAgreementDocView));
            this.tblLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutBottom = new System.Windows.Forms.FlowLayoutPanel();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tblPreviewLayout = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPreviewControls = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkPrev = new System.Windows.Forms.LinkLabel();
            this.lnkNext = new System.Windows.Forms.LinkLabel();
            this.lblPageNumber = new System.Windows.Forms.Label();
            this.lblWorkspace = new System.Windows.Forms.Label();
            this.tblLayoutMain.SuspendLayout();
            this.flowLayoutBottom.SuspendLayout();
            this.tblPreviewLayout.SuspendLayout();
            this.flowLayoutPreviewControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLayoutMain
            // 
            this.tblLayoutMain.ColumnCount = 1;
            this.tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblLayoutMain.Controls.Add(this.flowLayoutBottom, 0, 0);
            this.tblLayoutMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tblLayoutMain.Location = new System.Drawing.Point(0, 619);
            this.tblLayoutMain.Name = "tblLayoutMain";
            this.tblLayoutMain.RowCount = 1;
            this.tblLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 57F));
            this.tblLayoutMain.Size = new System.Drawing.Size(798, 57);
            this.tblLayoutMain.TabIndex = 0;
            // 
            // flowLayoutBottom
            // 
            this.flowLayoutBottom.Controls.Add(this.btnAccept);
            this.flowLayoutBottom.Controls.Add(this.btnCancel);
            this.flowLayoutBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutBottom.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutBottom.Name = "flowLayoutBottom";
            this.flowLayoutBottom.Size = new System.Drawing.Size(792, 51);
            this.flowLayoutBottom.TabIndex = 0;
            // 
            // btnAccept
            // 
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAccept.Location = new System.Drawing.Point(10, 10);
            this.btnAccept.Margin = new System.Windows.Forms.Padding(10);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(110, 30);
            this.btnAccept.TabIndex = 0;
            this.btnAccept.Text = "Accept";
            this.btnAccept.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(140, 10);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tblPreviewLayout
            // 
            this.tblPreviewLayout.ColumnCount = 1;
            this.tblPreviewLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPreviewLayout.Controls.Add(this.flowLayoutPreviewControls, 0, 1);
            this.tblPreviewLayout.Controls.Add(this.lblWorkspace, 0, 0);
            this.tblPreviewLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPreviewLayout.Location = new System.Drawing.Point(0, 0);
            this.tblPreviewLayout.Name = "tblPreviewLayout";
            this.tblPreviewLayout.RowCount = 3;
            this.tblPreviewLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblPreviewLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tblPreviewLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblPreviewLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblPreviewLayout.Size = new System.Drawing.Size(798, 619);
            this.tblPreviewLayout.TabIndex = 1;
            // 
            // flowLayoutPreviewControls
            // 
            this.flowLayoutPreviewControls.Controls.Add(this.lnkPrev);
            this.flowLayoutPreviewControls.Controls.Add(this.lnkNext);
            this.flowLayoutPreviewControls.Controls.Add(this.lblPageNumber);
            this.flowLayoutPreviewControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPreviewControls.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flowLayoutPreviewControls.Location = new System.Drawing.Point(3, 33);
            this.flowLayoutPreviewControls.Name = "flowLayoutPreviewControls";
            this.flowLayoutPreviewControls.Size = new System.Drawing.Size(792, 24);
            this.flowLayoutPreviewControls.TabIndex = 0;
            // 
            // lnkPrev
            // 
            this.lnkPrev.AutoSize = true;
            this.lnkPrev.Location = new System.Drawing.Point(5, 5);
            this.lnkPrev.Margin = new System.Windows.Forms.Padding(5);
            this.lnkPrev.Name = "lnkPrev";
            this.lnkPrev.Size = new System.Drawing.Size(67, 13);
            this.lnkPrev.TabIndex = 0;
            this.lnkPrev.TabStop = true;
            this.lnkPrev.Text = "<< Previous";
            this.lnkPrev.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPrev_LinkClicked);
            // 
            // lnkNext
            // 
            this.lnkNext.AutoSize = true;
            this.lnkNext.Location = new System.Drawing.Point(82, 5);
            this.lnkNext.Margin = new System.Windows.Forms.Padding(5);
            this.lnkNext.Name = "lnkNext";
            this.lnkNext.Size = new System.Drawing.Size(49, 13);
            this.lnkNext.TabIndex = 1;
            this.lnkNext.TabStop = true;
            this.lnkNext.Text = "Next >>";
            this.lnkNext.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNext_LinkClicked);
            // 
            // lblPageNumber
            // 
            this.lblPageNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPageNumber.AutoSize = true;
            this.lblPageNumber.Location = new System.Drawing.Point(141, 5);
            this.lblPageNumber.Margin = new System.Windows.Forms.Padding(5);
            this.lblPageNumber.Name = "lblPageNumber";
            this.lblPageNumber.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.lblPageNumber.Size = new System.Drawing.Size(102, 13);
            this.lblPageNumber.TabIndex = 2;
            this.lblPageNumber.Text = "Page {0} of {1}";
            // 
            // lblWorkspace
            // 
            this.lblWorkspace.AutoSize = true;
            this.lblWorkspace.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWorkspace.Location = new System.Drawing.Point(10, 7);
            this.lblWorkspace.Margin = new System.Windows.Forms.Padding(10, 7, 5, 5);
            this.lblWorkspace.Name = "lblWorkspace";
            this.lblWorkspace.Size = new System.Drawing.Size(105, 14);
            this.lblWorkspace.TabIndex = 3;
            this.lblWorkspace.Text = "Welcome to {0}";
            // 
            // AcceptAgreementDocView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(798, 676);
            this.Controls.Add(this.tblPreviewLayout);
            this.Controls.Add(this.tblLayoutMain);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AcceptAgreementDocView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AcceptAgreementDocView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AcceptAgreementDocView_FormClosing);
            this.tblLayoutMain.ResumeLayout(false);
            this.flowLayoutBottom.ResumeLayout(false);
            this.tblPreviewLayout.ResumeLayout(false);
            this.tblPreviewLayout.PerformLayout();
            this.flowLayoutPreviewControls.ResumeLayout(false);
            this.flowLayoutPreviewControls.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code
    }
}
