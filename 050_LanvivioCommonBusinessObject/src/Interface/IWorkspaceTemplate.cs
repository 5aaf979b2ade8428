using System.Collections.Generic;

using Lanvivio.Common.BusinessObject.Interface;

using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// A template that workspaces are created or cloned from; its roles and group types limit what
    /// cloned users and groups can be given.
    /// </summary>
    public interface IWorkspaceTemplate : IBusinessObject
    {
        /// <summary>
        /// Retreive template details
        /// </summary>
        void GetTemplateDetails();

        /// <summary>
        /// Retrieve workspace template name
        /// </summary>
        /// <returns></returns>
        string GetName();

        /// <summary>
        /// Retrieve workspace host
        /// </summary>
        string Host { get; }

        /// <summary>
        /// Retrieve workspace template id
        /// </summary>
        string WorkspaceTemplateId { get; }

        /// <summary>
        /// Retreive available roles
        /// </summary>
        /// <returns></returns>
        List<WorkspaceUserRoleType> GetRoles();

        /// <summary>
        /// Retreive available group types
        /// </summary>
        /// <returns></returns>
        List<WorkspaceUserGroupType> GetGroupTypes();

        /// <summary>
        /// Retreive arc enabled status
        /// </summary>
        bool ArcEnabled { get; }

        /// <summary>
        /// Retreive template settings
        /// </summary>
        WorkspaceSettings TemplateSettings { get; }

        /// <summary>
        /// Retreive Cusip Enabled status
        /// </summary>
        bool IsCusipEnabled { get; }

        /// <summary>
        /// Retreive Cusip Businenss Group Id
        /// </summary>
        string BusinessGroup { get; }

        /// <summary>
        /// Get Organization details
        /// </summary>
        string Organization { get; }
    }
}
