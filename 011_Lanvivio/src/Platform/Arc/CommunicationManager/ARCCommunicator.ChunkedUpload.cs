/*
 * Uploads a document to an ARC workspace in chunks on a worker thread, then updates its metadata.
 * UploadChunkedDocCall reads chunk settings and optionally converts the file to PDF. It then
 * starts a chunk session, uploads the chunks in order, ends the session and polls the finalization
 * status, writing progress, status and error codes onto the SyncCreateDocumentCommand it was
 * given. On completion it calls UpdateDocumentAfterChunking, which builds and sends a
 * single-document update request with ownership and permissions. Errors meant for the caller go
 * into UnhandledException, and the context is unbound in a finally block before context.Evt is
 * signalled.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using HighSpeedFileTransfer;
using System.Security.Cryptography;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ARC.Response;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject;
using Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Newtonsoft.Json;
using Lanvivio.Communicator.ARC.Request;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
	public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
	{
		private partial class CreateDocument
		{
			public void UploadChunkedDocCall(object objt)
			{
				// Both sizes come from configuration in megabytes and are converted to bytes. A
				// missing, non-numeric, zero or negative value falls back to 10 MB per chunk and a
				// 100 MB threshold. For example, UploadChunkSize "5" gives 5 * 1024 * 1024 =
				// 5242880 bytes, while an empty value leaves TryParse at 0 and yields 10485760.
				long chunkSize = 0;
				long chunkThreshold = 0;
				try
				{
					long.TryParse(BusinessConfiguration.GetConfigurationValue("UploadChunkSize"), out chunkSize);
					if (chunkSize <= 0)
					{
						chunkSize = 10;
					}
					chunkSize = chunkSize * 1024 * 1024;
					long.TryParse(BusinessConfiguration.GetConfigurationValue("UploadChunkThreshold"), out chunkThreshold);
					if (chunkThreshold <= 0)
					{
						chunkThreshold = 100;
					}
					chunkThreshold = chunkThreshold * 1024 * 1024;
				}
				catch (Exception exc)
				{
					chunkThreshold = 104857600;//100*1024*1024;
					chunkSize = 10485760; //10*1024*1024;
				}
				createDocumentThread = System.Threading.Thread.CurrentThread;
				// objt is expected to be a CreateDocCallParam; the as-cast gives null otherwise,
				// and the next line would then throw before any of the handlers below are entered.
				CreateDocCallParam createDocCallParams = objt as CreateDocCallParam;
				SyncCreateDocumentCommand syncCreateDoc = createDocCallParams.syncCreateDoc;
				KeyValuePair<string, string> permissionedWorkspaceGroup = createDocCallParams.permissionedWorkspaceGroup;
				List<Common.Permissions> permissions = createDocCallParams.permissions;
				string batchID = createDocCallParams.batchID;
				bool convertOfficeDocsToPDF = createDocCallParams.convertOfficeDocsToPDF;
				bool convertImagesToPDF = createDocCallParams.convertImagesToPDF;
				bool sendAlertForPermissioning = createDocCallParams.syncCreateDoc.SendAlertForPermissioning;
				string err_msg = string.Empty;
				string err_code = string.Empty;
				string ccLoginToken = string.Empty;
				string err_code1 = string.Empty;
				ARCResponse chunkOutput = null;
				try
				{

					// Binding here is undone in the outermost finally, which also runs on the
					// early return after a failed chunk-session start.
					context.bind();
					syncCreateDoc.StartDateTime = DateTime.Now;
					syncCreateDoc.setStatus(SyncCommandStatus.InProgress);
					AbstractDocument abstractDocument = syncCreateDoc.Document;
					string filePath = string.Empty;
					string wsUri = string.Empty;
					RequestProperty request = new RequestProperty();
					documentCreate documentCreate = new documentCreate();
					document documentDetail = new document();
					// Conversion replaces the document being uploaded. When the converted item has
					// a name, its extension is refreshed from it, so a converted name such as
					// "report.pdf" sets Extension to ".pdf".
					if (convertOfficeDocsToPDF || convertImagesToPDF)
					{
						abstractDocument = abstractDocument.Workspace.ConvertDocumentToPDF(abstractDocument, convertOfficeDocsToPDF, convertImagesToPDF) as AbstractDocument;
						if (!string.IsNullOrEmpty(abstractDocument.Name))
						{
							abstractDocument.Extension = Path.GetExtension(abstractDocument.Name);
						}
					}
					// The rest of the method reads ARC-specific members, so the document must be
					// an MnADocument.
					MnADocument arcDocument = abstractDocument as MnADocument;
					destination destination = new destination();
					entityId entityId = new entityId();
					entityId.Type = EntityType.WORKSPACE;
					entityId.Id = arcDocument.ParentID;
					destination.m_entityId = entityId;
					documentDetail.m_indexNumber = arcDocument.Indexer.Index;
					// Placeholders keep their full name; other documents are sent without
					// extension, so "Budget.xlsx" becomes "Budget".
					if (arcDocument.DisplayType.Trim() == TypeCollection.PLACEHOLDER_TYPE)
					{
						documentDetail.m_name = arcDocument.Name;
					}
					else
					{
						documentDetail.m_name = Path.GetFileNameWithoutExtension(arcDocument.Name);
					}

					documentDetail.m_parentId = arcDocument.ParentID;
					// An order number is only sent when MultiThreadLimit is exactly 1. An absent
					// or non-positive setting becomes 4, so by default no order number is
					// included.
					int multiThreadLimit = 0;
					int.TryParse(BusinessConfiguration.GetConfigurationValue("MultiThreadLimit"), out multiThreadLimit);
					multiThreadLimit = (multiThreadLimit > 0) ? multiThreadLimit : 4;
					if (multiThreadLimit == 1)
					{
						documentDetail.m_orderNumber = arcDocument.getOrderNumber().ToString();
					}
					documentDetail.m_mimeType = arcDocument.MimeType;
					filePath = arcDocument.SysFilePath;
					request.FilePath = filePath;
					request.BatchID = batchID;

					// A non-numeric workspace ID throws here, outside the inner try. It reaches
					// the outer generic catch and ends up as a WSBCommunicationException in
					// UnhandledException instead of a sync error on the command.
					request.WorkspaceId = long.Parse(arcDocument.Workspace.getWorkSpaceID());
					FileWrapperDetail fileWrapper = null;
					System.IO.Stream fsAsyncReadSource = null;
					try
					{
						string fileChunkID = string.Empty;
						List<string> listFileChunkIDs = null;
						bool resultSuccess = false;
						// The file is opened for reading and held open for the whole upload; both
						// the wrapper's reference and the local one are closed in the inner
						// finally.
						FileInfo inputFile = new FileInfo(request.FilePath);
						fsAsyncReadSource = inputFile.OpenRead();

						fileWrapper = new FileWrapperDetail(fsAsyncReadSource);
						fileWrapper.File = fsAsyncReadSource;
						fileWrapper.FileData = inputFile;
						// The chunk size is passed in bytes; TotalChunks and Chunks are read from
						// the wrapper only after this call.
						fileWrapper.WrapFile((int)chunkSize);
						listFileChunkIDs = new List<string>();
						// Each pass ends in one of three ways. A response with data records the
						// chunked-file ID and leaves the loop. A null response, or one without
						// data, marks the command failed and returns. An exception is logged and
						// rethrown to the handlers below.
						while (resultSuccess == false)
						{
							try
							{
								CreatDocumentChunkingResponse chunkingResponse = StartChunking(long.Parse(arcDocument.Workspace.getWorkSpaceID()), arcDocument.Name, arcDocument.Extension, documentDetail.m_parentId.ToString(), fileWrapper.TotalChunks, ccLoginToken, ccLoginToken);
								if (chunkingResponse != null && chunkingResponse.responseData != null)
								{
									fileChunkID = chunkingResponse.responseData.chunkedFileId;
									listFileChunkIDs.Add(fileChunkID);
									resultSuccess = true;
								}
								else
								{
									syncCreateDoc.setStatus(SyncCommandStatus.Error);
									syncCreateDoc.Progress = 100;
									syncCreateDoc.ErrorReason = Lanvivio.Common.ILResources.ILResources.GetString("SyncRpt_ContactAdmin");
									syncCreateDoc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode("400", "GEN_0000", ErrorCodeDestination.PLATFORM);
									// Returning here still runs both finally blocks, so the stream
									// is closed, the context unbound and the event signalled.
									return;
								}
							}
							catch (Exception exc)
							{
								ILCException.HandleException(exc, LogMessageType.ERROR);
								throw;
							}
						}
						int chunkCount = fileWrapper.Chunks.Count;

						// Chunks are uploaded one after another in list order, each with the
						// chunked-file ID from the start call. A chunk lacking a file reference is
						// pointed back at the wrapper first.
						for (int index = 0; index < chunkCount; index++)
						{
							FileChunkDetail chunkDetail = fileWrapper.Chunks[index];
							if (chunkDetail.File == null)
							{
								chunkDetail.File = fileWrapper;
							}
							UploadChunk(fileChunkID, chunkDetail, arcDocument.Workspace.getWorkSpaceID(), arcDocument.Name, arcDocument.SysFilePath);

						}
						// Ending the chunk session only counts as accepted when response data is
						// present and there is no failure response. Anything else takes the else
						// branch, which marks the command failed with a fixed ARC 400 code.
						EndDocumentChunkingResponse endChunkOutput = EndChunking(fileChunkID, long.Parse(arcDocument.Workspace.getWorkSpaceID()), false, false);
						string documentID = string.Empty;
						string documentVersion = string.Empty;
						if (endChunkOutput != null && endChunkOutput.responseData != null && endChunkOutput.failureResponse == null)
						{
							// The first status check waits 2 seconds. After that, every pass that
							// does not break sleeps 30 seconds before asking again, so polling
							// continues until a final status or a failure response with errors
							// arrives.
							Thread.Sleep(2000);
							while (true)
							{
								EndDocumentChunkingStatusResponse endChunkStatusOutput = GetEndFileChunkingStatus(fileChunkID, listFileChunkIDs.ToArray());
								// A status is interpreted only when exactly one upload status
								// entry comes back. Any other shape, and an "I" status, falls
								// through to the sleep and is polled again.
								if (endChunkStatusOutput != null && endChunkStatusOutput.responseData != null && endChunkStatusOutput.responseData.uploadStatus != null && endChunkStatusOutput.responseData.uploadStatus.Length == 1)
								{
									if (endChunkStatusOutput.responseData.uploadStatus[0].Status == "F")
									{
										//File Chunking Failed
										if (endChunkStatusOutput.failureResponse != null)
										{
											// A failure response takes precedence: its status code
											// and subcode are converted into the command's error
											// code.
											syncCreateDoc.EndDateTime = DateTime.Now;
											syncCreateDoc.Progress = 100;
											syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
											syncCreateDoc.setStatus(SyncCommandStatus.Error);
											syncCreateDoc.WSBErrorCode = err_code1 = CommonUtilities.ConvertWSBErrorCode(endChunkStatusOutput.failureResponse.m_status.code, endChunkStatusOutput.failureResponse.m_status.subcode, ErrorCodeDestination.PLATFORM);
										}
										else
										{
											if (string.IsNullOrEmpty(endChunkStatusOutput.responseData.uploadStatus[0].ErrorMessage) || string.IsNullOrEmpty(endChunkStatusOutput.responseData.uploadStatus[0].ErrorCode))
											{
												break;
											}
											// With both an error message and a code present, the
											// command is marked failed. The converted code is also
											// used as the resource key for the localized message
											// and reason.
											syncCreateDoc.EndDateTime = DateTime.Now;
											syncCreateDoc.Progress = 100;
											syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
											syncCreateDoc.setStatus(SyncCommandStatus.Error);
											syncCreateDoc.WSBErrorCode = err_code1 = CommonUtilities.ConvertWSBErrorCode(endChunkStatusOutput.responseData.uploadStatus[0].ErrorCode, endChunkStatusOutput.responseData.uploadStatus[0].ErrorCode, ErrorCodeDestination.PLATFORM);
											syncCreateDoc.Message = Lanvivio.Common.ILResources.ILResources.GetString(syncCreateDoc.WSBErrorCode);
											syncCreateDoc.ErrorReason = Lanvivio.Common.ILResources.ILResources.GetString(syncCreateDoc.WSBErrorCode);
										}
										break;
									}
									else if (endChunkStatusOutput.responseData.uploadStatus[0].Status == "C")
									{
										//File Chunking Successful
										documentID = endChunkStatusOutput.responseData.uploadStatus[0].documentId;
										documentVersion = endChunkStatusOutput.responseData.uploadStatus[0].documentVersion;
										// The server's document ID and version are copied onto the
										// document first, because the follow-up update builds its
										// request from that ID and version.
										syncCreateDoc.Document.CurrentID = documentID;
										(syncCreateDoc.Document as MnADocument).Version = documentVersion;
										syncCreateDoc.EndDateTime = DateTime.Now;
										syncCreateDoc.WSBErrorCode = "IL_ARC_200_200";
										syncCreateDoc.setStatus(SyncCommandStatus.Complete);
										syncCreateDoc.Progress = 100;
										syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
										syncCreateDoc.Document.Version = documentVersion;
										// After completion, a separate update request sends
										// metadata, ownership and permissions for the new
										// document.
										UpdateDocumentAfterChunking(syncCreateDoc.Document, syncCreateDoc.PermissionedWorkspaceGroup, syncCreateDoc.Permissions);
										break;
									}
									else if (endChunkStatusOutput.responseData.uploadStatus[0].Status == "I")
									{
										// Finalization is still running: the loop sleeps and polls
										// again.
										ILCLogging.HandleLogging("File chunking finalization in progress for - " + syncCreateDoc.Document.Name, LogMessageType.INFO, LogMessagePriority.MEDIUM);
									}
								}
								else if (endChunkStatusOutput != null && endChunkStatusOutput.failureResponse != null && endChunkStatusOutput.failureResponse.errors != null && endChunkStatusOutput.failureResponse.errors.Length > 0)
								{
									//log error
									ILCLogging.HandleLogging("End file chunking failed - " + syncCreateDoc.Document.Name, LogMessageType.ERROR, LogMessagePriority.LOW);
									// A failure response with errors always ends polling. The
									// command is only marked failed when the response also carries
									// a status, and its error code is only replaced when that
									// status has a code.
									ILCLogging.HandleLogging("End file chunking failed - " + syncCreateDoc.Document.Name, LogMessageType.ERROR, LogMessagePriority.LOW);
									if (endChunkStatusOutput.failureResponse.m_status != null)
									{
										syncCreateDoc.EndDateTime = System.DateTime.Now;
										syncCreateDoc.Message = endChunkStatusOutput.failureResponse.m_status.message;
										syncCreateDoc.ErrorReason = endChunkStatusOutput.failureResponse.m_status.message;
										syncCreateDoc.setStatus(SyncCommandStatus.Error);
										if (!string.IsNullOrEmpty(endChunkStatusOutput.failureResponse.m_status.code))
										{
											syncCreateDoc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(endChunkStatusOutput.failureResponse.m_status.code, endChunkStatusOutput.failureResponse.m_status.subcode, ErrorCodeDestination.PLATFORM);
										}
										syncCreateDoc.Progress = 100;
										syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
									}
									break;
								}
								Thread.Sleep(30000);
							}
						}
						else
						{
							syncCreateDoc.EndDateTime = DateTime.Now;
							syncCreateDoc.Progress = 100;
							syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
							syncCreateDoc.setStatus(SyncCommandStatus.Error);
							syncCreateDoc.WSBErrorCode = err_code1 = CommonUtilities.ConvertWSBErrorCode("IL_ARC_400_0_0_0", "IL_ARC_400_0_0_0", ErrorCodeDestination.PLATFORM);
							syncCreateDoc.Message = Lanvivio.Common.ILResources.ILResources.GetString(syncCreateDoc.WSBErrorCode);
							syncCreateDoc.ErrorReason = Lanvivio.Common.ILResources.ILResources.GetString(syncCreateDoc.WSBErrorCode);
						}
					}
					catch (FileAccessException cwsbException)
					{
						ILCException.HandleException(cwsbException, LogMessageType.ERROR);
						err_code = cwsbException.ErrorCode;
						err_msg = cwsbException.Message;
						if (syncCreateDoc != null)
						{
							syncCreateDoc.EndDateTime = System.DateTime.Now;
							syncCreateDoc.Message = err_msg;
							syncCreateDoc.ErrorReason = err_msg;
							syncCreateDoc.setStatus(SyncCommandStatus.Error);
							if (string.IsNullOrEmpty(cwsbException.ErrorCode) == false)
							{
								syncCreateDoc.WSBErrorCode = cwsbException.ErrorCode;
							}
							syncCreateDoc.Progress = 100;
							syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
						}
					}
					catch (ILCBaseApplicationException bcwsbException)
					{
						ILCException.HandleException(bcwsbException, LogMessageType.ERROR);
						// An expired session is not recorded on the command. It is rethrown after
						// the inner finally closes the stream, then caught by the outer handler,
						// which stores it in UnhandledException.
						if (bcwsbException is SessionExpiredException)
						{
							throw bcwsbException;
						}
						err_code = bcwsbException.ErrorCode;
						err_msg = bcwsbException.Message;
						if (syncCreateDoc != null)
						{
							syncCreateDoc.EndDateTime = System.DateTime.Now;
							syncCreateDoc.Message = err_msg;
							syncCreateDoc.ErrorReason = err_msg;
							syncCreateDoc.setStatus(SyncCommandStatus.Error);
							if (string.IsNullOrEmpty(bcwsbException.ErrorCode) == false)
							{
								syncCreateDoc.WSBErrorCode = bcwsbException.ErrorCode;
							}
							syncCreateDoc.Progress = 100;
							syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
						}
					}
					catch (System.Threading.ThreadAbortException threadAbortException)
					{
						// The runtime raises a ThreadAbortException again at the end of each catch
						// block, so the finally blocks still run and the outer handlers see the
						// abort as well.
						ILCException.HandleException(threadAbortException);
					}
					catch (Exception exception)
					{
						// Any other error marks the command failed with the exception message and
						// leaves WSBErrorCode unchanged.
						ILCException.HandleException(exception, LogMessageType.ERROR);
						err_msg = exception.Message;
						if (syncCreateDoc != null)
						{
							syncCreateDoc.EndDateTime = System.DateTime.Now;
							syncCreateDoc.Message = err_msg;
							syncCreateDoc.ErrorReason = err_msg;
							syncCreateDoc.setStatus(SyncCommandStatus.Error);
							syncCreateDoc.Progress = 100;
							syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
						}
					}
					finally
					{
						// Both references lead to the stream opened from inputFile. Closing and
						// disposing a Stream more than once is allowed, and each reference is
						// cleared afterwards.
						if (fileWrapper != null && fileWrapper.File != null)
						{
							fileWrapper.File.Close();
							fileWrapper.File.Dispose();
							fileWrapper.File = null;
						}

						if (fsAsyncReadSource != null)
						{
							fsAsyncReadSource.Close();
							fsAsyncReadSource.Dispose();
							fsAsyncReadSource = null;
						}
					}
				}
				catch (ILCBaseApplicationException bcwsbException)
				{
					// Application exceptions that escape the per-upload handlers, including a
					// rethrown expired session, are kept for the caller in UnhandledException.
					ILCException.HandleException(bcwsbException);
					UnhandledException = bcwsbException;
				}

				catch (Exception exception)
				{
					ILCException.HandleException(exception);
					// Other exceptions are wrapped so that UnhandledException holds an application
					// exception type.
					WSBCommunicationException cwsbException = new WSBCommunicationException("Unexpected error occured.", exception);

					UnhandledException = cwsbException;
				}
				finally
				{
					// Once the outer try is entered, this block runs on every path. context.Evt is
					// signalled last, so anything waiting on it is released only after returnValue
					// has been published.
					context.unbind();
					returnValue = chunkOutput;
					context.Evt.Set();
				}
			}

			/// <summary>
			/// Sends an update for one document after a chunked upload. It copies the document's
			/// name, type, order, parent, version, index, size and changed fields into a
			/// DocumentUpdateRequest and adds ownership and permission details. It then serializes
			/// the request to XML and invokes it through the shared communicator, returning that
			/// response. CurrentID must already hold a numeric ID, as long.Parse is applied to it.
			/// </summary>
			public static ARCResponse UpdateDocumentAfterChunking(AbstractDocument absdocument, KeyValuePair<string, string> permissionedWorkspaceGroup, List<Lanvivio.Common.Permissions> permissions)
			{
				string strWorkspaceID = string.Empty;
				string strWorkSpaceUri = string.Empty;
				bool doPermissioning = false;
				permission completePermission = new permission();
				GranteeInfo granteeInfo = new GranteeInfo();
				permissionInfo permissionInfo = new permissionInfo();


				CommonUtilities.ValidateParameter("Update Document - Abstract Document", absdocument);
				RequestProperty request = new RequestProperty();
				UpdateDocumentRequest updateDocumentRequest = new UpdateDocumentRequest();
				DocumentUpdateRequest documentUpdateRequest = new DocumentUpdateRequest();
				document[] documentArr = new document[1];
				// The loop body runs once, filling the single slot of documentArr.
				for (int documentCount = 0; documentCount < 1; documentCount++)
				{
					MnADocument arcDocument = absdocument as MnADocument;
					document document = new document();
					document.m_id = arcDocument.CurrentID;
					if (arcDocument.DisplayType.Trim() == TypeCollection.PLACEHOLDER_TYPE)
					{
						document.m_name = arcDocument.Name;
					}
					else
					{
						document.m_name = Path.GetFileNameWithoutExtension(arcDocument.Name);
					}
					document.m_mimeType = arcDocument.MimeType;
					document.m_orderNumber = arcDocument.ILorderNumber;
					document.m_parentId = arcDocument.ParentID;
					document.m_version = arcDocument.Version;
					document.m_indexNumber = arcDocument.Indexer.Index;
					document.m_fileSize = arcDocument.Size.ToString();
					request.FilePath = arcDocument.SysFilePath;
					request.DocumentId = long.Parse(arcDocument.CurrentID);
					effectiveDate effectiveDate = null;
					// With effective dates enabled and the date marked changed, a set date is sent
					// as Java-style milliseconds, while a cleared date is sent as an empty
					// effectiveDate element. An unchanged date is omitted.
					if ((arcDocument.Workspace as ArcWorkspace).EffectiveDateEnabled == true)
					{
						// Effective date has the values
						if (arcDocument.EffectiveDate != null && arcDocument.EffectiveDateHasChanged == true)
						{
							effectiveDate = new effectiveDate();
							effectiveDate.Milliseconds = Convert.ToString(effectiveDate.ConvertDateTimeToJavaMiliSecond(arcDocument.EffectiveDate.Value));
							document.m_effectiveDate = effectiveDate;
						}
					}
					if ((arcDocument.Workspace as ArcWorkspace).EffectiveDateEnabled == true)
					{
						// Effective date has null values
						if (arcDocument.EffectiveDate == null && arcDocument.EffectiveDateHasChanged == true)
						{
							effectiveDate = new effectiveDate();
							document.m_effectiveDate = effectiveDate;
						}
					}
					// The note and its required flag are sent only when the note changed; flags
					// use "T" or "F".
					if (arcDocument.NoteHasChanged)
					{
						document.m_note = arcDocument.Note;
						document.m_noteRequired = (arcDocument.NoteRequired == true) ? "T" : "F";
					}
					document.m_isPrivate = arcDocument.IsPrivate == true ? "T" : "F";
					// Only changed custom fields are sent, each as an id/value pair in dictionary
					// order; with two changed fields the array has two entries.
					Dictionary<string, string> updatedCustomFields = arcDocument.getUpdatedCustomFields();
					if (updatedCustomFields != null && updatedCustomFields.Count > 0)
					{
						document.CustomFields = new Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields();
						document.CustomFields.fields = new Field[updatedCustomFields.Count];
						int index = 0;
						foreach (KeyValuePair<string, string> customField in updatedCustomFields)
						{
							document.CustomFields.fields[index] = new Field();
							document.CustomFields.fields[index].Id = customField.Key;
							document.CustomFields.fields[index].FieldValue = customField.Value;
							index++;
						}
					}

					// Ownership is sent only when the workspace enables it, the type is not None
					// and an owner exists. A group alone gives "GROUP", a user alone "USER", and
					// both give "GROUPUSER" with group and user details filled in.
					if (arcDocument.Workspace.WorkspaceSettings.DocumentOwnershipEnabled)
					{
						if (arcDocument.OwnershipType != Lanvivio.Common.DocumentOwnershipType.None)
						{
							if (arcDocument.OwningGroup != null || arcDocument.OwningUser != null)
							{
								document.Ownership = new Ownership();
								if (arcDocument.OwningGroup != null)
								{
									document.Ownership.OwnershipType = "GROUP";
									document.Ownership.OwnershipGroup = new OwnershipGroup();
									document.Ownership.OwnershipGroup.GroupId = arcDocument.OwningGroup.CurrentID;
									document.Ownership.OwnershipGroup.GroupName = arcDocument.OwningGroup.GroupDetails.GroupName;
									document.Ownership.OwnershipGroup.GroupType = arcDocument.OwningGroup.GroupDetails.GroupType.ToString();
								}
								if (arcDocument.OwningUser != null)
								{
									document.Ownership.OwnershipType = "USER";
									if (arcDocument.OwningGroup != null)
									{
										document.Ownership.OwnershipType = "GROUPUSER";
									}
									document.Ownership.OwnershipUser = new OwnershipUser();
									document.Ownership.OwnershipUser.Id = arcDocument.OwningUser.CurrentId;
									document.Ownership.OwnershipUser.EmailId = arcDocument.OwningUser.UserDetails.EmailId;
									document.Ownership.OwnershipUser.FirstName = arcDocument.OwningUser.UserDetails.FirstName;
									document.Ownership.OwnershipUser.LastName = arcDocument.OwningUser.UserDetails.LastName;
									document.Ownership.OwnershipUser.Organization = arcDocument.OwningUser.UserDetails.Organization;
									(arcDocument.OwningUser as AbstractWorkspaceUser).getUserId();
									document.Ownership.OwnershipUser.UserId = (arcDocument.OwningUser as AbstractWorkspaceUser).UserID;
								}
							}
						}
					}

					// The default permission built from the document stays in the request unless
					// workspace permissioning applies below.
					documentUpdateRequest.Permission = CommunicatorUtility.CreateDocumentPermission(arcDocument);

					// A non-blank group value turns on permissioning, with the key used as the
					// workspace grantee ID; Convert.ToInt64 throws if that key is not numeric.
					if (permissionedWorkspaceGroup.Value != null && !permissionedWorkspaceGroup.Value.Trim().Equals(string.Empty))
					{
						strWorkspaceID = permissionedWorkspaceGroup.Key;
						strWorkSpaceUri = permissionedWorkspaceGroup.Value;
						doPermissioning = true;
					}


					if (doPermissioning)
					{
						string drm = string.Empty;
						// DRM is taken from the given permissions only when some were passed, DRM
						// is on and the MIME type qualifies for protection. With DRM on otherwise
						// it is DRM_NONE; with DRM off it stays empty.
						if (permissions != null && permissions.Count > 0 && arcDocument.Workspace.IsDRMEnabled && CommonUtilities.IsValidProtectionDocument(arcDocument.MimeType, arcDocument.Workspace.IsIRMEnabled))
						{
							drm = GetPermission(permissions);
						}
						else if (arcDocument.Workspace.IsDRMEnabled)
						{
							drm = ARCCommunicator.DRM_NONE;
						}

						granteeInfo.GranteeId = Convert.ToInt64(strWorkspaceID);
						granteeInfo.GranteeType = ARCCommunicator.GRANTEETYPE_WORKSPACE;
						permissionInfo.GranteeInfo = granteeInfo;
						permissionInfo.Permission = ARCCommunicator.PERMISSION;

						completePermission.PermissionInfo = new permissionInfo[1];
						completePermission.PermissionInfo[0] = permissionInfo;
						completePermission.PermissionInfo[0].Drm = drm;
						// Documents that receive workspace permissioning are also recorded in the
						// shared ListOfPDFDocUpdOrCreated list.
						ARCCommunicator.ListOfPDFDocUpdOrCreated.Add(arcDocument);
					}
					else if (completePermission != null && completePermission.PermissionInfo != null && completePermission.PermissionInfo.Length != 0)
					{
						ARCCommunicator.ListOfPDFDocUpdOrCreated.Add(arcDocument);
					}
					documentArr[documentCount] = document;
					request.WorkspaceId = long.Parse(arcDocument.Workspace.getWorkSpaceID());
				}

				// When permissioning ran, the single workspace permission replaces the default
				// permission set earlier.
				if (doPermissioning || completePermission.PermissionInfo != null)
				{
					documentUpdateRequest.Permission = completePermission;
				}
				documentUpdateRequest.documents = documentArr;
				string xml = ARCCommunicator.SerializeToXml(documentUpdateRequest, typeof(DocumentUpdateRequest));
				request.Xml = xml;
				logInfo("Communication - Update Document Request XML-> " + xml);
				updateDocumentRequest.updateDocumentRequest(request);
				return ARCCommunicator.m_communicator.Invoke(updateDocumentRequest);
			}
		}

		private partial class DeleteDocument
		{
			/// <summary>
			/// DeleteDocument keeps the context passed to its constructor, exposed read-only
			/// through Context.
			/// </summary>
			private Context context = null;
			/// <summary>
			/// Slot for an application exception, which callers can set and read through the
			/// UnhandledException property.
			/// </summary>
			private ILCBaseApplicationException unhandledException = null;
			private System.Threading.Thread deleteDocumentThread = null;
			#region properties
			public ILCBaseApplicationException UnhandledException
			{
				get { return unhandledException; }
				set { unhandledException = value; }
			}
			public Context Context
			{
				get { return context; }
			}

			public DeleteDocument(Context ctx)
			{
				context = ctx;
			}
			#endregion
			public System.Threading.Thread DeleteDocumentThread
			{
				get { return deleteDocumentThread; }
			}
		}
	}
}
