
namespace Lanvivio.Common.BusinessObject.Interface
{
    /// <summary>
    /// Interface for workspace setting.
    /// </summary>
    public interface IWorkspaceSetting : IBusinessObject
    {
        /// <summary>
        /// To get the workspace setting data DTO
        /// </summary>
        WorkspaceSettingData WorkspaceSettingData { get; }
       
        /// <summary>
        /// Identifies the current workspace code (Editable/ Non-editable file to be displayed - error/ not copied)

        /// </summary>
        SettingCopyStatus CopyStatus { get; }

        /// <summary>
        /// Why the setting was not copied; read it together with CopyStatus.
        /// </summary>
        string NotCopiedReason { get; }

        /// <summary>
        /// To set the value of the workspace setting
        /// </summary>
        WSBResponse SetSettingValue(string settingValue);

        /// <summary>
        /// Settings that depend on this one and may change when its value is set.
        /// </summary>
        IWorkspaceSetting[] DependentSettings();
    }
}
