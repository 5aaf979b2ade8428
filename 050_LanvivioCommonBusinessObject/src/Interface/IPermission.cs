/*
 * Protection type plus see, control, create, folder-create and folder field-update settings. Each
 * is a PermissionApplied value, so states such as Partial or NotAvailable fit as well as yes or
 * no.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IPermission : IBusinessObject
    {
        ProtectionType ProtectionType { get; } 
        PermissionApplied IsControlAllowed { get; }
        PermissionApplied IsSeeAllowed{ get; }
        PermissionApplied IsCreateAllowed { get; }
        PermissionApplied IsFolderCreateAllowed { get; }
        PermissionApplied IsFolderCFUpdateAllowed { get; }
    }
}
