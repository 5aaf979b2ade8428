using Lanvivio.Common.Utilities;


namespace Lanvivio.Common
{
    /// <summary>
    /// Specifies valid actor types
    /// </summary>
    public enum ActorType { 
        /// <summary>
        /// Workspace Group Actor (ACTOR_IL_WS_GROUP)
        /// </summary>
        IL_WS_GROUP, 
        /// <summary>
        /// SSO User Actor (ACTOR_IL_USER)
        /// </summary>
        IL_USER, 
        /// <summary>
        /// Workspace Role Actor (ACTOR_IL_WS_ROLE)
        /// </summary>
        IL_WS_ROLE, 
        /// <summary>
        /// Metadata Actor (ACTOR_METADATA)
        /// </summary>
        METADATA,
        User,
        WorkspaceGroup,
        Role
    };
}
