/*
 * Read-only dialog that shows one bulk-job document entry. Both constructors set the captions from
 * resources. When an entry is given, they also fill in its name, localized status and start and
 * end times. A details box is built from the local path, the looked-up error text and the comment.
 * Close is both the accept and the cancel button, so Enter and Escape both return OK.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.ILResources;
using Lanvivio.FileDownloadWizard.Properties;

namespace Lanvivio.FileDownloadWizard.DownloadTab
{
    /// <summary>
    /// Where the document entry shown in DocDetailsForm comes from.
    /// </summary>
    public enum DocSource
    {
        JOB = 1
    }

    /// <summary>
    /// Shows the download details of one document entry: its name, status, times, local path and
    /// the error text when it failed.
    /// </summary>
    public class DocDetailsForm : Form
    {
        private Label labelDocDetail;
        private Label labelName;
        private Label labelStatusCaption;
        private Label labelStatus;
        private Label labelBeginCaption;
        private Label labelTimes;
        private TextBox textDetails;
        private Button btnClose;

        /// <summary>
        /// Casts the integer to DocSource and passes it on; enum casts are not range-checked, so
        /// any integer is accepted.
        /// </summary>
        public DocDetailsForm(int source, IBulkJobDocumentEntry docEntry)
            : this((DocSource)source, docEntry)
        {
        }

        public DocDetailsForm(DocSource source, IBulkJobDocumentEntry docEntry)
        {
            InitializeComponent();
            Text = Resources.DDF_Title;
            labelDocDetail.Text = Resources.DDF_DocDetail;
            labelStatusCaption.Text = Resources.DDF_Status;
            labelBeginCaption.Text = Resources.DDF_Begin;
            btnClose.Text = Resources.DDF_Close;

            // With no entry, only the captions are shown and the value labels keep their empty
            // text.
            if (docEntry == null)
            {
                return;
            }
            labelName.Text = (docEntry.Document != null) ? docEntry.Document.DisplayName : string.Empty;
            // Falls back to the enum member's name when no localized text is found for the status.
            labelStatus.Text = ILResources.GetEnumString(docEntry.Status) ?? docEntry.Status.ToString();
            // Each time uses the current culture's general format (short date plus long time), and
            // the two are joined as "start - end".
            labelTimes.Text = string.Format(CultureInfo.CurrentCulture, "{0} - {1}",
                docEntry.StartTime.ToString("G", CultureInfo.CurrentCulture),
                docEntry.EndTime.ToString("G", CultureInfo.CurrentCulture));

            // The error text is looked up from the entry's error code; the code itself is shown
            // when no text is known for it. The entry's comment follows unless it repeats that text.
            string details = docEntry.LocalFilePath ?? string.Empty;
            if (!string.IsNullOrEmpty(docEntry.ErrorCode))
            {
                details = details + Environment.NewLine + (ILResources.GetString(docEntry.ErrorCode) ?? docEntry.ErrorCode);
            }
            // The EndsWith test keeps a comment from appearing twice when it equals the text just
            // added; for example, an error text and a comment that are both "Access denied" give a
            // single line.
            if (!string.IsNullOrEmpty(docEntry.Comment) && !details.EndsWith(docEntry.Comment))
            {
                details = details + Environment.NewLine + docEntry.Comment;
            }
            // Trim removes the leading newline that is left when the local path is null or empty.
            textDetails.Text = details.Trim();
        }

        private void InitializeComponent()
        {
            this.labelDocDetail = new Label();
            this.labelName = new Label();
            this.labelStatusCaption = new Label();
            this.labelStatus = new Label();
            this.labelBeginCaption = new Label();
            this.labelTimes = new Label();
            this.textDetails = new TextBox();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // labelDocDetail
            // 
            this.labelDocDetail.Location = new System.Drawing.Point(12, 12);
            this.labelDocDetail.Size = new System.Drawing.Size(110, 18);
            // 
            // labelName
            // 
            this.labelName.Location = new System.Drawing.Point(128, 12);
            this.labelName.Size = new System.Drawing.Size(300, 18);
            // 
            // labelStatusCaption
            // 
            this.labelStatusCaption.Location = new System.Drawing.Point(12, 36);
            this.labelStatusCaption.Size = new System.Drawing.Size(110, 18);
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(128, 36);
            this.labelStatus.Size = new System.Drawing.Size(300, 18);
            // 
            // labelBeginCaption
            // 
            this.labelBeginCaption.Location = new System.Drawing.Point(12, 60);
            this.labelBeginCaption.Size = new System.Drawing.Size(110, 18);
            // 
            // labelTimes
            // 
            this.labelTimes.Location = new System.Drawing.Point(128, 60);
            this.labelTimes.Size = new System.Drawing.Size(300, 18);
            // 
            // textDetails
            // 
            this.textDetails.Location = new System.Drawing.Point(12, 86);
            this.textDetails.Multiline = true;
            this.textDetails.ReadOnly = true;
            this.textDetails.ScrollBars = ScrollBars.Vertical;
            this.textDetails.Size = new System.Drawing.Size(416, 80);
            this.textDetails.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(353, 176);
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            // 
            // DocDetailsForm
            // 
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(440, 211);
            this.Controls.Add(this.labelDocDetail);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelStatusCaption);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.labelBeginCaption);
            this.Controls.Add(this.labelTimes);
            this.Controls.Add(this.textDetails);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = Resources.IL;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocDetailsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
