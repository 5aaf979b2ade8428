/*
 * Holds the download-queue state of one business object, either a folder or a workspace. It keeps
 * the object itself, how many of its documents exist, how many are queued, the queued documents
 * keyed by Id, and a derived status. When constructed, the object registers itself with
 * ObjectRegistry and goes online. It answers DownloadQueueDirtyObjectGetBO actions with the
 * wrapped object, while DownloadQueueDirtyObjectHelper writes its counts and status.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform;
using Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable]
    public class DownloadQueueDirtyObject : AbstractBusinessObject, IDownloadQueueDirtyObject
    {
        #region Private Fields

        IBusinessObject businessObject = null;
        /// <summary>
        /// Keyed by document Id; the helper checks this before incrementing childrenQueueCount, so
        /// a document is counted once per folder.
        /// </summary>
        Dictionary<ObjectId, IBusinessObject> childrenList = new Dictionary<ObjectId, IBusinessObject>();
        DownloadQueueDirtyObjectStatus dirtyObjectStatus;
        /// <summary>
        /// Set once, from a recursive document count, when the helper creates the entry.
        /// </summary>
        int childrenTotalCount = 0;
        int childrenQueueCount = 0;

        #endregion

        #region Constructors

        /// <summary>
        /// Each instance takes the next region id from the registry, so creating one also registers
        /// it.
        /// </summary>
        public DownloadQueueDirtyObject()
        {
            //Register the Object
            this.Id = ObjectRegistry.getInstance().register(ObjectRegistry.getInstance().NextRegionId, this);
            online();
        }

        #endregion;

        #region Properties

        public IBusinessObject BusinessObject
        {
            get
            {
                return businessObject;
            }
            set
            {
                businessObject = value;
            }
        }

        public DownloadQueueDirtyObjectStatus DirtyObjectStaus
        {
            get
            {
                return dirtyObjectStatus;
            }
            set
            {
                dirtyObjectStatus = value;
            }
        }

        public int ChildrenTotalCount
        {
            get
            {
                return childrenTotalCount;
            }
            set
            {
                childrenTotalCount = value;
            }
        }

        public int ChildrenQueueCount
        {
            get
            {
                return childrenQueueCount;
            }
            set
            {
                childrenQueueCount = value;
            }
        }

        public Dictionary<ObjectId, IBusinessObject> ChildrenList
        {
            get
            {
                return childrenList;
            }
            set
            {
                childrenList = value;
            }
        }

        #endregion;

        #region Protected Methods

        /// <summary>
        /// The proxy carries only the Id and the status; the business object, the counts and the
        /// children list are not copied into it.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            DownloadQueueDirtyObjectProxy retVal = new DownloadQueueDirtyObjectProxy(this.Id);
            retVal.Id = this.Id;
            retVal.DirtyObjectStaus = this.dirtyObjectStatus;
            return retVal;
        }

        /// <summary>
        /// Returns the same instance, not a copy.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            return this;
        }

        public override ValueType DisplayStatus
        {
            get
            {
                return ChangeStatus.NotChanged;
            }
        }

        /// <summary>
        /// This method registers the action handlers
        /// </summary>
        protected override void addHandlers()
        {
            addHandler(typeof(DownloadQueueDirtyObjectGetBO), handleGetBO);
        }

        /// <summary>
        /// Returns the wrapped business object for a GetBO action and null for any other action.
        /// </summary>
        private object handleGetBO(AbstractAction baseAction)
        {
            IBusinessObject retBo = null;
            if (baseAction is DownloadQueueDirtyObjectGetBO)
            {
                retBo = this.BusinessObject;
            }
            return retBo;
        }

        #endregion
    }
}
