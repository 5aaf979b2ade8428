using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
	/// This class is an action for Folder note
	/// </summary>
    [Serializable]
    public class FolderActionSetNote : AbstractAction
    { 
        /// <summary>
        /// Held as given, with no trimming or null check.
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
