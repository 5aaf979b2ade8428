/*
 * Read-only view of a business process: its id, name, description, status, owning workspace,
 * release version, action names and process nodes.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IBusinessProcess : IBusinessObject
    {
        string ProcessId { get; }

        string ProcessName { get; }

        string Description { get; }

        BusinessProcessStatusType Status { get; }

        string WorkspaceId { get; }

        string WorkspaceName { get; }

        string ReleaseVersion { get; }

        string[] Actions { get; }

        BusinessProcess.ProcessNode[] ProcessNodes { get; }
    }
}
