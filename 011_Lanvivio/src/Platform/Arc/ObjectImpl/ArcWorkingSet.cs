/*
 * Arc working set: a business object whose children are the current user's workspaces, loaded the
 * first time they are asked for. GetChildrens pulls the user's workspaces from
 * SynchronizationManager and passes them to SetChildrens. When offline, SetChildrens fills the
 * shared childrens cache itself; when online, it hands the work to an ARCCommunicator. clone and
 * SetPropertiesFromClone move values between a working set and its copy, and custom serialization
 * wraps the base class so failures come back as SaveRetrievePersistedDataException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.WorkingSet;
using Lanvivio.Platform.Arc.CommunicationManager;
using Lanvivio.Common;

namespace Lanvivio.Platform.Arc.ObjectImpl
{
    [Serializable]
    public class ArcWorkingSet : AbstractWorkingSet, ISerializable
    {
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Any failure from base serialization is logged through ILCException and rethrown
            // wrapped, with the original kept as the inner exception.
            try
            {
                base.GetObjectData(info, context);
            }
            catch (Exception exception)
            {
                ILCException.HandleException(exception);
                throw new SaveRetrievePersistedDataException("Error retrieving persisted Arc Working Set", exception);
            }
        }

        public ArcWorkingSet(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The copy carries only Id; the inherited cloning flag is set while it is built and
        /// cleared before returning.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            cloning = true;
            ArcWorkingSet clonedWorkingSet = new ArcWorkingSet();
            clonedWorkingSet.Id = this.Id;
            cloning = false;
            return clonedWorkingSet;
        }

        /// <summary>
        /// Takes Description, Id, Name, WorkingSetId and display name from another ArcWorkingSet;
        /// an object of any other type is ignored without error.
        /// </summary>
        public override void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            ArcWorkingSet workingSet = objClone as ArcWorkingSet;
            if (workingSet != null)
            {
                Description = workingSet.Description;
                Id = workingSet.Id;
                Name = workingSet.Name;
                WorkingSetId = workingSet.WorkingSetId;
                setDisplayName(workingSet.getDisplayName());
            }
        }
        
        /// <summary>
        /// Each call builds a new ARCCommunicator, and nothing of it is stored on the working set.
        /// </summary>
        public Lanvivio.Platform.ICommunicator getCommunicator()
        {
            return new ARCCommunicator();
        }

        /// <summary>
        /// Return all the Workspaces associated with the User.
        /// </summary>
        /// <returns></returns>
        public override IBusinessObject[] GetChildrens()
        {
            // The cache is filled once; later calls reuse it until childrens is set back to null.
            if (childrens == null)
            {
                SetChildrens(SynchronizationManager.Instance.getWorkspaces(Context.currentContext.User));
            }
            if (childrens != null)
            {
                return childrens.ToArray();
            }
            // Reached when the cache is still empty after loading, e.g. offline with no
            // ChildrenIds, or online when the communicator did not fill it.
            return null;
        }

        public override void SetChildrens(IWorkspace[] workspaces)
        {
            System.Collections.Generic.List<AbstractBusinessObject> newChildren = new
                System.Collections.Generic.List<AbstractBusinessObject>();
            // Does nothing once childrens is set, so a second call with other workspaces leaves
            // the cache unchanged.
            if (childrens == null)
            {
                // Offline: keeps only the workspaces whose ID appears in ChildrenIds, in
                // ChildrenIds order, and skips IDs with no match; e.g. ChildrenIds [B, A] over
                // workspaces [A, B, C] yields [B, A].
                if (Context.currentContext.User.NetWorkStatus != Common.NetWorkStatus.Online)
                {
                    if (ChildrenIds != null)
                    {
                        foreach (String cId in ChildrenIds)
                        {
                            foreach (IWorkspace workspace in workspaces)
                            {
                                if (workspace.getWorkSpaceID() == cId)
                                {
                                    newChildren.Add(workspace as AbstractBusinessObject);
                                    break;
                                }
                            }
                        }
                        childrens = newChildren;
                    }
                }
                else
                {
                    // No existing cache mechanism for logged-in users,
                    // permissions for each workspace has to be checked.
                    getCommunicator().SetWorkingSetChildrens(workspaces, this);
                }
            }
        }

        public ArcWorkingSet()
        {
        }
    }
}
