/*
 * Describes a permission set as a ProtectionType plus PermissionApplied values for the see,
 * control, create, folder create and FolderCFUpdate rights.
 */
namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IPermission : IBusinessObject
    {
        #region Properties

        ProtectionType ProtectionType { get; }
        PermissionApplied IsControlAllowed { get; }
        PermissionApplied IsSeeAllowed { get; }
        PermissionApplied IsCreateAllowed { get; }
        PermissionApplied IsFolderCreateAllowed { get; }
        PermissionApplied IsFolderCFUpdateAllowed { get; }

        #endregion Properties
    }
}
