/*
 * Links the settings dialog to a shared launch event. It acts only when at least one object is
 * selected and a workspace is active. It asks that workspace which fields are enabled, shows the
 * dialog with those flags and passes any confirmed values to UpdateDCMSettings.
 */
namespace Lanvivio.Client.WSBClientV2.WorkspaceDetails.DCM
{
    using Lanvivio.Client.ClientCommon;
    using Lanvivio.Client.WSBClientV2.Common;
    using Lanvivio.Common.BusinessObject.Interface;
    using System;
    using System.Runtime.CompilerServices;

    public class DCMSettingsViewPresenter : WorkspacePresenter
    {
        private IDCMSettingsView view;

        public DCMSettingsViewPresenter(IDCMSettingsView view) : base(view)
        {
            this.view = view;
            // Each presenter adds its own handler to the singleton's event, so every view created
            // this way reacts to each launch.
            CommonData.Instance().LaunchDCMSettings += new EventHandler<SelectedPubEventArgs>(this.OnDCMLaunch);
        }

        private void OnDCMLaunch(object sender, SelectedPubEventArgs e)
        {
            // The "as" cast yields null for any collection that is not a List of IBusinessObject,
            // and the event is then ignored.
            System.Collections.Generic.List<IBusinessObject> selectedObjects = e.SelectedObjects as System.Collections.Generic.List<IBusinessObject>;
            if (((selectedObjects != null) && (selectedObjects.Count >= 1)) && (WorkspacePresenter.SelectedWorkspace != null))
            {
                // Each field is shown only when its check returns Response.Success; any other
                // response hides that row.
                DCMSettings settings = this.view.ShowUserInputWindow(WorkspacePresenter.SelectedWorkspace.IsPublicPrivateEnabled() == Lanvivio.Common.Response.Success, WorkspacePresenter.SelectedWorkspace.IsEffectiveDateEnabled() == Lanvivio.Common.Response.Success);
                // A null result means the user cancelled, so the workspace is left unchanged.
                if (settings != null)
                {
                    WorkspacePresenter.UpdateDCMSettings(settings.Declaration, new DateTime?(settings.EffectiveDate));
                }
            }
        }

        public IDCMSettingsView mView
        {
            get
            {
                return this.view;
            }
        }
    }
}
