/*
 * Holds the send-me-a-copy flag of a distribution setting and passes update, delete and save
 * actions on to the setting's own methods.
 */
namespace Lanvivio.Platform.FileSplit.ObjectImpl
{
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Action;
    using Lanvivio.Common.BusinessObject.Action.FileSplit;

    public partial class DistributionSetting
    {
        #region SendMeAlertCopy
        private bool sendMeAlertCopy;

        /// <summary>
        /// Whether the sender gets a copy of the alert.
        /// </summary>
        public bool SendMeAlertCopy
        {
            get { return sendMeAlertCopy; }
            set { sendMeAlertCopy = value; }
        }

        public WSBResponse UpdateSendMeAlertCopy(bool sendMeAlertCopy)
        {
            // Always returns success. Before the first change since cleanStage was last null, a
            // clone of the setting is kept as cleanStage with the same parent, so it holds the
            // values from before this edit. Later edits leave that snapshot as it is and only
            // change the flag and mark the object dirty.
            WSBResponse response = new WSBResponse();
            response.MainResponse = Response.Success;

            if (this.cleanStage == null)
            {
                this.cleanStage = (DistributionSetting)this.clone();
                this.cleanStage.parent = parent;
            }
            this.sendMeAlertCopy = sendMeAlertCopy;
            MarkDirty();
            return response;
        }

        private object HandleDistributionSettingActionUpdateSendMeCopy(AbstractAction baseAction)
        {
            // The action must be a DistributionSettingActionUpdateSendMeCopy. Its SendMeACopy
            // value is passed on, and the success response is returned as the result.
            DistributionSettingActionUpdateSendMeCopy action = baseAction as DistributionSettingActionUpdateSendMeCopy;
            return this.UpdateSendMeAlertCopy(action.SendMeACopy);
        }
        #endregion

        private object HandleDeleteDistributionSettionAction(AbstractAction baseAction)
        {
            return this.DeleteDistributionSetting();
        }

        private object HandleSaveDistributionSettingAction(AbstractAction baseAction)
        {
            return this.SaveDistributionSetting();
        }
    }
}
