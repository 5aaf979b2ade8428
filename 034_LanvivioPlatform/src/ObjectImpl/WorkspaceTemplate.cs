/*
 * Describes a workspace template: its name, host, identifiers, feature flags and organisational
 * grouping, plus settings and roles that are loaded lazily. The constructor registers the object
 * with ObjectRegistry to get its Id and then calls online. GetTemplateDetails asks
 * SynchronizationManager to fill in the details only while TemplateSettings is null, and GetRoles
 * and GetGroupTypes call it before reading the loaded data. Action handlers registered in
 * addHandlers expose the name, template id, settings, roles and group types. createProxy copies
 * only a subset of the fields.
 */
using System;
using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Protocol.Remoting.Proxy;

using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;

namespace Lanvivio.Platform.ObjectImpl
{
    [Serializable()]
    public class WorkspaceTemplate : AbstractBusinessObject, IWorkspaceTemplate
    {
        #region Private Data
        /// <summary>
        /// String fields start as empty strings, so their getters return "" rather than null until
        /// they are assigned.
        /// </summary>
        private string templateName = string.Empty;
        private string host = string.Empty;
        private string workspaceTemplateId = string.Empty;
        private string industryTemplateId = string.Empty;
        private bool disableForWork;
        private bool arcEnabled;
        private bool isCusipEnabled;
        private string businessGroup = string.Empty;
        private string organization = string.Empty;

        /// <summary>
        /// Stays null until it is assigned or SynchronizationManager loads it; a null value is what
        /// causes GetTemplateDetails to fetch.
        /// </summary>
        private WorkspaceSettings templateSettings;
        private System.Collections.Generic.List<WorkspaceUserRoleType> templateRoles;
        #endregion

        #region Constructors 
        public WorkspaceTemplate()
        {
            // The Id comes from registering this instance under the registry's next region id, so
            // each constructed template gets registered as soon as it is created.
            this.Id = ObjectRegistry.getInstance().register(ObjectRegistry.getInstance().NextRegionId, this);
            this.online();
        }
        #endregion
        #region IWorkspaceTemplate Interface
        public string GetName()
        {
            return this.templateName;
        }
        #endregion 

        #region Public Interface
        public string TemplateName
        {
            get { return this.templateName; }
            set { templateName = value; }
        }

        public string Host
        {
            get { return this.host; }
            set { this.host = value; }
        }

        public string WorkspaceTemplateId
        {
            get { return this.workspaceTemplateId; }
            set { this.workspaceTemplateId = value; }
        }

        public string IndustryTemplateId
        {
            get { return this.industryTemplateId; }
            set { this.industryTemplateId = value; }
        }
        public bool DisableForWork
        {
            get { return this.disableForWork; }
            set { this.disableForWork = value; }
        }
        public bool ArcEnabled
        {
            get
            {
                return this.arcEnabled;
            }
            set
            {
                this.arcEnabled = value;
            }
        }
        public bool IsCusipEnabled
        {
            get
            {
                return this.isCusipEnabled;
            }
            set
            {
                this.isCusipEnabled = value;
            }
        }
        public string BusinessGroup
        {
            get
            {
                return this.businessGroup;
            }
            set
            {
                this.businessGroup = value;
            }
        }
        public string Organization
        {
            get
            {
                return this.organization;
            }
            set
            {
                this.organization = value;
            }
        }
        public WorkspaceSettings TemplateSettings
        {
            get { return this.templateSettings; }
            set { this.templateSettings = value; }
        }
        public System.Collections.Generic.List<WorkspaceUserRoleType> TemplateRoles
        {
            get { return this.templateRoles; }
            set { this.templateRoles = value; }
        }

        /// <summary>
        /// Loads details only when TemplateSettings is null. If the load leaves it null, every
        /// later call triggers the fetch again.
        /// </summary>
        public void GetTemplateDetails()
        {
            if (TemplateSettings == null)
            {
                SynchronizationManager.Instance.GetTemplateDetails(this);
            }
        }

