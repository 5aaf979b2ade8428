/*
 * Event data holding an array of workspaces, which stays null until a caller sets Workspaces.
 */
using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Client.ClientCommon
{
    public class WorkspaceListEventArg: EventArgs
    {
        private IWorkspace[] workspaces;

        public IWorkspace[] Workspaces
        {
            get { return workspaces; }
            set { workspaces = value; }
        }
    }
}
