/*
 * Builds a per-recipient document alert status report for the Fecilitator's current distribution
 * as soon as the presenter is constructed. GenerateAlertReportSelected first runs the
 * distribution's alert status report job and stops with an error message if that job returned an
 * error code. Otherwise it reads the distribution items and expands each into one MappingColumn
 * row per alert recipient. GetAlertStatusDescription turns status names into localized text;
 * failed and not-sent rows get a localized reason and are moved to the top. An empty result shows
 * a no-alerts message instead of data.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Lanvivio.Client.FileSplit.UI.Common;

using Lanvivio.Client.FileSplit.UI.Interface;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using System.Data;

using Lanvivio.Common.Utilities;
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Client.FileSplit.UI.Common.DataClasses;
namespace Lanvivio.Client.FileSplit.UI.Presenters
{
   public class DocumentAlertStatusReportViewPresenter : FileSplitPresenter
    {
       #region [ Variables ]
        /// <summary>
        /// The view given to the constructor; report rows, the distribution name and error messages
        /// are all written to it.
        /// </summary>
        private IDocumentAlertStatusReportView mView;

        #endregion [ Variables ]

        #region [ Public Members ]
        /// <summary>
        /// This presenter uses the interface as a constructor argment
        /// </summary>
        /// <param name="mView"></param>
        public DocumentAlertStatusReportViewPresenter(IDocumentAlertStatusReportView mView)
            : base(mView)
        {
            this.mView = mView;
            Initialize();
            // The report is built inside the constructor, so the current distribution must be set
            // before the presenter is created.
            GenerateAlertReportSelected();
        }

        /// <summary>
        /// Description : Initialize the view with desired values
        /// </summary>
        private void Initialize()
        {
        }

        private void GenerateAlertReportSelected() 
        {
            if (CurrentUser != null && Lanvivio.Client.FileSplit.UI.Common.Fecilitator.Instance.CurrentDistribution != null)
            {
                // PreCallCheck runs on the distribution before the report job is started.
                Lanvivio.Client.FileSplit.UI.Common.Fecilitator.Instance.CurrentDistribution.PreCallCheck();               

                IJob job = Lanvivio.Client.FileSplit.UI.Common.Fecilitator.Instance.CurrentDistribution.DocumentAlertStatusReport();
                if (job != null)
                {
                    WSBResponse response = job.JobResult;
                    // Any non-empty error code ends the method with no rows loaded. Network
                    // breakage shows the general exception text with the last flag false; unknown
                    // codes show their own text with both flags false.
                    if (!string.IsNullOrEmpty(response.ErrorCode))
                    {
                        if (response.ErrorCode == "FileSplit_AlertStatus_GeneralException")
                        {
                            mView.ShowErrorMessage(GetErrorMessage(response.ErrorCode), true, true);
                            return;
                        }
                        else if (response.ErrorCode == "FileSplit_AlertStatus_NetworkBreakage")
                        {
                            mView.ShowErrorMessage(GetErrorMessage("FileSplit_AlertStatus_GeneralException"), true, false);
                            return;
                        }
                        else
                        {
                            mView.ShowErrorMessage(GetErrorMessage(response.ErrorCode), false, false);
                            return;
                        }
                    }
                }
            }
            // This runs even when CurrentDistribution was null above; with no distribution
            // current there are no items to read.
            var ds = Lanvivio.Client.FileSplit.UI.Common.Fecilitator.Instance.CurrentDistribution != null ? Lanvivio.Client.FileSplit.UI.Common.Fecilitator.Instance.CurrentDistribution.GetDistributionItems() : null;
                     
            // A null or empty item array shows the no-alerts message.
            if (ds != null && ds.Length > 0)
            {
                BindingList<MappingColumn> GeneratedData = new BindingList<MappingColumn>();
                mView.DistributionName = Lanvivio.Client.FileSplit.UI.Common.Fecilitator.Instance.CurrentDistribution != null ? Lanvivio.Client.FileSplit.UI.Common.Fecilitator.Instance.CurrentDistribution.DisplayName : string.Empty;
                for (int alertCount = 0; alertCount < ds.Length; alertCount++)
                {
                    var targetRow = ds[alertCount];
                    // Items without recipients or statuses produce no rows. The other arrays are
                    // read with the same recipient index, so DocumentAlertStatus,
                    // DocumentAlertSentTime and, when present, DocumentAlertSubCode must be at
                    // least as long as AlertRecipientEmailId.
                    if (targetRow !=null  && targetRow.AlertRecipientEmailId!=null && targetRow.AlertRecipientEmailId.Length  > 0 && targetRow.DocumentAlertStatus != null && targetRow.DocumentAlertStatus.Length > 0)
                    {
                       
                        for (int userCount = 0; userCount < targetRow.AlertRecipientEmailId.Length; userCount++)
                        {
                            string  alertStatusValue = string.Empty;
                            string subCodeMappedToError = string.Empty;
                            //This check will make sure that we always have Enum defined aert status and not atandom one
                            //If we do not have emum deifned for a particular alert status like I had for Data not found
                            //We will defualt back to the random value storeed in Database
                            if (Enum.IsDefined(typeof(AlertStatus), targetRow.DocumentAlertStatus[userCount]))
                            {
                                // Enum.IsDefined matched the string against AlertStatus member
                                // names, case-sensitively, so the parse inside
                                // GetAlertStatusDescription succeeds here. A defined name with no
                                // switch case returns empty text, and the raw stored value is
                                // shown instead.
                                alertStatusValue = GetAlertStatusDescription(targetRow.DocumentAlertStatus[userCount]);
                                if (string.IsNullOrEmpty(alertStatusValue))
                                {
                                    alertStatusValue = targetRow.DocumentAlertStatus[userCount];
                                }
                            }
                            else
                            {
                                alertStatusValue = targetRow.DocumentAlertStatus[userCount];
                            }

                            //If the status of request to send alert has failed in past as well is currently not sent we are displyaing the reason for the same
                            //this info is stored intheh sub codes attribute
                            if (targetRow.DocumentAlertStatus[userCount] == AlertStatus.Failed.ToString() || targetRow.DocumentAlertStatus[userCount] == AlertStatus.NotSent.ToString())
                            {
                                //Need to ge the text from the string because this is teh storec sub code which contains the reason for teh failure                               
                                if (targetRow.DocumentAlertSubCode != null && !string.IsNullOrEmpty(targetRow.DocumentAlertSubCode[userCount]))
                                {
                                    // The stored sub code is used directly as the resource key for
                                    // the failure reason.
                                    subCodeMappedToError = ILResources.GetString(targetRow.DocumentAlertSubCode[userCount]);
                                }
                                else
                                {
                                    // With no sub code array or an empty entry, a general error
                                    // text stands in as the reason.
                                    subCodeMappedToError = ILResources.GetString("Filesplit_DocumentAlertStatus_Error");
                                }
                            }

                            // Rows with other statuses keep an empty reason. Each row pairs the
                            // recipient's address, status text, reason and sent time with the
                            // item's document name.
                            MappingColumn itemAdded = new MappingColumn(targetRow.AlertRecipientEmailId[userCount], alertStatusValue, subCodeMappedToError, targetRow.DocumentAlertSentTime[userCount], targetRow.DocumentName);
                            bind(itemAdded, targetRow);
                            GeneratedData.Add(itemAdded);
                        }
                    }
                }
                // The list can still be empty when every item was filtered out above, and then the
                // no-alerts message is shown.
                if (GeneratedData != null && GeneratedData.Count() > 0)
                {
                    // Failed and not-sent rows are found by their localized display text, so this
                    // relies on GetAlertStatusDescription producing those same strings.
                    var sortedItem = GeneratedData.Where(item => item.DocumentAlertStatus == ILResources.GetString("Filesplit_DocumentAlertStatus_Failed") || item.DocumentAlertStatus == ILResources.GetString("Filesplit_DocumentAlertStatus_NotSent")).ToList();
                    // Matched rows go ahead of the rest, each group keeping its order: rows Sent
                    // A, Failed B, Sent C, NotSent D become Failed B, NotSent D, Sent A, Sent C.
                    GeneratedData = new BindingList<MappingColumn>(sortedItem.Concat(GeneratedData.Except(sortedItem)).ToList());
                        mView.Data = GeneratedData;
                }
                else
                {
                    ShowDataNotFoundMessage();
                }
            }
            else
            {
                ShowDataNotFoundMessage();
            }
        }
      
         private void ShowDataNotFoundMessage()
        {
            // Used both when the distribution has no items and when no item yielded a row; both
            // flags are false, as for unknown error codes.
            mView.ShowErrorMessage(GetErrorMessage("FileSplit_NoAlertsHaveBeenSent"), false, false);
        }

        /// <summary>
        /// This Method will give the required description to be shown against an alert status
        /// </summary>
        /// <param name="alertStatus" type ="string">this will contatin the alert status taht we need to convert to some displayable format </param>
        /// <returns> string</returns>
        private string GetAlertStatusDescription(string alertStatus)
        {
            string alertStatusDescription = string.Empty;
            // Enum.Parse throws for a name that is not an AlertStatus member, which is why the
            // caller checks Enum.IsDefined first. InProgress and SendRequestMade share one text;
            // members with no case leave the result empty.
            switch ((AlertStatus)Enum.Parse(typeof(AlertStatus), alertStatus))
            {
                case AlertStatus.Failed:
                    alertStatusDescription = ILResources.GetString("Filesplit_DocumentAlertStatus_Failed");
                    break;
                case AlertStatus.New:
                    alertStatusDescription = ILResources.GetString("Filesplit_DocumentAlertStatus_NewRequest");
                    break;
                case AlertStatus.Sent:
                    alertStatusDescription = ILResources.GetString("Filesplit_DocumentAlertStatus_Sent");
                    break;
                case AlertStatus.DataNotFound:
                    alertStatusDescription = ILResources.GetString("Filesplit_DocumentAlertStatus_DataNotFound");
                    break;
                case AlertStatus.Retry:
                    alertStatusDescription = ILResources.GetString("Filesplit_DocumentAlertStatus_Retry");
                    break;
                case AlertStatus.NotSent:
                    alertStatusDescription = ILResources.GetString("Filesplit_DocumentAlertStatus_NotSent");
                    break;
                case AlertStatus.InProgress:
                case AlertStatus.SendRequestMade:
                    alertStatusDescription = ILResources.GetString("Filesplit_DocumentAlertStatus_InProgress");
                    break;
                case AlertStatus.SentTentative:
                    alertStatusDescription = ILResources.GetString("Filesplit_DocumentAlertStatus_SentTentative");
                    break;
            }
            return alertStatusDescription;
        }
        #endregion [ Public Members ]
    }
}