        /// <summary>
        /// TemplateRoles may still be null after the load attempt, and callers receive that null as
        /// is.
        /// </summary>
        public List<WorkspaceUserRoleType> GetRoles()
        {
            GetTemplateDetails();
            return TemplateRoles;
        }
        /// <summary>
        /// UNKNOWN is always first. BuyerGroupEnabled takes precedence over
        /// CollaborationGroupEnabled. With both enabled the result is [UNKNOWN, BUYER, SELLER];
        /// with only collaboration it is [UNKNOWN, SELLER]; with no settings loaded it is
        /// [UNKNOWN].
        /// </summary>
        public List<WorkspaceUserGroupType> GetGroupTypes()
        {
            List<WorkspaceUserGroupType> list = new List<WorkspaceUserGroupType>();
            list.Add(WorkspaceUserGroupType.UNKNOWN);

            GetTemplateDetails();
            if (TemplateSettings != null)
            {
                if (TemplateSettings.BuyerGroupEnabled)
                {
                    list.Add(WorkspaceUserGroupType.BUYER);
                    list.Add(WorkspaceUserGroupType.SELLER);
                }
                else if (TemplateSettings.CollaborationGroupEnabled)
                {
                    // Note: backend uses Seller as Collaboration
                    list.Add(WorkspaceUserGroupType.SELLER);
                }
            }
            return list;
        }
        #endregion 

        #region Override BusinessObject Methods
        protected override AbstractProxy createProxy()
        {
            // Name, template ids, DisableForWork, settings and roles are not copied to the proxy;
            // only these five values are.
            return new WorkspaceTemplateProxy(this.Id) { Host = this.Host, 
                                                ArcEnabled = this.ArcEnabled,
                                                IsCusipEnabled = this.IsCusipEnabled,
                                                BusinessGroup = this.BusinessGroup,
                                                Organization = this.Organization};
        }

        public override string getDisplayName()
        {
            return this.TemplateName;
        }

        /// <summary>
        /// Always NotChanged, because a template records no change status.
        /// </summary>
        public override ValueType DisplayStatus
        {
            get { return ChangeStatus.NotChanged; }
        }
        #endregion

        #region Action Hanadling Region
        /// <summary>
        /// Registers these six action types without calling base.addHandlers.
        /// </summary>
        protected override void addHandlers()
        {
            addHandler(typeof(WSTemplateActionGetName), handleGetName);
            addHandler(typeof(WSTemplateActionGetTemplateId), handleGetTemplateId);
            addHandler(typeof(WSTemplateGetWorkspaceSettings), handleGetWorkspaceSettings);
            addHandler(typeof(WSTemplateGetTemplateDetails), handleWSTemplateGetTemplateDetails);
            addHandler(typeof(WSTemplateActionGetRoles), handleGetRoles);
            addHandler(typeof(WSTemplateActionGetGroupTypes), handleGetGroupTypes);
        }

        /// <summary>
        /// Handlers ignore the action's contents and only check it for null, returning null in that
        /// case.
        /// </summary>
        private object handleGetGroupTypes(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return GetGroupTypes(); ;
            }
            return null;
        }
        
        private object handleGetRoles(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return GetRoles();
            }
            return null;
        }
        
        private object handleGetName(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return GetName();
            }
            return null;
        }
        
        private object handleGetTemplateId(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return this.WorkspaceTemplateId;
            }
            return null;
        }
        
        /// <summary>
        /// Returns the settings without first calling GetTemplateDetails, so the result is null
        /// until details have been loaded some other way.
        /// </summary>
        private object handleGetWorkspaceSettings(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                return this.TemplateSettings;
            }
            return null;
        }
        
        /// <summary>
        /// Always returns null. Its only effect is triggering the lazy load of settings and roles.
        /// </summary>
        private object handleWSTemplateGetTemplateDetails(AbstractAction baseAction)
        {
            if (baseAction != null)
            {
                this.GetTemplateDetails();
            }
            return null;
        }
        #endregion
    }
}
