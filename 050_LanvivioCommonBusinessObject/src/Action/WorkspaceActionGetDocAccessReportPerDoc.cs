/*
 * Carries the inputs of a per-document access report in a serializable action whose id goes to the
 * base action. These are the document object, its path, the GroupsUsers array and the
 * OnlyFailedAlerts flag.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
namespace Lanvivio.Common.BusinessObject.Action
{
    [Serializable]
    public class WorkspaceActionGetDocAccessReportPerDoc : AbstractAction
    {
        /// <summary>
        /// Intializes new instance of WorkspaceActionGetDocAccessReportPerDoc
        /// </summary>
        /// <param name="id"></param>
        public WorkspaceActionGetDocAccessReportPerDoc(ObjectId id) : base(id)
        {
        }

        private IBusinessObject docObj;
        public IBusinessObject DocObj
        {
            set { docObj = value; }
            get { return docObj; }
        }

        private string path;
        public string Path
        {
            set { path = value; }
            get { return path; }
        }

        /// <summary>
        /// The array is kept by reference, so later changes the caller makes to its elements show
        /// through this action; it stays null until set.
        /// </summary>
        private IBusinessObject [] groupsUsers;
        public IBusinessObject [] GroupsUsers
        {
            set { groupsUsers = value; }
            get { return groupsUsers; }
        }

        private bool onlyFailedAlerts;
        public bool OnlyFailedAlerts
        {
            set { onlyFailedAlerts = value; }
            get { return onlyFailedAlerts; }
        }
    }
}
