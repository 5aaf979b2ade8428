/*
 * Serves as a shared event hub for the FileSplit UI. Components reach the one instance through
 * Instance, subscribe to its events, and call the matching Request method, which raises the event
 * only when it has subscribers. It also caches the current distribution, distribution item and
 * distribution setting so components can share them; none of these caches raise a notification
 * when changed. Handlers run on the caller's thread in subscription order.
 * ShowDistributionWizardView adds an ordering rule: it raises a creation event before the launch
 * event until the launch event has a subscriber.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.BaseUI;
using Lanvivio.Client.FileSplit.UI.Common.EventArgClasses;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;

namespace Lanvivio.Client.FileSplit.UI.Common
{
    /// <summary>
    /// Provides communication mechanism for various components of the FileSplit.
    /// </summary>
    public class Fecilitator
    {
        /// <summary>
        /// Gets the singleton object of FileSplit UI, which is responsible for 
        /// facilitating communication between components.
        /// </summary>
        public static readonly Fecilitator Instance = new Fecilitator(new List<DistributionAction>());

        /// <summary>
        /// Starts false; nothing in this class reads or writes it, so it holds whatever callers
        /// assign.
        /// </summary>
        public bool IsValueSetsEventWired = false;

        #region Launching Program
        private static Fecilitator __data;
        private ICollection<DistributionAction> currentActions;

        /// <summary>
        /// Private, so Instance is the only object; the empty list passed there becomes
        /// currentActions.
        /// </summary>
        private Fecilitator(ICollection<DistributionAction> currentActions)
        {
            this.currentActions = currentActions;
        }

        #endregion
        #region Global Properties

        private IDistribution currentDistribution;
        /// <summary>
        /// Compared by reference; changing the cached distribution raises no event, so components
        /// see it only by reading the property.
        /// </summary>
        public IDistribution CurrentDistribution
        {
            get { return currentDistribution; }
            set
            {
                if (currentDistribution == value) return;
                currentDistribution = value;
            }
        }
        private IDistributionItem currentDistributionItem;
        public IDistributionItem CurrentDistributionItem
        {
            get { return currentDistributionItem; }
            set
            {
                if (currentDistributionItem == value) return;
                currentDistributionItem = value;
            }
        }
        /// <summary>
        /// Static, unlike the other cached values, though exposed through an instance property
        /// whose setter stores without an equality check.
        /// </summary>
        private static IDistributionSetting currentDistributionSetting;
        public IDistributionSetting CurrentDistributionSetting
        {
            get { return currentDistributionSetting; }
            set
            {
                currentDistributionSetting = value;
            }
        }
        #endregion
        #region Navigation Manager
        /// <summary>
        /// Raises StartDistributionWizard, declared further down, with EventArgs.Empty; does
        /// nothing when no handler is subscribed.
        /// </summary>
        public void RequestStartDistributionWizard()
        {
            if (StartDistributionWizard != null)
            {
                StartDistributionWizard(this, EventArgs.Empty);
            }
        }
        #endregion

        #region NewDistribution
        public event EventHandler<EventArgs> CreateNewDistribution;
        /// <summary>
        /// Each Request method here follows this shape: test the event for subscribers, then invoke
        /// it synchronously, so every handler has finished when the call returns.
        /// </summary>
        public void RequestNewDistribution()
        {
            if (CreateNewDistribution != null)
            {
                CreateNewDistribution(this, EventArgs.Empty);
            }

        }
        #endregion


        public event EventHandler<EventArgs> BeginNewDistribution;
        public void RequestBeginDistribution(IUIObject distribUIObject)
        {
            if (BeginNewDistribution != null)
            {
                BeginNewDistribution(this, EventArgs.Empty);
            }

        }

        #region LocalSettings
        public event EventHandler<LocalSettingsEventsArgs> ValueSetsSelectChanged;        
        /// <summary>
        /// Passes the caller's args object through unchanged, so every handler sees the same
        /// instance and any change an earlier handler makes to it.
        /// </summary>
        public void RequestDefaultValueSetsSelectChanged(LocalSettingsEventsArgs e)
        {
            if (ValueSetsSelectChanged != null)
            {
                ValueSetsSelectChanged(this, e);
            }
        }

        public event EventHandler<EventArgs> NewDistributionSetting;
        public void RequestNewDistributionSetting()
        {
            if (NewDistributionSetting != null)
            {
                NewDistributionSetting(this, EventArgs.Empty);
            }
        }

        #endregion

        #region DistributionItemActionHandlers

        public event EventHandler<EditDistributionItemEventArgs> EditDistributionItem;
        /// <summary>
        /// Builds the args only when a handler is subscribed, wrapping both references as given.
        /// </summary>
        public void RequestEditDistributionItem(DistributionItemUIObject editItem, DistributionUIObject currentDistribution)
        {
            if (EditDistributionItem != null)
            {
                var editEventArgs = 
                    new EditDistributionItemEventArgs(editItem,currentDistribution);
                EditDistributionItem(this, editEventArgs);
            }
        }

        public event EventHandler<EventArgs> StartDistributionWizard;

        public event EventHandler<SelectFolderEventsArgs> StartSelectFolder;
        /// <summary>
        /// Also returns without raising when the workspace is null; the args carry only the
        /// workspace, with folder and path null.
        /// </summary>
        public void RequestSelectFolder(IWorkspace selectedWorkspace)
        {
            if (StartSelectFolder != null && selectedWorkspace != null)
            {
                var selectFolderArgs = new SelectFolderEventsArgs(
                    selectedWorkspace, null, null);
                StartSelectFolder(this, selectFolderArgs);
            }
        }

        public event EventHandler<SelectFolderEventsArgs> FolderSelected;
        /// <summary>
        /// Mirror of RequestSelectFolder: the workspace slot is null, and folder and path come from
        /// the caller unchecked, so either may be null.
        /// </summary>
        public void RequestFolderSelected(IFolder selectedFolder, string completeFolderPath)
        {
            if (FolderSelected != null)
            {
                var selectFolderArgs = new SelectFolderEventsArgs(
                    null, selectedFolder, completeFolderPath);
                FolderSelected(this, selectFolderArgs);
            }
        }

        #endregion

        #region Search Action Event Handlers
        public event EventHandler<SearhEventsArgs> SearchDistributions;
        /// <summary>
        /// The array reaches handlers by reference inside SearhEventsArgs; null is passed through.
        /// </summary>
        public void RequestSearchDistributions(IDistribution[] distributions)
        {
            if (SearchDistributions != null)
            {
                var distributionSearchArgs = new SearhEventsArgs(distributions);
                SearchDistributions(this, distributionSearchArgs);
            }
        }

        #endregion

        #region DistributionManagerActionEventHandlers

        public event EventHandler<DistributionSelectedEventArgs> DistributionSelected;
        /// <summary>
        /// Wraps the distribution as given, null included; it does not update CurrentDistribution.
        /// </summary>
        public void RequestDistributionSelected(IDistribution ds)
        {
            if (DistributionSelected != null)
            {
                var distributionSelectedArgs = new DistributionSelectedEventArgs(ds);
                DistributionSelected(this, distributionSelectedArgs);
            }
        }

        /// <summary>
        /// AfterSaveAsDraft, AfterSave, UpdateDistributionSetting and ReloadWorkspaces follow one
        /// pattern: raise with EventArgs.Empty when subscribed, otherwise do nothing.
        /// </summary>
        public event EventHandler<EventArgs> AfterSaveAsDraft;
        public void RequestAfterSaveAsDraft()
        {
            if (AfterSaveAsDraft != null)
            {
                AfterSaveAsDraft(this, EventArgs.Empty);
            }
        }

        public event EventHandler<EventArgs> AfterSave;

        public void RequestAfterSave()
        {
            if (AfterSave != null)
            {
                AfterSave(this, EventArgs.Empty);
            }
        }
        public event EventHandler<EventArgs> LoadSettings;
        public void RequestLoadSettings()
        {
            //to reset the cached distribution and load the values from db when the distribution workflow window is invoked for the 2nd time
            this.CurrentDistribution = null;
            // The reset runs before the subscriber check, so CurrentDistribution is cleared even
            // when LoadSettings has no handlers.
            if (LoadSettings != null)
                LoadSettings(this, EventArgs.Empty);
        }

        public event EventHandler<EventArgs> UpdateDistributionSetting;
        public void RequestUpdateDistributionSetting()
        {
            if (UpdateDistributionSetting != null)
            {
                UpdateDistributionSetting(this, EventArgs.Empty);
            }
        }

        public event EventHandler<EventArgs> ReloadWorkspaces;

        public void RequestReloadWorkspaces()
        {
            if (ReloadWorkspaces != null)
            {
                ReloadWorkspaces(this, EventArgs.Empty);
            }
        }

        public event EventHandler<EventArgs> LaunchDistributionWizardView;
        public event EventHandler<EventArgs> CreateDistributionWizardView;
        /// <summary>
        /// Example: on the first call, only a CreateDistributionWizardView handler is subscribed,
        /// so that handler runs with EventArgs.Empty rather than args. If it subscribes a
        /// LaunchDistributionWizardView handler, the second check now passes, and Launch runs in
        /// the same call with the caller's sender and args. Once Launch has a subscriber, later
        /// calls skip Create and only launch.
        /// </summary>
        public void ShowDistributionWizardView(object sender, EventArgs args)
        {
            //create the view first and then launch
            if (LaunchDistributionWizardView == null && CreateDistributionWizardView != null)
            {
                CreateDistributionWizardView(sender, EventArgs.Empty);
            }
            //launch view on invoke
            if (LaunchDistributionWizardView != null)
            {
                LaunchDistributionWizardView(sender, args);
            }
        }

        #endregion
    }
}
