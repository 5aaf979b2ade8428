/*
 * Links one workspace user to an IPermission, both settable, and renders the permission as text.
 */
namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IUserPermission : IBusinessObject
    {
        #region Properties

        IPermission Permission { get; set; }

        IWorkspaceUser WorkspaceUser { get; set; }

        string GetPermissionText();

        #endregion Properties
    }
}
