namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Builds the objects of one kind of workspace, so shared code can create folders, documents,
    /// users and groups without knowing the concrete types.
    /// </summary>
    public abstract class AbstractFactory
    {
        public abstract AbstractWorkspace createWorkspace();

        public abstract AbstractFolder createFolder(AbstractWorkspace workspace);

        public abstract AbstractDocument createDocument(AbstractWorkspace workspace);

        public abstract AbstractWorkspaceUser createWorkspaceUser(AbstractWorkspace workspace);

        public abstract WorkspaceUserGroup createWorksapceGroup(AbstractWorkspace workspace);

        /// <summary>
        /// The signed-in user is the same kind of object for every service.
        /// </summary>
        public virtual User createUser()
        {
            return new User();
        }
    }
}
