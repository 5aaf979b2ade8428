/*
 * Event data for a workspace selection, holding the chosen workspace, two option flags and a
 * Cancel flag that a handler can set.
 */
using Lanvivio.Common.BusinessObject.Interface;
using System;

namespace Lanvivio.Client.ClientCommon
{
    public class WorkspaceSelectionEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves SelectedWorkspace null and all three flags false until they are set.
        /// </summary>
        public WorkspaceSelectionEventArgs() { }
        public WorkspaceSelectionEventArgs(IWorkspace wrkspc) 
        {
            selectedWorkspace = wrkspc;
        }

        private IWorkspace selectedWorkspace;
        private bool cancel;
        private bool indexOptionFlag;
        private bool contentOptionFlag;

        public bool IndexOptionFlag
        {
            get { return indexOptionFlag; }
            set { indexOptionFlag = value; }
        }

        public bool ContentOptionFlag
        {
            get { return contentOptionFlag; }
            set { contentOptionFlag = value; }
        }

        /// <summary>
        /// Only stores the value; cancelling has an effect only if the code that raised the event
        /// reads it back.
        /// </summary>
        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        public IWorkspace SelectedWorkspace
        {
            get { return selectedWorkspace; }
            set { selectedWorkspace = value; }

        }
    }
}
