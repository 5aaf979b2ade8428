/*
 * Holds a business process as a platform business object: its identifying and descriptive values,
 * its node and action arrays, and a set of change-status flags. Serialization, the remoting proxy
 * and clone each copy these values out one by one, so a new property has to be added to each of
 * them separately. The flags are combined bit by bit through setStatus, removeStatus and
 * hasStatus. Compare reads the flags to produce at most one CompareResult describing how the
 * process changed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Protocol.Remoting.Proxy.BusinessProcesses;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Platform.ObjectImpl.BusinessProcesses
{
    /// <summary>
    /// Summary description for BusinessProcess.
    /// </summary>
    [Serializable()]
    public class BusinessProcess : AbstractBusinessObject, IBusinessProcess
    {
        /// <summary>
        /// Every Compare call reuses this list, clearing and refilling it in place, so a list
        /// returned by an earlier call changes when Compare runs again.
        /// </summary>
        protected List<CompareResult> compareResults = new List<CompareResult>();

        #region Core Properties
        private string processId;
        public string ProcessId
        {
            get
            {
                return processId;
            }
            set
            {
                processId = value;
            }
        }

        private string processName;
        public string ProcessName
        {
            get
            {
                return processName;
            }
            set
            {
                processName = value;
            }
        }

        private string description;
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        /// <summary>
        /// Process status enum, kept apart from the ChangeStatus flags in aggregateStatus; Compare
        /// and the status methods never read it.
        /// </summary>
        private BusinessProcessStatusType status;
        public BusinessProcessStatusType Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        private string workspaceId;
        public string WorkspaceId
        {
            get
            {
                return workspaceId;
            }
            set
            {
                workspaceId = value;
            }
        }


        private string workspaceName;
        public string WorkspaceName
        {
            get
            {
                return workspaceName;
            }
            set
            {
                workspaceName = value;
            }
        }

        private string releaseVersion;
        public string ReleaseVersion
        {
            get
            {
                return releaseVersion;
            }
            set
            {
                releaseVersion = value;
            }
        }


        private string[] actions;
        public string[] Actions
        {
            get
            {
                return actions;
            }
            set
            {
                actions = value;
            }
        }


        private Lanvivio.Common.BusinessObject.BusinessProcess.ProcessNode[] processNodes;
        public Lanvivio.Common.BusinessObject.BusinessProcess.ProcessNode[] ProcessNodes
        {
            get
            {
                return processNodes;
            }
            set
            {
                processNodes = value;
            }
        }
        #endregion

        #region ISerializable Members

        /// <summary>
        /// Writes ten named values. The change-status flags and compareResults are not written, so
        /// a serialized copy does not carry them. Any reader has to use these same key strings.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Id", Id);
            info.AddValue("ProcessId", ProcessId);
            info.AddValue("Actions", actions);
            info.AddValue("Description", description);
            info.AddValue("ProcessName", ProcessName);
            info.AddValue("ProcessNodes", ProcessNodes);
            info.AddValue("ReleaseVersion", ReleaseVersion);
            info.AddValue("Status", Status);
            info.AddValue("WorkspaceId", WorkspaceId);
            info.AddValue("WorkspaceName", WorkspaceName);
        }

        #endregion

        #region Protocol/Remoting
        /// <summary>
        /// The proxy gets the same values as serialization except Actions and the change flags,
        /// which are left unset.
        /// </summary>
        protected override AbstractProxy createProxy()
        {
            return new BusinessProcessProxy(Id)
            {
                Description = this.description,
                ProcessId = this.ProcessId,
                ProcessName = this.ProcessName,
                ProcessNodes = this.ProcessNodes,
                ReleaseVersion = this.ReleaseVersion,
                Status = this.Status,
                WorkspaceId = this.workspaceId,
                WorkspaceName = this.WorkspaceName
            };
        }
        #endregion

        #region ICloneable

        /// <summary>
        /// Only the array references are assigned, so the new object shares the ProcessNodes and
        /// actions arrays with this one, and editing an element through either object shows in
        /// both. Change flags and compareResults are not copied.
        /// </summary>
        public override AbstractBusinessObject clone()
        {
            dl = true;
            BusinessProcess businessProcess = new BusinessProcess();

            businessProcess.Id = this.Id;
            businessProcess.Description = this.description;
            businessProcess.ProcessId = this.ProcessId;
            businessProcess.ProcessName = this.ProcessName;
            businessProcess.ProcessNodes = this.ProcessNodes;
            businessProcess.actions = this.actions;
            businessProcess.ReleaseVersion = this.ReleaseVersion;
            businessProcess.Status = this.Status;
            businessProcess.WorkspaceId = this.workspaceId;
            businessProcess.WorkspaceName = this.WorkspaceName;
            businessProcess.IsSelectedForClone = this.IsSelectedForClone;

            dl = false;

            return businessProcess;
        }

        public override string getDisplayName()
        {
            return processName;
        }
        #endregion

        #region Status Members

        /// <summary>
        /// getDisplayStatus returns zero, so DisplayStatus reports a ChangeStatus with no flags set
        /// whatever aggregateStatus holds.
        /// </summary>
        public override ValueType DisplayStatus { get { return this.getDisplayStatus(); } }

        private ChangeStatus getDisplayStatus()
        {
            return 0;
        }

        /// <summary>
        /// Bit set of ChangeStatus flags, written by setStatus, removeStatus and the
        /// AggregateStatus setter.
        /// </summary>
        private ChangeStatus aggregateStatus;

        public override ValueType AggregateStatus
        {
            get
            {
                return aggregateStatus;
            }
            set
            {
                aggregateStatus = (ChangeStatus)value;
            }
        }

        /// <summary>
        /// ORs in the given flags. The guard skips the write only when every bit of status is
        /// already set, so a partly set combination gains its missing bits.
        /// </summary>
        public override void setStatus(ValueType status)
        {
            if (!this.hasStatus(status))
                aggregateStatus |= (ChangeStatus)status;
        }

        /// <summary>
        /// XOR toggles bits, so the hasStatus guard is what makes this a clear. With
        /// Created|Deleted held, removing Deleted leaves Created, and removing an unset flag does
        /// nothing instead of setting it. A combination is cleared only when all its bits are set.
        /// </summary>
        public override void removeStatus(ValueType status)
        {
            if (this.hasStatus(status))
                aggregateStatus ^= (ChangeStatus)status;
        }

        /// <summary>
        /// True only when every bit of status is set; a zero status always counts as present
        /// because x &amp; 0 equals 0.
        /// </summary>
        public override bool hasStatus(ValueType status)
        {
            if ((aggregateStatus & ((ChangeStatus)status)) == ((ChangeStatus)status))
                return true;
            else
                return false;
        }

        #endregion

        #region Compare
        /// <summary>
        /// Yields at most one result. With a null Id the list is returned without being cleared, so
        /// it still holds the previous call's result.
        /// </summary>
        internal List<CompareResult> Compare()
        {
            try
            {
                if (Id != null)
                {
                    compareResults.Clear();

                    // Any process carrying Created leaves here with the empty list, so the checks
                    // below are reached only when Created is clear.
                    if (hasStatus(ChangeStatus.Created))
                        return compareResults;

                    if (hasStatus(ChangeStatus.Created) && hasStatus(ChangeStatus.Deleted))
                        return compareResults;  // do nothing no change

                    if (hasStatus(ChangeStatus.Created) && !hasStatus(ChangeStatus.Deleted))
                    {
                        CompareResult cr = new CompareResult(this.Id);
                        cr.IsNew = true;
                        compareResults.Add(cr);
                    }
                    else if (hasStatus(ChangeStatus.Deleted) && !hasStatus(ChangeStatus.Created))
                    {
                        // With Created clear, Deleted outranks PermissionChanged and Cloned: a
                        // process flagged Deleted|Cloned reports only IsDeleted.
                        CompareResult cr = new CompareResult(this.Id);
                        cr.IsDeleted = true;
                        compareResults.Add(cr);
                    }
                    else if (hasStatus(ChangeStatus.PermissionChanged))
                    {
                        // PermissionChanged outranks Cloned when both are set.
                        CompareResult cr = new CompareResult(this.Id);
                        cr.IsChanged = true;
                        compareResults.Add(cr);
                    }
                    else if (hasStatus(ChangeStatus.Cloned))
                    {
                        CompareResult cr = new CompareResult(this.Id);
                        cr.IsCopied = true;
                        compareResults.Add(cr);
                    }
                }
            }
            catch (Exception exp)
            {
                // Logs at error level and rethrows, so callers still see the failure.
                ILCException.HandleException(exp, LogMessageType.ERROR_MESSAGE);
                throw exp;
            }

            return compareResults;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// addHandlers
        /// </summary>
        protected override void addHandlers()
        {
            // Adds no handlers beyond those the base class registers.
            base.addHandlers();

        }

        #endregion Event Handlers
    }
}
