/*
 * Stands in for one workspace setting: SetSettingValue and DependentSettings each wrap the proxy's
 * Id in an action and pass it to the inherited send, and the three properties are local fields
 * with no remote effect. SetSettingValue does not change the local WorkspaceSettingData, so
 * callers that read it afterwards still see the earlier data until it is assigned.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [Serializable()]
    public class WorkspaceSettingProxy : AbstractProxy, IWorkspaceSetting
    {
        #region Attributes
        private WorkspaceSettingData workspaceSettingData;
        private SettingCopyStatus copyStatus;
        private string notCopiedReason;
        #endregion

        #region Constructor
        public WorkspaceSettingProxy(ObjectId id) : base (id)
		{}
        #endregion

        #region methods

        public WSBResponse SetSettingValue(string settingValue)
        {
            WorkspaceSettingActionSetSettingValue action = new WorkspaceSettingActionSetSettingValue(this.Id);
            action.SettingValue = settingValue;
            return (WSBResponse)this.send(action);
        }

        /// <summary>
        /// Uses as rather than a cast, so a reply of any other type becomes null instead of
        /// throwing; callers must check for null before indexing the result.
        /// </summary>
        public IWorkspaceSetting[] DependentSettings()
        {
            WorkspaceSettingActionDependentSettings action = new WorkspaceSettingActionDependentSettings(this.Id);
            return this.send(action) as IWorkspaceSetting[];
        }

        #endregion

        #region properties

        public WorkspaceSettingData WorkspaceSettingData
        {
            get { return this.workspaceSettingData; }
            set { this.workspaceSettingData = value; }
        }

        public SettingCopyStatus CopyStatus
        {
            get { return this.copyStatus; }
            set { this.copyStatus = value; }
        }

        public string NotCopiedReason
        {
            get { return this.notCopiedReason; }
            set { this.notCopiedReason = value; }
        }
        #endregion
    }
}
