/*
 * Kinds of document model change: inserts, section edits, new or loaded documents, deletion, and
 * range joins and splits.
 */
#region Using Directives


#endregion

namespace DevExpress.XtraRichEdit.Model {
	#region DocumentModelChangeType
	public enum DocumentModelChangeType {
		None,
		InsertParagraph,
		InsertText,
		InsertInlinePicture,
		InsertSection,
		ModifySection,
		CreateEmptyDocument,
		LoadNewDocument,
		DeleteContent,
		JoinRange,
		SplitRange
	}
	#endregion
}
