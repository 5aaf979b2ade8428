using System;

namespace Lanvivio.Common.BusinessObject.Action
{
    /// <summary>
    /// This class a serializable action.
    /// </summary>
    [Serializable()]
    public class FolderActionIsLoaded : AbstractAction
    {
        /// <summary>
        /// Parameterless request using only the base object id.
        /// </summary>
        public FolderActionIsLoaded(ObjectId id) : base(id){}
                       
    }
}
