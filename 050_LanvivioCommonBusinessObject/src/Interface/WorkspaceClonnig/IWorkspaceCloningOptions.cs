using System.Linq;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Workspace;

namespace Lanvivio.Common.BusinessObject.Interface.WorkspaceClonnig
{
    /// <summary>
    /// This interface specifies the properties and methods to be implemented by the 
    /// WorkspaceTemplate business object
    /// </summary>
    public interface IWorkspaceCloningOptions : IBusinessObject
    {
        #region PROPERTIES

        /// <summary>
        /// Gets the source template from which to select the cloning options
        /// </summary>
        IWorkspaceTemplate SourceTemplate { get; }

       

        #endregion
        #region METHODS

        /// <summary>
        /// Gets the cloning options from the source template for which to
        /// </summary>
        /// <returns></returns>
        WorkspaceCloningOption[] GetCloningOptions();

        /// <summary>
        /// Sets how one cloning option is selected.
        /// </summary>
        WSBResponse SetCloningOption(WorkspaceCloningOptionType cloningOptionType,
            WorkspaceCloningOptionSelectionType selection);

        /// <summary>
        /// Changes the source template that GetCloningOptions reads from.
        /// </summary>
        WSBResponse SetTemplate(IWorkspaceTemplate sourceTemplate);

        #endregion
    }
}
