/*
 * Enumerates four outcomes a spelling-check step can report, starting with None.
 */
#region Using Directives

using DevExpress.XtraRichEdit.Layout;

#endregion

namespace DevExpress.XtraRichEdit.Layout.Engine {
	#region CheckSpellingResult
	public enum CheckSpellingResult {
		None,
		Error,
		Success,
		End,
	}
	#endregion
}
