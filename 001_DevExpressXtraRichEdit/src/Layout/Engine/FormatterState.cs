/*
 * Row-level formatter states: paragraph start, row contents (empty, spaces only, text, tabs),
 * text-split and hyphenation variants, line, page and column breaks, a section break after the
 * paragraph mark, and Final. Several states come in pairs that differ only by an
 * AfterFirstLeadingTab suffix.
 */
#region Using Directives


#endregion

namespace DevExpress.XtraRichEdit.Layout.Engine {
	#region FormatterStateEnum
	public enum FormatterState {
		ParagraphStart,
		RowEmpty,
		RowWithSpacesOnly,
		RowWithTextOnly,
		RowWithTextOnlyAfterFirstLeadingTab,
		RowSpaces,
		RowText,
		RowTextSplit,
		RowTextSplitAfterFirstLeadingTab,
		RowEmptyHyphenation,
		RowTextHyphenationFirstSyllable,
		RowTextHyphenationFirstSyllableAfterFirstLeadingTab,
		RowTextHyphenation,
		RowFirstLeadingTab,
		RowLeadingTab,
		RowTab,
		RowLineBreak,
		RowPageBreak,
		RowColumnBreak,
		SectionBreakAfterParagraphMark,
		Final
	}
	#endregion
}
