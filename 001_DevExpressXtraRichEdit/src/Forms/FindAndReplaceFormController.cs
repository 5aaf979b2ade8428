/*
 * Gives the find-and-replace controller a SearchHelper, so its search questions and results appear
 * as message boxes.
 */
namespace DevExpress.XtraRichEdit.Forms {
	#region FindAndReplaceFormController

	public class FindAndReplaceFormController : SearchFormControllerBase {
		public FindAndReplaceFormController(RichEditControl control)
			: base(control) {
		}
		protected override SearchHelperBase CreateSearchHelper() {
			return new SearchHelper(Control);
		}
	}
	#endregion
}
