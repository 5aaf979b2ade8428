/*
 * Manages a workspace's in-memory content tree and its related data: reloading or dropping cached
 * state, deleting and undeleting content, groups and users, resolving source IDs to current IDs,
 * and saving per-user preferences. Most bulk operations loop over the given objects, stop at the
 * first FAILED result, and then call Reindex only when the last processed object succeeded.
 * Lookups walk the shared topFolders list depth-first and return the first match. Two communicator
 * properties are created on first access by reflection from a configured assembly and kept for
 * later calls. Exceptions are usually logged through ILCException and turned into a FAILED
 * response rather than thrown.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters;

using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Utilities.Locale;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Platform.ObjectImpl.WorkspaceClone;
using Lanvivio.Platform.PersistenceHelper;

using System.Reflection;
using Lanvivio.Common.BusinessObject;

using System.Configuration;

using System.Linq;


#endregion

namespace Lanvivio.Platform.ObjectImpl
{
	/// <summary>
	/// Encapsulate a workspace
	/// </summary>
	public abstract partial class AbstractWorkspace : AbstractBusinessObject, IWorkspace
	{
		#region IWorkspace Members

		/// <summary>
		/// Retrieves the workspace structure and metadata from backend
		/// </summary>
		public virtual Response RetrieveWorkspaceFromServerForDownload()
		{
			// Clears the bulk-upload, change and load flags before reloading, so the new load is
			// not judged by the results of an earlier one.
			MarkForBulkDocumentUpload = false;
			
			IsContainChanged = false;		
			loaded = false;
			FoldersLoadFailed = false;
			DocumentsLoadFailed = false;

			FoldersLoadFailed = false;
			DocumentsLoadFailed = false;
			
			// The old top-level folders are cleared before LoadWorkspaceForDownload runs, so the
			// previous tree is not kept next to the newly loaded one.
			if (topFolders != null)
				topFolders.Clear();

			LoadWorkspaceForDownload();

			// There is no try block, so an exception from the load reaches the caller; otherwise
			// the result is always SUCCESSFUL.
			MarkDirty();

			return Response.SUCCESSFUL;
		}

		/// <summary>
		/// Returns every load, change and upload flag to false, so the workspace is treated as not
		/// loaded.
		/// </summary>
		public virtual Response RemoveWorkspaceFromCache()
		{
			MarkForBulkDocumentUpload = false;			
			loaded = false;
			FoldersLoadFailed = false;
			DocumentsLoadFailed = false;
			OnlyDocumentLoaded = false;
			isDocsDownloaded = false;
			OnlyFoldersLoaded = false;
			IsContainChanged = false;
			IsWorkSpaceSettingLoad = false;
			IsWorkSpaceDataLoaded = false;
			IsWorkSpaceMetaDataLoaded = false;
			TempVarWasExchangeDirty = false;
			hasAnyChangesToBeUploaded = false;

			// topFolders and workspaceUsers are emptied but kept as objects, while groups, field
			// definitions and cloning options are emptied and then set to null.
			if (topFolders != null)
				topFolders.Clear();
			
			if (workspaceUsers != null)
				workspaceUsers.Clear();
			if (workspaceGroups != null)
			{
				workspaceGroups.Clear();
				workspaceGroups = null;
			}
			if (FieldDefinitions != null)
			{
				FieldDefinitions.Clear();
				FieldDefinitions = null;
			}
			if (wsCloningOptions != null)
			{
				if (wsCloningOptions.WorkspaceCloningOptionList != null)
					wsCloningOptions.WorkspaceCloningOptionList.Clear();
	
				wsCloningOptions = null;
			}

            // The permission generators and the permissions clipboard are reached through their
            // Instance members, so their pools are emptied as well as this workspace's own data.
            UserPermissionGenerator.Instance.ClearPermissionPool();
            GroupPermissionGenerator.Instance.ClearPermissionPool();

            ContentPermissionsClipboard.Instance.EmptyClipboard();

            return Response.SUCCESSFUL;	
		}		

		/// <summary>
		/// Delete a Workspace object from the Workspace (monitors changes on the objects)
		/// </summary>
		/// <param name="selectedObjects">IBusinessObject array</param>
		/// <returns>Response indicating request status(failed or successful)</returns>
		public virtual Response DeleteSingle(IBusinessObject[] selectedObjects)
		{
			ILCLogging.HandleLogging("Entered AbstractWorkspace DeleteSingle ", LogMessageType.INFO, LogMessagePriority.LOW);

			// The result starts as FAILED, so a null array, an empty array or one holding only
			// nulls returns FAILED.
			Response retVal = Response.FAILED;

			try
			{
				if (selectedObjects != null)
				{
					foreach (IBusinessObject source in selectedObjects)
					{
						if (source != null)
						{							
							AbstractBusinessObject curObject = source as AbstractBusinessObject;	
							AbstractBusinessObject Curobjparent;

							// Each parent is read before DeleteSingle runs on the object. The
							// parent is then marked dirty whether or not that delete succeeded,
							// because the mark comes before the failure check.
							if (curObject is AbstractFolder)
                                Curobjparent = curObject as Lanvivio.Platform.ObjectImpl.AbstractFolder != null ? (curObject as Lanvivio.Platform.ObjectImpl.AbstractFolder).Parent as AbstractBusinessObject : null;
							else if (curObject is AbstractDocument)
                                Curobjparent = (((AbstractDocument)curObject).Parent as AbstractBusinessObject);
							else
								Curobjparent = null;

							// If source is not an AbstractBusinessObject, curObject is null, this
							// call throws, and the catch block returns FAILED.
							retVal = curObject.DeleteSingle();
							
							//Deleting the folder or document will make existing share info invalid -> remark it as dirty
							if(Curobjparent != null)
								Curobjparent.MarkDirty();

							// Processing stops at the first failure, and objects deleted before it
							// stay deleted. For example, with [a, null, b] where b fails, a is
							// deleted, the null entry is skipped, and FAILED is returned without a
							// Reindex.
							if (retVal == Response.FAILED) break;
						}
					}
					
					// Reindex and the duplicate-name checks run only when the last processed
					// object reported SUCCESSFUL.
					if (retVal == Response.SUCCESSFUL)
					{						
						Reindex();

						//at the end, check and pop-up the duplicate message to user
						foreach (IBusinessObject source in selectedObjects)
						{
							checkNameForDupAndAdjustIfNeeded(source as AbstractContent);							
						}

					}
				}
			}
			catch (Exception ex)
			{
				// Any exception is logged and reported as FAILED instead of being thrown again.
				retVal = Response.FAILED;
				ILCException.HandleException(ex, LogMessageType.ERROR);
			}

			ILCLogging.HandleLogging("Exiting AbstractWorkspace DeleteSingle ", LogMessageType.INFO, LogMessagePriority.LOW);

			return retVal;
		}

        /// <summary>
        /// ILClient specific plug-in function
        /// </summary>
        /// <param name="groups"></param>
        /// <param name="unDeleteUsers"></param>
        /// <returns></returns>
		public WSBResponse UnDeleteWorkspaceGroups(IBusinessObject[] groups, bool unDeleteUsers)
		{
			ILCLogging.HandleLogging("Entered AbstractWorkspace UnDeleteWorkspaceGroups ", LogMessageType.INFO, LogMessagePriority.LOW);

			// MainResponse starts as FAILED, so an array with no usable group returns FAILED.
			WSBResponse retVal = new WSBResponse();
			retVal.MainResponse = Response.FAILED;

			try
			{
				if (groups != null)
				{
					foreach (IBusinessObject source in groups)
					{
						if (source != null)
						{
							AbstractBusinessObject curObject = source as AbstractBusinessObject;

							// Groups are undeleted one at a time, and the loop stops at the first
							// group that fails.
							retVal.MainResponse = curObject.Undelete();
							if (retVal.MainResponse == Response.FAILED) break;
						}
					}
					// This step runs whenever unDeleteUsers is true, whatever the group results
					// were. Each entry is cast to WorkspaceUserGroup to reach its members.
					if (unDeleteUsers)
					{
						foreach (IBusinessObject source in groups)
						{
							((WorkspaceUserGroup)source).UnDeleteMembers();
						}
					}
				}
			}
			catch (Exception ex)
			{
				retVal.MainResponse = Response.FAILED;
				ILCException.HandleException(ex, LogMessageType.ERROR);
			}

			ILCLogging.HandleLogging("Exiting AbstractWorkspace UnDeleteWorkspaceGroups ", LogMessageType.INFO, LogMessagePriority.LOW);

			return retVal;
		}

		/// <summary>
		/// ILClient specific plug-in function
		/// </summary>
		/// <param name="groups"></param>
		/// <param name="deleteUsers"></param>
		/// <returns></returns>
		public WSBResponse DeleteWorkspaceGroups(IBusinessObject[] groups, bool deleteUsers)
		{
			ILCLogging.HandleLogging("Entered AbstractWorkspace DeleteWorkspaceGroups ", LogMessageType.INFO, LogMessagePriority.LOW);

			WSBResponse retVal = new WSBResponse();
			retVal.MainResponse = Response.FAILED;

			try
			{
				if (groups != null)
				{
					foreach (IBusinessObject source in groups)
					{
						if (source != null)
						{
							AbstractBusinessObject curObject = source as AbstractBusinessObject;

							// Groups are deleted in array order, and the loop stops at the first
							// group that fails.
							retVal.MainResponse = curObject.Delete();
							if (retVal.MainResponse == Response.FAILED) break;
						}
					}
					// Members are deleted after the group loop, and only when every group in the
					// array was deleted.
					if (deleteUsers && retVal.MainResponse == Response.SUCCESSFUL)
					{
						foreach (IBusinessObject source in groups)
						{
							if (source != null)
								((WorkspaceUserGroup)source).DeleteMembers();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// An exception, including a failed cast to WorkspaceUserGroup, is logged and
				// reported as FAILED.
				retVal.MainResponse = Response.FAILED;
				ILCException.HandleException(ex, LogMessageType.ERROR);
			}

			ILCLogging.HandleLogging("Exiting AbstractWorkspace DeleteWorkspaceGroups ", LogMessageType.INFO, LogMessagePriority.LOW);

			return retVal;
		}
        /// <summary>
        /// ILClient specific plug-in function
        /// </summary>
        /// <param name="users"></param>
        /// <param name="customAlertNote"></param>
        /// <returns></returns>
		public WSBResponse DeleteWorkspaceUsers(IBusinessObject[] users, string customAlertNote)
		{
			ILCLogging.HandleLogging("Entered AbstractWorkspace DeleteWorkspaceUsers ", LogMessageType.INFO, LogMessagePriority.LOW);

			WSBResponse retVal = new WSBResponse();
			retVal.MainResponse = Response.FAILED;

			try
			{
				// The note is stored on the workspace before any user is deleted, so it is already
				// set when each Delete call runs, and it stays set after this method returns.
				removeUserCustomAlertNote = customAlertNote;

				if (users != null)
				{
					foreach (IBusinessObject source in users)
					{
						if (source != null)
						{
							AbstractBusinessObject curObject = source as AbstractBusinessObject;

							// Users are deleted in order, and the loop stops at the first failure.
							// A null array leaves the result as FAILED.
							retVal.MainResponse = curObject.Delete();
							if (retVal.MainResponse == Response.FAILED) break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				retVal.MainResponse = Response.FAILED;
				ILCException.HandleException(ex, LogMessageType.ERROR);
			}

			ILCLogging.HandleLogging("Exiting AbstractWorkspace DeleteWorkspaceUsers ", LogMessageType.INFO, LogMessagePriority.LOW);

			return retVal;
		}

		/// <summary>
		/// Delete a Workspace object from the Workspace (monitors changes on the objects)
		/// </summary>
		/// <param name="selectedObjects">IBusinessObject array</param>
		/// <returns>Response indicating request status(failed or successful)</returns>
		public virtual Response Delete(IBusinessObject[] selectedObjects)
		{
			ILCLogging.HandleLogging("Entered AbstractWorkspace Delete ", LogMessageType.INFO, LogMessagePriority.LOW);

			Response retVal = Response.FAILED;

			try
			{
				// Collects each distinct parent so it is marked dirty only once. For example,
				// deleting two documents from folder F and one from folder G gives [F, G].
				List<IBusinessObject> listDirtyMarkObj = new List<IBusinessObject>();

				if (selectedObjects != null)
				{
					foreach (IBusinessObject source in selectedObjects)
					{
						if (source != null)
						{							
							AbstractBusinessObject curObject = source as AbstractBusinessObject;							

							IBusinessObject curObjparent;

							if (curObject is AbstractFolder)
								curObjparent = ((AbstractFolder)curObject).Parent;								
							else if (curObject is AbstractDocument)
								curObjparent = ((AbstractDocument)curObject).Parent;								
							else
								curObjparent = null;
							
							
							// The parent is recorded even if this delete fails, but the recorded
							// parents are marked dirty only when the whole run ends with
							// SUCCESSFUL.
							retVal = curObject.Delete();

							
							//Mark the parent object dirty
							if (curObjparent != null)
							{
								if (!listDirtyMarkObj.Contains(curObjparent))
									listDirtyMarkObj.Add(curObjparent);
							}
							
							if (retVal == Response.FAILED) break;
						}
					}
					
					// Unlike DeleteSingle, which marks each parent as it goes, this method marks
					// parents dirty only after the last processed object succeeded, and then calls
					// Reindex.
					if (retVal == Response.SUCCESSFUL)
					{
						//If affected objects exist, send them dirty list
						if (listDirtyMarkObj.Count > 0)
						{
							foreach (IBusinessObject dirtyObj in listDirtyMarkObj)
							{
								((AbstractBusinessObject)dirtyObj).MarkDirty();
							}
						}

						Reindex();
					}

				}
			}
			catch (Exception ex)
			{
				retVal = Response.FAILED;
				ILCException.HandleException(ex, LogMessageType.ERROR);
			}

			ILCLogging.HandleLogging("Exiting AbstractWorkspace Delete ", LogMessageType.INFO, LogMessagePriority.LOW);

			return retVal;
		}


		/// <summary>
		/// Delete an array of content objects. 
		/// 
		/// Must only to be used for replication. 
		/// Returns parent folders only if all documents are deleted from one folder similarly all children folders only if all children documents are deleted from one folder.
		/// </summary>
		/// <param name="selectedObjects"></param>
		/// <returns></returns>
		public virtual IBusinessObject[] DeleteWithoutDirtyObjects(IBusinessObject[] selectedObjects)
		{
			// Gathers the objects that the content-level DeleteWithoutDirty calls return, with
			// duplicates removed, and hands them back as the result.
			List<AbstractBusinessObject> newDirtyObjects = new List<AbstractBusinessObject>();

			// A null or empty array skips all work and returns an empty array.
			if (selectedObjects != null && selectedObjects.Length > 0)
			{
				List<AbstractBusinessObject> parentList = new List<AbstractBusinessObject>();

				foreach (IBusinessObject source in selectedObjects)
				{
					if (source != null)
					{
						AbstractBusinessObject parentObject = null;

						// A document's DeleteWithoutDirty returns at most one object, while a
						// folder's returns a list. Both are merged into newDirtyObjects with
						// Contains checks, so each object appears only once.
						if (source is AbstractDocument) // if document then get folder
						{
							parentObject = (source as AbstractDocument).Parent as AbstractBusinessObject;

							AbstractBusinessObject deleteSource = (source as AbstractDocument).DeleteWithoutDirty();

							if (deleteSource != null && !newDirtyObjects.Contains(deleteSource))
								newDirtyObjects.Add(deleteSource);
						}
						else if (source is AbstractFolder) // delete folder and return parent
						{
							parentObject = (source as AbstractFolder).Parent as AbstractBusinessObject;

							List<AbstractBusinessObject> dirtyFolders = (source as AbstractFolder).DeleteWithoutDirty();

							if (dirtyFolders != null && dirtyFolders.Count > 0)
							{
								foreach (AbstractBusinessObject dirtyFolder in dirtyFolders)
								{
									if (dirtyFolder != null && !newDirtyObjects.Contains(dirtyFolder))
										newDirtyObjects.Add(dirtyFolder);
								}
							}
						}

						// Parents of deleted items are collected separately. They are added to the
						// result only if at least one object was returned.
						if (parentObject != null && !parentList.Contains(parentObject))
							parentList.Add(parentObject);
					}
				}

				// If no DeleteWithoutDirty call returned anything, the deletes still happen, but
				// there is no Reindex, IsContainChanged is left unchanged, and the result is
				// empty.
				if (newDirtyObjects != null && newDirtyObjects.Count > 0)
				{
					if (parentList.Count > 0)
					{
						foreach (AbstractBusinessObject parentObj in parentList)
						{
							if (!newDirtyObjects.Contains(parentObj))
								newDirtyObjects.Add(parentObj);
						}
					}

					Reindex();

					if (!IsContainChanged)
						IsContainChanged = true;

					// When a current context exists but has no workspace, this workspace is set as
					// its workspace.
					if (Context.currentContext != null && Context.currentContext.Workspace == null)
						Context.currentContext.Workspace = this;
				}
			}

			return newDirtyObjects.ToArray();
		}

		/// <summary>
		/// Recover the default view of the Workspace
		/// This function will Deep copy and Folders and Documents that have to do anything with Default Views,
		/// or Are in Default Views in their content tree.
		/// If any of these contents have been deleted, than any funciton which is
		/// trying to see this content would incurr an exception as the (MarkUndeleted) of these content
		/// have been marked deleted.
		/// Thus in order for a consistent view of the Workspace. Do Undelete of the selected objects.
		/// </summary>
		/// <param name="selectedObjects">IBusinessObject array</param>
		/// <returns>Response indicating request status(failed or successful)</returns>
		public virtual Response Undelete(IBusinessObject[] selectedObjects)
		{
			ILCLogging.HandleLogging("Entered AbstractWorkspace UnDelete ", LogMessageType.INFO, LogMessagePriority.LOW);

			Response retVal = Response.FAILED;

			try
			{
				if (selectedObjects != null)
				{
					foreach (IBusinessObject source in selectedObjects)
					{
						if (source != null)
						{
                            // A direct cast is used here, so an entry that is not an
                            // AbstractBusinessObject throws InvalidCastException, which the catch
                            // block turns into FAILED.
                            AbstractBusinessObject curObject = (AbstractBusinessObject)source;
							//parent is Folder
							AbstractBusinessObject curObjParent = null;

							if (curObject is AbstractFolder)
								curObjParent = ((AbstractFolder)curObject).Parent as AbstractBusinessObject;
							else if (curObject is AbstractDocument)
								curObjParent = ((AbstractDocument)curObject).Parent as AbstractBusinessObject;

							// Each parent is marked dirty right after its child's Undelete call,
							// even when that call failed.
							retVal = curObject.Undelete();
							
							//Mark the parent object dirty
							if(curObjParent != null)
								curObjParent.MarkDirty();
							
							if (retVal == Response.FAILED) break;
							
						}
					}
				if (retVal == Response.SUCCESSFUL)
					{
						// After a successful run, Reindex is called first. Then each restored
						// object gets a duplicate-name check and is marked dirty itself.
						Reindex();
						foreach (IBusinessObject source in selectedObjects)
						{
							checkNameForDupAndAdjustIfNeeded(source as AbstractContent);
							(source as AbstractContent).MarkDirty();
						}

					}
				
				}
			}
			catch (Exception ex)
			{
				retVal = Response.FAILED;
				ILCException.HandleException(ex, LogMessageType.ERROR);
			}

			ILCLogging.HandleLogging("Exiting AbstractWorkspace UnDelete ", LogMessageType.INFO, LogMessagePriority.LOW);

			return retVal;
		}

        /// <summary>
        /// The communicator is created on the first read and cached in arcAPICommunicator. If
        /// creation fails, the field stays null and the next read tries again.
        /// </summary>
        public virtual ICommunicator ARCAPICommunicator
        {
            get
            {
                if (arcAPICommunicator == null)
                {
                    try
                    {
                        // The assembly path and the class name both come from
                        // BusinessConfiguration.
                        string assemblyPath = BusinessConfiguration.GetConfigurationValue("ArcWorkspaceAssembly");

                        string appType = System.Configuration.ConfigurationSettings.AppSettings["ApplicationType"];
                        // The comparison is case-sensitive, so only the exact value "PLUGIN" makes
                        // the path relative to the plug-in base path.
                        if (!string.IsNullOrEmpty(appType) && string.Compare(appType, "PLUGIN") == 0)
                        {
                            assemblyPath = Lanvivio.Common.Utilities.LongPaths.Path.Combine(CommonUtilities.GetPlugInBasePath(), assemblyPath);
                        }

                        // AssemblyName.GetAssemblyName reads the identity of the file at the path,
                        // and Assembly.Load then loads the assembly by that identity.
                        Assembly assemblyObj = Assembly.Load(AssemblyName.GetAssemblyName(assemblyPath));
                        // Assembly.CreateInstance returns null if the class name is not found in
                        // the assembly, and in that case the property returns null.
                        this.arcAPICommunicator = (ICommunicator)assemblyObj.CreateInstance(BusinessConfiguration.GetConfigurationValue("ARCCommunicatorClassName"));
                    }
                    catch (Exception ex)
                    {
                        // Load and cast errors are logged and handled here rather than thrown, so
                        // callers must handle a null communicator.
                        ILCLogging.HandleLogging("Exception occured while loading ARC assembly for ARC API communicator through reflections.", LogMessageType.ERROR, LogMessagePriority.HIGH);
                        ILCException.HandleException(ex);
                    }
                }
                return arcAPICommunicator;
            }
        }
        /// <summary>
		/// ICommunicator instance from the ARC assembly to enable dynamic call to ARC assembly.
		/// The ICommunicators are created from 5x specific APIs.
		/// </summary>
		public virtual ICommunicator AgreementCommunicator
		{
			get
			{
				// Loaded on demand from the same configured assembly and class as the ARC
				// communicator, with the path resolved the same way in plug-in mode. A null result is
				// retried on the next access.
				if (this.agreementCommunicator == null)
				{
					try
					{
						string assemblyPath = BusinessConfiguration.GetConfigurationValue("ArcWorkspaceAssembly");
						string appType = System.Configuration.ConfigurationSettings.AppSettings["ApplicationType"];
						if (!string.IsNullOrEmpty(appType) && string.Compare(appType, "PLUGIN") == 0)
						{
							assemblyPath = Lanvivio.Common.Utilities.LongPaths.Path.Combine(CommonUtilities.GetPlugInBasePath(), assemblyPath);
						}
						Assembly assemblyObj = Assembly.Load(AssemblyName.GetAssemblyName(assemblyPath));
						this.agreementCommunicator = (ICommunicator)assemblyObj.CreateInstance(BusinessConfiguration.GetConfigurationValue("ARCCommunicatorClassName"));
					}
					catch (Exception ex)
					{
						ILCLogging.HandleLogging("Exception occured while loading 5x assembly for agreement communicator through reflections.", LogMessageType.ERROR, LogMessagePriority.HIGH);
						ILCException.HandleException(ex);
					}
				}
				return agreementCommunicator;
			}
			// The setter replaces the cached instance, and the getter then returns that instance
			// instead of loading one.
			set { agreementCommunicator = value; }
		}

		/// <summary>
		/// Checks, case-sensitively, whether newName is already used by a folder among objDest's
		/// children. When objDest is null, it checks the workspace's top-level folders instead.
		/// </summary>
		public bool DuplicateOnSameLevel(string newName, IFolder objDest,int number)
		{

			bool dupFound = false;

			AbstractContent curContent = null;

			if (objDest != null)
			{
				// Only IFolder children are compared, and the workspace object itself is skipped.
				foreach (IContent iter in objDest.Children)
				{
					//Compare only folders
					if (iter is IFolder && !iter.Equals(this) && newName.Equals(iter.getName()))
					{
						if (curContent != null)
						{
							curContent.appendSuffix(number = number+1);
							string str = curContent.getName();
							this.DuplicateOnSameLevel(str, objDest, number);
						}
						dupFound = true;
					}
				}
			}
			else  
			{ /*Top level*/
				// At the top level, all top-level folders are compared by exact name, and true is
				// returned if any of them matches.
				IFolder[] topFolders = Workspace.TopLevelFolders.ToArray();

				if (topFolders != null)
				{
					foreach (IFolder child in topFolders)
					{
						if (newName.Equals(child.getName()))						
							dupFound = true;
					}
				}
			}

			return dupFound;
		}

		/// <summary>
		/// Adds a number suffix to newName once for every child of objDest with the same name,
		/// ignoring case, and returns the same object.
		/// </summary>
		public AbstractContent DuplicateFolderNameOnSameLevel(AbstractContent newName, AbstractFolder objDest, int number)
		{
			string str_new = newName != null ? newName.getName() : null;

			if (newName != null)
			{
				//iterate over folders children 
				foreach (IContent iter in objDest.Children)
				{
					//check duplicate of file and folder
					if (iter != null && !iter.Equals(this) && str_new.ToLower().Equals(iter.getName().ToLower()) && iter.GetType().Name != "X5Publication") //For case insensitive check
					{
						// str_new is read once before the loop, so every match is compared against
						// the original name. With number 0 and two matching children, appendSuffix
						// is called with 1 and then with 2.
						newName.appendSuffix(number = number + 1);
					}
				}
			}

			return newName;
		}

		public Response UpdateWorkspace()
		{
			// Synchronization is handed to SynchronizationManager, and its result is returned
			// unchanged.
			Response result = SynchronizationManager.Instance.UpdateWorkspace(this);

			if (result == Response.SUCCESSFUL)
			{
				//clear the in memory current user clipboards for undo/redo
				Context.currentContext.User.ClearUndoRedoStacks();
			}
			return result;
		}

		/// <summary>
		/// This function will get/set the display name of the Content Object.
		/// eg: If this is a folder then DisplayName=Name.
		///If this is a document then DisplayName=Name+Docufyversion.
		/// </summary>
		/// <returns></returns>
		public override string getDisplayName()
		{
			// A workspace's display name is simply its name, with no version part added.
			return getName();
		}

		/// <summary>
		/// This function will Set the DCM settings 
		/// on a Content Object
		/// </summary>
		/// <returns>
		///	This function will return Success if
		///	DCM settings are set on the Content Object
		///	and Failed if DCM Settings are Failed
		/// </returns>
		public Response setDCMSettings(IBusinessObject[] obj, DateTime? p_effectiveDate, bool p_privateContent)
		{
			// Applies DCM settings to each content object in order, stops at the first failure,
			// and calls Reindex only if the last processed object succeeded.
			Response retVal = Response.FAILED;

			ILCLogging.HandleLogging("Entered AbstractWorkspace setDCMSettings", LogMessageType.INFO, LogMessagePriority.LOW);

			try
			{

				if (obj != null)
				{
					foreach (IBusinessObject source in obj)
					{
						if (source != null)
						{
							// Each object receives the whole array together with the effective
							// date and the private flag, not just itself.
							retVal = ((AbstractContent)source).setDCMSettings(obj, p_effectiveDate, p_privateContent);
							
							if (retVal == Response.FAILED) 
                                break;
						}
					}

					if (retVal == Response.SUCCESSFUL)
                    {
						Reindex();
                    }
				}
			}
			catch (Exception ex)
			{
				retVal = Response.FAILED;
				ILCException.HandleException(ex, LogMessageType.ERROR);

				// Unlike the other bulk methods, this one throws the exception again after logging
				// it, so the exit log line is skipped and the caller sees the error.
				throw;
			}

			ILCLogging.HandleLogging("Exiting AbstractWorkspace setDCMSettings", LogMessageType.INFO, LogMessagePriority.LOW);

			return retVal;
		}

		/// <summary>
		/// The base class returns FAILED. Derived workspaces can override this to report that the
		/// feature is enabled.
		/// </summary>
		public virtual Response IsEffectiveDateEnabled()
		{
			return Response.FAILED;
		}

		public virtual Response IsPublicPrivateEnabled()
		{
			return Response.FAILED;
		}

		/// <summary>
		/// Get user id
		/// </summary>
		/// <param name="sourceUserId"></param>
        /// <returns>Current id</returns>
		public string GetUserId(string sourceUserId)
		{
			string CurrentId = null;

			// Converts a source user ID into the user's current ID through GetUser, and returns
			// null when no user matches.
			AbstractWorkspaceUser user = GetUser(sourceUserId);

			if (user != null)
				CurrentId = user.CurrentId;

			return CurrentId;
		}

		/// <summary>
		/// Get group id
		/// </summary>
		/// <param name="sourceGroupId"></param>
		/// <returns></returns>
		public string GetGroupId(string sourceGroupId)
		{
			string CurrentId = null;

			// Converts a source group ID into the group's current ID, and returns null when no
			// group matches.
			WorkspaceUserGroup group = GetGroup(sourceGroupId);

			if (group != null)
				CurrentId = group.CurrentID;

			return CurrentId;
		}

		/// <summary>
		/// Get folder id
		/// </summary>
		/// <param name="sourceFolderId"></param>
		/// <returns></returns>
		public string GetFolderId(string sourceFolderId)
		{
			string CurrentId = null;

			// Folders and documents are both looked up through GetContentAsSource, so this method
			// and GetDocumentId resolve any kind of content.
			AbstractContent folder = GetContentAsSource(sourceFolderId);

			if (folder != null)
				CurrentId = folder.CurrentID;

			return CurrentId;
		}

		/// <summary>
		/// Get document id
		/// </summary>
		/// <param name="sourceDocumentId"></param>
		/// <returns></returns>
		public string GetDocumentId(string sourceDocumentId)
		{
			string CurrentId = null;

			AbstractContent document = GetContentAsSource(sourceDocumentId);

			if (document != null)
				CurrentId = document.CurrentID;

			return CurrentId;
		}

		/// <summary>
		/// Get custom field id
		/// </summary>
		/// <param name="sourceCustomFieldId"></param>
		/// <returns></returns>
		public string GetCustomFieldId(string sourceCustomFieldId)
		{
			string CurrentId = null;

			// The as-cast gives null unless GetFieldDefinitions returns an array whose runtime
			// type is CustomField[]. In that case the method returns null.
			CustomField[] customFields = GetFieldDefinitions() as CustomField[];

			if (customFields != null)
			{
				// For each top-level field, its own SourceFieldId is checked first, then its
				// children are searched. The first match wins.
				foreach (CustomField customField in customFields)
				{
					if (customField.SourceFieldId == sourceCustomFieldId)
					{
						CurrentId = customField.FieldId;
						break;
					}
					else
					{
						CurrentId = customField.GetCustomFieldIdFromChildren(sourceCustomFieldId);
						if (CurrentId != null)
							break;
					}
				}
			}

			return CurrentId;
		}

		/// <summary>
		/// Get content as source
		/// </summary>
		/// <param name="sourceCurrentId"></param>
		/// <returns></returns>
		public AbstractContent GetContentAsSource(string sourceCurrentId)
		{
			// Searches topFolders depth-first by SourceCurrentID. Each top folder is checked
			// before its subtree, and the search stops at the first hit.
			AbstractContent returnObject = null;
			foreach (AbstractFolder folder in this.topFolders)
			{				
				if (folder.SourceCurrentID.Equals(sourceCurrentId))
				{
					returnObject = folder;
					break;
				}
				else
				{					
					returnObject = folder.GetContentAsSource(sourceCurrentId);
					if (returnObject != null)
						break;
				}
			}
			return returnObject;
		}

		/// <summary>
		/// Get content as business object
		/// </summary>
		/// <param name="currentID"></param>
		/// <returns></returns>
		public IBusinessObject GetContentAsBusinessObject(string currentID)
		{
			AbstractBusinessObject returnObject = null;
			foreach (AbstractFolder folder in this.topFolders)
			{
                // A top folder with a null or empty CurrentID is skipped along with its whole
                // subtree.
                if (string.IsNullOrEmpty(folder.CurrentID) == false)
                {
                    if (folder.CurrentID.Equals(currentID))
                    {
                        returnObject = folder;
                        break;
                    }
                    else
                    {
                        returnObject = folder.GetContentAsBusinessObject(currentID);
                        if (returnObject != null)
                            break;
                    }
                }
			}
			return returnObject;
		}

		public AbstractBusinessObject GetContentAsBusinessObject(string name, string currentID)
		{
			AbstractBusinessObject returnObject = null;
			foreach (AbstractFolder folder in this.topFolders)
			{
				// Both conditions must hold: the name is compared ignoring case, and the ID is
				// compared exactly.
				if (folder.getName().ToLower().Equals(name.ToLower()) && folder.CurrentID.Equals(currentID))
				{
					returnObject = folder;
					break;
				}
				else
				{
					returnObject = folder.GetContentAsBusinessObject(name, currentID);
					if (returnObject != null)
						break;
				}
			}
			return returnObject;
		}

		/// <summary>
		/// A match requires both the WorkspaceId and the Index of the ObjectId to be equal. Each
		/// top folder is checked before its contents are searched.
		/// </summary>
		public AbstractBusinessObject findCurrentContent(ObjectId findId)
		{
			AbstractBusinessObject result = null;
			foreach (AbstractFolder child in this.topFolders)
			{
				if (child.Id.WorkspaceId == findId.WorkspaceId && child.Id.Index == findId.Index)
				{
					return child;
				}
				result = findContent(child, findId);
				if (result != null)
				{
					return result;
				}
			}
			return null;
		}

		/// <summary>
		/// Searches a folder's children using the same WorkspaceId and Index test, going
		/// recursively into subfolders.
		/// </summary>
		private AbstractBusinessObject findContent(AbstractFolder folder, ObjectId id)
		{
			AbstractBusinessObject result = null;
			foreach (AbstractBusinessObject iter in folder.Children)
			{
				if (iter.Id.WorkspaceId == id.WorkspaceId && iter.Id.Index == id.Index)
				{
					return iter;
				}
				foreach (AbstractBusinessObject child in folder.Children)
				{
					if (child is AbstractFolder)
					{
						result = findContent((AbstractFolder)child, id);
						if (result != null)
						{
							return result;
						}
					}
					else if (child.Id.WorkspaceId == id.WorkspaceId && child.Id.Index == id.Index)
					{
						return child;
					}
				}
			}
			return null;
		}

		/// <summary>
        /// Save user WS preferences to map file.
		/// </summary>
		/// <param name="workspacePreferences"></param>
		public virtual WSBResponse SaveWorkspaceOption(WorkspacePreferences workspacePreferences)
		{
			ILCLogging.HandleLogging("Entered AbstractWorkspace SaveUserOption ", LogMessageType.INFO, LogMessagePriority.LOW);

			WSBResponse retVal = new WSBResponse();

			try
			{
                // The preference file name is built from the workspace ID and the user name, so
                // each user has a separate file for each workspace.
                string fileName = CommonUtilities.GetWSBWorkspaceOptionFileName(this.getWorkSpaceID(), this.userName);

                // The file name is registered in the user's dictionary file, mapped to the user's
                // default path plus FILEEXT, before the data is written.
                PersistenceHelper.PersistenceHelper.addIntoDictionary(userName, fileName, PersistenceHelper.PersistenceHelper.GetILClientDefaultPathForUser(userName) + "\\" + fileName + FILEEXT, CommonUtilities.GetDictionaryFileName());

				PersistenceHelper.PersistenceHelper.persistData(workspacePreferences, fileName, userName, "DEFAULTPATH", false, "");

                retVal.MainResponse = Response.SUCCESSFUL;
			}
			catch (Exception ex)
			{
				// A failure sets error code IL_2_25_201 alongside FAILED.
				retVal.MainResponse = Response.FAILED; retVal.ErrorCode = "IL_2_25_201";
				ILCException.HandleException(ex, LogMessageType.ERROR);
			}

			ILCLogging.HandleLogging("Exiting AbstractWorkspace SaveUserOption ", LogMessageType.INFO, LogMessagePriority.LOW);

			return retVal;
		}		

		public WSBResponse CancelIndexErrorChanges()
		{
			WSBResponse retVal = new WSBResponse();

			try
			{
				// Resets the load and change flags and clears the index error reports, but leaves
				// the content tree as it is.
				loaded = false;
				FoldersLoadFailed = false;
				DocumentsLoadFailed = false;
				IsContainChanged = false;
				indexErrorReportCol.Clear();
				retVal.MainResponse = Response.SUCCESSFUL;
			}
			catch (Exception ex)
			{
				ILCException.HandleException(ex, LogMessageType.ERROR);
				retVal.MainResponse = Response.FAILED;
			}
			return retVal;
		}
        /// <summary>
        /// Get all  user WS preferences
        /// </summary>
        /// <returns></returns>
		public virtual WorkspacePreferences RetrieveWorkspaceOption()
		{
			ILCLogging.HandleLogging("Entered AbstractWorkspace RetrieveUserOption ", LogMessageType.INFO, LogMessagePriority.LOW);

			WorkspacePreferences retVal = null;

			try
			{
                string strFileName = CommonUtilities.GetWSBWorkspaceOptionFileName(this.getWorkSpaceID(), this.userName);

                // Saved preferences are read if they exist. Otherwise a fresh default set is built
                // and returned, without being saved.
                if (PersistenceHelper.PersistenceHelper.isPersistedDataAvailable(strFileName, userName, ""))
				{
					retVal = (WorkspacePreferences)PersistenceHelper.PersistenceHelper.retrievePersistedData(strFileName, userName, "");
				}
				else
				{
					retVal = this.RetrieveDefaultWorkspaceOption();
				}

				// The normal path returns from inside the try block, so the exit log line is
				// written only after an exception.
				return retVal;
			}
			catch (Exception ex)
			{
				// After an exception, retVal is returned as it stood, which is null if the failure
				// happened before it was assigned.
				ILCException.HandleException(ex, LogMessageType.ERROR);
			}

			ILCLogging.HandleLogging("Exiting AbstractWorkspace RetrieveUserOption ", LogMessageType.INFO, LogMessagePriority.LOW);

			return retVal;
		}


		/// <summary>
		/// Get default user option
		/// </summary>
		/// <returns>WorkspacePreferences which contain the default values</returns>
		public virtual WorkspacePreferences RetrieveDefaultWorkspaceOption()
		{
			ILCLogging.HandleLogging("Entered AbstractWorkspace RetrieveDefaultWorkspaceOption ", LogMessageType.INFO, LogMessagePriority.LOW);

			// Builds a new preferences object each time, with the defaults hard-coded below.
			WorkspacePreferences retVal = new WorkspacePreferences();

			try
			{
               
                retVal.CreatePublicationForEachFile = true;
                retVal.CreatePublicationForEachFolderFile = true;
                retVal.CreatePublicationForEachFolderFilesFolders = true;

                retVal.UseFileFolderCreateOptionsEverywhere = false; 
				retVal.Indexunindex = true;
				// The defaults carry this workspace's ID.
				retVal.WorkspaceId = this.getWorkSpaceID();
				retVal.IsViewPreferencePromt = false;
				retVal.ReplacementOption = true;
				retVal.UseLocalFolderName = true;
                retVal.OneFolderOnePublication = true;
				// The default limits for unresolved folders, unresolved documents and filler
				// placeholders are 10 each.
				retVal.MaxNumberOfUnresolvedFolders = 10;
				retVal.MaxNumberOfUnresolvedDocuments = 10;
				retVal.MaxNumberOfFillerPlaceHolders = 10;

				return retVal;
			}
			catch (Exception ex)
			{
				ILCException.HandleException(ex, LogMessageType.ERROR);
			}

			ILCLogging.HandleLogging("Exiting AbstractWorkspace RetrieveDefaultWorkspaceOption ", LogMessageType.INFO, LogMessagePriority.LOW);

			return retVal;
		}
		#endregion
    }
}
