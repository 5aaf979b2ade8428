/*
 * Defines a numbering-list style that owns nine list levels, created in the constructor, and a
 * numeric id that is requested from the piece table the first time it is read. The style never has
 * a parent, and merging or copying properties leaves it unchanged.
 */
namespace DevExpress.XtraRichEdit.Model {
	#region NumberingListStyle
	public class NumberingListStyle : StyleBase<NumberingListStyle> {
		#region Fields
		readonly NumberingList numberingList;
		readonly ListLevelCollection levels;
		int id;
		#endregion
		#region Ctors
		public NumberingListStyle(DocumentModel documentModel)
			: this(documentModel, string.Empty) {
		}
		public NumberingListStyle(DocumentModel documentModel, string styleName)
			: base(documentModel, null, styleName) {
			levels = CreateLevels();
			numberingList = new NumberingList(documentModel);
			// -1 marks the id as not yet assigned.
			id = -1;
			PopulateLevels();
		}
		#endregion
		#region Properties
		protected internal ListLevelCollection Levels { get { return levels; } }
		public override NumberingListStyle Parent { get { return null; } set { } }
		public int Id {
			get {
				// The first read asks the piece table for an id and caches it. Later reads reuse
				// it unless SetId replaces it.
				if (id == -1)
					id = DocumentModel.PieceTable.GetNumberingListId();
				return id;
			}
		}
		protected internal void SetId(int newId) {
			id = newId;
		}
		public override StyleType Type { get { return StyleType.NumberingListStyle; } }
		/// <summary>
		/// For example, an Id of 5 yields "Style5;".
		/// </summary>
		public string ListStyleName { get { return "Style" + Id.ToString() + ";"; } }
		#endregion
		protected internal virtual ListLevelCollection CreateLevels() {
			return new ListLevelCollection();
		}
		protected internal virtual void PopulateLevels() {
			// This creates levels 0 through 8, the indices GetLevel accepts.
			for (int i = 0; i < 9; i++)
				Levels.Add(new ListLevel(DocumentModel));
		}
		#region GetId
		/// <summary>
		/// Returns the raw field, which is -1 if no id has been assigned, without requesting one.
		/// </summary>
		protected internal int GetId() {
			return this.id;
		}
		#endregion
		#region GetLevel
		public IListLevel GetLevel(int level) {
			return levels[level];
		}
		#endregion
		#region StyleBase<NumberingListStyle> overrides
		protected override void MergePropertiesWithParent() {
		}
		protected internal override void CopyProperties(NumberingListStyle source) {
		}
		#endregion
	}
	#endregion
}
