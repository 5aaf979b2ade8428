/*
 * A wizard view that also supplies a name and a description for its step.
 */
namespace Lanvivio.FileDownloadWizard.Common
{
    public interface IWizardTab : IWizView
    {
        string TabName { get; }
        string Description { get; }
    }
}
