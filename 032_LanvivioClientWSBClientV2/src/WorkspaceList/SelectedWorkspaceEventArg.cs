/*
 * Event arguments that carry one selected UIWorkspaceItem; its property is internal, so only this
 * assembly can read or set it.
 */
using System;


namespace Lanvivio.Client.WSBClientV2.WorkspaceList
{
 /// <summary>
 /// SelectedWorkspace Event args
 /// </summary>
    public class SelectedWorkspaceEventArg : EventArgs
    { 
        UIWorkspaceItem slectedWorkspace;

        internal UIWorkspaceItem SlectedWorkspace
        {
            get { return slectedWorkspace; }
            set { slectedWorkspace = value; }
        }
        
    }
}
