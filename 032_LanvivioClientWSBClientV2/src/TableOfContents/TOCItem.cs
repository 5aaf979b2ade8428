/*
 * Holds one row of the table of contents: the workspace itself, a folder or a document, with its
 * index, size, dates, change status and declaration. Rows are linked into a tree through ID and
 * ParentID. The constructor stores its arguments as given, and the properties read or replace
 * them. ImageIndex and SizeKB are instead computed on every read.
 */
using Lanvivio.Client.WSBClientV2.Common;
using System;
using System.Globalization;
using Lanvivio.Common;

namespace Lanvivio.Client.WSBClientV2.TableOfContents
{
	class TOCItem
	{
		// Field names of the columns that the table of contents places itself.
		public const string IND_TITLE = "Title";
		public const string IND_ACTION = "Action";

		string action;
		DateTime? dateUpdated;
		PubsDeclaration? declaration;
		DateTime? effectiveDate;
		/// <summary>
		/// This is the row's position in the presenter's flat list. The presenter also uses it as
		/// the ParentID of the rows directly inside a folder.
		/// </summary>
		int id;
		string indexNumber;
		/// <summary>
		/// The workspace root row uses -1 here, top-level folders use 0, and deeper rows use the ID
		/// of the folder that contains them.
		/// </summary>
		int parentID;
		long? size;
		ChangeStatus? status;
		string title;
		string type;
		bool isPrivate;

		public TOCItem(string title, string indexNumber, long? size, DateTime? date, string action, ChangeStatus? status, string type, DateTime? effectiveDate, PubsDeclaration? declaration, int id, int parentID, bool isPrivate)
		{
			this.title = title;
			this.indexNumber = indexNumber;
			this.size = size;
			// The constructor parameter named date becomes DateUpdated.
			this.dateUpdated = date;
			this.type = type;
			this.id = id;
			this.parentID = parentID;
			this.action = action;
			this.status = status;
			this.effectiveDate = effectiveDate;
			this.declaration = declaration;
			this.isPrivate = isPrivate;

		}
		public bool IsPrivate
		{
			get { return isPrivate; }
			set { isPrivate = value; }
		}

		public ChangeStatus? Status
		{
			get { return status; }
			set { status = value; }
		}

		public PubsDeclaration? Declaration
		{
			get { return declaration; }
			set { declaration = value; }
		}

		public DateTime? EffectiveDate
		{
			get { return effectiveDate; }
			set { effectiveDate = value; }
		}

		public string Action
		{
			get { return action; }
			set { action = value; }
		}

		public Int32 ImageIndex
		{
			// The stored type string is mapped through DisplayTypes on each read, so changing Type
			// also changes the image.
			get { return ((Int32)DisplayTypes.GetDisplayType(type)); }
		}

		public string Type
		{
			get { return this.type; }
			set { this.type = value; }
		}

		public int ID
		{
			get { return this.id; }
			set { this.id = value; }
		}

		public int ParentID
		{
			get { return this.parentID; }
			set { this.parentID = value; }
		}

		public string Title
		{
			get { return this.title; }
			set { this.title = value; }
		}

		public string IndexNumber
		{
			get { return this.indexNumber; }
			set { this.indexNumber = value; }
		}

		public string SizeKB
		{
			get
			{
				if (size != null)
				{
					// Bytes are divided by 1024 and rounded up, then formatted for the current
					// culture. For example, 1500 bytes gives 1.46, which becomes "2 KB", and 0
					// gives "0 KB". A row without a size, such as the workspace root, yields null.
					double fileSizeInKB = Convert.ToDouble(size, CultureInfo.CurrentCulture) / 1024;
					return Convert.ToString(Math.Ceiling(fileSizeInKB), CultureInfo.CurrentCulture) + " KB";
				}
				else
				{
					return null;
				}
			}
		}

		public DateTime? DateUpdated
		{
			get { return dateUpdated; }
			set { dateUpdated = value; }
		}
	}
}
