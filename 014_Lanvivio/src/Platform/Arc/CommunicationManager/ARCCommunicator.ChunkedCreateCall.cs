/*
 * Uploads one document to the server in chunks on a worker thread, then waits for the server to
 * assemble it and records the outcome on the sync command. The method reads its settings from the
 * call parameter and from configuration, and can convert the file to PDF first. It then starts a
 * chunking request to get a request id and uploads every chunk under that id, one after another or
 * through Parallel.Invoke. It ends the request and polls its status until the server reports
 * success or failure. Failures set the command to SyncError with a message and code, or are stored
 * in UnhandledException. The context is bound for the whole run, and its Evt event is set only in
 * the outer finally, which releases whoever waits on this thread.
 */
using Lanvivio.Common;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.TypeCollection;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Authentication;
using Lanvivio.Common.Utilities.ByteSizes;
using Lanvivio.Common.Utilities.cbo;
using Lanvivio.Common.Utilities.ConfigurationManager;
using Lanvivio.Common.Utilities.CrossSiteProtection;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.Utilities.Security;
using Lanvivio.Common.Utilities.WSBException.CustomException;
using Lanvivio.Communicator.ARC;
using Lanvivio.Communicator.ARC.SerializedClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId;
using Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.thumbnail;
using Lanvivio.Communicator.ARC.SerializedClass.SerializedResponseObject.ListResponse;
using Lanvivio.Communicator.ARC.Utilities;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectFactory.Factory;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using SRO = Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject;
using ArcEntityId = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId;
using SerializedDocument = Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document;
using LongPath = Lanvivio.Common.Utilities.LongPaths.Path;
using LongFileInfo = Lanvivio.Common.Utilities.LongPaths.FileInfo;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.Databag;
using Lanvivio.Platform.BusinessObject;
using Lanvivio.Platform.Arc.BusinessObject;
using Lanvivio.Communicator.ARC.SerializedClass.FrameworkObjects.ApiEntities;
using Lanvivio.Platform.Arc.ObjectImpl.Permission;
using Lanvivio.Platform.Controller;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
	public partial class ARCCommunicator : ICommunicator, HighSpeedFileTransfer.FileTransferClient_Callback
	{
		private partial class CreateDocument
		{
			/// <summary>
			/// objt must be a CreateDocCallParam. With any other type the cast yields null and the
			/// next lines throw before the try block is entered, so the outer finally (unbind and
			/// Evt.Set) does not run.
			/// </summary>
			public void UploadChunkedDocCall(Object objt)
			{
				string str = "";
				string errorCode = "";
				// The current thread is recorded before any work starts, so the field is set even
				// if a later step fails.
				createDocumentThread = Thread.CurrentThread;
				ARCCommunicator.CreateDocCallParam createDocCallParam = objt as ARCCommunicator.CreateDocCallParam;
				SyncCreateDocumentCommand syncCreateDoc = createDocCallParam.syncCreateDoc;
				List<PermissionedWorkgroup> permissionedWorkspaceGroup = createDocCallParam.permissionedWorkspaceGroup;
				List<AbstractPermission> permissions = createDocCallParam.permissions;
				string batchID = createDocCallParam.batchID;
				bool convertOfficeDocsToPDF = createDocCallParam.convertOfficeDocsToPDF;
				bool convertImagesToPDF = createDocCallParam.convertImagesToPDF;
				bool sendAlertForPermissioning = createDocCallParam.syncCreateDoc.SendAlertForPermissioning;
				// The chunk size is chosen in this order: the communicator default, the DCN
				// exchange value, the CreateDocAPIFailCheck_ChunkSize app setting when the fail
				// check is on, then UploadChunkSize_Local. A later source wins only if it parses
				// to a positive number.
				long largeFileUploadChunkSize = ARCCommunicator.largeFileUploadChunkSize;
				if (syncCreateDoc != null && syncCreateDoc.Document != null && syncCreateDoc.Document.Workspace != null && syncCreateDoc.Document.Workspace.IsDCNExchange())
				{
					largeFileUploadChunkSize = ARCCommunicator.dcnLargeFileUploadChunkSize;
				}
				string configurationValue = String.Empty;
				if (CommonUtilities.EnableCreateDocAPIFailCheck)
				{
					configurationValue = System.Configuration.ConfigurationManager.AppSettings["CreateDocAPIFailCheck_ChunkSize"];
				}
				// The business setting is read only when the app setting is missing or empty, or
				// the fail check is off.
				if (String.IsNullOrEmpty(configurationValue))
				{
					configurationValue = BusinessConfiguration.GetConfigurationValue("UploadChunkSize_Local");
				}
				if (!String.IsNullOrEmpty(configurationValue))
				{
					long num = 0L;
					// A value that does not parse, such as "abc", leaves num at 0 and is ignored.
					// The size chosen earlier stays in place.
					long.TryParse(configurationValue, out num);
					if (num > 0L)
					{
						largeFileUploadChunkSize = num;
					}
				}
				// This guards against non-positive static defaults. 10485760 is 10 × 1024 × 1024
				// bytes.
				if (largeFileUploadChunkSize <= 0L)
				{
					largeFileUploadChunkSize = 10485760L;
				}
				str = String.Empty;
				string errorMessage = String.Empty;
				string item = String.Empty;
				string item2 = String.Empty;
				ARCResponse returnValue = null;
				List<string> list = new List<string>();
				try
				{
					// Binding here is paired with context.unbind() in the outer finally, so every
					// path out of this try unbinds.
					context.bind();
					syncCreateDoc.StartDateTime = DateTime.Now;
					syncCreateDoc.setStatus(SyncCommandStatus.Syncing);
					AbstractDocument abstractDocument = syncCreateDoc.Document;
					string str2 = string.Empty;
					string str3 = string.Empty;
					RequestProperty requestProperty = new RequestProperty();
					SRO.documentCreate documentCreate = new SRO.documentCreate();
					SerializedDocument documentInfo = new SerializedDocument();
					// Conversion may return a different document object. Its extension is taken
					// again from the new name so later calls see the converted type.
					if (convertOfficeDocsToPDF || convertImagesToPDF)
					{
						abstractDocument = abstractDocument.Workspace.ConvertDocumentToPDF(abstractDocument, convertOfficeDocsToPDF, convertImagesToPDF);
						if (!String.IsNullOrEmpty(abstractDocument.Name))
						{
							abstractDocument.Extension = LongPath.GetExtension(abstractDocument.Name);
						}
					}
					// A document that is not an MnADocument gives null here, and the next access
					// to ParentID throws. The outer catch-all turns that into a
					// WSBCommunicationException.
					MnADocument mnADocument = abstractDocument as MnADocument;
					destination target = new destination();
					ArcEntityId entityId = new ArcEntityId();
					entityId.Type = EntityType.DocumentFolder;
					entityId.Id = mnADocument.ParentID;
					target.m_entityId = entityId;
					documentInfo.m_indexNumber = mnADocument.Indexer.Index;
					// Placeholders keep their full name. Any other document is sent without its
					// extension, so "report.docx" becomes "report".
					if (mnADocument.DisplayType.Trim() == TypeCollection.PLACEHOLDER_TYPE)
					{
						documentInfo.m_name = mnADocument.Name;
					}
					else
					{
						documentInfo.m_name = LongPath.GetFileNameWithoutExtension(mnADocument.Name);
					}
					documentInfo.m_parentId = mnADocument.ParentID;
					documentInfo.m_orderNumber = mnADocument.getOrderNumber().ToString();
					documentInfo.m_mimeType = mnADocument.MimeType;
					requestProperty.FilePath = mnADocument.SysFilePath;
					requestProperty.BatchID = batchID;
					// long.Parse throws on a workspace id that is not numeric. That happens before
					// the inner try, so it is handled by the outer catches.
					requestProperty.WorkspaceId = long.Parse(mnADocument.Workspace.getWorkSpaceID());
					FileWrapperDetail fileWrapper = null;
					Stream fs = null;
					try
					{
						string chunkedFileId = String.Empty;

						bool completed = false;

						// The file is opened for reading and split by WrapFile into chunks of the
						// chosen size. The size is narrowed to int at this point, so it has to fit
						// in an int.
						LongFileInfo info = new LongFileInfo(requestProperty.FilePath);
						fs = info.OpenRead();
						fileWrapper = new FileWrapperDetail(fs);
						fileWrapper.File = fs;
						fileWrapper.FileData = info;
						fileWrapper.WrapFile((int)largeFileUploadChunkSize);

						while (!completed)
						{
							try
							{
								// The server must return a chunk request id; an exception or a
								// null response is logged and passed to the handlers below, the
								// communicator having already retried the call.
								ILPStartDocChunkingResponse iLPStartDocChunkingResponse = ARCCommunicator.StartChunking(mnADocument.Workspace.getWorkSpaceID(), mnADocument.Name, mnADocument.Extension, documentInfo.m_parentId, fileWrapper.TotalChunks, mnADocument.Size, "", "", null);
								if (iLPStartDocChunkingResponse != null && iLPStartDocChunkingResponse.startChunkingSerializedResponse != null)
								{
									// The chunk request id is the key for every later call: setup,
									// each chunk upload, end and status polling.
									chunkedFileId = iLPStartDocChunkingResponse.startChunkingSerializedResponse.ChunkRequestId;
									list.Add(chunkedFileId);
									completed = true;
								}
								else
								{
									throw new System.Exception("Start document chunking returned no response body - " + mnADocument.Name);
								}
							}
							catch (System.Exception ex)
							{
								ILCException.HandleException(ex, LogMessageType.knownErrors);
								throw;
							}
						}

						// Setup must run after the request id exists and before any chunk is
						// uploaded.
						ARCCommunicator.SetupUploadChunking(chunkedFileId, mnADocument.Workspace.getWorkSpaceID(), mnADocument.Name);
						
						// A positive ParallelChunkCount_Local overwrites both static parallel
						// counts. Being static, the new values stay in effect for later uploads on
						// any thread.
						string configurationValueS = BusinessConfiguration.GetConfigurationValue("ParallelChunkCount_Local");
						if (!String.IsNullOrEmpty(configurationValueS))
						{
							int count = 0;
							int.TryParse(configurationValueS, out count);
							if (count > 0)
							{
								ARCCommunicator.dcnLargeFileUploadParallelChunkCount = count;
								ARCCommunicator.largeFileUploadParallelChunkCount = count;
							}
						}
						// Both counts are floored at 1 so the choice below never starts from zero
						// or a negative number.
						if (ARCCommunicator.dcnLargeFileUploadParallelChunkCount <= 0)
						{
							ARCCommunicator.dcnLargeFileUploadParallelChunkCount = 1;
						}
						if (ARCCommunicator.largeFileUploadParallelChunkCount <= 0)
						{
						ARCCommunicator.largeFileUploadParallelChunkCount = 1;
						}

						int totalChunks = fileWrapper.Chunks.Count;
						int currentChunk = 0;
						int parallelUploadThreadCount = ARCCommunicator.largeFileUploadParallelChunkCount;
						if (syncCreateDoc != null && syncCreateDoc.Document != null && syncCreateDoc.Document.Workspace != null && syncCreateDoc.Document.Workspace.IsDCNExchange())
                        {
							parallelUploadThreadCount = ARCCommunicator.dcnLargeFileUploadParallelChunkCount;
						}
						// When concurrent document uploads are disabled, the chunks go one at a
						// time whatever the configured counts say.
						if(!ARCCommunicator.enableConcurrentDocUploads)
                        {
							parallelUploadThreadCount = 1;
                        }

						// In fail-check mode, EnableConcurrentUploads decides the matter. If it is
						// missing or does not parse, it counts as false and forces one thread. If
						// it is true, a positive CreateDocAPIFailCheck_ParallelChunkCount replaces
						// the count chosen above, and otherwise that count is kept.
						if (CommonUtilities.EnableCreateDocAPIFailCheck)
						{
							bool enableConcurrentUploads = false;
							bool.TryParse(System.Configuration.ConfigurationManager.AppSettings["EnableConcurrentUploads"], out enableConcurrentUploads);
							if (enableConcurrentUploads)
							{
								string configValue = System.Configuration.ConfigurationManager.AppSettings["CreateDocAPIFailCheck_ParallelChunkCount"];
								int threadCount = 0;
								if (!string.IsNullOrEmpty(configValue))
								{
									int.TryParse(configValue, out threadCount);
								}
								if (threadCount <= 0)
								{
									threadCount = parallelUploadThreadCount;
								}
								parallelUploadThreadCount = threadCount;
							}
							else
							{
								parallelUploadThreadCount = 1;
							}
						}

						if (parallelUploadThreadCount > 1)
						{
							// Each action uploads one chunk and passes this.context. Because chunk
							// is declared inside the loop, each lambda holds its own chunk and not
							// the last one.
							var actions = new List<Action>();

							for (int i = currentChunk; i < totalChunks; i++)
							{
								var chunk = fileWrapper.Chunks[i];
								actions.Add(()=> {
									ARCCommunicator.UploadChunk(chunkedFileId, chunk, mnADocument.Workspace.getWorkSpaceID(), mnADocument.Name, mnADocument.SysFilePath, this.context, false);
								});
							}

							
							Action[] actionArr = null;
							// With zero chunks the list is empty and Parallel.Invoke is skipped.
							if(actions.Count > 0)
                            {
								actionArr = actions.ToArray();
                            }

							// Specify the maximum number of simultaneous tasks
							// Invoke the actions in parallel
							if (actionArr != null && actionArr.Length > 0)
							{
								// With 10 chunks and a degree of 4, at most 4 uploads run at once.
								// Parallel.Invoke blocks until all have finished. If any action
								// throws, the errors come back as an AggregateException, which the
								// general Exception handler below records.
								var options = new ParallelOptions { MaxDegreeOfParallelism = parallelUploadThreadCount };
								Parallel.Invoke(options, actionArr);
							}
						}
						else
						{
							// The sequential path uploads chunks in index order with a null
							// context. The first exception stops the remaining chunks and goes to
							// the handlers below.
							for (int i = currentChunk; i < totalChunks; i++)
							{
								var chunk = fileWrapper.Chunks[i];
								// A chunk that has no file yet is pointed at the wrapper before
								// its upload.
								if (chunk.File == null)
								{
									chunk.File = fileWrapper;
								}
								ARCCommunicator.UploadChunk(chunkedFileId, chunk, mnADocument.Workspace.getWorkSpaceID(), mnADocument.Name, mnADocument.SysFilePath, null, false);
							}
						}

							// EndChunking is called only after every chunk upload has returned.
							ILPEndDocChunkingResponse iLPEndDocChunkingResponse = ARCCommunicator.EndChunking(chunkedFileId, mnADocument.Workspace.getWorkSpaceID());

						// This logs the start of finalization through the exception handler by
						// wrapping the text in a SystemException. Nothing is thrown.
						ILCException.HandleException(new SystemException("Starting Finalization For - " + mnADocument.SysFilePath));

						string newDocId = string.Empty;
						string newVersion = string.Empty;

						// Finalization counts as accepted only with a response body and no failure
						// response. Anything else goes to the else branch, which marks the command
						// failed without polling.
						if (iLPEndDocChunkingResponse != null && iLPEndDocChunkingResponse.endChunkingSerializedResponse != null && iLPEndDocChunkingResponse.failureResponse == null)
						{
							// The first status poll waits 2 seconds. Later polls wait 15 seconds
							// each (see the end of the loop).
							System.Threading.Thread.Sleep(2000);
							// Leaves on status "C" (success) or "F" (failure), compared
							// without regard to case, or on a failure response with errors. Any
							// other status or a null response loops again, so an upload the server
							// never finalizes is polled forever.
							while (true)
							{
								ILPGetDocChunkingStatusResponse iLPGetDocChunkingStatusResponse = ARCCommunicator.GetEndFileChunkingStatus(mnADocument.Workspace.getWorkSpaceID(), chunkedFileId);
								if (iLPGetDocChunkingStatusResponse != null && iLPGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse != null)
								{
									if (string.Compare(iLPGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse.RequestStatus, "C", true) == 0)
									{
										// On success the new document id comes from the status
										// response. The version is fetched separately and stays
										// empty if the entity lookup returns nothing.
										newDocId = iLPGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse.DocumentId;

										GetDocumentEntityResponse iLPdocEntityResponse = ARCCommunicator.GetDocumentEntity(mnADocument.Workspace.getWorkSpaceID(), newDocId);
										if (iLPdocEntityResponse != null && iLPdocEntityResponse.getDocumentResponse != null && iLPdocEntityResponse.getDocumentResponse.entityDocument != null)
										{
											newVersion = iLPdocEntityResponse.getDocumentResponse.entityDocument.Version;
										}

										syncCreateDoc.Document.CurrentID = newDocId;
										(syncCreateDoc.Document as MnADocument).Version = newVersion;
										syncCreateDoc.EndDateTime = DateTime.Now;
										syncCreateDoc.WSBErrorCode = "IL_ARC_200_200";
										syncCreateDoc.setStatus(SyncCommandStatus.Synced);
										syncCreateDoc.Progress = 100;
										syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;

										syncCreateDoc.Document.Version = newVersion;
										// The document is updated with the command's own
										// permission lists, after the command has already been
										// marked Synced.
										UpdateDocumentAfterChunking(syncCreateDoc.Document, syncCreateDoc.PermissionedWorkspaceGroup, syncCreateDoc.Permissions);
										break;
									}
									else if (string.Compare(iLPGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse.RequestStatus, "F", true) == 0)
									{
										// This failure path sets the error code, status and end
										// time and leaves the message as it was.
										if (iLPGetDocChunkingStatusResponse.failureResponse != null)
										{
											syncCreateDoc.WSBErrorCode = errorCode = CommonUtilities.ConvertWSBErrorCode(iLPGetDocChunkingStatusResponse.failureResponse.m_status.code, iLPGetDocChunkingStatusResponse.failureResponse.m_status.subcode, ErrorCodeDestination.Client);
											syncCreateDoc.EndDateTime = DateTime.Now;
											syncCreateDoc.Progress = 100;
											syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
											syncCreateDoc.setStatus(SyncCommandStatus.SyncError);
											break;
										}
										else if (!string.IsNullOrEmpty(iLPGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse.ErrorMessage) && !string.IsNullOrEmpty(iLPGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse.ErrorCode))
										{
											syncCreateDoc.EndDateTime = DateTime.Now;
											syncCreateDoc.Progress = 100;
											syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
											syncCreateDoc.setStatus(SyncCommandStatus.SyncError);
											syncCreateDoc.WSBErrorCode = errorCode = CommonUtilities.ConvertWSBErrorCode(iLPGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse.ErrorCode, iLPGetDocChunkingStatusResponse.geDocChunkingStatusSerializedResponse.ErrorCode, ErrorCodeDestination.Client);
											syncCreateDoc.Message = ILResources.GetString(syncCreateDoc.WSBErrorCode);
											syncCreateDoc.ErrorReason = ILResources.GetString(syncCreateDoc.WSBErrorCode);
											break;
										}
										else
										{
											// When status "F" carries no detail, a generic error
											// code is used and its message is looked up from the
											// resources.
											syncCreateDoc.EndDateTime = DateTime.Now;
											syncCreateDoc.Progress = 100;
											syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
											syncCreateDoc.setStatus(SyncCommandStatus.SyncError);
											syncCreateDoc.WSBErrorCode = errorCode = CommonUtilities.ConvertWSBErrorCode("IL_ARC_400_0_0_0", "IL_ARC_400_0_0_0", ErrorCodeDestination.Client);
											syncCreateDoc.Message = ILResources.GetString(syncCreateDoc.WSBErrorCode);
											syncCreateDoc.ErrorReason = ILResources.GetString(syncCreateDoc.WSBErrorCode);
											break;
										}
									}
								}
								else if (iLPGetDocChunkingStatusResponse != null && iLPGetDocChunkingStatusResponse.failureResponse != null && iLPGetDocChunkingStatusResponse.failureResponse.errors != null && iLPGetDocChunkingStatusResponse.failureResponse.errors.Length != 0)
								{
									ILCLogging.HandleLogging("End file chunking failed - " + syncCreateDoc.Document.Name, LogMessageType.knownErrors, LogMessagePriority.Low);
									if (iLPGetDocChunkingStatusResponse.failureResponse.m_status != null)
									{
										syncCreateDoc.EndDateTime = DateTime.Now;
										syncCreateDoc.Message = iLPGetDocChunkingStatusResponse.failureResponse.m_status.message;
										syncCreateDoc.ErrorReason = iLPGetDocChunkingStatusResponse.failureResponse.m_status.message;
										syncCreateDoc.setStatus(SyncCommandStatus.SyncError);
										if (!String.IsNullOrEmpty(iLPGetDocChunkingStatusResponse.failureResponse.m_status.code))
										{
											syncCreateDoc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(iLPGetDocChunkingStatusResponse.failureResponse.m_status.code, iLPGetDocChunkingStatusResponse.failureResponse.m_status.subcode, ErrorCodeDestination.Client);
										}
										syncCreateDoc.Progress = 100;
										syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
									}
									break;
								}
								// This wait is reached when the status is neither "C" nor "F",
								// when the response is null, or when a failure response has no
								// errors.
								System.Threading.Thread.Sleep(15000);
							}
						}
						else
						{
							// The end call failed. The server's message and code are used when
							// present, and otherwise a generic code with its resource message.
							syncCreateDoc.EndDateTime = DateTime.Now;
							syncCreateDoc.setStatus(SyncCommandStatus.SyncError);
							if (iLPEndDocChunkingResponse != null && iLPEndDocChunkingResponse.failureResponse != null && iLPEndDocChunkingResponse.failureResponse.m_status != null)
							{
								syncCreateDoc.Message = iLPEndDocChunkingResponse.failureResponse.m_status.message;
								syncCreateDoc.ErrorReason = iLPEndDocChunkingResponse.failureResponse.m_status.message;
								// With an empty code, WSBErrorCode keeps whatever value it already
								// had.
								if (!String.IsNullOrEmpty(iLPEndDocChunkingResponse.failureResponse.m_status.code))
								{
									syncCreateDoc.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(iLPEndDocChunkingResponse.failureResponse.m_status.code, iLPEndDocChunkingResponse.failureResponse.m_status.subcode, ErrorCodeDestination.Client);
								}
							}
							else
							{
								syncCreateDoc.WSBErrorCode = errorCode = CommonUtilities.ConvertWSBErrorCode("IL_ARC_400_0_0_0", "IL_ARC_400_0_0_0", ErrorCodeDestination.Client);
								syncCreateDoc.Message = ILResources.GetString(syncCreateDoc.WSBErrorCode);
								syncCreateDoc.ErrorReason = ILResources.GetString(syncCreateDoc.WSBErrorCode);
							}
							syncCreateDoc.Progress = 100;
							syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
						}
						// The completion marker is logged after both success and failure results,
						// but not when an exception left the block.
						ILCException.HandleException(new SystemException("Completed Finalization For - " + mnADocument.SysFilePath));
					}
					catch (FileAccessException ex)
					{
						ILCException.HandleException(ex, LogMessageType.knownErrors);
						errorCode = ex.ErrorCode;
						errorMessage = ex.Message;
						if (syncCreateDoc != null)
						{
							syncCreateDoc.EndDateTime = DateTime.Now;
							syncCreateDoc.Message = errorMessage;
							syncCreateDoc.ErrorReason = errorMessage;
							syncCreateDoc.setStatus(SyncCommandStatus.SyncError);
							if (!string.IsNullOrEmpty(ex.ErrorCode))
							{
								syncCreateDoc.WSBErrorCode = ex.ErrorCode;
							}
							syncCreateDoc.Progress = 100;
							syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
						}
					}
					catch (ILCBaseApplicationException ilcEx)
					{
						ILCException.HandleException(ilcEx, LogMessageType.knownErrors);
						// Session expiry is rethrown unchanged to the outer catch, which stores it
						// in UnhandledException. The command's status is not updated for it here,
						// but the inner finally still closes the file.
						if (ilcEx is SessionExpiredException)
						{
							throw ilcEx;
						}

						errorCode = ilcEx.ErrorCode;
						errorMessage = ilcEx.Message;
						if (syncCreateDoc != null)
						{
							syncCreateDoc.EndDateTime = DateTime.Now;
							syncCreateDoc.Message = errorMessage;
							syncCreateDoc.ErrorReason = errorMessage;
							syncCreateDoc.setStatus(SyncCommandStatus.SyncError);
							if (!string.IsNullOrEmpty(ilcEx.ErrorCode))
							{
								syncCreateDoc.WSBErrorCode = ilcEx.ErrorCode;
							}
							syncCreateDoc.Progress = 100;
							syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
						}
					}
					catch (ThreadAbortException e)
					{
						ILCException.HandleException(e);
					}
					catch (Exception exc)
					{
						// Unexpected errors, including AggregateException from the parallel
						// uploads, set the message and SyncError but keep the existing
						// WSBErrorCode.
						ILCException.HandleException(exc, LogMessageType.knownErrors);
						errorMessage = exc.Message;
						if (syncCreateDoc != null)
						{
							syncCreateDoc.EndDateTime = DateTime.Now;
							syncCreateDoc.Message = errorMessage;
							syncCreateDoc.ErrorReason = errorMessage;
							syncCreateDoc.setStatus(SyncCommandStatus.SyncError);
							syncCreateDoc.Progress = 100;
							syncCreateDoc.NewItemName = syncCreateDoc.Document.Name;
						}
					}
					finally
					{
						// The wrapper's File and fs are released separately. fs is checked on its
						// own because the wrapper is still null if opening the file failed.
						if (fileWrapper != null && fileWrapper.File != null)
						{
							fileWrapper.File.Close();
							fileWrapper.File.Dispose();
							fileWrapper.File = null;
						}
						if (fs != null)
						{
							fs.Close();
							fs.Dispose();
							fs = null;
						}
					}
				}
				catch (ILCBaseApplicationException ex)
				{
					ILCException.HandleException(ex);
					UnhandledException = ex;
				}
				catch (System.Exception ex)
				{
					ILCException.HandleException(ex);
					// Any other failure is wrapped so callers reading UnhandledException always
					// see a WSBCommunicationException or an application exception.
					WSBCommunicationException communicationException = new WSBCommunicationException("Unexpected error occured.", ex);
					UnhandledException = communicationException;
				}
				finally
				{
					// These steps run on every exit. Evt.Set is last so that a waiting caller sees
					// the context unbound and returnValue assigned before it resumes.
					context.unbind();
					this.returnValue = returnValue;
					context.Evt.Set();
				}
			}
		}
	}
}
