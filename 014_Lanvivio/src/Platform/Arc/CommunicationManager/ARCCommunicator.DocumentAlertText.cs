/*
 * Handles document alerts against the ARC service. It reads per-recipient alert delivery status
 * for documents in batches, fetches alert subject and note text, and builds and sends custom
 * document alerts to workspace groups and users. Every request goes through m_communicator.Invoke
 * and is built from the shared requestPro field, which is created lazily and whose WorkspaceId,
 * Xml and WorkspaceAlertType are overwritten call by call. Values not reset by a call stay from
 * earlier calls. The aggregator overload replaces requestPro outright with a caller-supplied one
 * before delegating.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;

using Lanvivio.Security.Encryption;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Cache;
using Lanvivio.Common.BusinessObject.Core;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Common.Infrastructure;
using Lanvivio.Common.NamedFolderListBO;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Communicator.ARC.Request;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Platform.Alert;
using Lanvivio.Platform.Arc.ClientManager;
using Lanvivio.Platform.Arc.Communicator;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Common;
using Lanvivio.Platform.Common.WorkspaceFilter;
using Lanvivio.Platform.Arc.CommunicationManager.ARC.Response;
using Lanvivio.Common.Search;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Common.UserExceptions;
using Lanvivio.Common.Enums;
using Lanvivio.Common.Statistics;
using Lanvivio.Platform.Common.Sync;

using ILException = Lanvivio.Common.Utilities.Logging.ILCLogging;
using WorkspaceOutPutType = Lanvivio.Common.Utilities.WorkspaceOutPutType;
using LogMessageType = Lanvivio.Common.Utilities.LogMessageType;
using Lanvivio.Platform.UploadManager;

using AlertStatus = Lanvivio.Common.Alert.AlertStatus;
using ILResources = Lanvivio.Common.ILResources;

using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Platform.Statistics;
using Lanvivio.Platform.Security;
using Lanvivio.Platform.Semaphore;
using Lanvivio.Snx.Messages.Request;
using Lanvivio.Snx.Messages.Response;
using IBMI = Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.ItemListMobile;
using ExcelHelper;
using FileInfo = System.IO.FileInfo;
using Lanvivio.Nexus.Message.V2;
using Lanvivio.Nexus.Message.V2.Messages;
using Request = Lanvivio.Nexus.Message.V2.Request;
using System.Security.Cryptography.X509Certificates;


namespace Lanvivio.Platform.Arc.CommunicationManager
{
	public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
	{
		#region "Public Methods and Functions"

		#region Documents Alert Status
		/// <summary>
		/// This method returns the document alert staus for the input documents.
		/// </summary>
		/// <param name="worksapceId">workspaceid</param>
		/// <param name="documentIds">list of document ids</param>
		/// <returns></returns>
		public DocumentAlertStatus[] GetDocumentAlertStatus(string worksapceId, List<string> documentIds)
		{
			logInfo("Communication Get Document Alert Status - Start - Time -> ");
			// Stays null when no batch produces a usable response, or when an exception is caught
			// before any batch succeeds.
			var returnValue = default(DocumentAlertStatus[]);
			// Results collect here across all batches, so each successful batch's snapshot into
			// returnValue also holds every earlier batch's entries.
			var alertStatusObject = new List<DocumentAlertStatus>();
			// These three locals feed only the log lines; none of them reaches the returned array.
			string errorCode = string.Empty;
			string errorMessage = string.Empty;
			string statusSubCode = string.Empty;
			try
			{
				if (requestPro == null)
				     requestPro = new RequestProperty();

				// A non-numeric workspace id makes long.Parse throw; the general catch below logs
				// it and the method returns null.
				requestPro.WorkspaceId = long.Parse(worksapceId);
				foreach (var batchDocIds in GenerateDocumentAlertStatusBatch(documentIds))
				{
					var docids = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.DocumentAlertsStatusGetRequest();
					docids.DocumentIds = batchDocIds.ToArray();
					// The serialized id list must be stored on requestPro.Xml before the request
					// object is built, because the request is built from requestPro.
					var xml = SerializeToXml(docids, typeof(Lanvivio.Communicator.ARC.Response.SerializedRequestObject.DocumentAlertsStatusGetRequest));
					requestPro.Xml = xml;

					var m_GetAlertStatusRequest = new GetAlertStatusRequest();
					m_GetAlertStatusRequest.GetDocumentAlertStatusRequest(requestPro);
					var response = new GetAlertStatusResponce();
					response = m_communicator.Invoke(m_GetAlertStatusRequest) as GetAlertStatusResponce;
					// Status is required as well as the status list; a response that lacks any of
					// these four parts falls through to the failure handling.
					if (response != null && response.getAlertStatusResponce != null
									&& response.getAlertStatusResponce.Status != null
									&& response.getAlertStatusResponce.DocumentAlertsStatus != null)
					{
						foreach (var documentStatus in response.getAlertStatusResponce.DocumentAlertsStatus)
						{
							// Produces one DocumentAlertStatus per document and recipient pair, so
							// a document alerted to two recipients yields two entries with the
							// same DocumentId.
							foreach (var status in documentStatus.AlertRecipientsStatus)
							{
								var alertStatus = new DocumentAlertStatus();
								alertStatus.DocumentId = documentStatus.DocumentId;
								alertStatus.AlertRecipientEmailId = status.AlertRecipientEmailId;
								alertStatus.AlertStatus = status.AlertStatus;

								if (!string.IsNullOrEmpty(status.AlertFailureSubCode))
								{
									ILCLogging.HandleLogging("Get Document Alert Status Error - Sub Code:" + status.AlertFailureSubCode + "Message:" + status.AlertStatus, LogMessageType.ApplicationError, LogMessagePriority.Normal);

									// The service sub code is namespaced with an "IL_ARC_" prefix
									// so callers can tell ARC-originated failure codes apart.
									alertStatus.AlertFailureSubCode = "IL_ARC_" + status.AlertFailureSubCode;
								}

								if (status.AlertSentDate != null && !string.IsNullOrEmpty(status.AlertSentDate.MilliSeconds))
								{
									// The sent date arrives as a milliseconds string and is
									// converted only when present; otherwise AlertSentDate keeps
									// its default.
									alertStatus.AlertSentDate = ConvertJavaMiliSecondToDateTime(status.AlertSentDate.MilliSeconds);
								}
                                alertStatusObject.Add(alertStatus);
							}
						}
						// Refreshing the snapshot after every successful batch means a later
						// failing batch still leaves the earlier results in place for the caller.
						returnValue = alertStatusObject.ToArray();
					}
					else
					{
						// A structured failure adds one entry with no DocumentId that carries the
						// status code, message, error id, sub code and the mapped WSB code, so
						// callers must check these fields as well as the document entries.
						if (response != null && response.failureResponse != null && response.failureResponse.m_status != null)
						{

							var alertStatus = new DocumentAlertStatus();
							alertStatus.Code = response.failureResponse.m_status.code;
							alertStatus.Message = response.failureResponse.m_status.message;
							alertStatus.ErrorCode = response.failureResponse.m_status.errorId;
							alertStatus.SubCode = response.failureResponse.m_status.subcode;
							alertStatus.WsbErrorCode = CommonUtilities.ConvertWSBErrorCode(response.failureResponse.m_status.code,
								response.failureResponse.m_status.subcode, ErrorCodeDestination.WSB);

							// HandleARCError is given the whole response before the failure is
							// logged and recorded.
							HandleARCError(response);

							ILCLogging.HandleLogging("Get Document Alert Status Error - Error Code:" + alertStatus.ErrorCode + "Sub Code:" + alertStatus.SubCode + "Message:" + alertStatus.Message, LogMessageType.ApplicationError, LogMessagePriority.Normal);
							alertStatusObject.Add(alertStatus);
						        returnValue = alertStatusObject.ToArray();
						}
						else
						{
							// errorMessage is set only in the catch blocks, which end the loop, so
							// here it is still empty and gets the generic text.
							if (errorMessage == string.Empty)
							{
								errorMessage = "Please contact the System Admin";
							}

							// With neither a success body nor a failure status, this batch adds
							// nothing to the result; it is only logged and the loop continues with
							// the next batch.
							errorCode = "400";
							statusSubCode = "GEN_0000";
							ILCLogging.HandleLogging("Get Document Alert Status Error - Error Code:" + errorCode + "Sub Code:" + statusSubCode + "Message:" + errorMessage, LogMessageType.ApplicationError, LogMessagePriority.Normal);
						}
					}
				}
			}
			catch (ILCBaseApplicationException exp)
			{
				ILCException.HandleException(exp, LogMessageType.ApplicationError);
				// Session-expired, permission and web-service communication exceptions are
				// rethrown so the caller can react; any other application exception is swallowed
				// and the method returns what earlier batches produced.
				if (exp is SessionExpiredException || exp is PermissionException || exp is WebServiceCommunicationException)
					throw exp;
				errorCode = exp.ErrorCode;
				errorMessage = exp.Message;
				ILCLogging.HandleLogging("Get Document Alert Status Error - Error Code:" + errorCode + "Message:" + errorMessage, LogMessageType.ApplicationError, LogMessagePriority.Normal);
			}
			catch (Exception exp)
			{
				// Any other exception ends the batching; it is logged and the partial or null
				// result is returned.
				ILCException.HandleException(exp, LogMessageType.ApplicationError);
				errorMessage = exp.Message;
			}

			logInfo("Communication Get Document Alert Status - End - Time -> ");

			return returnValue;

		}

		#endregion

		#region Document Alert Text
		/// <summary>
		/// Returns true when the recipient has access to the document. A group matches a group
		/// permission entry on both Index and WorkspaceId. A user matches a direct user permission,
		/// or else membership in any permitted group. A null argument, or any recipient that is
		/// neither a group nor a user, gives false.
		/// </summary>
		private bool IsDocumentPermissionedToGrpUser(MnADocument documentObject, IBusinessObject wsGrpUser)
		{
			bool isPermissioned = false;
			if (documentObject != null && wsGrpUser != null)
			{
				if (wsGrpUser is IWorkspaceUserGroup)
				{
					// The as-cast yields null when the permissions are not an IGroupPermission
					// array, and that is treated as no permission.
					IGroupPermission[] docPermissions = documentObject.GetGroupPermissions() as IGroupPermission[];
					if (docPermissions != null && docPermissions.Length > 0)
					{
						foreach (IGroupPermission docPermission in docPermissions)
						{
							if (docPermission.WorkspaceUserGroup != null
								&& docPermission.WorkspaceUserGroup.Id.Index == wsGrpUser.Id.Index
								&& docPermission.WorkspaceUserGroup.Id.WorkspaceId == wsGrpUser.Id.WorkspaceId)
							{
								isPermissioned = true;
								break;
							}
						}
					}
				}

				else if (wsGrpUser is IWorkspaceUser)
				{
					IUserPermission[] docPermissions = documentObject.GetUserPermissions() as IUserPermission[];
					if (docPermissions != null && docPermissions.Length > 0)
					{
						foreach (IUserPermission docPermission in docPermissions)
						{
							if (docPermission.WorkspaceUser != null
								&& docPermission.WorkspaceUser.Id.Index == wsGrpUser.Id.Index
								&& docPermission.WorkspaceUser.Id.WorkspaceId == wsGrpUser.Id.WorkspaceId)
							{
								isPermissioned = true;
								break;
							}
						}
					}

					// A user without a direct grant can still qualify through membership in a
					// group that holds a permission on the document.
					if (!isPermissioned)
					{
						IGroupPermission[] docPermissions_2 = documentObject.GetGroupPermissions() as IGroupPermission[];
						if (docPermissions_2 != null && docPermissions_2.Length > 0)
						{
							foreach (IGroupPermission docPermission_2 in docPermissions_2)
							{
								if (docPermission_2.WorkspaceUserGroup != null)
								{
									IWorkspaceUser[] memeberlist = docPermission_2.WorkspaceUserGroup.Members;
									if (memeberlist != null && memeberlist.Length > 0)
									{
										foreach (IWorkspaceUser m in memeberlist)
										{
											if (m != null
												&& m.Id.Index == wsGrpUser.Id.Index
												&& m.Id.WorkspaceId == wsGrpUser.Id.WorkspaceId)
											{
												isPermissioned = true;
												break;
											}
										}
									}
								}

								// The inner break only leaves the member loop, so this second
								// check stops scanning further groups once a match is found.
								if (isPermissioned)
									break;
							}
						}
					}
				}
			}

			return isPermissioned;
		}
		/// <summary>
		/// This method will send alerts for the documents created for the input group/users
		/// </summary>
		/// <param name="wsGroupUserAlerts">Alert publication settings per recipient group/user</param>
		/// <param name="successfulyCompletd">documents to send alerts for</param>
		/// <param name="alertEventType">create or update event type</param>
		/// <param name="forceImmediateAlert">whether the alert is sent immediately</param>
		/// <returns></returns>
		private bool SendCustomAlertsToGroups(Dictionary<IBusinessObject, CustomAlertBody> wsGroupUserAlerts,
			ThreadSafeList<MnADocument> successfulyCompletd, string alertEventType, bool forceImmediateAlert)
		{
			// Stays false only when there are no completed documents; once a send is attempted it
			// becomes true even if the service reports failed alerts.
			var returnValue = false;

			var alertDocumentIds = new Dictionary<string, CustomAlertBody>();
			IBusinessObject[] wsGUs = new IBusinessObject[wsGroupUserAlerts.Count];
			wsGroupUserAlerts.Keys.CopyTo(wsGUs, 0);

			if (successfulyCompletd != null && successfulyCompletd.Count > 0)
			{
				// Text alert type example: a create event with 1 document gives
				// NEW_DOCUMENT_ALERT, an update event with 1 gives UPDATED_DOCUMENT_ALERT, and 3
				// documents or any other event type keeps BULK_DOCUMENT_ALERT.
				var textAlertType = BULK_DOCUMENT_ALERT;
				if (alertEventType == CREATE_ALERT_EVENT_TYPE)
				{
					if (successfulyCompletd.Count == 1)
					{
						textAlertType = NEW_DOCUMENT_ALERT;
					}
				}
				else if (alertEventType == UPDATE_ALERT_EVENT_TYPE)
				{
					if (successfulyCompletd.Count == 1)
					{
						textAlertType = UPDATED_DOCUMENT_ALERT;
					}
				}

				// Workspace text is fetched once, from the first document's workspace, and this
				// call also makes requestPro non-null and sets its WorkspaceId before the send
				// below uses it.
				GetAlertTextResponse alertTextObject = GetCustomizeAlertText(successfulyCompletd[0].Workspace.getWorkSpaceID(), textAlertType);
				if (alertTextObject == null)
				{
					// Empty placeholders let the note logic test only AlertText for null, without
					// first checking the response objects.
					alertTextObject = new GetAlertTextResponse();
				}
				if (alertTextObject.getAlertTextResponse == null)
				{
					alertTextObject.getAlertTextResponse = new AlertTextResponse();
				}
				SendAlertRequest m_SendAlertrequest = new SendAlertRequest();

				Lanvivio.Communicator.ARC.Response.SerializedRequestObject.documentAlertsRequest requestData = new Lanvivio.Communicator.ARC.Response.SerializedRequestObject.documentAlertsRequest();

				List<documentAlerts> lstDocumentAlerts = new List<documentAlerts>();
				CustomAlertBody customAlert = new CustomAlertBody();
				// Each recipient is handled on its own; a recipient ends up with an entry only if
				// at least one document qualifies for it.
				foreach (IBusinessObject wsGU in wsGroupUserAlerts.Keys)
				{
					List<string> lstDocumnetIds = new List<string>();
					foreach (MnADocument document in successfulyCompletd)
					{
						// Documents with Alert off are skipped, and a CurrentID seen twice is
						// listed once.
						if (document.Alert && IsDocumentPermissionedToGrpUser(document,wsGU) && !(lstDocumnetIds.Contains(document.CurrentID)))
						{
							lstDocumnetIds.Add(document.CurrentID);
						}
					}

					if(lstDocumnetIds!=null && lstDocumnetIds.Count >0)
					{
						documentAlerts alertDetails = new documentAlerts();
						alertDetails.DocumentIds = lstDocumnetIds.ToArray();

						List<alertRecipient> lstAlertRecipients = new List<alertRecipient>();
						var alertRecipients = new alertRecipient();
						// Groups send their display name in GroupName while users send their email
						// id, each tagged with the matching recipient type string.
						if (wsGU is IWorkspaceUserGroup)
						{
							alertRecipients.Id = ((AbstractUserGroup)wsGU).CurrentID;
							alertRecipients.GroupName = (wsGU as WorkspaceUserGroup).getDisplayName();
							alertRecipients.Type = "WORKSPACEGROUP";
						}
						else
						{
							alertRecipients.Id = ((AbstractWorkspaceUser)wsGU).CurrentId;
							alertRecipients.GroupName = ((AbstractWorkspaceUser)(wsGU)).UserDetails.EmailId;
							alertRecipients.Type = "WORKSPACEUSER";
						}
						// The service expects flags as "T"/"F" strings, not booleans.
						alertRecipients.ForceImmediate = forceImmediateAlert ? "T" : "F";
						lstAlertRecipients.Add(alertRecipients);

						customAlert = wsGroupUserAlerts[wsGU];

						// Defaults before the event-specific text: subject marked modified, note
						// unmodified and default; the branches below override the note flags.
						alertDetails.DocumentAlertEventType = alertEventType;
						alertDetails.IsNoteModified = "F";
						alertDetails.IsSubjectModified = "T";
						alertDetails.AlertType = textAlertType;
						alertDetails.IsDefaultNote = "T";

						// Subject precedence: the recipient's custom subject, trimmed and
						// truncated; otherwise a resource template filled with the single
						// document's name and workspace name, or with [WS_NAME] replaced for
						// several documents.
						if (alertEventType == CREATE_ALERT_EVENT_TYPE)
						{
							if (!string.IsNullOrEmpty(customAlert.AlertSubject) && customAlert.AlertSubject.Length > 0)
							{
								alertDetails.Subject = CommonUtilities.TruncateAlertSubject(customAlert.AlertSubject.Trim());
							}
							else
							{
								if (successfulyCompletd.Count == 1)
								{
									alertDetails.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.ILResources.GetString("Alert_ARC_Subject_Create_Doc"), successfulyCompletd[0].Name, successfulyCompletd[0].Workspace.DisplayName);
								}
								else
								{
									alertDetails.Subject = CommonUtilities.TruncateAlertSubject(ILResources.ILResources.GetString("Alert_ARC_Subject_Create_Docs").Replace("[WS_NAME]", successfulyCompletd[0].Workspace.DisplayName));
								}
							}

							// Note precedence: the recipient's custom note, marked modified and
							// non-default; otherwise the workspace's custom note with the
							// service's own IsDefaultNote flag when given; otherwise the fixed
							// sentence below.
							if (!string.IsNullOrEmpty(customAlert.AlertNote) && customAlert.AlertNote.Length > 0)
							{
								alertDetails.Note = customAlert.AlertNote.Trim();
								alertDetails.IsNoteModified = "T";
								alertDetails.IsDefaultNote = "F";
							}
							else if (alertTextObject.getAlertTextResponse.AlertText != null && !string.IsNullOrEmpty(alertTextObject.getAlertTextResponse.AlertText.CustomNote))
							{
								alertDetails.Note = alertTextObject.getAlertTextResponse.AlertText.CustomNote;
								if (!string.IsNullOrEmpty(alertTextObject.getAlertTextResponse.AlertText.IsDefaultNote))
								{
									alertDetails.IsDefaultNote = alertTextObject.getAlertTextResponse.AlertText.IsDefaultNote;
								}
							}
							else
							{
								// The fixed fallback note names the first document's workspace and
								// is flagged as non-default.
								alertDetails.Note = "New documents are available in " + successfulyCompletd[0].Workspace.getDisplayName();
								alertDetails.IsDefaultNote = "F";

							}
						}
						else if (alertEventType == UPDATE_ALERT_EVENT_TYPE)
						{
							if (!string.IsNullOrEmpty(customAlert.AlertSubject) && customAlert.AlertSubject.Length > 0)
							{
								alertDetails.Subject = CommonUtilities.TruncateAlertSubject(customAlert.AlertSubject.Trim());
							}
							else
							{
								if (successfulyCompletd.Count == 1)
								{
									alertDetails.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.ILResources.GetString("Alert_ARC_Subject_Update_Doc"), successfulyCompletd[0].Name, successfulyCompletd[0].Workspace.DisplayName);
								}
								else
								{
									alertDetails.Subject = CommonUtilities.TruncateAlertSubject(ILResources.ILResources.GetString("Alert_ARC_Subject_Update_Docs").Replace("[WS_NAME]", successfulyCompletd[0].Workspace.DisplayName));
								}
							}

							if (!string.IsNullOrEmpty(customAlert.AlertNote) && customAlert.AlertNote.Length > 0)
							{
								alertDetails.Note = customAlert.AlertNote.Trim();
								alertDetails.IsNoteModified = "T";
								alertDetails.IsDefaultNote = "F";

							}
							else if (alertTextObject.getAlertTextResponse.AlertText != null && !string.IsNullOrEmpty(alertTextObject.getAlertTextResponse.AlertText.CustomNote))
							{
								alertDetails.Note = alertTextObject.getAlertTextResponse.AlertText.CustomNote;
								if (!string.IsNullOrEmpty(alertTextObject.getAlertTextResponse.AlertText.IsDefaultNote))
								{
									alertDetails.IsDefaultNote = alertTextObject.getAlertTextResponse.AlertText.IsDefaultNote;
								}
							}
							else
							{
								alertDetails.Note = "Documents are updated and available in " + successfulyCompletd[0].Workspace.getDisplayName();
								alertDetails.IsDefaultNote = "F";
							}
						}

						
						// At this point every entry carries exactly one recipient; merging below
						// can combine several.
						alertDetails.AlertRecipient = lstAlertRecipients.ToArray();
						lstDocumentAlerts.Add(alertDetails);
					}
				}

				// Entries are merged when subject and note match case-insensitively and the
				// document id sets have the same length with every id found case-insensitively.
				// Example: group A and user B both getting docs {1,2} with the same text become
				// one entry with two recipients.
				List<documentAlerts> lstDocumentAlertsNew = new List<documentAlerts>();

				foreach (documentAlerts documentAlertsObj in lstDocumentAlerts)
				{
					// The first entry has nothing to compare against and is always kept as is.
					if (lstDocumentAlertsNew.Count > 0)
					{
						documentAlerts documentAlertsNewTmp = null;
						foreach (documentAlerts lstDocumentAlertsNewTmp in lstDocumentAlertsNew)
						{
							if (
								String.Compare(documentAlertsObj.Subject, lstDocumentAlertsNewTmp.Subject, true) == 0 &&
								String.Compare(documentAlertsObj.Note, lstDocumentAlertsNewTmp.Note, true) == 0 &&
								documentAlertsObj.DocumentIds != null && documentAlertsObj.DocumentIds.Length > 0 &&
								lstDocumentAlertsNewTmp.DocumentIds != null && lstDocumentAlertsNewTmp.DocumentIds.Length > 0  &&
								documentAlertsObj.DocumentIds.Length == lstDocumentAlertsNewTmp.DocumentIds.Length
								)
							{
								bool bDocIdListMatch = true;
								foreach (string docId in documentAlertsObj.DocumentIds)
								{
									// Array.Find returns null when no id matches, which the
									// emptiness test treats as a mismatch.
									if (string.IsNullOrEmpty(Array.Find<string>(lstDocumentAlertsNewTmp.DocumentIds, delegate(string x) { return String.Compare(x, docId, true) == 0; })))
									{
										bDocIdListMatch = false;
										break;
									}
								}

								if (bDocIdListMatch)
								{
									documentAlertsNewTmp = lstDocumentAlertsNewTmp;
									break;

								}
							}
						}

						// The current entry's recipients are appended to the first matching kept
						// entry, so kept entries stay in first-seen order.
						if (documentAlertsNewTmp != null)
						{
							List<alertRecipient> lstAlertRecipientsTmp = new List<alertRecipient>();
							lstAlertRecipientsTmp.AddRange(documentAlertsNewTmp.AlertRecipient);
							lstAlertRecipientsTmp.AddRange(documentAlertsObj.AlertRecipient);
							documentAlertsNewTmp.AlertRecipient = lstAlertRecipientsTmp.ToArray();
						}
						else
						{
							lstDocumentAlertsNew.Add(documentAlertsObj);
						}
					}
					else
					{
						lstDocumentAlertsNew.Add(documentAlertsObj);
					}
				}

				requestData.documentAlerts = lstDocumentAlertsNew.ToArray();

				string requestDataXml = SerializeToXml(requestData, typeof(Lanvivio.Communicator.ARC.Response.SerializedRequestObject.documentAlertsRequest));
				// Only Xml is set here; WorkspaceId comes from the earlier GetCustomizeAlertText
				// call on the same shared requestPro.
				requestPro.Xml = requestDataXml;

				// SendFailureResponse is set to true on the request before it is built from
				// requestPro.
				m_SendAlertrequest.SendFailureResponse = true;
				m_SendAlertrequest.SendDocumentAlertRequest(requestPro);

				SendAlertResponce newsendAlertResponce = m_communicator.Invoke(m_SendAlertrequest) as SendAlertResponce;
				if (newsendAlertResponce.m_SendAlertResponce != null
					&& newsendAlertResponce.m_SendAlertResponce.failedDocumentAlerts != null
					&& newsendAlertResponce.m_SendAlertResponce.failedDocumentAlerts.Length > 0)
				{
					// All failed alerts are recorded against the first document's workspace as
					// (document, recipient user) pairs.
					AbstractWorkspace ws = successfulyCompletd[0].Workspace;
					foreach(FailedDocumentAlert failedDocumentAlert in newsendAlertResponce.m_SendAlertResponce.failedDocumentAlerts)
					{
						var failedDoc = ws.GetContentAsBusinessObject(failedDocumentAlert.DocumentId) as IDocument;

						foreach (alertRecipient r in failedDocumentAlert.alertRecipients)
						{
							var ruser = ws.GetUserById(r.Id);

							var newKVP = new KeyValuePair<IBusinessObject, IWorkspaceUser>(failedDoc as IBusinessObject, ruser);

							// KeyValuePair equality compares both the document and the user, so a
							// pair already stored on the workspace is not added again.
							if (ws.GetFailedAlerts() == null || (!ws.GetFailedAlerts().Contains(newKVP)))
							{
								ws.AddFailedAlerts(new KeyValuePair<IBusinessObject, IWorkspaceUser>(failedDoc as IBusinessObject, ruser));
							}
						}
					}
					

				}
				returnValue = true;
			}
			return returnValue;
		}
		/// <summary>
		/// Returns true when both arrays have the same length and every source id appears in
		/// destination (case-sensitive), and also when either array is null. Duplicates are not
		/// counted: {"a","a"} against {"a","b"} returns true.
		/// </summary>
		private bool IsDocumentIdsEqual(string[] source, string[] destination)
		{
			bool bRet = true;

			if (source != null && destination != null)
			{
				if (source.Length == destination.Length)
				{
					for (int inc = 0; inc < source.Length; inc++)
					{
						if (!destination.Contains(source[inc]))
						{
							bRet = false;
							break;
						}
					}
				}
				else
				{
					bRet = false;
				}
			}

			return bRet;
		}
		/// <summary>
		/// Get th text text required for alert publication settings.
		/// </summary>
		/// <param name="workspace">workspace</param>
		/// <param name="documentAlertType">document alert type</param>
		/// <returns></returns>
		public DocumentAlertText GetDocumentAlertText(AbstractWorkspace workspace, DocumentAlertType documentAlertType)
		{
			var returnValue = new DocumentAlertText();

			if (workspace != null)
			{
				GetAlertTextResponse alertTextObject;
				if (requestPro == null)
				     requestPro = new RequestProperty();
				var m_AlertTextRequest = new GetAlertTextRequest();
				// long.Parse throws on a non-numeric workspace id, and nothing here catches it.
				requestPro.WorkspaceId = long.Parse(workspace.getWorkSpaceID());
				if (documentAlertType == DocumentAlertType.Bulk)
				{
					requestPro.WorkspaceAlertType = BULK_DOCUMENT_ALERT;
					m_AlertTextRequest.WorkspaceName = workspace.getName();
				}
				else
				{
					// WorkspaceAlertType stays on the shared requestPro after this call until a
					// later call overwrites it.
					requestPro.WorkspaceAlertType = "NEW_UPDATE_PUBLICATION_COMMENT";
				}
				m_AlertTextRequest.getAlertTextRequest(requestPro);
				alertTextObject = m_communicator.Invoke(m_AlertTextRequest) as GetAlertTextResponse;
				if (alertTextObject != null && alertTextObject.getAlertTextResponse != null && alertTextObject.getAlertTextResponse.AlertText != null)
				{
					if (documentAlertType == DocumentAlertType.NewDocument)
					{
						if (!workspace.WorkspaceSettings.IsCustomAlertEnable)
						{
							returnValue.DocumentAlertSubjectText = ILResources.ILResources.GetString("Alert_ARC_Subject_Create_Doc");
						}
						else
						{
							returnValue.DocumentAlertSubjectText = alertTextObject.getAlertTextResponse.AlertText.CustomSubject;
						}
						returnValue.DocumentAlertMessageText = alertTextObject.getAlertTextResponse.AlertText.CustomNote;
						returnValue.WorkspaceAlertType = NEW_DOCUMENT_ALERT;
					}
					else if (documentAlertType == DocumentAlertType.UpdateDocument)
					{
						if (!workspace.WorkspaceSettings.IsCustomAlertEnable)
						{
							returnValue.DocumentAlertSubjectText = ILResources.ILResources.GetString("Alert_ARC_Subject_Update_Doc");
						}
						else
						{
							returnValue.DocumentAlertSubjectText = alertTextObject.getAlertTextResponse.AlertText.CustomSubject;
						}
						returnValue.DocumentAlertMessageText = alertTextObject.getAlertTextResponse.AlertText.CustomNote;
						returnValue.WorkspaceAlertType = UPDATED_DOCUMENT_ALERT;
					}
					else
					{
						if (!workspace.WorkspaceSettings.IsCustomAlertEnable)
						{
							returnValue.DocumentAlertSubjectText = ILResources.ILResources.GetString("Alert_ARC_Subject_Create_Update_Docs");
						}
						else
						{
							returnValue.DocumentAlertSubjectText = alertTextObject.getAlertTextResponse.AlertText.CustomSubject;
						}
						returnValue.DocumentAlertMessageText = alertTextObject.getAlertTextResponse.AlertText.CustomNote;
						returnValue.WorkspaceAlertType = BULK_DOCUMENT_ALERT;
					}
				}
			}

			return returnValue;
		}

		//This function is only to get a custom alert text
		private GetAlertTextResponse GetCustomizeAlertText(string workspaceID, string alertType)
		{
			if (requestPro == null)
			     requestPro = new RequestProperty();
			var m_AlertTextRequest = new GetAlertTextRequest();
			requestPro.WorkspaceId = long.Parse(workspaceID);
			// Always requests NEW_UPDATE_PUBLICATION_COMMENT text, whatever alertType is passed.
			requestPro.WorkspaceAlertType = "NEW_UPDATE_PUBLICATION_COMMENT";
			m_AlertTextRequest.getAlertTextRequest(requestPro);
			return m_communicator.Invoke(m_AlertTextRequest) as GetAlertTextResponse;
		}

        #endregion 
		
		#endregion
		
		#region ARC :NXGUI 5.6.0 - Bulk Share (WorkSpace Aggregator)
		/// <summary>
		/// This method is used to aggregate workspaces
		/// </summary>
		/// <param name="SyncCommands"></param>
		/// <returns></returns>
		public List<ServerReport> workspaceAggregator(List<SyncCommand> SyncCommands, RequestProperty requestP)
		{
			// Replaces the shared requestPro with the caller's, so this call and later calls on
			// this instance build their requests from it; the single-argument overload then does
			// the work.
			requestPro = requestP;
			return workspaceAggregator(SyncCommands);
		}
		#endregion
	}
}
