using System;
using Lanvivio.Platform.ObjectImpl.WorkspaceClone;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    /// <summary>
    /// Base for validators that fill in a cloned workspace from its source.
    /// </summary>
    [Serializable]
    public abstract class AbstractCloneExchangeValidator
    {
        /// <summary>
        /// Populates the basic properties that needs to be added to the cloned workspace. 
        /// </summary>
        /// <param name="cloneExchange">The Cloned Workspace</param>
        /// <param name="sourceExchange">The Source Workspace</param>
        /// <param name="cloningOptions"></param>
        public abstract void PopulateCloneExchange(ArcWorkspace cloneExchange, ArcWorkspace sourceExchange, WorkspaceCloningOptions cloningOptions);
    }
}
