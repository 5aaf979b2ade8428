/*
 * Script position of characters: normal, subscript or superscript.
 */
#region Using Directives


#endregion

namespace DevExpress.XtraRichEdit.Model {
	#region CharacterFormattingScript
	public enum CharacterFormattingScript {
		Normal,
		Subscript,
		Superscript,
	}
	#endregion
}
