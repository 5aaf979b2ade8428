/*
 * Action that carries a document id and a document name as plain strings, both null until set, and
 * also implements the IUndoIgnoreAction marker.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    public class FolderActionFindDocument : AbstractAction, Interface.IUndoIgnoreAction
    {
        private string docId;
        private string docName;

        public string DocID
        {
            get { return docId; }
            set { docId = value; }
        }

        public string DocName
        {
            get { return docName; }
            set { docName = value; }
        }

        public FolderActionFindDocument(ObjectId id) : base(id){}
    }
}
