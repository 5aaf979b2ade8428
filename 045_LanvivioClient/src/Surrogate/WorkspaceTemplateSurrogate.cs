using System;
using System.Collections.Generic;
using Lanvivio.Client.Surrogate;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;

/// <summary>
/// WorkspaceTemplateSurrogate class.
/// </summary>
namespace Lanvivio.Client.Surrogate
{
    /// <summary>
    /// Serializable so the surrogate can be passed by value. Every member forwards to the wrapped
    /// template core and holds no state of its own.
    /// </summary>
    [Serializable]
    public class WorkspaceTemplateSurrogate : AbstractSurrogate, IWorkspaceTemplate
    {
        /// <summary>
        /// Leaves the core unset, so members can only be used once a core has been supplied by
        /// other means.
        /// </summary>
        public WorkspaceTemplateSurrogate() { }
        public WorkspaceTemplateSurrogate(IWorkspaceTemplate core) : base(core) { }

        /// <summary>
        /// The "as" cast yields null when the core is not an IWorkspaceTemplate. Every member below
        /// then throws NullReferenceException rather than an InvalidCastException.
        /// </summary>
        private IWorkspaceTemplate getCore()
        {
            return core as IWorkspaceTemplate;
        }

        public string GetName()
        {
            // The name comes from the core on every call and is not cached here.
            return getCore().GetName();
        }

        public string Host { get { return getCore().Host; } }

        public string WorkspaceTemplateId { get { return getCore().WorkspaceTemplateId; } }
        /// <summary>
        /// Gets value whether ARC is enabled or not
        /// </summary>
        public bool ArcEnabled { get { return getCore().ArcEnabled; } }
        /// <summary>
        /// Gets value whether Cusip is enabled or not
        /// </summary>
        public bool IsCusipEnabled
        {
            get { return getCore().IsCusipEnabled; }
        }
        /// <summary>
        /// Returns whatever settings object the core holds. Callers that change it change the
        /// core's object, not a copy made here.
        /// </summary>
        public WorkspaceSettings TemplateSettings { get { return getCore().TemplateSettings; } }

        /// <summary>
        /// Runs for its side effect on the core and returns nothing. Read the template properties
        /// after this call if they depend on loaded details.
        /// </summary>
        public void GetTemplateDetails()
        { getCore().GetTemplateDetails(); }

        /// <summary>
        /// Gets the Business Group.
        /// </summary>
        /// <value>The Business Group.</value>
        public String BusinessGroup
        {
            get { return getCore().BusinessGroup; }
        }

        /// <summary>
        /// Gets the Organization.
        /// </summary>
        /// <value>The Organization.</value>
        public String Organization
        {
            get { return getCore().Organization; }
        }

        /// <summary>
        /// Gets the workspace user roles.
        /// </summary>
        /// <returns></returns>
        public List<WorkspaceUserRoleType> GetRoles()
        {
            // The list is the one the core returns. Callers should not assume it is a fresh copy
            // they may modify freely.
            return getCore().GetRoles();
        }
        /// <summary>
        /// Method to get set of Group Types.
        /// </summary>
        /// <returns></returns>
        public List<WorkspaceUserGroupType> GetGroupTypes()
        {
            // Same rule as GetRoles: the list is passed through unchanged from the core.
            return (getCore().GetGroupTypes());
        }
    }
}
