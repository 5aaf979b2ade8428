/*
 * Holds a per-item flag for sending the sender a copy of the alert. The action handler casts the
 * incoming action and passes its SendMeACopy value to UpdateSendMeAlertCopy, which sets the flag
 * and calls MarkDirty.
 */
namespace PlatformFileSplit.ObjectImpl
{
    using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Action;
    using Lanvivio.Common.BusinessObject.Action.FileSplit;

    public partial class DistributionItem
    {
        #region SendMeAlertCopy
        private bool sendMeAlertCopy;

        /// <summary>
        /// Whether the sender gets a copy of the alert for this item.
        /// </summary>
        public bool SendMeAlertCopy
        {
            get { return sendMeAlertCopy; }
            set { sendMeAlertCopy = value; }
        }

        /// <summary>
        /// Always returns Response.Success, and MarkDirty is called even when the new value equals
        /// the old one.
        /// </summary>
        public Response UpdateSendMeAlertCopy(bool sendMeAlertCopy)
        {
            Response response = Response.Success;
            SendMeAlertCopy = sendMeAlertCopy;
            MarkDirty();
            return response;
        }

        private object HandleDistributionItemActionUpdateSendMeCopy(AbstractAction baseAction)
        {
            // The cast throws InvalidCastException if any other action type is passed in.
            DistributionItemActionUpdateSendMeCopy updateSendMeCopyAction = (DistributionItemActionUpdateSendMeCopy)baseAction;
            return UpdateSendMeAlertCopy(updateSendMeCopyAction.SendMeACopy);
        }
        #endregion
    }
}
