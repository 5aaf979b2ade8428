/*
 * Border sides: four edges, Vertical, Horizontal, and two diagonals.
 */
#region Using Directives


#endregion

namespace DevExpress.XtraRichEdit.Model {
	#region BorderSide
	public enum BorderSide {
		Left,
		Right,
		Top,
		Bottom,
		Vertical,
		Horizontal,
		DiagonalUp,
		DiagonalDown
	}
	#endregion
}
