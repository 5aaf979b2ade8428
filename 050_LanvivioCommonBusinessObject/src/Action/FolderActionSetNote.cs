using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
	/// This class is an action for Folder note
	/// </summary>
    public class FolderActionSetNote : AbstractAction
    { 
        /// <summary>
        /// Held as given, with no trimming or null check; this class carries no Serializable
        /// attribute.
        /// </summary>
        private string note;

        /// <summary>
		/// gets or sets note
		/// </summary>
        public string Note
        {
            get { return note; }
            set { note = value; }
        }

        public FolderActionSetNote(ObjectId id) : base(id){}
    }
}
