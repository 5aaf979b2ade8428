/*
 * Runs the alert status report job for a distribution: it checks the workspace queue, reloads and
 * saves the distribution, asks the workspace communicator for the alert status of each
 * distribution item that has a document id, and writes the results onto those items. Progress and
 * outcome are reported through CurrentJob.UpdateStatus, while the returned FileSplitResponse
 * carries the main response and error code. ProcessDocumentAlertStatusReportJob chooses between
 * failing, clearing or populating, and PopulateDocumentAlertStatus copies the per-document data,
 * matching status records to items by document id. Every path through the try block returns, so
 * the trailing exit log and return run only after a catch block.
 */
using System;
using System.Text;
using System.Data;
using Lanvivio.Common;
using Lanvivio.Platform;
using System.Data.SqlTypes;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using System.Collections.Generic;
using Aspose.Pdf;
using Lanvivio.Common.Utilities.WSBException;
using System.IO;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Alert;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities.Exceptions;
using System.Linq;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.Utilities.WSBException.CustomException;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
    {
        /// <summary>
        /// To Process the Alert Status Report Job
        /// </summary>
        /// <returns></returns>
        public FileSplitResponse ProcessDocumentAlertStatusReportJob()
        {
            // The response starts as Success and only the queue check and the single-record error
            // branch set it to Failure; the catch blocks leave it unchanged.
            FileSplitResponse response = new FileSplitResponse();
            response.MainResponse = Response.Success;
            try
            {
                CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_PreparingAlertsStatusReport"), 25,
                                            ProcessingStatus.InProgress, null);
                ILCLogging.HandleLogging("Entering Method - Distribution.ProcessDocumentAlertStatusReportJob at :" + DateTime.Now, LogMessageType.PERFORMANCE,
                         LogMessagePriority.LOW);
                //MWE 245, 258, 264 Checking if Workspace is not in Queue
                var wsbResult = CheckIfWorkspaceInQueue();
                // A queued workspace stops the job before the distribution is loaded or saved,
                // passing the queue check's error code to both the response and the job status.
                if (wsbResult.MainResponse == Response.Failure)
                {
                    response.MainResponse = wsbResult.MainResponse;
                    response.ErrorCode = wsbResult.ErrorCode;
                    CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_Failed"), 100,
                                            ProcessingStatus.Failed, response.ErrorCode);
                    return response;
                }

                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 25, ProcessingStatus.InProgress, null);

                //REV 253, 263 Loading distribution and workspace for alert status report job.
                LoadDistribution();
                // The distribution is loaded and saved before the workspace lookup, so the
                // document ids read below come from the freshly loaded items.
                SaveAsDraft(false);
                
                // The cast assumes the user's workspace is an AbstractWorkspace; a null result
                // skips straight to the completed status at the end of the try block.
                Lanvivio.Platform.ObjectImpl.AbstractWorkspace workspace = (Lanvivio.Platform.ObjectImpl.AbstractWorkspace)Context.currentContext.User.getWorkspace(workspaceId);
                
                //MWE 262 check distribution items exists
                if (workspace != null && DistributionItems != null && DistributionItems.Count() > 0)
                {
                    // The workspace agreement is accepted before the communicator is used for the
                    // status request.
                    workspace.AcceptWorkspaceAgreement();

                    //MWE 263 if document Id exists, get the alert status report call.
                    List<string> documentIds = new List<string>();
                    // Items without a document id are left out, so they are never sent to the
                    // service and never receive alert data.
                    documentIds = distributionItems.Where((DistributionItem originalItem) => !string.IsNullOrEmpty(originalItem.documentId)).Select(x => x.documentId).ToList();
                    
                    if (documentIds != null && documentIds.Count() > 0)
                    {
                        CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_PreparingAlertsStatusReport"), 25, ProcessingStatus.InProgress, null);
                        DocumentAlertStatus[] documentAlertStatus = null;
                        // One request covers all collected document ids; the returned array may
                        // hold several records per document, one for each alert.
                        documentAlertStatus = workspace.getCommunicator().GetDocumentAlertStatus(workspace.getWorkSpaceID(), documentIds);

                        // A null or empty result falls through to the Success and Completed status
                        // below, with no alert data written to the items.
                        if (documentAlertStatus != null && documentAlertStatus.Count() > 0)
                        {
                            //REv 268  if only one alert status is returned.
                            if (documentAlertStatus.Count() == 1)
                            {
                                string AlertStatus = string.Empty;
                                // With exactly one record, a non-empty WsbErrorCode on it means
                                // the service returned an error instead of a status.
                                DocumentAlertStatus documentAlert = documentAlertStatus.Where((DocumentAlertStatus originalItem) => !string.IsNullOrEmpty(originalItem.WsbErrorCode)).OfType<DocumentAlertStatus>().FirstOrDefault();
                                if (documentAlert != null && !string.IsNullOrEmpty(documentAlert.WsbErrorCode))
                                {
                                    //REV 252 //Validation- Error recieved from WKSPWS and displayed to User.
                                    response.MainResponse = Response.Failure;
                                    response.ErrorCode = documentAlert.WsbErrorCode;
                                    // These two service codes are replaced by a resource key, so
                                    // the job shows that message instead of the raw code.
                                    if (response.ErrorCode == "IL_ARC_401_1_1_3" || response.ErrorCode == "IL_ARC_401_1_1_3_11")
                                    {
                                        response.ErrorCode = "FileSplit_AlertStatus_Permission_Exchange_Unavailable";
                                    }
                                    ILCLogging.HandleLogging("Process Document AlertStatus Report Job Error - Error Code:" + response.ErrorCode + "Sub Code:" 
                                        + documentAlert.SubCode + "Message:" + documentAlert.Message, LogMessageType.ERROR, LogMessagePriority.HIGH);
                                    CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_PreparingAlertsStatusReport"), 100,
                                                                ProcessingStatus.Failed, response.ErrorCode);
                                }
                                //REV 256  // Validation- if No Alert Status is not there from wkpws, job should fail.
                                else
                                {
                                    // AlertStatus is set only when the single record carries the
                                    // NO_ALERT_STATUS value; any other status leaves it empty and
                                    // leads to population.
                                    AlertStatus = documentAlertStatus.Where((DocumentAlertStatus originalItem) => !string.IsNullOrEmpty(originalItem.AlertStatus) && originalItem.AlertStatus == Lanvivio.Common.Utilities.AlertStatus.NO_ALERT_STATUS.ToString()).Select(x => x.AlertStatus).FirstOrDefault();
                                    if (!string.IsNullOrEmpty(AlertStatus))
                                    {
                                        response.MainResponse = Response.Success;
                                        // The response stays Success here even though the job
                                        // itself is marked Failed with the no-alerts message key.
                                        CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_PreparingAlertsStatusReport"), 100,
                                                              ProcessingStatus.Failed, "FileSplit_NoAlertsHaveBeenSent");
                                    }
                                    //REV 262 //MWE 265 To check alert status list are sent alert status/alert failure sub code and add it in distribution object
                                    else
                                    {
                                        // A single ordinary status record is handled the same way
                                        // as several records, then the method returns at once.
                                        PopulateDocumentAlertStatus(documentIds, documentAlertStatus);

                                        response.MainResponse = Response.Success;
                                        CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_PreparingAlertsStatusReport"), 100,
                                                                                            ProcessingStatus.Completed, null);

                                        return response;
                                    }
                                }
                                // This is reached only after the error branch or the no-alert
                                // branch, since the populate branch has already returned.
                                if ((documentAlert != null && !string.IsNullOrEmpty(documentAlert.WsbErrorCode)) || !string.IsNullOrEmpty(AlertStatus))
                                {
                                    foreach (string documnetId in documentIds)
                                    {
                                        DistributionItem distributionItem = distributionItems.Where((DistributionItem originalItem) =>
                                                                   originalItem.documentId == documnetId).OfType<DistributionItem>().FirstOrDefault();

                                        // Clearing these fields leaves every item with a document
                                        // id without alert data, so nothing stale is kept from an
                                        // earlier run.
                                        distributionItem.AlertRecipientEmailId = null;
                                        distributionItem.DocumentAlertStatus = null;
                                        distributionItem.DocumentAlertSubCode = null;
                                    }
                                    return response;
                                }
                            }
                            else
                            {
                                PopulateDocumentAlertStatus(documentIds, documentAlertStatus);
                            }
                        }
                        // Reached after several records are populated, or when the service
                        // returned no records at all.
                        response.MainResponse = Response.Success;
                        CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_PreparingAlertsStatusReport"), 100,
                                                              ProcessingStatus.Completed, null);
                        return response;
                    }
                }
                // Reached when the workspace is missing, there are no items, or no item has a
                // document id. The job is completed with no alert data added and the response
                // stays SUCCESS.
                CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_PreparingAlertsStatusReport"), 100,
                                                      ProcessingStatus.Completed, null);
                return response;
            }
            catch (WebServiceCommunicationException webServiceCommException)
            {
                // A communication failure marks the job Failed with its own message key; the
                // exception is handled and logged rather than rethrown.
                CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_Failed"), 100,
                                                        ProcessingStatus.Failed, "FileSplit_AlertStatus_NetworkBreakage");
                ILCException.HandleException(webServiceCommException);
                ILCLogging.HandleLogging("During Generate Alert Status Report web service communication exception thrown with posting: " + this.Name, LogMessageType.ERROR, LogMessagePriority.HIGH);

            }
            catch (MultiFactorAuthenticationException multiFactorAuthenticationException)
            {
                // For multi-factor, session and permission failures the exception is passed to the
                // job status and kept in jobException, with no message key.
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed,
                                        null, multiFactorAuthenticationException);
                this.jobException = multiFactorAuthenticationException;
                ILCException.HandleException(multiFactorAuthenticationException);
                ILCLogging.HandleLogging("During Generate Alert Status Report MultiFactorAuthentication exception thrown with posting: " + this.Name, LogMessageType.ERROR, LogMessagePriority.HIGH);
            }
            catch (SessionExpiredException sessionExpiredException)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed,
                                        null, sessionExpiredException);
                this.jobException = sessionExpiredException;
                ILCException.HandleException(sessionExpiredException);
                ILCLogging.HandleLogging("During Generate Alert Status Report session expired exception thrown with posting: " + this.Name, LogMessageType.ERROR, LogMessagePriority.HIGH);
            }
            catch (PermissionException permissionException)
            {
                CurrentJob.UpdateStatus(ILResources.GetString("ProcessingInformation"), 100, ProcessingStatus.Failed,
                                        null, permissionException);
                this.jobException = permissionException;
                ILCException.HandleException(permissionException);
                ILCLogging.HandleLogging("During Generate Alert Status Report Permission exception thrown with posting: " + this.Name, LogMessageType.ERROR, LogMessagePriority.HIGH);
            }
            catch (Exception ex)
            {
                // Any other exception marks the job Failed with the general message key.
                CurrentJob.UpdateStatus(ILResources.GetString("AlertStatusReport_Failed"), 100,
                                                        ProcessingStatus.Failed, "FileSplit_AlertStatus_GeneralException");
                ILCException.HandleException(ex);
                ILCLogging.HandleLogging("Exception thrown when Generate Alert Status Report with posting: " + this.Name, LogMessageType.ERROR, LogMessagePriority.HIGH);
            }
            // The exit log is written only on the exception paths, because every path that
            // finishes the try block returns before this point.
            ILCLogging.HandleLogging("Existing Method - Distribution.ProcessDocumentAlertStatusReportJob at :" + DateTime.Now, LogMessageType.PERFORMANCE,
                       LogMessagePriority.LOW);
            return response;
        }

        /// <summary>
        /// Replaces the alert fields of each item whose document id is in documentIds with data
        /// taken from the status records that carry that id. The recipients, status codes, sent
        /// times and sub codes are built from the same filter in the same source order, so index i
        /// in each one belongs to the same status record. An id with no matching record gets empty
        /// arrays and an empty list.
        /// </summary>
        private void PopulateDocumentAlertStatus(List<string> documentIds, DocumentAlertStatus[] documentAlertStatus)
        {
            foreach (string documnetId in documentIds)
            {
                DistributionItem distributionItem = distributionItems.Where((DistributionItem originalItem) =>
                    originalItem.documentId == documnetId).OfType<DistributionItem>().FirstOrDefault();

                string[] alertRecipientEmailId = documentAlertStatus.Where((DocumentAlertStatus originalItem) =>
                    !string.IsNullOrEmpty(originalItem.DocumentId) && originalItem.DocumentId == documnetId).Select(x => x.AlertRecipientEmailId).ToArray();

                // A FAILED record whose failure sub code is IL_ARC_37_0_0_7 is reported as
                // QUEUED_FOR_SEND; for example FAILED with IL_ARC_37_0_0_7 becomes
                // QUEUED_FOR_SEND, while FAILED with any other sub code stays FAILED.
                string[] documentAlertStatusCode = documentAlertStatus.Where((DocumentAlertStatus originalItem) =>
                    !string.IsNullOrEmpty(originalItem.DocumentId) && originalItem.DocumentId == documnetId)
                    .Select(x => x.AlertStatus == Lanvivio.Common.Utilities.AlertStatus.FAILED.ToString() && x.AlertFailureSubCode == "IL_ARC_37_0_0_7" ? Lanvivio.Common.Utilities.AlertStatus.QUEUED_FOR_SEND.ToString() : x.AlertStatus).ToArray();

                List<DateTime?> alertSendTime = documentAlertStatus.Where((DocumentAlertStatus originalItem) =>
                   !string.IsNullOrEmpty(originalItem.DocumentId) && originalItem.DocumentId == documnetId)
                    .Select(x => x.AlertSentDate).ToList();

                // The same sub code is blanked to null, so a record shown as QUEUED_FOR_SEND
                // carries no failure sub code, while other sub codes pass through unchanged.
                string[] documnetAlertSubCode = documentAlertStatus.Where((DocumentAlertStatus originalItem) =>
                    originalItem != null && !string.IsNullOrEmpty(originalItem.DocumentId) && originalItem.DocumentId == documnetId)
                    .Select(x => x.AlertFailureSubCode == "IL_ARC_37_0_0_7" ? null : x.AlertFailureSubCode).ToArray();

                // These assignments overwrite whatever alert data the item held, without merging
                // it with earlier values.
                distributionItem.AlertRecipientEmailId = alertRecipientEmailId;
                distributionItem.DocumentAlertStatus = documentAlertStatusCode;
                distributionItem.DocumentAlertSubCode = documnetAlertSubCode;
                distributionItem.DocumentAlertSentTime = alertSendTime;
                // The document name is the item's file name with a .pdf suffix added, so a file
                // name report becomes report.pdf.
                distributionItem.DocumentName = distributionItem.FileName + ".pdf";
            }
        }
    }
}
