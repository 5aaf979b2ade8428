/*
 * Factory that supplies the concrete Arc and MnA types for documents, folders, workspaces, users
 * and user groups. Each call builds a new object and passes the given workspace to every type
 * except the workspace itself.
 */
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    public class MnAFactory : AbstractFactory
    {
        public override AbstractDocument createDocument(AbstractWorkspace workspace)
        {
            return new MnADocument(workspace);
        }

        public override AbstractFolder createFolder(AbstractWorkspace workspace)
        {
            return new MnAFolder(workspace);
        }

        /// <summary>
        /// The workspace takes no argument and is created as a new ArcWorkspace.
        /// </summary>
        public override AbstractWorkspace createWorkspace()
        {

            return new ArcWorkspace();
        }

        public override AbstractWorkspaceUser createWorkspaceUser(AbstractWorkspace workspace)
        {
            return new ArcWorkspaceUser(workspace);
        }

        public override WorkspaceUserGroup createWorksapceGroup(AbstractWorkspace workspace)
        {
            return new ArcWorkspaceUserGroup(workspace);
        }
    }
}
