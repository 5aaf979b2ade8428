/*
 * Paragraph iterator outcomes: a step succeeded, a range finished, or iteration finished.
 */
#region Using Directives


#endregion

namespace DevExpress.XtraRichEdit.Layout.Engine {
	#region ParagraphIteratorResult
	public enum ParagraphIteratorResult {
		Success,
		RangeFinished,
		Finished
	}
	#endregion
}
