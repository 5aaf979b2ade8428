/*
 * Sends one bulk copy request to the ARC service that asks for a copy of a single reference
 * document for each sync create-document command in a batch. It then writes the returned ids and
 * versions back onto the commands' documents. CopyDocumentBulk builds a DocumentCopyRequest with
 * one documentCreate entry per command, in list order, and serializes it to XML. It sends the
 * request through the shared static communicator and matches the results to the commands by
 * position. When the inputs pass its guard, errors are logged and kept in UnhandledException
 * instead of thrown, and the finally block unbinds the context and signals its Evt, so a waiting
 * thread resumes on success or failure.
 */
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform.Arc.CommunicationManager.Request;
using Lanvivio.Platform.Arc.CommunicationManager.Response;
using Lanvivio.Platform.Arc.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Xml;

namespace Lanvivio.Platform.Arc.CommunicationManager
{
	public partial class ARCCommunicator : ICommunicator, global::HighSpeedFileTransfer.FileTransferClient_Callback
	{
		private partial class CreateDocument
		{
			/// <summary>
			/// Returns the service's CopyDocumentResponse, or null when the guard fails, the call
			/// fails, or the reply is of another type.
			/// </summary>
			public global::Lanvivio.Platform.Arc.CommunicationManager.Response.CopyDocumentResponse CopyDocumentBulk(global::System.Collections.Generic.List<global::Lanvivio.Platform.SyncManager.SyncCreateDocumentCommand> syncDocumentCmds, global::Lanvivio.Platform.ObjectImpl.AbstractDocument referenceDocument, string workspaceId)
			{
				global::Lanvivio.Platform.Arc.CommunicationManager.Response.CopyDocumentResponse copyDocumentResponse = null;
				// The current thread is recorded even when the guard below rejects the input.
				this.createDocumentThread = Thread.CurrentThread;
				// Empty or null commands, a null reference document or an empty workspace id skip
				// all work: the context is not bound, Evt is not signalled and null is returned.
				if (syncDocumentCmds != null && syncDocumentCmds.Count > 0 && referenceDocument != null && !string.IsNullOrEmpty(workspaceId))
				{
					try
					{
						this.context.bind();
						CopyDocumentRequest copyDocumentRequest = new CopyDocumentRequest();
						ARCResponse arcresponse = null;
						global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentCopyRequest documentCopyRequest = new global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentCopyRequest();
						// Entry i is filled from the i-th command, and the response is later
						// matched back to the commands by that same position.
						documentCopyRequest.m_documentsCopy = new global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.documentCreate[syncDocumentCmds.Count];
						global::Lanvivio.Common.Utilities.RequestProperty requestProperty = new global::Lanvivio.Common.Utilities.RequestProperty();
						// A non-numeric workspace id throws here, and the outer catch wraps it as
						// a WSBCommunicationException in UnhandledException.
						requestProperty.WorkspaceId = long.Parse(workspaceId);
						copyDocumentRequest.SourceWorkspaceId = workspaceId;
						copyDocumentRequest.SyncCopy = true;
						int num2 = 0;
						foreach (global::Lanvivio.Platform.SyncManager.SyncCreateDocumentCommand syncCreateDocumentCommand in syncDocumentCmds)
						{
							// Commands are marked in progress before the request is sent, and this
							// method does not reset them if the request later fails.
							syncCreateDocumentCommand.StartDateTime = DateTime.Now;
							syncCreateDocumentCommand.setStatus(global::Lanvivio.Common.SyncCommandStatus.InProgress);
							documentCopyRequest.m_documentsCopy[num2] = new global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.documentCreate();
							global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.documentCreate documentCreate = documentCopyRequest.m_documentsCopy[num2];
							global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document document = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.document();
							// If a command's Document is not an MnADocument, this is null and the
							// next dereference throws, which the outer generic catch records.
							global::Lanvivio.Platform.Arc.ObjectImpl.MnADocument mnADocument = syncCreateDocumentCommand.Document as global::Lanvivio.Platform.Arc.ObjectImpl.MnADocument;
							// Every entry copies the same source document, and each copy goes
							// under its own document's ParentID.
							documentCreate.SourceDocumentId = referenceDocument.CurrentID;
							global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.destination destination = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.destination();
							global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId entityId = new global::Lanvivio.Communicator.ARC.SerializedClass.CommonSerializeClass.entityId.entityId();
							entityId.Type = global::Lanvivio.Common.Utilities.EntityType.WORKSPACE;
							entityId.Id = mnADocument.ParentID;
							destination.m_entityId = entityId;
							document.m_indexNumber = mnADocument.Indexer.Index;
							// The name is sent without its file extension.
							document.m_name = global::Lanvivio.Common.Utilities.LongPaths.Path.GetFileNameWithoutExtension(mnADocument.Name);
							document.m_parentId = mnADocument.ParentID;
							document.m_orderNumber = mnADocument.getOrderNumber().ToString();
							document.m_mimeType = mnADocument.MimeType;
							// An effective date is sent only when the workspace has the feature
							// enabled and the document has a value.
							if (((global::Lanvivio.Platform.Arc.ObjectImpl.ArcWorkspace)mnADocument.Workspace).EffectiveDateEnabled && mnADocument.EffectiveDate != null)
							{
								DateTime value = mnADocument.EffectiveDate.Value;
								global::Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.effectiveDate effectiveDate = new global::Lanvivio.Platform.Arc.CommunicationManager.Response.CommonSerializeClass.effectiveDate();
								// The date is converted to milliseconds in the Java convention and
								// formatted with the invariant culture so the text does not depend
								// on locale.
								effectiveDate.Milliseconds = Convert.ToString(effectiveDate.ConvertDateTimeToJavaMiliSecond(value), CultureInfo.InvariantCulture);
								document.m_effectiveDate = effectiveDate;
							}
							document.m_note = mnADocument.Note;
							// Boolean flags go over the wire as "T" or "F".
							document.m_noteRequired = (mnADocument.NoteRequired ? "T" : "F");
							document.m_updateReason = mnADocument.UpdateReason;
							// Only the custom fields reported as updated are sent, in the
							// dictionary's enumeration order.
							Dictionary<string, string> updatedCustomFields = mnADocument.getUpdatedCustomFields();
							if (updatedCustomFields != null && updatedCustomFields.Count > 0)
							{
								document.CustomFields = new global::Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.CustomFields();
								document.CustomFields.fields = new global::Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field[updatedCustomFields.Count];
								int num3 = 0;
								foreach (global::System.Collections.Generic.KeyValuePair<string, string> keyValuePair in updatedCustomFields)
								{
									document.CustomFields.fields[num3] = new global::Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Field();
									document.CustomFields.fields[num3].Id = keyValuePair.Key;
									document.CustomFields.fields[num3].FieldValue = keyValuePair.Value;
									num3++;
								}
							}
							// Ownership is sent only when the workspace enables it, the document's
							// ownership type is not None, and a group or a user owner exists.
							if (mnADocument.Workspace != null && mnADocument.Workspace.WorkspaceSettings != null && mnADocument.Workspace.WorkspaceSettings.DocumentOwnershipEnabled && mnADocument.OwnershipType != global::Lanvivio.Common.DocumentOwnershipType.None && (mnADocument.OwningGroup != null || mnADocument.OwningUser != null))
							{
								document.Ownership = new global::Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.Ownership();
								if (mnADocument.OwningGroup != null && mnADocument.OwningGroup.GroupDetails != null)
								{
									document.Ownership.OwnershipType = "GROUP";
									document.Ownership.OwnershipGroup = new global::Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipGroup();
									document.Ownership.OwnershipGroup.GroupId = mnADocument.OwningGroup.CurrentID;
									document.Ownership.OwnershipGroup.GroupName = mnADocument.OwningGroup.GroupDetails.GroupName;
									document.Ownership.OwnershipGroup.GroupType = mnADocument.OwningGroup.GroupDetails.GroupType.ToString();
								}
								if (mnADocument.OwningUser != null && mnADocument.OwningUser.UserDetails != null)
								{
									document.Ownership.OwnershipType = "USER";
									if (mnADocument.OwningGroup != null)
									{
										document.Ownership.OwnershipType = "GROUPUSER";
									}
									document.Ownership.OwnershipUser = new global::Lanvivio.Platform.Arc.CommunicationManager.Response.SerializedResponseObject.OwnershipUser();
									document.Ownership.OwnershipUser.Id = mnADocument.OwningUser.CurrentId;
									document.Ownership.OwnershipUser.EmailId = mnADocument.OwningUser.UserDetails.EmailId;
									document.Ownership.OwnershipUser.FirstName = mnADocument.OwningUser.UserDetails.FirstName;
									document.Ownership.OwnershipUser.LastName = mnADocument.OwningUser.UserDetails.LastName;
									document.Ownership.OwnershipUser.Organization = mnADocument.OwningUser.UserDetails.Organization;
									global::Lanvivio.Platform.ObjectImpl.AbstractWorkspaceUser workspaceUser = mnADocument.OwningUser as global::Lanvivio.Platform.ObjectImpl.AbstractWorkspaceUser;
									document.Ownership.OwnershipUser.UserId = workspaceUser.UserID;
								}
							}
							document.m_isPrivate = (mnADocument.IsPrivate ? "T" : "F");
							documentCreate.Permission = CommunicatorUtility.CreateDocumentPermission(mnADocument);
							documentCreate.document = document;
							num2++;
						}
						// The whole batch becomes one XML payload, which is trimmed and carried in
						// the request property.
						string s = ARCCommunicator.SerializeToXml(documentCopyRequest, typeof(global::Lanvivio.Communicator.ARC.SerializedClass.SerializedRequestObject.DocumentCopyRequest));
						requestProperty.Xml = s.Trim();
						try
						{
							copyDocumentRequest.copyDocumentRequest(requestProperty);
							// The `as` cast leaves the response null when the communicator returns
							// any other ARCResponse type.
							arcresponse = ARCCommunicator.m_communicator.Invoke(copyDocumentRequest);
							copyDocumentResponse = (arcresponse as global::Lanvivio.Platform.Arc.CommunicationManager.Response.CopyDocumentResponse);
						}
						catch (ILCBaseApplicationException ex)
						{
							ILCException.HandleException(ex, LogMessageType.ERROR);
							// Session-expired and web-service communication errors are rethrown.
							// The outer ILCBaseApplicationException catch then stores them in
							// UnhandledException, while other application errors only null the
							// response.
							if (ex is global::Lanvivio.Common.Utilities.Exceptions.SessionExpiredException || ex is global::Lanvivio.Common.Utilities.Exceptions.WebServiceCommunicationException)
							{
								throw ex;
							}
							copyDocumentResponse = null;
						}
						catch (ThreadAbortException ex2)
						{
							// The runtime re-raises a ThreadAbortException at the end of each
							// catch block, so it still leaves the method after the finally block
							// runs.
							ILCException.HandleException(ex2);
						}
						catch (Exception exception)
						{
							ILCException.HandleException(exception, LogMessageType.ERROR);
							copyDocumentResponse = null;
						}
						// The raw response is kept even when it is null or not a
						// CopyDocumentResponse.
						this.docResponse = arcresponse;
						// Success needs a 200 status and exactly one partial result per command.
						// For example, 3 commands and 2 partials update nothing and raise nothing,
						// and the response is still returned. A non-numeric status code throws and
						// is recorded by the outer catch.
						if (copyDocumentResponse != null && copyDocumentResponse.documentCopyResponse != null && (int)HttpStatusCodeParser.ResponseStatus(int.Parse(copyDocumentResponse.documentCopyResponse.Status.code, CultureInfo.InvariantCulture)) == 200 && copyDocumentResponse.documentCopyResponse.DocumentPartial != null && copyDocumentResponse.documentCopyResponse.DocumentPartial.Length == syncDocumentCmds.Count)
						{
							int num4 = 0;
							foreach (global::Lanvivio.Platform.SyncManager.SyncCreateDocumentCommand syncCreateDocumentCommand2 in syncDocumentCmds)
							{
								syncCreateDocumentCommand2.setStatus(global::Lanvivio.Common.SyncCommandStatus.Complete);
								syncCreateDocumentCommand2.EndDateTime = DateTime.Now;
								syncCreateDocumentCommand2.Progress = 100;
								global::Lanvivio.Platform.ObjectImpl.AbstractDocument document2 = syncCreateDocumentCommand2.Document;
								// The new and old item index and name are both read from the same
								// document, and the copy does not change them here, so they end up
								// equal.
								syncCreateDocumentCommand2.NewItemIndex = document2.Indexer.Index;
								syncCreateDocumentCommand2.NewItemName = document2.Name;
								// The server's id and version replace the document's values, taken
								// from the partial result at the same index as the command.
								document2.CurrentID = copyDocumentResponse.documentCopyResponse.DocumentPartial[num4].id.ToString();
								global::Lanvivio.Platform.Arc.ObjectImpl.MnADocument mnADocument2 = document2 as global::Lanvivio.Platform.Arc.ObjectImpl.MnADocument;
								mnADocument2.Version = copyDocumentResponse.documentCopyResponse.DocumentPartial[num4].version;
								// The error reason and WSB code come from the single batch status,
								// so every command receives the same values.
								syncCreateDocumentCommand2.ErrorReason = copyDocumentResponse.documentCopyResponse.Status.message;
								syncCreateDocumentCommand2.WSBErrorCode = CommonUtilities.ConvertWSBErrorCode(copyDocumentResponse.documentCopyResponse.Status.code, copyDocumentResponse.documentCopyResponse.Status.code, ErrorCodeDestination.CALLER);
								syncCreateDocumentCommand2.OldItemIndex = document2.Indexer.Index;
								syncCreateDocumentCommand2.OldItemName = document2.Name;
								// Command state is persisted only when a current context exists,
								// and the saved record copies the command's fields as just set.
								if (Lanvivio.Platform.Context.currentContext != null)
								{
									CreateDocumentField createDocumentField = new CreateDocumentField();
									createDocumentField.StartDateTime = syncCreateDocumentCommand2.StartDateTime;
									createDocumentField.Status = (global::Lanvivio.Common.SyncCommandStatus)syncCreateDocumentCommand2.AggregateStatus;
									createDocumentField.Progress = syncCreateDocumentCommand2.Progress;
									createDocumentField.ErrorReason = syncCreateDocumentCommand2.ErrorReason;
									createDocumentField.WSBErrorCode = syncCreateDocumentCommand2.WSBErrorCode;
									createDocumentField.NewItemIndex = syncCreateDocumentCommand2.NewItemIndex;
									createDocumentField.NewItemName = syncCreateDocumentCommand2.NewItemName;
									createDocumentField.OldItemIndex = syncCreateDocumentCommand2.OldItemIndex;
									createDocumentField.OldItemName = syncCreateDocumentCommand2.OldItemName;
									createDocumentField.EndDateTime = syncCreateDocumentCommand2.EndDateTime;
									// The record is saved under the document's workspace id, the
									// current user's name and the command's document id.
									SynchronizationManager.Instance.SaveCreateDocumentCommand(createDocumentField, syncCreateDocumentCommand2.Document.Workspace.getWorkSpaceID(), global::Lanvivio.Platform.Context.currentContext.User.Name, syncCreateDocumentCommand2.DocumentID.ToString(CultureInfo.InvariantCulture));
								}
								num4++;
							}
						}
					}
					catch (ILCBaseApplicationException ex3)
					{
						ILCException.HandleException(ex3);
						// The exception is stored, not thrown, so callers must inspect
						// UnhandledException after the method returns or after Evt is set.
						this.UnhandledException = ex3;
					}
					catch (Exception exception2)
					{
						ILCException.HandleException(exception2);
						// Any other exception is wrapped so that UnhandledException always holds
						// an application-level exception type.
						global::Lanvivio.Common.Utilities.Exceptions.WSBCommunicationException ex4 = new global::Lanvivio.Common.Utilities.Exceptions.WSBCommunicationException("Unexpected error occured.", exception2);
						this.UnhandledException = ex4;
					}
					finally
					{
						// Unbinding comes before Evt.Set, so a thread released by the event does
						// not find the context still bound by this call.
						this.context.unbind();
						this.context.Evt.Set();
					}
				}
				// An exception thrown after the response was assigned still returns that response,
				// so a non-null result does not by itself mean the commands completed.
				return copyDocumentResponse;
			}
		}
	}
}
