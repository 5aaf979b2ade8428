/*
 * Action whose only data is a FilePath string, stored as given with no check, so it is null until
 * a caller sets it.
 */
using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class is a serializable action.
    /// </summary>
    [Serializable()]
    public class ExportDocumentMetaDataIWorkspaceAction : AbstractAction
    {
        private string filePath;        

        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        public ExportDocumentMetaDataIWorkspaceAction(ObjectId id) : base(id) { }
    }
}
