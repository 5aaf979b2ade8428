using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class a serializable action.
    /// </summary>
    [Serializable()]
    public class FolderActionGetFolderContents : AbstractAction
    {
        /// <summary>
        /// Parameterless request using only the base object id.
        /// </summary>
        public FolderActionGetFolderContents(ObjectId id) : base(id){}                       
    }
}
