/*
 * Serializable action that holds a note string and a NoteRequired flag as plain fields with no
 * checks; until set, Note is null and NoteRequired is false.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable()]
    public class DocumentActionSetNote : AbstractAction
    {
        public DocumentActionSetNote(ObjectId id) : base(id){}

        private string note;

        private bool noteRequired;

        public string Note
        {
            get { return note; }
            set { note = value; }
        }

        public bool NoteRequired
        {
            get { return noteRequired; }
            set { noteRequired = value; }
        }

    }
}
