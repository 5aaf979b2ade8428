/*
 * Declares a callback type that takes a BoxInfo and returns nothing.
 */
#region Using Directives


#endregion

namespace DevExpress.XtraRichEdit.Layout.Engine {
	public delegate void FinalizeHandler(BoxInfo boxInfo);
}
