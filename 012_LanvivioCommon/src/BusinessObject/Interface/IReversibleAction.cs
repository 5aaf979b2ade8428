/*
 * Tracks the object an action acts on, an OnRelease hook and a nullable WorkspaceContentChanged
 * flag.
 */
namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IReversibleAction
    {
        IBusinessObject ActingObject { set; get; }

        #region Methods

        void OnRelease();

        bool? WorkspaceContentChanged { set; get; }

        #endregion Methods
    }
}
