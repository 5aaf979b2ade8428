/*
 * Runs as-you-type spell checking over the laid-out pages, walking the document word by word from
 * a stored start position and asking the spell checker about each word. CheckDocument calls
 * CheckNextWord repeatedly. Each step finds the end of the current word and either checks it on
 * the current page or moves on to the next formatted visible page; a word crossing a page end may
 * be checked in two parts. Misspelled words get error boxes from SpellCheckerErrorBoxCalculator.
 * Results are cached per page and combined with an ignore list registered with the spell checker.
 * Spell checker events clear caches and request a layout reset, ResetFrom rewinds the scan after
 * edits, and Dispose unsubscribes from the spell checker.
 */
using System;
using DevExpress.XtraRichEdit.Model;
using DevExpress.XtraRichEdit.SpellChecker;
using DevExpress.XtraSpellChecker;
using DevExpress.Utils;
using DevExpress.XtraRichEdit.Utils;
#region Using directives
using System.Globalization;
#endregion
namespace DevExpress.XtraRichEdit.Layout.Engine {
	#region SpellCheckerController
	public class SpellCheckerController : IDisposable {
		#region Fields
		readonly RichEditControl control;
		ISpellChecker spellChecker;
		int currentPageIndex;
		bool isDisposed;
		/// <summary>
		/// Text of the last word checked, compared by IsWordDuplicated; cleared by ResetFrom.
		/// </summary>
		string previousWord = String.Empty;
		/// <summary>
		/// Set once the part of a word up to the current page end has been checked; the next call
		/// that finds the word ending on the current page then checks from that page's first
		/// position.
		/// </summary>
		bool processWordInParts;
		/// <summary>
		/// Start persists between CheckDocument calls, so each call resumes where the previous one
		/// stopped.
		/// </summary>
		WordInfo wordInfo;
		/// <summary>
		/// Computed lazily from the current page; cleared whenever CurrentPageIndex is assigned.
		/// </summary>
		DocumentModelPosition currentPageEndPosition;
		readonly SpellCheckerErrorBoxCalculator calculator;
		SpellCheckerWordIterator wordIterator;
		readonly PagesWordCacheManager cacheManager;
		IgnoreList ignoredList;
		#endregion
		public SpellCheckerController(RichEditControl control) {
			Guard.ArgumentNotNull(control, "control");
			this.control = control;
			this.spellChecker = control.SpellChecker;
			this.calculator = new SpellCheckerErrorBoxCalculator(DocumentLayout);
			this.wordIterator = new SpellCheckerWordIterator(DocumentModel);
			this.wordInfo = new WordInfo();
			this.wordInfo.Start = new DocumentModelPosition(DocumentModel.PieceTable);
			this.cacheManager = new PagesWordCacheManager();
			this.ignoredList = new IgnoreList();
			this.spellChecker.RegisterIgnoreList(control, ignoredList);
			SubscribeSpellCheckerEvents();
		}
		/// <summary>
		/// Leaves every field unset, so the members that use the control or spell checker need a
		/// derived type to supply them.
		/// </summary>
		protected SpellCheckerController() {}
		#region Properties
		public RichEditControl Control { get { return control; } }
		public ISpellChecker SpellChecker { get { return spellChecker; } }
		public bool IsDisposed { get { return isDisposed; } }
		protected DocumentLayout DocumentLayout { get { return Control.ActiveView.DocumentLayout; } }
		protected PageCollection Pages { get { return DocumentLayout.Pages; } }
		protected Page CurrentPage { get { return DocumentLayout.Pages[currentPageIndex]; } }
		protected DocumentModel DocumentModel { get { return DocumentLayout.DocumentModel; } }
		protected internal PagesWordCacheManager CacheManager { get { return cacheManager; } }
		protected internal IgnoreList IgnoredList { get { return ignoredList; } }
		protected internal virtual SpellCheckerErrorBoxCalculator ErrorBoxCalculator { get { return calculator; } }
		protected internal virtual SpellCheckerWordIterator WordIterator { get { return wordIterator; } }
		protected internal DocumentModelPosition CurrentPageEndPosition {
			get {
				if (currentPageEndPosition == null)
					currentPageEndPosition = CurrentPage.GetLastPosition(DocumentModel);
				return currentPageEndPosition;
			}
		}
		protected internal int CurrentPageIndex {
			get { return currentPageIndex; }
			set {
				currentPageIndex = value;
				InvalidateCurrentPageEndPosition();
			}
		}
		protected CultureInfo Culture { get { return SpellChecker.Culture; } }
		#endregion
		protected internal virtual void SubscribeSpellCheckerEvents() {
			SpellChecker.AfterCheckWord += OnAfterCheckWord;
			SpellChecker.SpellCheckModeChanged += OnSpellCheckModeChanged;
			SpellChecker.CultureChanged += OnSpellCheckerCultureChanged;
			SpellChecker.WordAdded += OnWordAdded;
			SpellChecker.OptionsChanged += OnOptionsChanged;
			SpellChecker.CustomDictionaryChanged += OnCustomDictionaryChanged;
        }
		protected internal virtual void UnsubscribeSpellCheckerEvents() {
			SpellChecker.AfterCheckWord -= OnAfterCheckWord;
			SpellChecker.SpellCheckModeChanged -= OnSpellCheckModeChanged;
			SpellChecker.CultureChanged -= OnSpellCheckerCultureChanged;
			SpellChecker.WordAdded -= OnWordAdded;
			SpellChecker.OptionsChanged -= OnOptionsChanged;
			SpellChecker.CustomDictionaryChanged -= OnCustomDictionaryChanged;
        }
		#region Event Handlers
		/// <summary>
		/// Only Ignore, IgnoreAll and IgnoreInCurrentSession are handled, and the last two also
		/// record the word's position in the ignore list. A start position that is not a
		/// DocumentPosition is skipped. Otherwise formatting is reset from the word's range so it
		/// is checked again.
		/// </summary>
		protected internal virtual void OnAfterCheckWord(object sender, AfterCheckWordEventArgs e) {
			if (!IsIgnoreOperation(e.Operation))
				return;
			DocumentPosition position = e.StartPosition as DocumentPosition;
			if (position != null) {
				if (IsIgnoreAllOperation(e.Operation))
					IgnoredList.Add(position.LogPosition, e.OriginalWord);
				DocumentModelPosition modelPos = PositionConverter.ToDocumentModelPosition(DocumentModel, position.LogPosition);
				ResetDocumentFormatting(modelPos.RangeIndex);
			}
		}
		protected internal virtual bool IsIgnoreOperation(SpellCheckOperation operation) {
			return operation == SpellCheckOperation.Ignore || IsIgnoreAllOperation(operation);
		}
		protected internal virtual bool IsIgnoreAllOperation(SpellCheckOperation operation) {
			return operation == SpellCheckOperation.IgnoreAll || operation == SpellCheckOperation.IgnoreInCurrentSession;
		}
		/// <summary>
		/// Calls the core method directly, so the reset is requested even when the new mode is not
		/// AsYouType.
		/// </summary>
		protected internal virtual void OnSpellCheckModeChanged(object sender, EventArgs e) {
			ResetDocumentFormattingCore(RangeIndex.Zero);
		}
		protected internal virtual void OnSpellCheckerCultureChanged(object sender, EventArgs e) {
			ResetCache();
			ResetDocumentFormatting(RangeIndex.Zero);
		}
		/// <summary>
		/// Only the added word leaves the page caches; the ignore list is kept.
		/// </summary>
		protected internal virtual void OnWordAdded(object sender, WordAddedEventArgs e) {
			cacheManager.RemoveWord(e.Word);
			ResetDocumentFormatting(RangeIndex.Zero);
		}
		/// <summary>
		/// Option changes are ignored while the spell checker reports it is not checking.
		/// </summary>
		protected internal virtual void OnOptionsChanged(object sender, EventArgs e) {
			if (!SpellChecker.IsChecking)
				return;
			ResetCache();
			ResetDocumentFormatting(RangeIndex.Zero);
		}
		/// <summary>
		/// Unlike a culture change, this keeps the ignore list and clears only the cached word
		/// results.
		/// </summary>
		protected internal virtual void OnCustomDictionaryChanged(object sender, EventArgs e) {
            ResetWordsCache();
			ResetDocumentFormatting(RangeIndex.Zero);
		}
		#endregion
		private void ResetDocumentFormatting(RangeIndex rangeIndex) {
			if (spellChecker.SpellCheckMode != DevExpress.XtraSpellChecker.SpellCheckMode.AsYouType)
				return;
			ResetDocumentFormattingCore(rangeIndex);
		}
		/// <summary>
		/// The try/finally makes EndUpdate run even if ApplyChangesCore throws, so the update count
		/// stays balanced.
		/// </summary>
		private void ResetDocumentFormattingCore(RangeIndex rangeIndex) {
			const DocumentModelChangeActions actions = DocumentModelChangeActions.Redraw | DocumentModelChangeActions.ResetSecondaryLayout | DocumentModelChangeActions.ResetSpellingCheck;
			this.DocumentModel.BeginUpdate();
			try {
				this.DocumentModel.ApplyChangesCore(actions, rangeIndex);
			} finally {
				this.DocumentModel.EndUpdate();
			}
		}
		#region Reset Functions
		/// <summary>
		/// The scan state is always reset, but the start moves only when pos is at or before the
		/// current word start. A position in paragraph zero restarts at the document start on page
		/// 0. Otherwise the start snaps to a valid word start and the page index becomes -1, so
		/// CheckDocument looks the page up again.
		/// </summary>
		public virtual void ResetFrom(DocumentModelPosition pos) {
			previousWord = string.Empty;
			processWordInParts = false;
			wordIterator = new SpellCheckerWordIterator(DocumentModel);
			if (pos > wordInfo.Start)
				return;
			if (pos.ParagraphIndex == ParagraphIndex.Zero) {
				wordInfo.Start = new DocumentModelPosition(DocumentModel.PieceTable);
				CurrentPageIndex = 0;
			}
			else {
				wordInfo.Start = WordIterator.ValidateWordStartPosition(pos);
				CurrentPageIndex = -1;
			}
			RemoveInvalidatedPageCaches();
		}
		public virtual void ResetIgnoredListFrom(DocumentModelPosition pos) {
			ignoredList.RemoveFrom(pos.LogPosition);
		}
		/// <summary>
		/// Builds a formatter position at offset 0 of the range and binary-searches the pages for
		/// the one containing it.
		/// </summary>
		protected internal virtual int GetPageIndex(RangeIndex index) {
			FormatterPosition position = new FormatterPosition();
			position.RangeIndex = index;
			position.Offset = 0;
			return Pages.BinarySearchBoxIndex(position);
		}
		/// <summary>
		/// If the last visible page still has a cache, only the caches after it are dropped;
		/// otherwise every page cache is cleared.
		/// </summary>
		protected internal virtual void RemoveInvalidatedPageCaches() {
			int lastVisibleIndex = DocumentLayout.LastVisiblePageIndex;
			if (cacheManager.ContainsPageCache(lastVisibleIndex))
				cacheManager.RemoveFrom(lastVisibleIndex + 1);
			else
				ResetWordsCache();
		}
		protected internal virtual void ResetWordsCache() {
			cacheManager.ResetCache();
		}
		/// <summary>
		/// Clears both the cached word results and the ignored positions.
		/// </summary>
		public virtual void ResetCache() {
            ResetWordsCache();
			ignoredList.Clear();
		}
		#endregion
		private void InvalidateCurrentPageEndPosition() {
			currentPageEndPosition = null;
		}
		#region Check methods
		/// <summary>
		/// A page index of -1, set by ResetFrom, is resolved first. The loop body is empty because
		/// CheckNextWord does all the work; the loop stops at End.
		/// </summary>
		public virtual void CheckDocument() {
			if (!CanCheck())
				return;
			if (CurrentPageIndex == -1)
				CurrentPageIndex = GetPageIndex(wordInfo.Start.RangeIndex);
			do {
			} while (CheckNextWord() != CheckSpellingResult.End);
		}
		protected internal virtual bool CanCheck() {
			return SpellChecker.SpellCheckMode == DevExpress.XtraSpellChecker.SpellCheckMode.AsYouType;
		}
		/// <summary>
		/// The range is inclusive at both ends: with first 2 and last 4, page 4 counts as visible
		/// and page 5 does not.
		/// </summary>
		protected internal virtual bool IsPageVisible(int pageIndex) {
			return DocumentLayout.FirstVisiblePageIndex <= pageIndex &&
				!(pageIndex > DocumentLayout.LastVisiblePageIndex);
		}
		/// <summary>
		/// Returns End once the word end reaches the document end. Only a word ending on the
		/// current page advances Start to the next word. Otherwise Start stays put, so the same
		/// word is tried again after a page move.
		/// </summary>
		protected internal virtual CheckSpellingResult CheckNextWord() {
			CheckSpellingResult result = CheckSpellingResult.End;
			CalculateWordEndPosition(wordInfo);
			if (IsEndOfDocument(wordInfo.End))
				return result;
			if (wordInfo.End <= CurrentPageEndPosition) {
				result = ProcessWordEndingOnCurrentPage();
				CalculateWordStartPosition(wordInfo);
			}
			else
				result = ProcessWordEndingOnNextPage();
			return result;
		}
		protected internal virtual void CalculateWordEndPosition(WordInfo wordInfo) {
			wordInfo.End = WordIterator.MoveToWordEnd(wordInfo.Start);
		}
		protected internal virtual void CalculateWordStartPosition(WordInfo wordInfo) {
			wordInfo.Start = WordIterator.MoveToNextWordStart(wordInfo.End);
		}
		/// <summary>
		/// In the second-part case the error box covers only this page's part of the word, while
		/// GetWord still reads the whole word from wordInfo.
		/// </summary>
		protected internal virtual CheckSpellingResult ProcessWordEndingOnCurrentPage() {
			new WordInfo();
			if (processWordInParts) {
				processWordInParts = false;
				return ProcessWord(CurrentPage.GetFirstPosition(DocumentModel), wordInfo.End);
			}
			return ProcessWord(wordInfo.Start, wordInfo.End);
		}
		/// <summary>
		/// If the next page is available, the same word is retried there. If not, and the word
		/// begins on the current page, its first part is checked up to the page end; otherwise
		/// scanning ends.
		/// </summary>
		protected internal virtual CheckSpellingResult ProcessWordEndingOnNextPage() {
			if (MoveToNextPage())
			{
                processWordInParts = false;
                return CheckNextWord();
			}
			if (wordInfo.Start <= CurrentPageEndPosition)
				return ProcessWordEndingOnNextPageCore();
			return CheckSpellingResult.End;
		}
		/// <summary>
		/// A second call while the flag is set returns End, which stops the CheckDocument loop
		/// instead of checking the same part again.
		/// </summary>
		protected internal virtual CheckSpellingResult ProcessWordEndingOnNextPageCore() {
			if (!processWordInParts) {
				processWordInParts = true;
				return ProcessWord(wordInfo.Start, CurrentPageEndPosition);
			}
			return CheckSpellingResult.End;
		}
		/// <summary>
		/// The text checked is always wordInfo's full word; the two positions only bound the error
		/// box placed on the current page.
		/// </summary>
		protected CheckSpellingResult ProcessWord(DocumentModelPosition startBoxPos, DocumentModelPosition endBoxPos) {
			CheckSpellingResult result = CheckSpellingResult.None;
			string word = GetWord(wordInfo);
			if (CheckWord(word))
				result = CheckSpellingResult.Success;
			else {
				result = CheckSpellingResult.Error;
				ErrorBoxCalculator.Calculate(CurrentPage, startBoxPos, endBoxPos);
			}
			previousWord = word;
			return result;
		}
		/// <summary>
		/// The checks run in order: an ignored position counts as correct, and a repeat of the
		/// previous word counts as an error. After that the current page's cache is consulted, and
		/// only then the spell checker.
		/// </summary>
		protected internal virtual bool CheckWord(string word) {
			if (IgnoredList.Contains(wordInfo.Start.LogPosition))
				return true;
			if (IsWordDuplicated(word))
				return false;
			CheckedWordsCache cache = cacheManager.GetPageCache(CurrentPageIndex);
			bool result;
			if (cache.TryGetValue(word, out result))
				return result;
			result = SpellChecker.CheckWord(Control, word, Culture);
			// The result is not cached for a word that ends at the character just typed.
			if (!IsRecentlyModifiedWord(wordInfo.End))
				cache.Add(word, result);
			return result;
		}
		/// <summary>
		/// A word counts as a duplicate when its text equals the previous word and the text between
		/// WordIterator.MoveBack(Start) and Start, minus its last character, holds only spaces.
		/// </summary>
		protected internal virtual bool IsWordDuplicated(string word) {
			if (word != previousWord)
				return false;
			DocumentModelPosition from = this.WordIterator.MoveBack(wordInfo.Start);
			string text = this.DocumentModel.PieceTable.GetPlainText(from, wordInfo.Start);
			return text.Substring(0, text.Length - 1).Trim(' ').Length == 0;
		}
		/// <summary>
		/// Any position at or beyond the document end log position counts as the end.
		/// </summary>
		bool IsEndOfDocument(DocumentModelPosition pos) {
			return this.DocumentModel.PieceTable.DocumentEndLogPosition <= pos.LogPosition;
		}
		/// <summary>
		/// Fails when the next page is beyond the last visible page or its primary formatting is
		/// not complete. On success the cache of the page just before the first visible one is
		/// dropped.
		/// </summary>
		protected internal virtual bool MoveToNextPage() {
			int nextPageIndex = CurrentPageIndex + 1;
			int lastVisibleIndex = DocumentLayout.LastVisiblePageIndex;
			if (nextPageIndex > lastVisibleIndex || !Pages[nextPageIndex].PrimaryFormattingComplete)
				return false;
			CurrentPageIndex = nextPageIndex;
			RemoveInvisiblePageCache();
			return true;
		}
		/// <summary>
		/// Only the single page directly before the first visible page is removed; page 0 visible
		/// means nothing is removed.
		/// </summary>
		protected internal virtual void RemoveInvisiblePageCache() {
			int firstVisibleIndex = DocumentLayout.FirstVisiblePageIndex;
			int prevPageIndex = firstVisibleIndex - 1;
			if (prevPageIndex >= 0)
				cacheManager.Remove(prevPageIndex);
		}
		/// <summary>
		/// With LastInsertedLogPosition 10, lastInsertedPosition is 9. The word counts as recently
		/// modified if it ends at 9 and the selection's normalized end is 10.
		/// </summary>
		protected internal virtual bool IsRecentlyModifiedWord(DocumentModelPosition end) {
			DocumentLogPosition lastInsertedPosition = DocumentModel.PieceTable.LastInsertedLogPosition - 1;
			return (end.LogPosition == lastInsertedPosition) && (DocumentModel.Selection.NormalizedEnd - 1 == lastInsertedPosition);
		}
		protected internal virtual string GetWord(WordInfo position) {
			return this.DocumentModel.PieceTable.GetPlainText(position.Start, position.End);
		}
		#endregion
		#region Dispose
		/// <summary>
		/// Nulling spellChecker makes later calls skip the unsubscribe and unregister steps. The
		/// finalizer path with disposing false leaves the spell checker alone and only sets the
		/// flag.
		/// </summary>
		protected virtual void Dispose(bool disposing) {
			if (disposing && spellChecker != null) {
				UnsubscribeSpellCheckerEvents();
				spellChecker.UnregisterIgnoreList(Control);
				spellChecker = null;
			}
			isDisposed = true;
        }
		#endregion
        /// <summary>
        /// SuppressFinalize stops the finalizer from running again once disposal has already
        /// happened.
        /// </summary>
        public void Dispose() {
			Dispose(true);
            GC.SuppressFinalize(this);
		}
		~SpellCheckerController() {
			Dispose(false);
		}
	}
	#endregion
}
