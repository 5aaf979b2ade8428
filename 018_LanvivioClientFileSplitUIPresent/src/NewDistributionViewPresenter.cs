/*
 * Presenter for the new-distribution view that handles the view's ProcessAction event and
 * dispatches on its CurrentAction to either create a distribution or check the entered name.
 * Creating asks the current user for a new distribution and, on success, stores it and its
 * settings on Fecilitator.Instance before calling RequestNewDistribution. Name checks write the
 * outcome back to the view's ValidName and ErrorMessage. Both paths do nothing when CurrentUser is
 * null.
 */
using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
using Lanvivio.Client.FileSplit.UI.Common;
using System;

namespace Lanvivio.Client.FileSplit.UI.Presenters
{
    public class NewDistributionViewPresenter:FileSplitPresenter
    {
        private INewDistributionView mView;
        public NewDistributionViewPresenter(INewDistributionView view)
            :base(view)
        {
            mView = view;
            // Runs once per presenter, so the handler is attached exactly once.
            Initialize();
        }

        private void Initialize()
        {
            this.mView.ProcessAction += new EventHandler<EventArgs>(mView_ProcessAction);
            this.mView.PostingNameMaxLength = Lanvivio.Common.DistributionValidations.MaxLength;
        }

        private void mView_ProcessAction(object sender, EventArgs e)
        {
            // Any other action value is ignored.
            switch (this.mView.CurrentAction)
            {
                case DistributionAction.CreateDistribution:
                    this.CreateDistribution();
                    break;
                case DistributionAction.ValidateName:
                    this.ValidateDistributionName();
                    break;
            }
        }
        private void CreateDistribution()
        {
            if (this.CurrentUser != null)
            {
                Lanvivio.Common.BusinessObject.Interface.FileSplit.IDistribution lNewDistribution = this.CurrentUser.CreateDistribution(this.mView.NewDistributionName, this.mView.NewDistributionType);
                if (lNewDistribution == null)
                {
                    // A null result leaves Fecilitator untouched and requests nothing.
                    return;
                }
                Fecilitator.Instance.CurrentDistribution = lNewDistribution;
                Fecilitator.Instance.CurrentDistributionSetting = lNewDistribution.GetDistributionSettings();
                Fecilitator.Instance.RequestNewDistribution();
            }
        }
        private void ValidateDistributionName()
        {
            if (this.CurrentUser == null)
                return;
           Lanvivio.Common.WSBResponse response = this.CurrentUser.IsValidDistributionName(null, this.mView.NewDistributionName);
           // Only Failure marks the name invalid; any other result sets ValidName true without
           // clearing ErrorMessage.
           if (response.MainResponse == Lanvivio.Common.Response.Failure)
           {
               this.mView.ErrorMessage = GetErrorMessage(response.ErrorCode);
               this.mView.ValidName = false;
           }
           else
               this.mView.ValidName = true;
        }
    }
}
