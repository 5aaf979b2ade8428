/*
 * Represents a working set on the client: GetChildrens sends an action carrying this proxy's Id
 * through the inherited send and casts the reply to an IBusinessObject array, while WorkingSetId,
 * Description and WorkingSetType are local fields that send nothing when set.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [Serializable()]
    public class WorkingSetProxy : AbstractProxy, IWorkingSet
    {
        #region Attributes
        private string workingSetId;
        private string description;
        private WorkingSetType workingSetType;
        #endregion

        #region Constructor
        public WorkingSetProxy(ObjectId id) : base(id)
		{}
        #endregion

        #region Methods

        /// <summary>
        /// Each call issues a fresh action with nothing cached, and a reply that is not an
        /// IBusinessObject array throws InvalidCastException.
        /// </summary>
        public IBusinessObject[] GetChildrens()
        {
            WorkingSetActionGetChildrens action = new WorkingSetActionGetChildrens(this.Id);
            return (IBusinessObject[])send(action);
        }
        #endregion
        #region Properties
        public string WorkingSetId
        {
            get { return this.workingSetId; }
            set { this.workingSetId = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public WorkingSetType WorkingSetType
        {
            get { return this.workingSetType; }
            set { this.workingSetType = value; }
        }
        #endregion
    }
}
