/*
 * Tells whether clearing invalidated content needs a full restart, a restart from the section
 * start, or none.
 */
#region Using Directives


#endregion

namespace DevExpress.XtraRichEdit.Layout.Engine {
	#region ClearInvalidatedContentResult
	public enum ClearInvalidatedContentResult {
		Restart,
		RestartFromTheStartOfSection,
		NoRestart
	}
	#endregion
}
