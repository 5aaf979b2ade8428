/*
 * Supplies the X5 implementations behind the platform's abstract factory. Each override returns a
 * new X5 object, and every one except the workspace is built against the workspace passed in.
 */
using System;
using Lanvivio.Platform.ObjectImpl;

namespace Lanvivio.Platform.X5.ObjectImpl
{
    [Serializable]
    public class X5Factory : AbstractFactory
    {
        public X5Factory()
            : base()
        { }

        public override AbstractDocument createDocument(AbstractWorkspace workspace)
        {
            return new X5Attachment(workspace);
        }

        public override AbstractFolder createFolder(AbstractWorkspace workspace)
        {
            return new X5Folder(workspace);
        }

        /// <summary>
        /// Takes no workspace, so it can supply the workspace that the other create methods
        /// require.
        /// </summary>
        public override AbstractWorkspace createWorkspace()
        {
            return new X5Workspace();
        }

        public override AbstractWorkspaceUser createWorkspaceUser(AbstractWorkspace workspace)
        {
            return new X5WorkspaceUser(workspace);
        }

        public override WorkspaceUserGroup createWorksapceGroup(AbstractWorkspace workspace)
        {
            return new X5WorkspaceUserGroup(workspace);
        }
    }
}
