/*
 * Pairs an IWorkspace with a description and a Cusip string in a serializable action whose id goes
 * to the base action.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class UserActionUpdateWorkspaceSettingsWithDesc : AbstractAction
    {
        public UserActionUpdateWorkspaceSettingsWithDesc(ObjectId id)
            : base(id)
        {
        }

        private IWorkspace workspace;
        /// <summary>
        /// Keeps the reference as given, so the action and its caller share one workspace object.
        /// </summary>
        public IWorkspace Workspace
        {
             get { return workspace; }
             set { workspace = value; }
        }

        private string description;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        private string cusip;
        public string Cusip
        {
            get { return cusip; }
            set { cusip = value; }
           
        }
    }
}
