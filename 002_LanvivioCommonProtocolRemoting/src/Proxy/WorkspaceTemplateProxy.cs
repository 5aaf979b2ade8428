/*
 * Represents a workspace template on the client, mixing two kinds of member. Host, ArcEnabled,
 * IsCusipEnabled, BusinessGroup and Organization are local values. GetName, GetRoles,
 * GetGroupTypes and the WorkspaceTemplateId and TemplateSettings getters each build an action from
 * the Id and call the inherited send every time they are used. Reading a remote-backed property
 * twice therefore makes two sends.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Common.Protocol.Remoting.Proxy
{
    [Serializable()]
    public class WorkspaceTemplateProxy : AbstractProxy, IWorkspaceTemplate
    {
        #region Attributes
        private string host;
        private bool arcEnabled;
        private bool isCusipEnabled;
        #endregion

        #region Constructor
        public WorkspaceTemplateProxy(ObjectId id) : base(id)
		{}
        #endregion

        #region Methods
        
        public string GetName()
        {
            WSTemplateActionGetName action = new WSTemplateActionGetName(Id);
            return (string)send(action);
        }

        public List<WorkspaceUserRoleType> GetRoles()
        {
            WSTemplateActionGetRoles action = new WSTemplateActionGetRoles(Id);
            return (List<WorkspaceUserRoleType>) send(action);
        }

        public List<WorkspaceUserGroupType> GetGroupTypes()
        {
            WSTemplateActionGetGroupTypes action = new WSTemplateActionGetGroupTypes(Id);
            return (List<WorkspaceUserGroupType>)send(action);
        }
        #endregion

        #region Properties
        public string Host
        {
            get { return this.host; }
            set { this.host = value; }
        }

        /// <summary>
        /// Read-only and not cached: each read sends a new action, so reading it in a loop repeats
        /// the call; a null reply is returned as null.
        /// </summary>
        public string WorkspaceTemplateId
        {
            get
            {
                WSTemplateActionGetTemplateId action = new WSTemplateActionGetTemplateId(Id);
                return (string)send(action);
            }
        }

        public bool ArcEnabled 
        {
            get { return this.arcEnabled; }
            set { this.arcEnabled = value; }
        }

        public bool IsCusipEnabled
        {
            get { return this.isCusipEnabled; }
            set { this.isCusipEnabled = value; }
        }

        public WorkspaceSettings TemplateSettings
        {
            get 
            {
                WSTemplateGetWorkspaceSettings action = new WSTemplateGetWorkspaceSettings(this.Id);
                return (WorkspaceSettings)send(action);
            }
        }
        #endregion

        /// <summary>
        /// The reply from send is discarded, so this method returns nothing to the caller and
        /// changes no field of this proxy.
        /// </summary>
        public void GetTemplateDetails()
        {
            WSTemplateGetTemplateDetails action = new WSTemplateGetTemplateDetails(Id);
            send(action);
        }

        /// <summary>
        /// Auto-properties kept locally, like the fields above; setting them sends no action.
        /// </summary>
        public string BusinessGroup { get; set; }

        public string Organization { get; set; }
    }
}
