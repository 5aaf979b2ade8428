/*
 * Document formatter states: beginning, continuing and ending a paragraph's formatting, plus a
 * Final state.
 */
#region Using Directives


#endregion

namespace DevExpress.XtraRichEdit.Layout.Engine {
	#region DocumentFormatterStateType
	public enum DocumentFormatterStateType {
		BeginParagraphFormatting,
		ContinueParagraphFormatting,
		EndParagraphFormatting,
		Final
	}
	#endregion
}
