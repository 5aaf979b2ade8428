#region Using Directives


#endregion

namespace DevExpress.XtraRichEdit.Layout.Engine {
	#region CharacterFormatterState
	/// <summary>
	/// Start is 0, so an uninitialized field of this type reads Start.
	/// </summary>
	public enum CharacterFormatterState {
		Start,
		Spaces,
		Tab,
		LineBreak,
		PageBreak,
		ColumnBreak,
		Text,
		InlinePicture,
		Final
	}
	#endregion
}
