/*
 * Kinds of border change, one per border property, plus None and BatchUpdate.
 */
#region Using Directives


#endregion

namespace DevExpress.XtraRichEdit.Model {
	#region BorderChangeType
	public enum BorderChangeType {
		None,
		Style,
		Color,
		Width,
		Offset,
		Frame,
		Shadow,
		BatchUpdate,
	}
	#endregion
}
