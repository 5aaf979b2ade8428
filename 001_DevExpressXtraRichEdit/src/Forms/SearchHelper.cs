/*
 * Turns the rich edit control's search prompts into modal message boxes. The constructor
 * subscribes to SearchComplete and passes each event to the base handler; Dispose unsubscribes. A
 * question becomes a Yes/No box, where Yes continues the search, and a stop message becomes an OK
 * box.
 */
using System.Windows.Forms;
using System.Web;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.Internal;
using DevExpress.XtraEditors;

namespace DevExpress.XtraRichEdit.Forms {
	#region SearchHelper
	public class SearchHelper : SearchHelperBase {
		public SearchHelper(RichEditControl control)
			: base(control) {
			SubscribeRichEditControlEvents();
		}
		void SubscribeRichEditControlEvents() {
			Control.SearchComplete += new SearchCompleteEventHandler(OnSearchComplete);
		}
		void UnsubscribeRichEditControlEvents() {
			Control.SearchComplete -= new SearchCompleteEventHandler(OnSearchComplete);
		}
		void OnSearchComplete(object sender, SearchCompleteEventArgs e) {
			OnSearchComplete(e);
		}
		/// <summary>
		/// Unsubscribing when disposing stops the control from keeping this helper alive and
		/// calling it after release.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && Control != null) {
				UnsubscribeRichEditControlEvents();
			}
			base.Dispose(disposing);
		}
		protected override bool ShouldContinueSearch(string message) {
			return ShowDialog(message, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}
		protected override void OnStopSearching(string message) {
			ShowDialog(message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		DialogResult ShowDialog(string message, MessageBoxButtons buttons, MessageBoxIcon icon) {
			// The box is owned by the control, uses its look-and-feel, and is captioned with the
			// application's product name.
			return XtraMessageBox.Show(
				Control.LookAndFeel, Control, message, Application.ProductName, buttons, icon
			);
		}
	}
	#endregion
}
