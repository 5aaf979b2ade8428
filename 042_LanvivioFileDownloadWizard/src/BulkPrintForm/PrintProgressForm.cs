/*
 * Shows a modal progress dialog for a bulk print or download and updates it by polling. A 500 ms
 * timer raises UpdateProgress, and the presenter answers by setting the document label, the
 * remaining time and the bar value. Once the presenter calls Complete, the timer switches to 1500
 * ms and its next tick closes the dialog with OK. The Stop button only raises StopPrint and leaves
 * cancelling to the presenter. ShowForm picks print or download wording and blocks until the
 * dialog closes.
 */
using Lanvivio.Client.BaseUI.Messaging;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.FileDownloadWizard.Common;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Lanvivio.FileDownloadWizard.BulkPrintForm
{
	public partial class PrintProgressForm : Form, IWizView, IPrintProgressForm
	{
		private PrintProgressFormPresenter m_presenter;
		/// <summary>
		/// Set by Complete, this flag makes the next timer tick close the dialog instead of
		/// polling.
		/// </summary>
		private bool m_complete;
		/// <summary>
		/// Chooses print wording over download wording; because it starts true, a CurrentDocument
		/// set before ShowForm uses the print format.
		/// </summary>
		private bool m_print = true;
		public event EventHandler<EventArgs> UpdateProgress;
		public event EventHandler<EventArgs> StopPrint;

		public PrintProgressForm()
		{
			InitializeComponent();
			this.m_presenter = new PrintProgressFormPresenter(this);
			this.btnStop.Text = Lanvivio.FileDownloadWizard.Properties.Resources.PPF_Stop;
		}

		public Lanvivio.FileDownloadWizard.Common.BaseWizPresenter Presenter
		{
			get
			{
				return this.m_presenter;
			}
		}

		string IPrintProgressForm.CurrentDocument
		{
			set
			{
				string str = !this.m_print ? Lanvivio.FileDownloadWizard.Properties.Resources.PPF_CurDownDoc : Lanvivio.FileDownloadWizard.Properties.Resources.PPF_CurPrintDoc;
				this.labelCurDoc.Text = string.Format(str, value);
			}
		}

		void IPrintProgressForm.Remaining(long time, long curItem, long totalItems)
		{
			// Only the hours, minutes and seconds parts are shown, so whole days drop out: 125
			// seconds gives 00:02:05, but 90000 seconds (one day and one hour) gives 01:00:00.
			TimeSpan timeSpan = TimeSpan.FromSeconds((double)time);
			string timeText = string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:d2}:{1:d2}:{2:d2}", (object)timeSpan.Hours, (object)timeSpan.Minutes, (object)timeSpan.Seconds);
			// The fourth argument is the done percentage, so 3 of 4 items gives 75. A zero
			// totalItems gives a non-finite float rather than an exception.
			this.labelRemaining.Text = string.Format(Lanvivio.FileDownloadWizard.Properties.Resources.PPF_TimeRemain, (object)timeText, (object)curItem, (object)totalItems, (object)((float)curItem / (float)totalItems * 100f));
		}

		public int Progress
		{
			set
			{
				// ProgressBar throws for values outside its range, which the designer leaves at
				// the default 0 to 100.
				this.printProgress.Value = value;
			}
		}

		public bool ShowForm(Lanvivio.FileDownloadWizard.Common.IWizView parent, bool print)
		{
			this.m_print = print;
			if (this.m_print)
			{
				this.Text = Lanvivio.FileDownloadWizard.Properties.Resources.PPF_PrintTitle;
				this.labelDocPrint.Text = Lanvivio.FileDownloadWizard.Properties.Resources.PPF_PrintWait;
			}
			else
			{
				this.Text = Lanvivio.FileDownloadWizard.Properties.Resources.PPF_DownTitle;
				this.labelDocPrint.Text = Lanvivio.FileDownloadWizard.Properties.Resources.PPF_DownloadWait;
			}
			// Polling is switched on before ShowDialog because ShowDialog blocks until the dialog
			// closes.
			this.progressTimer.Enabled = true;
			bool flag = this.ShowDialog((IWin32Window)(parent as Control)) != DialogResult.Cancel;
			// Returns true only when the dialog ended with Cancel, for example when closed from
			// the title bar; the Complete path sets OK and so returns false.
			return !flag;
		}

		public void Complete()
		{
			this.progressTimer.Stop();
			// Stopping and restarting resets the count, so the final values stay visible for about
			// 1.5 seconds before the next tick closes the dialog.
			this.progressTimer.Interval = 1500;
			this.progressTimer.Start();
			this.m_complete = true;
		}

		private void progressTimer_Tick(object sender, EventArgs e)
		{
			if (this.m_complete)
			{
				// The timer is disabled first so that no further tick fires while the dialog is
				// closing.
				this.progressTimer.Enabled = false;
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			else
			{
				if (this.UpdateProgress == null)
					return;
				this.UpdateProgress((object)sender, e);
			}
		}

		private void btnStop_Click(object sender, EventArgs e)
		{
			if (this.StopPrint == null)
				return;
			this.StopPrint((object)sender, e);
		}
	}
}
