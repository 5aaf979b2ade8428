/*
 * Two-valued signal for formatting: Continue or Finish.
 */
#region Using Directives


#endregion

namespace DevExpress.XtraRichEdit.Layout.Engine {
	#region FormattingProcess
	public enum FormattingProcess {
		Continue,
		Finish
	}
	#endregion
}
