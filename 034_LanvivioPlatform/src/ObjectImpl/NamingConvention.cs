/*
 * Represents a workspace naming rule as a business object holding a rule id and the rule text, and
 * tracks its changes as combined flags in one ChangeStatus field. setStatus, removeStatus and
 * hasStatus work on that field bitwise, and Compare reads the flags to report the rule as new,
 * copied, deleted or changed through CompareResult entries. clone copies the two rule values into
 * a new object for the same workspace, and the rule text also serves as the display name.
 */
namespace Lanvivio.Platform.ObjectImpl
{
	using System;
    using System.Security.Permissions;
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject;
	using Lanvivio.Common.BusinessObject.Interface;
    using Lanvivio.Common.Protocol.Remoting.Proxy;
    using Lanvivio.Common.Utilities;
    using Lanvivio.Common.Utilities.Exceptions;
	
    /// <summary>
    /// 
    /// </summary>
    [Serializable]
    public class NamingConvention : AbstractBusinessObject, INamingConvention
    {
        #region Private Member variables
        private string nameRuleId;
        private string nameRule;
        #endregion //Private Member variables

        #region Public properties
        /// <summary>
        /// 
        /// </summary>
        public string NameRuleId
        {
            get { return nameRuleId; }
            set { nameRuleId = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public string NameRule
        {
            get { return nameRule; }
            set { nameRule = value; }
        }
        #endregion //Public properties

        #region Protected member variables
        /// <summary>
        /// The same list instance is cleared and refilled by every Compare call, so a list returned
        /// earlier changes with later calls.
        /// </summary>
        System.Collections.Generic.List<CompareResult> compareResults = new System.Collections.Generic.List<CompareResult>();
        /// <summary>
        /// Bit flags combined with OR; several statuses can be set at once.
        /// </summary>
        private ChangeStatus aggregateStatus;
        #endregion //Protected member variables

        /// <summary>
        /// 
        /// </summary>
        /// <param name="workspace"></param>
        public NamingConvention(AbstractWorkspace workspace) : base(workspace)
        {
        }
        #region Protected Interface methods

        /// <summary>
        /// 
        /// </summary>
        public System.Collections.Generic.List<CompareResult> Compare()
        {
            // With a null Id nothing is cleared, so the list comes back as the previous call left
            // it.
            if (Id != null)
            {

                compareResults.Clear();

                // A user-role update flag, or a rule both created and deleted, yields an empty
                // list.
                if (hasStatus(ChangeStatus.WORKSPACE_USER_GROUP_UPDATE_USER_ROLE))
                {
                    return compareResults;
                }
                else if (hasStatus(ChangeStatus.Created) && hasStatus(ChangeStatus.Deleted))
                {
                    return compareResults;
                }
                else if (hasStatus(ChangeStatus.Created) && !hasStatus(ChangeStatus.Deleted))
                {
                    CompareResult compareResult = new CompareResult(this.Id);
                    compareResult.IsNew = true;
                    compareResults.Add(compareResult);
                }

                // This chain is separate from the one above: a created and cloned rule yields
                // IsNew and IsCopied, and a created and moved one yields IsNew and IsChanged.
                if (hasStatus(ChangeStatus.Cloned))
                {
                    CompareResult compareResult = new CompareResult(this.Id);
                    compareResult.IsCopied = true;
                    compareResults.Add(compareResult);
                }
                else if (hasStatus(ChangeStatus.Deleted) && !hasStatus(ChangeStatus.Created))
                {
                    CompareResult compareResult = new CompareResult(this.Id);
                    compareResult.IsDeleted = true;
                    compareResults.Add(compareResult);
                }
                else
                    if (hasStatus(ChangeStatus.Moved))
                    {
                        CompareResult compareResult = new CompareResult(this.Id);
                        compareResult.IsChanged = true;
                        compareResults.Add(compareResult);
                    }
            }

            return compareResults;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override AbstractBusinessObject clone()
        {
            dl = true;
            // Only NameRuleId and NameRule are carried over; no status flags are copied to the new
            // object.
            NamingConvention namingRule = new NamingConvention(Workspace);
            namingRule.NameRuleId = this.NameRuleId;
            namingRule.NameRule = this.NameRule;
            dl = false;
            return namingRule;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override string getDisplayName()
        {
            return nameRule;
        }

        /// <summary>
        /// 
        /// </summary>
        public override ValueType DisplayStatus
        {
            get { return (ValueType)getDisplayStatus(); }
        }

        private ChangeStatus getDisplayStatus()
        {
            // Only Cloned is shown; every other combination of flags displays as NotChanged.
            if (hasStatus(ChangeStatus.Cloned))
            {
                return ChangeStatus.Cloned;
            }
            return ChangeStatus.NotChanged;
        }

        /// <summary>
        /// 
        /// </summary>
        public override ValueType AggregateStatus
        {
            get
            {
                return (ValueType)aggregateStatus;
            }
            set
            {
                aggregateStatus = (ChangeStatus)value;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="status"></param>
        public override void setStatus(ValueType status)
        {
            // OR keeps flags already set; setting a flag that is already present leaves the field
            // unchanged.
            if (!hasStatus(status))
                aggregateStatus = aggregateStatus | (ChangeStatus)status;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="status"></param>
        public override void removeStatus(ValueType status)
        {
            // XOR clears bits only because hasStatus first checks that all of them are set; a
            // combined value with just some of its bits set is left alone.
            if (hasStatus(status))
                aggregateStatus = aggregateStatus ^ (ChangeStatus)status;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public override bool hasStatus(ValueType status)
        {
            // True only when every bit of status is set in the field.
            if ((this.aggregateStatus & (ChangeStatus)status) == (ChangeStatus)status)
                return true;
            return false;
        }
        #endregion //Protected Interface methods
    }
}
