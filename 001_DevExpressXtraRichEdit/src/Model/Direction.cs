/*
 * Two directions numbered 1 and 2, so default(Direction), which is 0, matches neither.
 */
#region Using Directives


#endregion

namespace DevExpress.XtraRichEdit.Model {
	#region Direction
	public enum Direction {
		Forward = 1,
		Backward = 2,
	}
	#endregion
}
