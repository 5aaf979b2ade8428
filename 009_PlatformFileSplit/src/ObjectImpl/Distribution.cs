/*
 * Builds and prepares the items of a document distribution. One method scans a template PDF page
 * by page for a delimiter line and turns each match into a DistributionItem. It parses a
 * '?'-separated file name and a comma-separated list of workspace, folder, user or group,
 * permission, publication title, effective date, protection and alert values. Other helpers find
 * or create the top-level folder, its subfolders and a publication, and then attach one generated
 * group permission to the collected content. The distributionItems list, distributionSettings,
 * isValid and status are shared across these steps. Smaller helpers check the workspace sync
 * queue, sum generated file sizes, reset mapping columns against the data file headers, derive
 * folder prefix and suffix text from an example path, and strip characters not allowed in document
 * names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.Linq;
using System.Data.SQLite;

using Lanvivio.Common;
using Lanvivio.Common.SessionContext;
using Lanvivio.Platform;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Interface;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Platform.Internals;
using Lanvivio.Common.BusinessObject.DrmObject.DrmUser;
using Lanvivio.Platform.ObjectImpl.Jobs;
using Formats = Lanvivio.Common.BusinessObject.Formats;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Common.LoginService;
using Lanvivio.Platform.ProfileManagement;
using Lanvivio.Common.ArcEventTracer;
using Lanvivio.Common.ILResources;
using Lanvivio.Common.ImageConverter;
using Lanvivio.Common.Utilities.SerializationUtils;
using Lanvivio.Platform.ObjectImpl.Log;
using Lanvivio.Common.JobDispatcher;
using Lanvivio.Common.FileSplit;

namespace PlatformFileSplit.ObjectImpl
{
	/// <summary>
	/// A split job is a core object representing the workhorse of the mechanism in dealing with all physical tasks.
	/// This class contains 2 sets of data, the first bunch represent the setting page to request the objects, the 
	/// sencond set determines the desired action the job is supposed to carry out. This job will never be persisted.
	/// </summary>
	[Serializable()]
	public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
	{
		internal string name;
		internal string size;
		internal string workspaceId;
		internal string workspaceName;
		internal string exchangeHost;
		/// <summary>
		/// Held on the distribution together with the other string fields above and set by callers;
		/// none of the methods here read it.
		/// </summary>
		internal string mailMegeTempFilePath;

		DistributionType distributionType;
		internal TemplateFile templateFileSource;
		internal DataFile dataFileSource;
		List<DistributionItem> distributionItems;
		internal DistributionSetting distributionSettings;
		/// <summary>
		/// The current stage starts at NEW; oldStage is public and also starts at NEW so the
		/// previous stage can be compared against it.
		/// </summary>
		DistributionStage stage = DistributionStage.NEW;
		public DistributionStage oldStage = DistributionStage.NEW;
		/// <summary>
		/// isValid is set to false by the parsing and date checks below whenever any item fails, so
		/// one bad delimiter marks the whole distribution invalid.
		/// </summary>
		bool isAnyError;
		bool isValid;
		bool hasAnyUpload;
		DateTime? lastProcessingDateTime;
		DateTime? lastUpdateDateTime;
		DateTime? createDateTime;
		DistributionStatus status;
		StageProgress stageProcessingStatus;
		/// <summary>
		/// Public and null by default; it stays null unless a caller records a job failure in it.
		/// </summary>
		public ILCBaseApplicationException jobException = null;
		long syncJobId;

		[NonSerialized()]
		internal AbstractJob currentJob;

		cfType[] tempPersistCF;
		DateTime tempLastModifiedDateTime;
		DateTime loadingDateTime;
		DistributionStatus statusWhileLoading;
		bool isCreated;

		[NonSerialized()]
		public bool IsLoaded;

		bool isFlupEnabled;
		DateTime? lastLoginDateTime;
		bool replaceExistingDocuments;

		/// <summary>
		/// Creates one DistributionItem for each page whose extracted text contains
		/// FileSplitConstants.Delimiter and adds it to distributionItems, reading all settings for
		/// the item from the text that follows the delimiter.
		/// </summary>
		private void CreatePDFDelimiterPostingItems()
		{
			AbstractWorkspace workspace = null;
			bool isTempCopy = false;
			// The PDF is opened from this path, which is replaced by a temp copy when the original
			// path is a long path.
			string tempPdfPath = templateFileSource.FilePath;

			if (CommonUtilities.IsLongPathPDF(templateFileSource.FilePath))
			{
				tempPdfPath = CommonUtilities.GetTempFileName(Path.GetExtension(templateFileSource.FilePath));
				CommonUtilities.CopyLongFile(templateFileSource.FilePath, tempPdfPath);
				// Marks the path as a temp copy, so the finally block deletes it after the
				// document is closed.
				isTempCopy = true;
			}

			pdftron.PDF.PDFDoc doc = new pdftron.PDF.PDFDoc(tempPdfPath);

			try
			{
				//Initialize Doc
				doc.InitSecurityHandler();

				// A single extractor is reused for every page; Begin resets it to the given page.
				pdftron.PDF.TextExtractor txt = new pdftron.PDF.TextExtractor();

				//Iterate Pages
				for (int pageNo = 1; pageNo <= doc.GetPageCount(); ++pageNo)
				{
					pdftron.PDF.Page page = doc.GetPage(pageNo);
					txt.Begin(page); // Read the page.

					string s = txt.GetAsText();
					// Only the first delimiter on a page is used, so a page gives at most one
					// item.
					int idx = s.IndexOf(FileSplitConstants.Delimiter);
					if (idx >= 0)
					{
						//CreatePDFDelimiterPostingItems
						CurrentJob.UpdateStatus(ILResources.GetString("FS_ProgressMessageCreatingDelimiterPostingItems"), 10, default(ProcessingStatus), null, null);

						DistributionItem distributionItem = new DistributionItem();

						try
						{
							distributionItem.online();
							distributionItem.register(this.Id.WorkspaceId);
							// Starts as null so that only a valid sixth account field can set an
							// effective date.
							distributionItem.EffectiveDate = null;

							distributionItem.Status = DistributionItemStatus.VALID;
							distributionItem.Parent = this;
							distributionItem.Upload = true;
							// The delimiter text runs from the delimiter up to the next newline on
							// the page, and that single line is then split on '?'.
							distributionItem.Delimiter = s.Substring(idx, s.IndexOf("\n", idx) - idx);

							char[] splitChars = { '?' };
							string[] result = distributionItem.Delimiter.Split(splitChars);
							WorkspaceSettings workspaceSetting = null;

							if (result.Length > 1)
							{
								// Spaces are removed from the second '?' part and the text is cut
								// before "_URL"; for example " Report 01_URL" becomes
								// "Report01_URL", which gives the FileName "Report01".
								distributionItem.FileName = result[1].Replace(" ", string.Empty).Substring(0, result[1].Replace(" ", string.Empty).IndexOf("_URL"));
							}

							if (result.Length > 2)
							{
								// The third '?' part is a comma-separated list read by position:
								// workspace id, folder id, user or group, permission, publication
								// title, effective date, protection flag and alert type. Each
								// field is optional from the end.
								string[] accountInfo = result[2].Split(new char[] { ',' });

								// The value DONOTUPLOAD in the first field turns off upload, and
								// all the other account fields are then skipped.
								if (accountInfo[0].ToUpper().Trim() == "DONOTUPLOAD")
								{
									distributionItem.Upload = false;
								}
								else
								{
									distributionItem.Upload = true;

									if (accountInfo.Length != 0)
									{
										distributionItem.WorkspaceId = accountInfo[0].Trim();

										// The workspace is fetched again only when the id differs
										// from the previous item's, because the variable is kept
										// across pages.
										if (workspace == null || workspace.getWorkSpaceID() != distributionItem.WorkspaceId)
										{
											workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(distributionItem.WorkspaceId);
										}

										if (workspace != null)
										{
											workspaceSetting = workspace.GetWorkspaceSettings();
											// Each resolved item writes its workspace id and name
											// into the distribution, so the last resolved item's
											// values remain.
											DistributionSettings.WorkspaceID = distributionItem.WorkspaceId;

											//protect workspace name
											this.workspaceName = workspace.DisplayName;
											distributionItem.WorkspaceName = workspace.DisplayName;
											//Pupolate Alert field for the distribution item
											DocumentAlertSubjectMessage docAlert = workspace.GetDocumentAlertSubjectMessage(DocumentAlertType.File);

											if (docAlert != null)
											{
												distributionItem.Message = docAlert.DocumentAlertMessageText;
												distributionItem.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(docAlert.DocumentAlertSubjectText, distributionItem.FileName, distributionItem.WorkspaceName);
											}
											else
											{
												distributionItem.Subject = CommonUtilities.TruncateAlertSubjectNewDoc(ILResources.GetString("Alert_ARC_Subject_Create_Doc"), distributionItem.FileName, distributionItem.WorkspaceName);
											}

											// Custom message and subject values in the settings
											// replace the workspace defaults set just above.
											if (!DistributionSettings.IsDefaultMessage)
											{
												distributionItem.IsDefaultMessage = false;
												distributionItem.Message = DistributionSettings.Message;
											}
											else
											{
												distributionItem.IsDefaultMessage = true;
											}

											if (!DistributionSettings.IsDefaultSubject)
											{
												distributionItem.IsDefaultSubject = false;
												distributionItem.Subject = DistributionSettings.Subject;
											}
											else
											{
												distributionItem.IsDefaultSubject = true;
											}

											distributionItem.OverridePreferenceImmediateAlert = DistributionSettings.OverrideUserAlertPreference;
											distributionItem.OverridePreferenceImmediateAlertEnabled = DistributionSettings.EnableOverrideAlertPreference;
											distributionItem.SendMeAlertCopy = DistributionSettings.SendMeAlertCopy;
											distributionItem.exchangeHost = workspace.getHost();

											// If the folder-permissions option is not shown,
											// ApplyFolderPermissions is forced off. When no
											// permission mode is left on afterwards,
											// ApplyPermissions is switched on as the fallback.
											if (!distributionItem.ShowApplyFolderPermissionsOption && distributionItem.ApplyFolderPermissions)
											{
												distributionItem.ApplyFolderPermissions = false;
											}

											if (!distributionItem.ApplyFolderPermissions && !distributionItem.CanApplyPermissions && !distributionItem.ApplyPermissions)
											{
												distributionItem.ApplyPermissions = true;
										}
										
											// Set permissions now, will be modified later if group is omitted
										distributionItem.CanAssignPermissionsOnExecution = DistributionSettings.CanAssignPermissionsOnExecution;
										distributionItem.AssignPermissionsOnExecution = DistributionSettings.AssignPermissionsOnExecution;

											// An ARC-enabled workspace that has not been loaded
											// gets its folders and documents loaded before later
											// lookups rely on them.
											if (workspace.ArcEnabled && !workspace.isLoaded())
											{
												workspace.GetOnlyFolders(true);
												workspace.GetOnlyDocuments();
											}
										}
										else
										{
											// When the workspace is not found, the item and the
											// distribution are marked invalid, but the remaining
											// account fields are still parsed.
											distributionItem.WorkspaceIDErrorCode = "FileSplit_WorkspaceNotFoundWithSpecifiedID";
											distributionItem.IsValid = false;
											isValid = false;
										}
									}

									if (accountInfo.Length > 1)
									{
										distributionItem.folderId = accountInfo[1];
										//v5.6 - Fetch folder names from database
										AbstractFolder folder = WSBHelper.GetFolderById(distributionItem.WorkspaceId, distributionItem.folderId);
										if (folder != null)
										{
											distributionItem.FolderName = folder.Name;
											distributionItem.TargetFolderPath = FileSplitHelper.GetFullPath(folder);
										}
									}

									if (accountInfo.Length > 2)
									{
										// The prefixes are checked in this order on the uppercased
										// value and removed from it, so stored user and group ids
										// are uppercase. Private and public groups both resolve
										// GroupName through the workspace group lookup.
										if (accountInfo[2].ToUpper().IndexOf("URN:LANVIVIO:USER.") >= 0)
										{
											distributionItem.userId = accountInfo[2].ToUpper().Trim().Replace("URN:LANVIVIO:USER.", String.Empty);
										}
										else if (accountInfo[2].ToUpper().IndexOf("USR.") >= 0)
										{
											distributionItem.userId = accountInfo[2].ToUpper().Trim().Replace("USR.", String.Empty);
										}
										else if (accountInfo[2].ToUpper().IndexOf("GRP.PRV.") >= 0)
										{
											distributionItem.groupId = accountInfo[2].ToUpper().Trim().Replace("GRP.PRV.", String.Empty);
											AbstractUserGroup group = WSBHelper.GetWorkspaceGroupWithId(distributionItem.groupId, distributionItem.WorkspaceId);
											if (group != null)
											{
												distributionItem.GroupName = group.Name;
											}
										}
										else if (accountInfo[2].ToUpper().IndexOf("GRP.PUB.") >= 0)
										{
											distributionItem.groupId = accountInfo[2].ToUpper().Trim().Replace("GRP.PUB.", String.Empty);
											AbstractUserGroup group = WSBHelper.GetWorkspaceGroupWithId(distributionItem.groupId, distributionItem.WorkspaceId);
											if (group != null)
											{
												distributionItem.GroupName = group.Name;
											}
										}
									}

									if (accountInfo.Length > 3)
									{
										// The permission accepts the full word or its first
										// letter, in any case. Any other value leaves Permission
										// unchanged.
										if (accountInfo[3].ToUpper().Trim() == "SEE" || accountInfo[3].Trim().ToUpper() == "S")
										{
											distributionItem.Permission = FileSplitPermissions.SEE;
										}
										else if (accountInfo[3].Trim().ToUpper() == "CONTROL" || accountInfo[3].Trim().ToUpper() == "C")
										{
											distributionItem.Permission = FileSplitPermissions.CONTROL;
										}
									}

									if (accountInfo.Length > 4)
									{
										workspace = (AbstractWorkspace)Context.currentContext.User.getWorkspace(distributionItem.WorkspaceId);

										if (workspace != null)
										{
											// The publication title is only taken for workspaces
											// that are not ARC-enabled.
											if (!workspace.ArcEnabled)
											{
												distributionItem.PublicationTitle = accountInfo[4].Trim();
											}
										}
									}
									// The mapping column is the parsed file name, so it relies on
									// the file name part having been present.
									distributionItem.MappingColumnName = distributionItem.FileName.Trim();

									if (accountInfo.Length > 5)
									{
										if (workspace != null)
										{
											// The date is parsed only when the workspace settings
											// enable effective dates. The current culture is tried
											// first and en-US second; if both fail, the item and
											// the distribution are marked invalid.
											if (workspaceSetting != null && workspaceSetting.EffectiveDateEnabled)
											{
												DateTime effectiveDate;
												if (DateTime.TryParse(accountInfo[5], out effectiveDate))
												{
													distributionItem.EffectiveDate = DateTime.Parse(accountInfo[5]);
												}
												else
												{
													try
													{
														distributionItem.EffectiveDate = DateTime.Parse(accountInfo[5], CultureInfo.GetCultureInfo("en-us"));
													}
													catch (FormatException ex)
													{
														distributionItem.EffectiveDate = null;
														distributionItem.EffectiveDateErrorCode = "FileSplit_InvalidEffectiveDate";
														distributionItem.IsValid = false;
														isValid = false;
														ILCException.HandleException(ex, LogMessageType.ERROR);
													}
												}

											}
										}
										else
										{
											distributionItem.EffectiveDate = null;
										}
									}

									if (accountInfo.Length > 6)
									{
										// D1 or DRMON prevents printing and saving, D2 or DRMOFF
										// allows both, and D3 or DRMONALLOWPRINTING prevents only
										// saving. Any other value keeps the item's existing flags.
										if (accountInfo[6].Trim().ToUpper() == "DRMON" || accountInfo[6].Trim().ToUpper() == "D1")
										{
											distributionItem.PreventPrinting = true;
											distributionItem.PreventSaving = true;
										}
										else if (accountInfo[6].Trim().ToUpper() == "DRMOFF" || accountInfo[6].Trim().ToUpper() == "D2")
										{
											distributionItem.PreventPrinting = false;
											distributionItem.PreventSaving = false;
										}
										//Allow printing, prevent saving
										else if (accountInfo[6].Trim().ToUpper() == "DRMONALLOWPRINTING" || accountInfo[6].Trim().ToUpper() == "D3")
										{
											distributionItem.PreventPrinting = false;
											distributionItem.PreventSaving = true;
										}
									}

									// Cleared before the optional alert field, so an error code is
									// only present when that field is given and not recognised.
									distributionItem.SendAlertErrorCode = null;

									if (accountInfo.Length > 7)
									{
										// These are substring tests checked in order, so any value
										// containing "SAT" counts as TRUE before the FALSE and
										// DELAY checks are reached.
										if (accountInfo[7].Trim().ToUpper().IndexOf("SENDALERTTRUE") >= 0 || accountInfo[7].Trim().ToUpper().IndexOf("SAT") >= 0)
										{
											distributionItem.SendAlert = SendAlertType.TRUE;
										}
										else if (accountInfo[7].Trim().ToUpper().IndexOf("SENDALERTFALSE") >= 0 || accountInfo[7].Trim().ToUpper().IndexOf("SAF") >= 0)
										{
											distributionItem.SendAlert = SendAlertType.FALSE;
										}
										else if (accountInfo[7].Trim().ToUpper().IndexOf("SENDALERTDELAY") >= 0 || accountInfo[7].Trim().ToUpper().IndexOf("SAD") >= 0)
										{
											distributionItem.SendAlert = SendAlertType.DELAY;
										}
										else
										{
											distributionItem.SendAlertErrorCode = "FileSplit_InvalidAlertFormat";
											distributionItem.IsValid = false;
										}

										// With alerts off, the immediate-alert override and the
										// sender's copy are both switched off; any other alert
										// type enables the override.
										if (distributionItem.SendAlert == SendAlertType.FALSE)
										{
											distributionItem.OverridePreferenceImmediateAlertEnabled = false;
											distributionItem.SendMeAlertCopy = false;
										}
										else
										{
											distributionItem.OverridePreferenceImmediateAlertEnabled = true;
										}
									}
								}
							}
						}
						catch (ILCBaseApplicationException ile)
						{
							//Log the complete reference and throw it out to the Job ProcessJob
							ILCException.HandleException(ile, LogMessageType.ERROR);
							// Application exceptions end the whole scan and are passed to the
							// calling job; the finally block below still closes the document and
							// removes the temp copy.
							throw ile;
						}
						catch (Exception ex)
						{
							// Any other failure marks the item and the distribution invalid, but
							// the item is still added below so it can be reported.
							distributionItem.IsValid = false;
							isValid = false;
							ILCException.HandleException(ex, LogMessageType.ERROR);
						}
						distributionItems.Add(distributionItem);
					}
				}
			}
			catch (ILCBaseApplicationException ile)
			{
				ILCException.HandleException(ile, LogMessageType.ERROR);
				throw ile;
			}
			catch (Exception ex)
			{
				// Other exceptions outside an item are logged and not rethrown, so items already
				// added stay in the list.
				ILCException.HandleException(ex, LogMessageType.ERROR);
			}
			finally
			{
				doc.Close();
				// The copy is deleted only when it was made here and its path differs from the
				// source, compared without regard to case. A failed delete is ignored.
				if (isTempCopy && string.Compare(tempPdfPath, templateFileSource.FilePath, true) != 0)
				{
					try
					{
						File.Delete(tempPdfPath);
					}
					catch
					{
						//Eat the exception
					}
				}
			}
		}

		/// <summary>
		/// Returns SUCCESS unless the distribution's workspace is found and reports that it is in
		/// the sync queue, in which case it returns FAILED with error code IL_2_50_5.
		/// </summary>
		public WSBResponse CheckIfWorkspaceInQueue()
		{
			WSBResponse wsbResponse = new WSBResponse();
			wsbResponse.MainResponse = Response.SUCCESS;

			AbstractWorkspace ws = (AbstractWorkspace)Context.currentContext.User.getWorkspace(workspaceId);
			if (ws != null)
			{
				// Starts as true, so a workspace whose queue check throws is treated as queued and
				// reported as FAILED.
				bool isInQueue = true;
					try
					{
						isInQueue = ws.IsInSynchQueue();
					}
					catch(Exception ex)
					{
						ILCException.HandleException(new Exception(ex.ToString()));
					}

				if (isInQueue)
				{
					wsbResponse.MainResponse = Response.FAILED;
					wsbResponse.ErrorCode = "IL_2_50_5";
				}
			}

			return wsbResponse;
		}

		/// <summary>
		/// Walks the path segments below the top-level folder, finding or creating each child in
		/// turn. It records the deepest folder's id and index on the item and returns that deepest
		/// folder.
		/// </summary>
		private AbstractFolder CreateSubFolders(DistributionItem distributionItem, string[] targetFolders, AbstractWorkspace workspace, AbstractFolder parentFolder, bool allowCreateFolder)
		{
			//start from 1 to skip the Root
			for (int i = 1; i < targetFolders.Length; i++)
			{
				FolderDetails fd = new FolderDetails();
				fd.IsNewlyCreated = false;

				AbstractFolder tempFolder = WSBHelper.GetMappedChildFolder(parentFolder, targetFolders[i]);
				if (tempFolder == null && allowCreateFolder)
				{
					// The && binds tighter than ||, so missing intermediate folders are always
					// created, while the last segment is created only when IsCreateFolder is set.
					// For example, with segments A\B\C, B is created if it is missing, but C is
					// created only with IsCreateFolder.
					if (DistributionSettings.IsCreateFolder && i == targetFolders.Length - 1 || i < targetFolders.Length - 1)
					{
						workspace.CreateContent(targetFolders[i], CreateContentType.FOLDER, parentFolder, ContentLocation.NONQUEUE, workspace.Indexed, false);

						// The new folder is looked up again by name because CreateContent does not
						// return it here.
						tempFolder = WSBHelper.GetMappedChildFolder(parentFolder, targetFolders[i]);
						fd.IsNewlyCreated = true;
						distributionItem.newFolderCreated = true;
					}
				}

				// folderId and folderIndex are overwritten on each level, so they end up pointing
				// at the deepest folder. foldersInfo gets one entry for each level, in order.
				distributionItem.folderId = tempFolder.CurrentID;
				fd.Id = tempFolder.CurrentID;
				distributionItem.folderIndex = tempFolder.Id.Index;
				distributionItem.foldersInfo.Add(fd);
				parentFolder = tempFolder;
			}
			return parentFolder;
		}

		/// <summary>
		/// Finds the publication named by the item under parentFolder, or creates it if it is
		/// missing. It adds the publication to the objects that will receive permissions, applies
		/// the effective date when the workspace enables it, and stores its id and index on the
		/// item.
		/// </summary>
		private AbstractFolder CreatePublication(DistributionItem distributionItem, AbstractWorkspace workspace, AbstractFolder parentFolder, List<AbstractContent> permissionBusinessObjects)
		{
			AbstractFolder publicationFolder = WSBHelper.GetMappedChildFolder(parentFolder, distributionItem.PublicationTitle);
			if (publicationFolder == null)
			{
				workspace.CreateContent(distributionItem.PublicationTitle, CreateContentType.PUBLICATION, parentFolder, ContentLocation.NONQUEUE, workspace.Indexed, false);

				publicationFolder = WSBHelper.GetMappedChildFolder(parentFolder, distributionItem.PublicationTitle);
				distributionItem.newPublicationCreated = true;
			}
			permissionBusinessObjects.Add(publicationFolder);

			if (workspace != null && workspace.EffectiveDateEnabled)
			{
				publicationFolder.setEffectiveDate(distributionItem.EffectiveDate);
				publicationFolder.EffectiveDateHasChanged = true;
			}

			distributionItem.publicationId = publicationFolder.CurrentID;
			distributionItem.publicationIndex = publicationFolder.Id.Index;
			parentFolder = publicationFolder;
			return publicationFolder;
		}

		/// <summary>
		/// Finds the first path segment as a top-level folder of the distribution's own
		/// workspaceId, and creates it at the workspace root when it is missing and creation is
		/// allowed. Unlike the subfolders, this is not gated by IsCreateFolder.
		/// </summary>
		private AbstractFolder CreateTopLevelFolder(DistributionItem distributionItem, string[] targetFolders, AbstractWorkspace workspace, bool allowCreateFolder)
		{
			AbstractFolder tempFolder;
			FolderDetails fd = new FolderDetails();
			fd.IsNewlyCreated = false;
			//***************Create the top folder first***************//
			tempFolder = WSBHelper.GetMappedTopLevelFolder(targetFolders[0], workspaceId);
			if (tempFolder == null && allowCreateFolder)
			{
				workspace.CreateContent(targetFolders[0], CreateContentType.FOLDER, workspace, ContentLocation.NONQUEUE, workspace.Indexed, false);
				tempFolder = WSBHelper.GetMappedTopLevelFolder(targetFolders[0], workspaceId);

				distributionItem.newFolderCreated = true;
				fd.IsNewlyCreated = true;
			}
			distributionItem.folderId = tempFolder.CurrentID;
			fd.Id = tempFolder.CurrentID;
			distributionItem.folderIndex = tempFolder.Id.Index;
			distributionItem.foldersInfo.Add(fd);
			return tempFolder;
		}

		/// <summary>
		/// Makes sure the item's group exists, creating it when the settings allow. It then builds
		/// one group permission from the item's permission and protection flags and sets that
		/// permission as the only entry on every collected content object.
		/// </summary>
		private void AssignGroupPermissions(DistributionItem distributionItem, AbstractWorkspace workspace, List<AbstractContent> permissionBusinessObjects)
		{
			WorkspaceUserGroup tempGroup;
			// A group is created only if it does not exist, creation is enabled, this item has not
			// already created it, folder permissions are off and ApplyPermissions is on.
			if (!WSBHelper.IsWorkspaceGroupExist(distributionItem.GroupName, workspaceId) && DistributionSettings.IsCreateGroup && !distributionItem.newGroupCreated && !distributionItem.ApplyFolderPermissions && distributionItem.ApplyPermissions)
			{
				// Workspace Group not exist, create a new group
				tempGroup = workspace.ObjectFactory.createWorksapceGroup(workspace);
				tempGroup.Name = distributionItem.GroupName;
				tempGroup.GroupDetails.GroupName = distributionItem.GroupName;

				// ARC workspaces get a WORKSPACE group with FtsEnabled "F"; other workspaces get a
				// PRIVATE group.
				if (workspace.ArcEnabled)
				{
					tempGroup.FtsEnabled = "F";
					tempGroup.GroupType = "WORKSPACE";
				}
				else
				{
					tempGroup.FtsEnabled = null;

					//6.0 While creating private group from Fileup, setting Group Type as PRIVATE same as msver
					tempGroup.GroupType = "PRIVATE";
				}

				try
				{
					workspace.CreateWorkspaceGroup(tempGroup.GroupDetails);
					distributionItem.newGroupCreated = true;
				}
				catch (SessionExpiredException ex)
				{
					// Session and communication failures are rethrown to the caller. Any other
					// failure is logged and recorded on the item, and the distribution status
					// becomes ERROR.
					throw ex;
				}
				catch (WebServiceCommunicationException ex)
				{
					throw ex;
				}
				catch (Exception ex)
				{
					ILCException.HandleException(ex);
					distributionItem.newGroupCreated = false;
					distributionItem.AddErrorMessage(ILResources.GetString("FileSplit_FailedCreateGroup"));
					status = DistributionStatus.ERROR;
				}
			}
			// The group is looked up by name again whether or not it was just created. If it still
			// cannot be found, no permission is assigned.
			tempGroup = WSBHelper.GetWorkspaceGroup(distributionItem.GroupName, workspaceId);
			if (tempGroup != null)
			{
				distributionItem.groupId = tempGroup.CurrentID;

				bool canEdit = false;
				bool canEditProperties = false;
				ProtectionType protection = ProtectionType.PRINT_SAVE;

				// Both levels allow editing; only CONTROL also allows editing properties.
				if (distributionItem.Permission == FileSplitPermissions.CONTROL)
				{
					canEditProperties = true;
					canEdit = true;
				}
				else
				{
					canEditProperties = false;
					canEdit = true;
				}

				// The protection starts as PRINT_SAVE. PreventSaving sets SAVE, and
				// PreventPrinting is checked last, so when both flags are set the result is PRINT.
				if (distributionItem.PreventSaving)
				{
					protection = ProtectionType.SAVE;
				}

				if (distributionItem.PreventPrinting)
				{
					protection = ProtectionType.PRINT;
				}

				if (permissionBusinessObjects != null && permissionBusinessObjects.Count > 0)
				{
					//5.4 - Override Permission for Folders
					// assign default folder permissions to the new publication

					//5.6 - updated as per new GroupPermissionGenerator definition.
					GroupPermission gp = GroupPermissionGenerator.Instance.GenerateGroupPermission(workspace, tempGroup, protection, canEdit ? Lanvivio.Common.BusinessObject.PermissionApplied.ON : Lanvivio.Common.BusinessObject.PermissionApplied.OFF, canEditProperties ? Lanvivio.Common.BusinessObject.PermissionApplied.ON : Lanvivio.Common.BusinessObject.PermissionApplied.OFF, PermissionApplied.OFF, PermissionApplied.OFF, PermissionApplied.OFF);
					// The override flag is set only when the workspace enables folder
					// permissioning.
					if (gp != null && workspace.WorkspaceSettings.FolderPermissioningEnabled)
					{
						gp.SetOverride(true);
					}

					// The same GroupPermission instance is shared by all the objects. Any existing
					// list is replaced, so the generated permission is the only one left, and each
					// object is marked as having new permissions pending.
					foreach (AbstractContent businessObject in permissionBusinessObjects)
					{
						if (businessObject.GroupPermissionList != null)
						{
							businessObject.GroupPermissionList.Clear();
							businessObject.GroupPermissionList = new List<GroupPermission>();
						}
						else
						{
							businessObject.GroupPermissionList = new List<GroupPermission>();
						}

						businessObject.GroupPermissionList.Add(gp);
						// set NEW PERMISSIONS PENDING flag
						businessObject.setStatus(ChangeStatus.NEW_PERMISSION_PENDING);
					}
				}
			}
		}

		/// <summary>
		/// Adds up the byte lengths of the generated files that exist on disk. Items with no
		/// generated path, or whose file is missing, add nothing, so an empty list gives 0.
		/// </summary>
		private double CalculateSize()
		{
			double totalFileSize = 0;

			foreach (DistributionItem distributionItem in distributionItems)
			{
				if (distributionItem.GeneratedFilePath != null)
				{
					FileInfo fileInfo = new FileInfo(distributionItem.GeneratedFilePath);
					if (fileInfo != null && fileInfo.Exists && fileInfo.Length >= 0)
						totalFileSize += fileInfo.Length;

				}
			}
			return totalFileSize;
		}

		/// <summary>
		/// Resets each mapping column in the settings that is not among the data file's Excel
		/// headers to the data file's unique field. It does nothing when there is no data file.
		/// </summary>
		public void MappingColumnCorrection()
		{
			if (dataFileSource == null)
			{
				return;
			}

			//This method will go through all the mapping columns make suer its part of the datafile, else reset that to uniqueExcelField
			if (DistributionSettings.FileNameasPDF != null && DistributionSettings.FileNameasPDF.UseMapingColumn != null && !String.IsNullOrEmpty(DistributionSettings.FileNameasPDF.UseMapingColumn) && !CheckColumnExist(dataFileSource.ExcelHeaders, DistributionSettings.FileNameasPDF.UseMapingColumn))
			{
				DistributionSettings.FileNameasPDF.UseMapingColumn = dataFileSource.UniqueExcelField;
			}

			if (DistributionSettings != null && DistributionSettings.FolderNameLookup != null && DistributionSettings.FolderNameLookup.UseMapingColumn != null && !String.IsNullOrEmpty(DistributionSettings.FolderNameLookup.UseMapingColumn) && !CheckColumnExist(dataFileSource.ExcelHeaders, DistributionSettings.FolderNameLookup.UseMapingColumn))
			{
				DistributionSettings.FolderNameLookup.UseMapingColumn = dataFileSource.UniqueExcelField;
			}

			if (DistributionSettings != null && DistributionSettings.PublicationTitle != null && DistributionSettings.PublicationTitle.UseMapingColumn != null && !String.IsNullOrEmpty(DistributionSettings.PublicationTitle.UseMapingColumn) && !CheckColumnExist(dataFileSource.ExcelHeaders, DistributionSettings.PublicationTitle.UseMapingColumn))
			{
				DistributionSettings.PublicationTitle.UseMapingColumn = dataFileSource.UniqueExcelField;
			}

			if (DistributionSettings != null && DistributionSettings.GroupLookup != null && DistributionSettings.GroupLookup.UseMapingColumn != null && !String.IsNullOrEmpty(DistributionSettings.GroupLookup.UseMapingColumn) && !CheckColumnExist(dataFileSource.ExcelHeaders, DistributionSettings.GroupLookup.UseMapingColumn))
			{
				DistributionSettings.GroupLookup.UseMapingColumn = dataFileSource.UniqueExcelField;
			}
		}

		/// <summary>
		/// For PDF and PREPENDXDOC distributions with an example target folder, it finds the first
		/// in-range data row whose unique-field value appears inside an example path segment. The
		/// text before and after that value becomes the folder name prefix and suffix.
		/// </summary>
		private void PrepopulatePrefixSuffix()
		{
			DataSet dsExcel = dataFileSource.excelDS;

			bool folderGenerated = false;

			int currentRow = 1; ;

			//This mode generates an Example as specified by the operator, will overwrite old values
			if (distributionType == DistributionType.PDF || distributionType == DistributionType.PREPENDXDOC)
			{
				if (!String.IsNullOrEmpty(DistributionSettings.ExampleTargetFolder))
				{
					//we have something in example, now parse it
					string[] examples = null;
					//we dont need to care about the \ at front, since this is a complete path
					examples = DistributionSettings.ExampleTargetFolder.Split(new char[] { '\\' });
					if (dsExcel.Tables.Count > 0)
					{
						foreach (DataRow row in dsExcel.Tables[0].Rows)
						{
							// Rows with no unique-field value are skipped and not counted, so
							// currentRow counts only rows that have a value.
							if (row.IsNull(dataFileSource.UniqueExcelField))
								continue;// we are past it


							if (folderGenerated) // if folder is already generated no need to go through rest of the file
							{
								// The method returns when the next row is read, so every segment
								// of the row that matched is still processed first.
								return;
							}
							else
							{
								// Only rows between FirstRowToImport and LastRow are used, both
								// shifted by dsColumnHeaderDifference; currentRow still advances
								// for rows outside that range.
								if (currentRow >= dataFileSource.FirstRowToImport - dataFileSource.dsColumnHeaderDifference && currentRow <= dataFileSource.LastRow - dataFileSource.dsColumnHeaderDifference)
								{

									if (DistributionSettings != null)
									{

										foreach (DataColumn col in dsExcel.Tables[0].Columns)
										{
											if (dataFileSource.UniqueExcelField == col.ColumnName)
											{
												//use only if there is a value in the data table
												if (row[col] != null)
												{
													//lookup value in csv
													string value = row[col].ToString().Trim();
													//lookup this value in one of the nodes
													//since folder will always be in this list,
													//we dont have to worry of disalditation check is done
													if (examples != null)
													{
														for (int i = 0; i < examples.Length; i++)
														{
															// Index 0 is excluded, so a segment that starts with
															// the value, or a value that is empty, never
															// matches. For example, with the value "001" and the
															// segment "ACME-001-Reports", IndexOf gives 4, which
															// sets the prefix "ACME-" and the suffix "-Reports".
															if (examples[i].IndexOf(value) > 0) //this is not the first node
															{
																if (DistributionSettings.FolderNameLookup != null)
																{
																	DistributionSettings.FolderNameLookup.BeforeMappingColumnText = examples[i].Substring(0, examples[i].IndexOf(value));
																	DistributionSettings.FolderNameLookup.AfterMappingColumnText = examples[i].Substring(examples[i].IndexOf(value) + value.Length);
																	//reset old value as we are overwriting with new ones
																	DistributionSettings.FolderNameLookup.UseMapingColumn = null;
																	//We dont need this dontation anymour
																	folderGenerated = true;
																}
															}
														}
													}
												}
											}
										}
									}


								}
								currentRow++;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Removes characters that aren't allowed in document names in ARC
		/// </summary>
		/// <param name="contentName"></param>
		/// <returns></returns>
		private string RemoveInvalidArcDocumentCharacters(string contentName)
		{
			if (String.IsNullOrEmpty(contentName))
			{
				return contentName;
			}

			char[] notAllowedChars = ArcDocumentValidation.NotAllowedChars;

			// Splitting on the not-allowed characters and joining the pieces with nothing in
			// between removes every occurrence of them.
			string[] splitContentName = contentName.Split(notAllowedChars);

			//if atleast one non allowed character was foud in the content name...
			if (contentName.IndexOfAny(notAllowedChars) >= 0)
			{
				contentName = String.Join(String.Empty, splitContentName);
			}

			//Checking for Unsupported URL encoded characters
			if (CommonUtilities.HasAnyEncodedCharacters(contentName))
			{
				contentName = CommonUtilities.ReplaceUnsupportedEncodedChars(contentName, ArcDocumentValidation.NotAllowedChars, String.Empty);
			}

            if(contentName.IndexOf('\t') >= 0)
            {
                contentName = contentName.Replace(('\t').ToString(), String.Empty);
            }

			//5.5.8 CSMW#452937 Omit leading spaces, underscores, dashes, or colon characters ':'
			if (!string.IsNullOrEmpty(contentName))
			{
				char[] otherNotAllowedChars = ArcDocumentValidation.NotAllowedStartingStr.ToCharArray();
				if (otherNotAllowedChars != null && otherNotAllowedChars.Length > 0)
				{
					// Only leading characters from NotAllowedStartingStr are removed; the same
					// characters later in the name are kept.
					contentName = contentName.TrimStart(otherNotAllowedChars);
				}
			}
			if (string.IsNullOrEmpty(contentName) || contentName.Length == 0)
			{
				contentName = "[NO NAME]";
			}

			return contentName;
		}

		/// <summary>
		/// Removes characters that aren't allowed in document names in X5
		/// </summary>
		/// <param name="contentName"></param>
		/// <returns></returns>
		private string RemoveInvalid5XDocumentCharacters(string contentName)
		{
			//5.6 - removed requirement of X5 compatibility, now X5 and ARC acts the same
			//remove NotAllowedStr2
			contentName = contentName.Replace(X5AttachmentValidation.NotAllowedStr2, string.Empty);

			//then remove NotAllowedChars from the contentName
			string[] splitContentName = contentName.Split(X5AttachmentValidation.NotAllowedChars);

			contentName = String.Join(String.Empty, splitContentName);

			return contentName;
		}
	}
}
