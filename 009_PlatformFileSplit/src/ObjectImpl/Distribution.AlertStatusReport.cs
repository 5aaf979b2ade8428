/*
 * Runs the alert status report job for a distribution. It checks the workspace queue, loads the
 * distribution and saves it as a draft, accepts the workspace agreement, and then asks the
 * workspace communicator for the alert status of every distribution item that has a document id.
 * Progress and outcome are reported through CurrentJob.UpdateStatus. PopulateDocumentAlertStatus
 * copies the returned status rows onto the matching DistributionItem objects held in
 * distributionItems. Caught exceptions are logged and become an error job status, and the session,
 * permission and multi-factor cases also keep the exception in jobException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Linq;
using System.Data;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.ExtensionMethods;
using Lanvivio.Common.Utilities.Interface;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.WSBException.CustomException;

using Lanvivio.Platform;
using Lanvivio.Platform.Jobs;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform.Alert;
using Lanvivio.Common.ILResources;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        /// <summary>
        /// Returns a FileSplitResponse whose MainResponse is Failed only when the queue check fails
        /// or a single returned status row carries an error code. Every other outcome, including
        /// caught exceptions, returns Normal, and the job status carries the real result.
        /// </summary>
        public FileSplitResponse ProcessDocumentAlertStatusReportJob()
        {
            FileSplitResponse response = new FileSplitResponse();
            // Starts as Normal, and the exception handlers never change it, so callers must read
            // the job status to detect those failures.
            response.MainResponse = Response.Normal;
            try
            {
                this.CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_PreparingAlertsStatusReport"), 25, ProcessingStatus.Processing);

                ILCLogging.HandleLogging("Entering Method - Distribution.ProcessDocumentAlertStatusReportJob at :" + DateTime.Now, LogMessageType.Verbose, LogMessagePriority.Default);
                //Second level check for posting
                WSBResponse WSBResponse = CheckIfWorkspaceInQueue();
                // On a failed queue check, its main response and error code are copied and the job
                // is closed as an error at 100 before anything is loaded.
                if (WSBResponse.MainResponse == Response.Failed)
                {
                    response.MainResponse = WSBResponse.MainResponse;
                    response.ErrorCode = WSBResponse.ErrorCode;
                    this.CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_Failed"), 100, ProcessingStatus.Error, response.ErrorCode);
                    return response;
                }
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.Processing);
                // The distribution is loaded and saved as a draft before distributionItems is read
                // below.
                LoadDistribution();
                SaveAsDraft(false);

                // A null workspace, or a distribution with no items, skips straight to the plain
                // completion status at the end of the try block.
                AbstractWorkspace ws = (AbstractWorkspace)Context.currentContext.User.getWorkspace(this.workspaceId);
                if (ws != null && this.DistributionItems != null && this.DistributionItems.Count() > 0)
                {
                    // The agreement is accepted before the communicator is used for the status
                    // request.
                    ws.AcceptWorkspaceAgreement();
                    List<string> documentIds = new List<string>();
                    // Items with a null or empty document id are left out, so three items of which
                    // one has no id give two ids. Duplicate ids are kept.
                    documentIds = this.distributionItems.Where(originalItem => !string.IsNullOrEmpty(originalItem.documentId)).Select(originalItem => originalItem.documentId).ToList();
                    if (documentIds != null && documentIds.Count() > 0)
                    {
                        this.CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_PreparingAlertsStatusReport"), 25, ProcessingStatus.Processing);

                        DocumentAlertStatus[] documentAlertStatus = null;
                        documentAlertStatus = ws.getCommunicator().GetDocumentAlertStatus(ws.getWorkSpaceID(), documentIds);
                        // A null or empty result skips to the Complete status after this block,
                        // leaving the items untouched.
                        if (documentAlertStatus != null && documentAlertStatus.Count() > 0)
                        {
                            // A single row is handled separately because it may be an error record
                            // rather than a per-recipient status.
                            if (documentAlertStatus.Count() == 1)
                            {
                                string alertSentForTheGivenRecipient = string.Empty;
                                // currentItem is that single row only when its WsbErrorCode is
                                // set; otherwise it is null.
                                DocumentAlertStatus currentItem = documentAlertStatus.Where(originalItem => !string.IsNullOrEmpty(originalItem.WsbErrorCode)).OfType<DocumentAlertStatus>().FirstOrDefault();
                                if (currentItem != null && !string.IsNullOrEmpty(currentItem.WsbErrorCode))
                                {
                                    response.MainResponse = Response.Failed;
                                    response.ErrorCode = currentItem.WsbErrorCode;
                                    // These two service codes are replaced by a FileSplit resource
                                    // key, and any other code is passed through unchanged.
                                    if ((response.ErrorCode == "IL_ARC_401_1_1_3") || (response.ErrorCode == "IL_ARC_401_1_1_3_11"))
                                    {
                                        response.ErrorCode = "FileSplit_AlertStatus_Permission_Exchange_Unavailable";
                                    }
                                    ILCLogging.HandleLogging("Process Document AlertStatus Report Job Error - Error Code:" + response.ErrorCode + "Sub Code:" + currentItem.SubCode + "Message:" + currentItem.Message, LogMessageType.Detail, LogMessagePriority.High);
                                    this.CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_PreparingAlertsStatusReport"), 100, ProcessingStatus.Error, response.ErrorCode);
                                }
                                else
                                {
                                    // The variable gets the NotSent status text when the single
                                    // row reports NotSent, so a non-empty value here means no
                                    // alert was sent.
                                    alertSentForTheGivenRecipient = documentAlertStatus.Where(originalItem => !string.IsNullOrEmpty(originalItem.AlertStatus) && originalItem.AlertStatus == Lanvivio.Common.Utilities.AlertStatus.NotSent.ToString()).Select(originalItem => originalItem.AlertStatus).FirstOrDefault();
                                    if (!string.IsNullOrEmpty(alertSentForTheGivenRecipient))
                                    {
                                        response.MainResponse = Response.Normal;
                                        // No alerts sent is not a failure of the response, which
                                        // stays Normal, but the job is still closed with an Error
                                        // status and a dedicated code.
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_PreparingAlertsStatusReport"), 100, ProcessingStatus.Error, "FileSplit_NoAlertsHaveBeenSent");
                                    }
                                    else
                                    {
                                        // A single valid row that is not NotSent is copied onto
                                        // the items like the multi-row case, and the job
                                        // completes.
                                        PopulateDocumentAlertStatus(documentIds, documentAlertStatus);
                                        response.MainResponse = Response.Normal;
                                        this.CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_PreparingAlertsStatusReport"), 100, ProcessingStatus.Complete);
                                        return response;
                                    }
                                }

                                // Only the error and NotSent branches reach this point. Recipient,
                                // status and subcode are cleared on each matching item, but
                                // DocumentAlertSentTime and DocumentName are left as they were.
                                if ((currentItem != null && !string.IsNullOrEmpty(currentItem.WsbErrorCode)) || !string.IsNullOrEmpty(alertSentForTheGivenRecipient))
                                {
                                    foreach (string documnetId in documentIds)
                                    {
                                        DistributionItem currentvalue = distributionItems.Where(originalItem => originalItem.documentId == documnetId).OfType<DistributionItem>().FirstOrDefault();
                                        currentvalue.AlertRecipientEmailId = null;
                                        currentvalue.DocumentAlertStatus = null;
                                        currentvalue.DocumentAlertSubCode = null;
                                    }
                                    return response;
                                }
                            }
                            else
                            {
                                // Two or more rows are copied without any WsbErrorCode check.
                                PopulateDocumentAlertStatus(documentIds, documentAlertStatus);
                            }

                        }

                        // Shared completion for the multi-row result and for a null or empty
                        // result.
                        response.MainResponse = Response.Normal;
                        this.CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_PreparingAlertsStatusReport"), 100, ProcessingStatus.Complete);
                        return response;
                    }

                }
                // Reached when the workspace is null, there are no items or no item has a document
                // id. The response is Normal and the job completes with nothing to report.
                this.CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_PreparingAlertsStatusReport"), 100, ProcessingStatus.Complete);
                return response;
            }
            catch (WebServiceCommunicationException webServiceCommunicationException)
            {
                // Network failures are reported under their own code, and jobException is not set
                // for this case.
                this.CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_Failed"), 100, ProcessingStatus.Error, "FileSplit_AlertStatus_NetworkBreakage");
                ILCException.HandleException(webServiceCommunicationException);
                ILCLogging.HandleLogging("During Generate Alert Status Report web service communication exception thrown with posting: " + this.Name, LogMessageType.Detail, LogMessagePriority.High);
            }
            catch (MultiFactorAuthenticationException multiFactorAuthenticationException)
            {
                // For this exception and the next two, the exception object itself is passed to
                // UpdateStatus with a null code and also kept in jobException.
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Error, null, multiFactorAuthenticationException);
                this.jobException = multiFactorAuthenticationException;
                ILCException.HandleException(multiFactorAuthenticationException);
                ILCLogging.HandleLogging("During Generate Alert Status Report MultiFactorAuthentication exception thrown with posting: " + this.Name, LogMessageType.Detail, LogMessagePriority.High);
            }
            catch (SessionExpiredException sessionExpiredException)
            {
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Error, null, sessionExpiredException);

                this.jobException = sessionExpiredException;
                ILCException.HandleException(sessionExpiredException);
                ILCLogging.HandleLogging("During Generate Alert Status Report session expired exception thrown with posting: " + this.Name, LogMessageType.Detail, LogMessagePriority.High);
            }
            catch (PermissionException permissionException)
            {
                this.CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Error, null, permissionException);

                this.jobException = permissionException;
                ILCException.HandleException(permissionException);
                ILCLogging.HandleLogging("During Generate Alert Status Report Permission exception thrown with posting: " + this.Name, LogMessageType.Detail, LogMessagePriority.High);
            }
            catch (Exception exception)
            {
                // Any other exception ends the job under a general error code.
                this.CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_Failed"), 100, ProcessingStatus.Error, "FileSplit_AlertStatus_GeneralException");
                ILCException.HandleException(exception);
                ILCLogging.HandleLogging("Exception thrown when Generate Alert Status Report with posting: " + this.Name, LogMessageType.Detail, LogMessagePriority.High);
            }

            // Only reached after one of the catch blocks, since every successful path returns
            // inside the try block.
            ILCLogging.HandleLogging("Existing Method - Distribution.ProcessDocumentAlertStatusReportJob at :" + DateTime.Now, LogMessageType.Verbose, LogMessagePriority.Default);
            return response;
        }


        /// <summary>
        /// For each document id, finds the first item with that id and gathers every returned row
        /// whose DocumentId matches into arrays that keep row order. Index i in the recipient,
        /// status, subcode and sent-time collections therefore describes the same row. When ids are
        /// duplicated, the same first item is overwritten once per copy.
        /// </summary>
        private void PopulateDocumentAlertStatus(List<string> documentIds, DocumentAlertStatus[] documentAlertStatus)
        {
            foreach (string documnetId in documentIds)
            {
                DistributionItem currentvalue = distributionItems.Where(originalItem => originalItem.documentId == documnetId).OfType<DistributionItem>().FirstOrDefault();
                string[] alertRecipientEmailId = documentAlertStatus.Where(originalItem => !string.IsNullOrEmpty(originalItem.DocumentId) && originalItem.DocumentId == documnetId).Select(originalItem => originalItem.AlertRecipientEmailId).ToArray();
                // A Failed row with subcode IL_ARC_37_0_0_7 is reported as Sent. For example,
                // Failed plus that code gives status Sent and, below, a null subcode, while Failed
                // plus any other code keeps both values.
                string[] alertStatus = documentAlertStatus.Where(originalItem => !string.IsNullOrEmpty(originalItem.DocumentId) && originalItem.DocumentId == documnetId).Select(originalItem => (originalItem.AlertStatus == Lanvivio.Common.Utilities.AlertStatus.Failed.ToString() && originalItem.AlertFailureSubCode == "IL_ARC_37_0_0_7") ? Lanvivio.Common.Utilities.AlertStatus.Sent.ToString() : originalItem.AlertStatus).ToArray();
                List<DateTime?> documentAlertSentTime = documentAlertStatus.Where(originalItem => !string.IsNullOrEmpty(originalItem.DocumentId) && originalItem.DocumentId == documnetId).Select(originalItem => originalItem.AlertSentDate).ToList();
                // The same subcode is dropped to null so that it matches the Sent status above.
                // Unlike the other three queries, this one also skips null rows.
                string[] alertFailureSubCode = documentAlertStatus.Where(originalItem => originalItem != null && !string.IsNullOrEmpty(originalItem.DocumentId) && originalItem.DocumentId == documnetId).Select(originalItem => (originalItem.AlertFailureSubCode == "IL_ARC_37_0_0_7") ? null : originalItem.AlertFailureSubCode).ToArray();
                currentvalue.AlertRecipientEmailId = alertRecipientEmailId;
                currentvalue.DocumentAlertStatus = alertStatus;
                currentvalue.DocumentAlertSubCode = alertFailureSubCode;
                currentvalue.DocumentAlertSentTime = documentAlertSentTime;
                // The display name is the item's FileName with ".pdf" appended, so "Report"
                // becomes "Report.pdf".
                currentvalue.DocumentName = currentvalue.FileName + ".pdf";
            }
        }

    }
}
