/*
 * Names which character formatting property changed, one value per font, color, script, style or
 * hidden setting, plus None and BatchUpdate. Values are numbered in order from zero.
 */
#region Using Directives


#endregion

namespace DevExpress.XtraRichEdit.Model {
	#region CharacterFormattingChangeType
	public enum CharacterFormattingChangeType {
		None,
		FontName,
		FontSize,
		FontBold,
		FontItalic,
		FontUnderlineType,
		FontStrikeoutType,
		AllCaps,
		ForeColor,
		BackColor,
		UnderlineColor,
		StrikeoutColor,
		UnderlineWordsOnly,
		StrikeoutWordsOnly,
		Script,
		CharacterStyle,
		Hidden,
		BatchUpdate,
	}
	#endregion
}
