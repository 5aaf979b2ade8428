/*
 * Bit flags for actions after a document model change: redraw, reset layouts, caret formatting or
 * spell checking, raise events, scroll to the start, or force a resize. Each value is its own bit,
 * so actions combine; for example, Redraw | ResetPrimaryLayout is 0x003, and None (0) means no
 * action.
 */
#region Using Directives

using System;

#endregion

namespace DevExpress.XtraRichEdit.Model {
	#region DocumentModelChangeActions
	[Flags]
	public enum DocumentModelChangeActions {
		None = 0,
		Redraw = 0x001,
		ResetPrimaryLayout = 0x002,
		ResetAllPrimaryLayout = 0x004,
		ResetSecondaryLayout = 0x008,
		ResetSelectionLayout = 0x010,
		ResetCaretInputPositionFormatting = 0x020,
		RaiseSelectionChanged = 0x040,
		RaiseContentChanged = 0x080,
		ScrollToBeginOfDocument = 0x100,
		RaiseEmptyDocumentCreated = 0x200,
		RaiseDocumentLoaded = 0x400,
		RaiseModifiedChanged = 0x800,
		ResetSpellingCheck = 0x1000,
		ResetIgnoredList = 0x2000,
		ForceResize = 0x4000,
	}
	#endregion
}
