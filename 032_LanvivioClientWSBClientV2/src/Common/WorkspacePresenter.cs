/*
 * Runs workspace content operations for the UI. It reads the selection, parent item, current
 * workspace and clipboard from the shared CommonData singleton, works out a target item and a
 * location from them, and forwards create, delete, rename, move, index, copy, paste and
 * drag-and-drop requests to the workspace business objects. Most static helpers log on entry and
 * exit, return true only when the platform answers Response.Success, and handle
 * ILCBaseApplicationException themselves. Desktop drops are checked by AllowDrop and
 * ValidateDropTarget, then routed through ProcessCreateFromDeskTop into CreateContentFromDeskTop,
 * which handles indexed names, duplicates, custom field dialogs and preprocessing. Instance
 * members keep a two-way map between UI objects and business objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanvivio.Client.ClientCommon;
using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Client.BaseUI;
using System.Collections.Specialized;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Client.BaseUI.Messaging;
using System.Windows.Forms;
using Utilities = Lanvivio.Common.Utilities;
using Logging = Lanvivio.Common.Utilities.Logging;
using CustomFields = Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Protocol = Lanvivio.Common.Protocol;
using ILResources = Lanvivio.Common.ILResources;
namespace Lanvivio.Client.WSBClientV2.Common
{
    /// <summary>
    /// Holds two kinds of member: static helpers that work only from CommonData state and their
    /// arguments, and instance members that use the UI-to-business-object maps and the View from
    /// the base presenter. Derived presenters add UI behaviour by overriding Paste, ShowBubble and
    /// KeyDownCheck.
    /// </summary>
    public class WorkspacePresenter : ClientPresenter
    {
        /// <summary>
        /// Forward map from each bound UI object to its business object. bind, unbind and UnbindAll
        /// change it together with reverseBindings, so a lookup in either direction finds the
        /// partner of a bound pair.
        /// </summary>
        private Dictionary<IUIObject, IBusinessObject> bindings;
        /// <summary>
        /// Reverse map keyed by the business object's Id rather than by the object itself, so
        /// findUIObject and unbind(IBusinessObject) look entries up through that Id.
        /// </summary>
        private Dictionary<ObjectId, IUIObject> reverseBindings;
        /// <summary>
        /// Both maps start empty; nothing is bound until a derived presenter calls bind.
        /// </summary>
        public WorkspacePresenter(IView view)
            : base(view)
        {
            this.bindings = new Dictionary<IUIObject, IBusinessObject>();
            reverseBindings = new Dictionary<ObjectId, IUIObject>();
        }
        /// <summary>
        /// Reads CommonData's current workspace on every access instead of caching it, so the value
        /// follows workspace switches and may be null; callers check it before use.
        /// </summary>
        protected static IWorkspace SelectedWorkspace
        {
            get
            {
                return CommonData.Instance().CurrentWorkspace;
            }
        }
        /// <summary>
        /// Decides where a new or pasted item goes relative to the current selection. The four
        /// cases match TargetItem one for one: an empty selection, or a single selected item that
        /// is the parent, gives Into; two or more selected items give None, meaning no single
        /// target; one other selected item gives After. For example, parent folder F with document
        /// D selected gives After, and TargetItem then returns D.
        /// </summary>
        protected static UserGesture TargetGesture()
        {
            // The is test is false for a null SelectedItems, so a null selection skips this block
            // and reaches the Into default at the end.
            if (CommonData.Instance().SelectedItems is List<IBusinessObject>)
            {
                List<IBusinessObject> selectedItems = CommonData.Instance().SelectedItems as List<IBusinessObject>;
                IBusinessObject parentItem = CommonData.Instance().ParentItem;

                // Selecting only the container that is already open counts as no real selection,
                // so the new item goes into it rather than after it.
                if (selectedItems != null && selectedItems.Count == 1 && selectedItems[0] == parentItem)
                {
                    return UserGesture.Into;
                }
                else if (selectedItems == null || selectedItems.Count == 0)
                {
                    return UserGesture.Into;
                }
                else if (selectedItems.Count > 1)
                {
                    return UserGesture.None;
                }
                else
                {
                    return UserGesture.After;
                }
            }

            // Any selection that is not a List<IBusinessObject>, including null, falls back to
            // Into so the parent item is used as the container.
            return UserGesture.Into;
        }
        /// <summary>
        /// Returns the object that TargetGesture's answer applies to: the parent item for Into,
        /// null for None and the single selected item for After. Callers such as CreateNewItem,
        /// RequestNewItem and Paste rely on the two methods agreeing, so a change to one case must
        /// be made in both.
        /// </summary>
        protected static IBusinessObject TargetItem()
        {
            if (CommonData.Instance().SelectedItems is List<IBusinessObject>)
            {
                List<IBusinessObject> selectedItems = CommonData.Instance().SelectedItems as List<IBusinessObject>;
                IBusinessObject parentItem = CommonData.Instance().ParentItem;

                // The same case order as TargetGesture; a multi-selection returns null below,
                // which callers treat as "nothing to act on".
                if (selectedItems != null && selectedItems.Count == 1 && selectedItems[0] == parentItem)
                {
                    return parentItem;
                }
                else if (selectedItems == null || selectedItems.Count == 0)
                {
                    return parentItem;
                }
                else if (selectedItems.Count > 1)
                {
                    return null;
                }
                else
                {
                    return selectedItems[0];
                }
            }

            return CommonData.Instance().ParentItem;
        }
        /// <summary>
        /// Deletes every selected item in one call to the current workspace. It returns false when
        /// the selection is not a non-empty List&lt;IBusinessObject&gt; and true only when the
        /// platform replies Response.Success; Failure and any other response both give false. Only
        /// ILCBaseApplicationException is caught, so other exception types reach the caller.
        /// </summary>
        protected static bool Delete()
        {
            try
            {
                if (!(CommonData.Instance().SelectedItems is List<IBusinessObject>))
                {
                    return false;
                }
                List<IBusinessObject> selectedItems = CommonData.Instance().SelectedItems as List<IBusinessObject>;
                // A null or empty list stops here before the platform is called; the finally block
                // still logs the exit because this return is inside the try.
                if (selectedItems == null || selectedItems.Count < 1)
                {
                    return false;
                }

                IBusinessObject[] businessObjectCollection = selectedItems.ToArray();
                IWorkspace selectedWorkspace = SelectedWorkspace;

                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter Delete  Entered  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                if (businessObjectCollection.Length < 1)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Empty Business Object Preseted for Delete  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;
                }
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Delete Request Placed to PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                // The whole selection goes in one request, so the result is a single response for
                // all items rather than one per item.
                Response response = selectedWorkspace.Delete(businessObjectCollection);
                if (response == Response.Success)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Delete Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return true;
                }
                else if (response == Response.Failure)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Delete Request Failure Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;
                }

                // Reached when the response is neither Success nor Failure; such a response is
                // reported as not deleted.
                return false;
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                // The exception is passed to the shared handler at error level and turned into a
                // false result, so callers see a failed delete instead of an exception.
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                // Runs on every path, including the early returns above, so each call writes
                // exactly one exit line.
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter Delete Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }

        }
        /// <summary>
        /// Restores the selected deleted items through the current workspace, with the same rules
        /// as Delete: a non-empty List&lt;IBusinessObject&gt; selection is required, true only on
        /// Response.Success, and ILCBaseApplicationException becomes false.
        /// </summary>
        protected static bool UnDelete()
        {
            try
            {
                if (!(CommonData.Instance().SelectedItems is List<IBusinessObject>))
                {
                    return false;
                }
                List<IBusinessObject> selectedItems = CommonData.Instance().SelectedItems as List<IBusinessObject>;
                if (selectedItems == null || selectedItems.Count < 1)
                {
                    return false;
                }

                // The workspace is checked before it is used; without a current workspace the call
                // ends with false.
                if (SelectedWorkspace == null)
                {
                    return false;
                }

                IBusinessObject[] businessObjectCollection = selectedItems.ToArray();
                IWorkspace selectedWorkspace = SelectedWorkspace;

                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter UnDelete  Entered  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                if (businessObjectCollection.Length < 1)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Empty Business Object Preseted for UnDelete  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;
                }
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "UnDelete Request Placed to PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                Response response = selectedWorkspace.Undelete(businessObjectCollection);
                if (response == Response.Success)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "UnDelete Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return true;
                }
                else if (response == Response.Failure)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "UnDelete Request Failure Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;
                }

                return false;
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter UnDelete Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }

        }
        /// <summary>
        /// Builds the action list for one object. It starts from the object's own
        /// getAvailableActions answer, then decides whether Paste applies. When the system
        /// clipboard holds a file drop list, Paste is added only if the workspace's isFreezeIndex
        /// reports Failure and the dropped paths suit the object's add actions. Otherwise Paste is
        /// added when the workspace says the internal PasteCandidates can go into the object. A
        /// null object gives an empty list; a null answer from getAvailableActions is returned as
        /// null.
        /// </summary>
        protected static ICollection<AvailableActions> GetAvailableActions(IBusinessObject bizObject)
        {
            List<AvailableActions> availableActions = new List<AvailableActions>();
            if (bizObject == null)
            {
                return availableActions;
            }

            // The object is wrapped in a one-element array because getAvailableActions takes a
            // selection.
            IBusinessObject[] selectedItems = new IBusinessObject[] { bizObject };
            availableActions = bizObject.getAvailableActions(selectedItems);

            if (availableActions != null)
            {
                ILClipBoard.ContainsFileDropList();
            }

            // External files on the system clipboard take priority over the internal paste
            // candidates; the two cases never both add Paste in one call.
            if (ILClipBoard.ContainsFileDropList())
            {
                // External paste is offered only when isFreezeIndex answers Failure; any other
                // answer, or a missing workspace, leaves Paste out.
                if (SelectedWorkspace != null && SelectedWorkspace.isFreezeIndex() == Response.Failure)
                {
                    // The file-drop format holds the full paths of the copied files and folders as
                    // a string array.
                    String[] dataFormat = (String[])ILClipBoard.GetData(DataFormats.FileDrop);

                    // The actions already gathered are passed in so the check reuses them;
                    // ValidateDropTarget would call GetAvailableActions again and loop back here.
                    if (availableActions != null && ValidateExternalPaste(bizObject, dataFormat, availableActions))
                    {
                        // The Contains test keeps Paste from appearing twice when the object
                        // already listed it.
                        if (availableActions != null && !availableActions.Contains(AvailableActions.Paste))
                            availableActions.Add(AvailableActions.Paste);
                    }
                }
            }
            else if (availableActions != null && SelectedWorkspace != null)
            {
                // For internal objects the workspace decides, with the clipboard candidates and
                // the Into location; Paste is added only on Response.Success.
                if (SelectedWorkspace.CanPaste(ILClipBoard.PasteCandidates, bizObject, ContentLocation.Into).Equals(Response.Success))
                {
                    availableActions.Add(AvailableActions.Paste);
                }
            }
            return availableActions;
        }
        /// <summary>
        /// Renames one content item. Null objects and objects that are not IContent return false
        /// without calling the platform. True only on Response.Success; the name is passed exactly
        /// as given, so trimming is up to the caller (ProcessRename trims first).
        /// </summary>
        protected static bool Rename(IBusinessObject bo, string newName)
        {
            try
            {

                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter Rename  Entered  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                if (bo == null)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Empty Business Object Preseted for Rename  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;

                }
                // Workspaces and other non-content objects fail this cast and are rejected on the
                // next line.
                IContent content = bo as IContent;

                if (content == null)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Other than IContent Presented for Rename at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;
                }
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Rename Request Placed to PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                Response response = content.Rename(newName);
                if (response == Response.Success)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Rename Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return true;
                }
                else if (response == Response.Failure)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Rename Request Failure Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;
                }

                return false;
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter Rename Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }

        }
        /// <summary>
        /// Reports whether folder permissioning is turned on for the workspace. A null workspace or
        /// null settings count as off. Callers use it to decide whether to show a folder permission
        /// warning before creating, copying, pasting or moving content.
        /// </summary>
        protected static bool IsParentItemFolderPermissionsApplied(IWorkspace exchange)
        {
            if (exchange == null)
            {
                return false;
            }
            global::Lanvivio.Common.BusinessObject.WorkspaceSettings wsSetting = exchange.GetWorkspaceSettings();
            if (wsSetting == null)
            {
                return false;
            }
            // The value comes straight from the workspace settings object, read again on each
            // call.
            return wsSetting.FolderPermissioningEnabled;
        }
        /// <summary>
        /// Creates an empty placeholder document either inside the target (insideTarget true,
        /// ContentLocation.Into) or after it (ContentLocation.After). When custom fields apply, the
        /// document custom field dialog is shown first and a cancel there stops the creation. The
        /// placeholder takes the workspace's own Indexed setting rather than a caller flag. True
        /// only when MainResponse is Success.
        /// </summary>
        protected static bool CreatePlaceholder(IWorkspace workSpace, IBusinessObject target, bool insideTarget)
        {
            try
            {

                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter CreatePlaceholder  Entered  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                if (target == null)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Empty Business Object Preseted for CreatePlaceholder  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;
                }
                Boolean custFieldEnabled = false;
                // The dialog runs before CreateContent so that cancelling creates nothing;
                // custFieldEnabled then tells the platform to apply the values that were entered.
                if (ShowCustomFields(workSpace))
                {
                    custFieldEnabled = true;
                    CustomFieldCancelEventArgs customFieldCancelEventArgs = new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.TargetItem, CustomFieldType.Document);
                    CommonData.Instance().ShowApplyCustomFieldsView(null, customFieldCancelEventArgs);
                    // CustomFieldCancelEventArgs is filled in by whoever handles
                    // ShowApplyCustomFieldsView; Cancel set there ends the method with false.
                    if (customFieldCancelEventArgs.Cancel)
                    {
                        return false;
                    }
                }
                WSBResponse response;
                // The same call either way; only the location differs, Into for a child of the
                // target and After for a sibling.
                if (insideTarget)
                {
                    response = workSpace.CreateContent(String.Empty, CreateContentType.Placeholder, target, ContentLocation.Into, workSpace.Indexed, custFieldEnabled);
                }
                else
                {
                    response = workSpace.CreateContent(String.Empty, CreateContentType.Placeholder, target, ContentLocation.After, workSpace.Indexed, custFieldEnabled);
                }

                if (response.MainResponse == Response.Success)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "CreatePlaceholder Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return true;
                }
                else if (response.MainResponse == Response.Failure)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "CreatePlaceholder Request Failure Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;
                }

                return false;
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter CreatePlaceholder Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }

        }
        /// <summary>
        /// Creates a named folder inside or after the target. The target must be a workspace or an
        /// IContent; anything else is rejected. When custom fields apply, the folder custom field
        /// dialog runs first and cancel aborts. The caller chooses whether the folder is indexed.
        /// True only when MainResponse is Success.
        /// </summary>
        protected static bool CreateFolder(IWorkspace workSpace, String newName, Boolean indexed, IBusinessObject target, bool insideTarget)
        {
            try
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter CreateFolder  Entered  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                if (target == null)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Empty Business Object Preseted for CreateFolder  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;

                }
                // Workspaces pass without the IContent test because a folder may be created at the
                // top level of a workspace.
                if (!(target is IWorkspace))
                {
                    IContent content = target as IContent;

                    if (content == null)
                    {
                        Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Other than IContent Presented for CreateFolder at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                        return false;
                    }
                }
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "CreateFolder Request Placed to PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                // The mode is TargetItem on both paths: a dialog shown before creation applies its
                // values to the item about to be made.
                ApplyCustomFieldsMode afMode = ApplyCustomFieldsMode.TargetItem;
                Boolean custFieldEnabled = false;
                if (ShowCustomFields(workSpace))
                {
                    afMode = ApplyCustomFieldsMode.TargetItem;
                    custFieldEnabled = true;
                    CustomFieldCancelEventArgs customFieldCancelEventArgs = new CustomFieldCancelEventArgs(afMode, CustomFieldType.Folder);
                    CommonData.Instance().ShowApplyCustomFieldsView(null, customFieldCancelEventArgs);
                    if (customFieldCancelEventArgs.Cancel)
                    {
                        return false;
                    }
                }
                WSBResponse response;
                if (insideTarget)
                {
                    response = workSpace.CreateContent(newName, CreateContentType.Folder, target, ContentLocation.Into, indexed, custFieldEnabled);
                }
                else
                {
                    response = workSpace.CreateContent(newName, CreateContentType.Folder, target, ContentLocation.After, indexed, custFieldEnabled);
                }

                if (response.MainResponse == Response.Success)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "CreateFolder Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return true;
                }
                else if (response.MainResponse == Response.Failure)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "CreateFolder Request Failure Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;
                }

                return false;
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter CreateFolder Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }

        }

        /// <summary>
        /// Creates a named publication inside or after the target. Unlike CreateFolder, the target
        /// must be an IContent, and no custom field dialog is shown, so false is always passed for
        /// custom fields. True only when MainResponse is Success.
        /// </summary>
        protected static bool CreatePublication(IWorkspace workSpace, String newName, Boolean indexed, IBusinessObject target, bool insideTarget)
        {
            try
            {

                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter CreatePublication  Entered  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                if (target == null)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Empty Business Object Preseted for CreatePublication  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;

                }
                // A workspace target is accepted only if it also implements IContent; otherwise
                // the method returns false below.
                IContent content = target as IContent;

                if (content == null)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Other than IContent Presented for CreatePublication at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;
                }
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "CreatePublication Request Placed to PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                WSBResponse response;
                if (insideTarget)
                {
                    // The final false means no custom field values are applied to the new
                    // publication.
                    response = workSpace.CreateContent(newName, CreateContentType.Publication, target, ContentLocation.Into, indexed, false);
                }
                else
                {
                    response = workSpace.CreateContent(newName, CreateContentType.Publication, target, ContentLocation.After, indexed, false);
                }

                if (response.MainResponse == Response.Success)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "CreatePublication Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return true;
                }
                else if (response.MainResponse == Response.Failure)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "CreatePublication Request Failure Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;
                }

                return false;
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter CreatePublication Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }

        }

        /// <summary>
        /// Undoes the user's last action through the client manager's current user. It returns 0
        /// when there is no ClientManager instance or no user, otherwise the undo stack size the
        /// user reports after the undo, which callers can test against zero.
        /// </summary>
        protected static int Undo()
        {
            ClientManager cm = ClientManager.m_instance as ClientManager;
            if (cm == null)
            {
                return 0;
            }
            IUser u = cm.User;
            if (u == null)
            {
                return 0;
            }

            // The undo runs first so the size read on the next line reflects the stack after this
            // action.
            u.UndoLastAction();
            return u.GetUndoStackSize();
        }

        /// <summary>
        /// The mirror of Undo: it redoes the last undone action and returns the redo stack size
        /// after it, or 0 when there is no client manager or user.
        /// </summary>
        protected static int Redo()
        {
            ClientManager cm = ClientManager.m_instance as ClientManager;
            if (cm == null)
            {
                return 0;
            }
            IUser u = cm.User;
            if (u == null)
            {
                return 0;
            }

            u.RedoLastAction();
            return u.GetRedoStackSize();
        }
        /// <summary>
        /// Asks a content item whether newName is acceptable. A null object or a non-IContent
        /// returns a freshly constructed NameValidationResponse without contacting the platform; an
        /// ILCBaseApplicationException returns a response whose result is UnKnown.
        /// ProcessValidateRename maps the result to user messages.
        /// </summary>
        protected static NameValidationResponse ValidateRename(IBusinessObject bo, string newName)
        {
            try
            {

                NameValidationResponse nr = new NameValidationResponse();
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter Validate Rename  Entered  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                if (bo == null)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Null Business Object Preseted for Validate Rename  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return nr;

                }
                IContent content = bo as IContent;

                if (content == null)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Other than IContent Presented for Validate Rename at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return nr;
                }
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Validate Rename Request Placed to PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                // The platform's response replaces the default object, so its result and error
                // code pass through to the caller unchanged.
                nr = content.validateRename(newName);
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Validate Rename Request Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);

                return nr;
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);

                // A new response is built inside the catch because nr from the try block is out of
                // scope here.
                NameValidationResponse nr = new NameValidationResponse();
                nr.result = NameValidation.UnKnown;
                return nr;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter Rename Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }

        }
        /// <summary>
        /// Sets the workspace's index freeze flag; the workspace must not be null, as it is called
        /// directly.
        /// </summary>
        protected static void FreezeWorkspace(IWorkspace workspace)
        {
            workspace.FreezeIndex(true);
        }
        protected static void UnfreezeWorkspace(IWorkspace workspace)
        {
            workspace.FreezeIndex(false);
        }
        /// <summary>
        /// Applies publication settings to the whole selection in one call to the current
        /// workspace. The declaration is reduced to a flag that is true only for
        /// PubsDeclaration.Public; the optional date goes through as given, null included. Nothing
        /// is returned: success and failure are only logged. The selection must be a non-empty
        /// List&lt;IBusinessObject&gt; and a workspace must be open, otherwise nothing happens.
        /// </summary>
        protected static void UpdateDCMSettings(PubsDeclaration pubsDeclaration, DateTime? dateTime)
        {
            try
            {

                if (!(CommonData.Instance().SelectedItems is List<IBusinessObject>))
                {
                    return;
                }
                List<IBusinessObject> selectedItems = CommonData.Instance().SelectedItems as List<IBusinessObject>;
                if (selectedItems == null || selectedItems.Count < 1)
                {
                    return;
                }

                if (CommonData.Instance().CurrentWorkspace == null)
                {
                    return;
                }

                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "UpdateDCMSettings Request at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                IBusinessObject[] businessObjectCollection = selectedItems.ToArray();
                if (businessObjectCollection.Length != 0)
                {
                    // Any declaration other than Public, whatever its value, gives isFixed false.
                    bool isFixed = (pubsDeclaration == PubsDeclaration.Public) ? true : false;
                    Response response = CommonData.Instance().CurrentWorkspace.setDCMSettings(businessObjectCollection, dateTime, isFixed);
                    if (response == Response.Success)
                    {
                        Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "UpdateDCMSettings Success at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    }
                    else
                    {
                        Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "UpdateDCMSettings Failure at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    }
                }
                return;
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "UpdateDCMSettings Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }
        }
        /// <summary>
        /// Removes indexing from the given objects. Only a List&lt;IBusinessObject&gt; is accepted:
        /// other ICollection types fail the as cast and return false. The workspace argument is
        /// called without a null check, so it must be set.
        /// </summary>
        protected static Boolean UNIndex(ICollection<IBusinessObject> bizObjects, IWorkspace selectedWorkSpace)
        {
            try
            {
                // Starts true and only a Failure response clears it, so a response that is neither
                // Success nor Failure still returns true. Index treats that same case as false.
                Boolean modified = true;
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "UnIndex Entered  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                // The as cast means an array or other collection passed here yields null and is
                // treated as empty.
                List<IBusinessObject> selectedItems = bizObjects as List<IBusinessObject>;
                if (selectedItems == null || selectedItems.Count < 1)
                {
                    return false;
                }
                IBusinessObject[] businessObjectCollection = selectedItems.ToArray();

                // All objects go to the workspace in one request and get one combined response.
                Response response = selectedWorkSpace.Unindex(businessObjectCollection);
                if (response == Response.Success)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "UnIndex Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                }
                else if (response == Response.Failure)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "UnIndex Request Failure Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    modified = false;
                }

                return modified;
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "UnIndex Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }
        }

        /// <summary>
        /// Switches workspace preprocessing on or off. A null workspace returns false without a
        /// request; otherwise true only when MainResponse is Success.
        /// </summary>
        protected static bool SetPreProcessingFlag(bool enable, IWorkspace selectedWorkspace)
        {
            try
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SetPreProcessingFlag Entered  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                if (selectedWorkspace != null)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SetPreProcessingFlag Request Placed to PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    WSBResponse response = selectedWorkspace.PreprocessingEnable(enable);
                    if (response.MainResponse == Response.Success)
                    {
                        Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SetPreProcessingFlag Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                        return true;
                    }
                    else if (response.MainResponse == Response.Failure)
                    {
                        Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SetPreProcessingFlag Request Failure Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                        return false;
                    }
                }
                return false;
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "SetPreProcessingFlag Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }
        }

        /// <summary>
        /// Adds indexing to the given objects in one workspace request. A non-List collection, an
        /// empty list or a null workspace returns false. True only on Response.Success; Failure and
        /// any other response give false.
        /// </summary>
        protected static Boolean Index(ICollection<IBusinessObject> bizObjects, IWorkspace selectedWorkSpace)
        {
            try
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Index Entered  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                // Same cast rule as UNIndex: the collection must really be a
                // List<IBusinessObject>.
                List<IBusinessObject> selectedItems = bizObjects as List<IBusinessObject>;
                if (selectedItems == null || selectedItems.Count < 1)
                {
                    return false;
                }
                IBusinessObject[] businessObjectCollection = selectedItems.ToArray();
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Index Placed to PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);

                if (selectedWorkSpace != null)
                {
                    if (businessObjectCollection.Length != 0)
                    {
                        Response response = selectedWorkSpace.AddIndex(businessObjectCollection);
                        if (response == Response.Success)
                        {
                            Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Index Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                            return true;
                        }
                        else if (response == Response.Failure)
                        {
                            Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Index Request Failure Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                            return false;
                        }
                    }
                }
                return false;
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Index Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }
        }

        /// <summary>
        /// Adds desktop files and folders to the workspace at a given location. In order, it asks
        /// whether to keep index numbers found in the incoming names, asks whether duplicates
        /// should replace or be added as new, shows the folder permission warning, then either
        /// sends each item to preprocessing or creates everything in one drag-and-drop call. After
        /// a regular creation it may show folder and document custom field dialogs and then assigns
        /// the custom fields to the created items. Nothing happens when the workspace is null or
        /// the content is empty.
        /// </summary>
        protected static void CreateContentFromDeskTop(ICollection<FileSystemInfo> fileSystemContent, IWorkspace selectedWorkSpace, IBusinessObject target, ContentLocation contentLocation)
        {
            try
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "CreateContentFromDeskTop Entered  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);

                if (selectedWorkSpace != null)
                {
                    if (fileSystemContent != null && fileSystemContent.Count > 0)
                    {
                        Boolean indexed = false;
                        Boolean duplicateConentPromptResponse = false;
                        Boolean showContentCustomFieldView = false;
                        Boolean newContentCreated = false;
                        Boolean isDocumentCreated = false;

                        IBusinessObject[] businessObjectArrCreatedDocs = null;

                        // The index question is asked only for indexed workspaces and only when
                        // some incoming name carries an index. Yes sets indexed to true, and that
                        // flag is used both for trimming names in the duplicate check and for the
                        // creation request.
                        if (selectedWorkSpace.Indexed && HasAnyIndexedContent(fileSystemContent))
                        {
                            DialogResult result = ILMessageBox.Show(Properties.Resources.DND_IndexFoundDescription, Properties.Resources.ABV_Title, Properties.Resources.DND_IndexFoundTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, new string[] { Properties.Resources.DND_Index_RemoveBtn, Properties.Resources.DND_Index_KeepBtn });
                            if (result == DialogResult.Yes)
                            {
                                indexed = true;
                            }
                        }
                        // The duplicate check compares names as they will be after cleaning, with
                        // index trimming depending on the answer above, so the comparison matches
                        // what would be created.
                        if (HasAnyDuplicateContent(fileSystemContent, selectedWorkSpace, target, contentLocation, indexed))
                        {

                            if (ILMessageBox.Show(Properties.Resources.DND_ReplaceOrCreate_Description, Properties.Resources.ABV_Title, Properties.Resources.DND_ReplaceOrCreate_Title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning, new string[] { Properties.Resources.DND_Replace_Btn, Properties.Resources.DND_CreateNew_Btn }) == System.Windows.Forms.DialogResult.Yes)
                            {
                                duplicateConentPromptResponse = true;
                            }

                        }
                        // The warning is raised only when the drop is not directly into the
                        // workspace's top level and folder permissioning is on; it does not stop
                        // the operation.
                        if (CommonData.Instance().ParentItem != selectedWorkSpace && IsParentItemFolderPermissionsApplied(selectedWorkSpace))
                        {
                            CommonData.Instance().RequestShowWarningMessage(null, new WarningMessageEventArgs(FolderPermissionWarningTypes.AddContent, Properties.Resources.FP_CreateContent, Properties.Resources.FP_DonotShowAgain, Properties.Resources.FP_OK));
                        }

                        WSBResponse isPreProcessingEnable = selectedWorkSpace.IsPreprocessingEnable();
                        // Preprocessing is skipped when the user chose Replace, so replacing
                        // always goes through the regular drag-and-drop creation below.
                        if (isPreProcessingEnable.MainResponse == Response.Success && !duplicateConentPromptResponse)
                        {
                            List<LocalInfo> localFileList = ParseFileInfoToLocalInfo(fileSystemContent);
                            if (localFileList == null || localFileList.Count < 1)
                            {
                                return;
                            }
                            foreach (LocalInfo localContent in localFileList)
                            {

                                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Pre-Processing Request Placed to PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);

                                // Each item is sent on its own; a failure is only logged and the
                                // loop carries on with the next item.
                                WSBResponse response = selectedWorkSpace.Preprocessing(localContent);
                                if (response.MainResponse == Response.Success)
                                {
                                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Pre-Processing Request success Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                                }
                                else if (response.MainResponse == Response.Failure)
                                {
                                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Pre-Processing Request failure Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                                }
                            }
                        }
                        else
                        {
                            Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Regular Processing Request Placed to PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                            // The tuple holds the created objects, a flag tied to the folder
                            // custom fields dialog and a flag tied to the document custom fields
                            // dialog; a null tuple leaves all three at their defaults and no
                            // dialogs follow.
                            Tuple<IBusinessObject[], bool, bool> result = selectedWorkSpace.CreateContentWithDragAndDrop(ParseFileInfoToContentInfo(fileSystemContent).ToArray(), target, contentLocation, indexed, duplicateConentPromptResponse);
                            if (result != null)
                            {
                                businessObjectArrCreatedDocs = result.Item1;
                                newContentCreated = result.Item2;
                                isDocumentCreated = result.Item3;
                            }
                            // Dialogs are considered only when something was created and one of
                            // the two flags is set.
                            if (businessObjectArrCreatedDocs != null && businessObjectArrCreatedDocs.Length > 0 && (isDocumentCreated || newContentCreated))
                            {
                                if (ShowCustomFields(selectedWorkSpace))
                                {
                                    ApplyCustomFieldsMode afMode = ApplyCustomFieldsMode.TargetItem;
                                    // The folder dialog comes first and only when active published
                                    // folder fields exist; if it is shown, the mode then switches
                                    // to PostItemCreation for the document dialog that may follow.
                                    if (newContentCreated)
                                    {
                                        CustomFields::ICustomField[] customFieldDefinitions = selectedWorkSpace.GetActivePublishedCustomFields(CustomFieldType.Folder);
                                        if (customFieldDefinitions != null && customFieldDefinitions.Length > 0)
                                        {
                                            showContentCustomFieldView = true;
                                            CustomFieldCancelEventArgs contentCustomFieldCancelEventArgs = new CustomFieldCancelEventArgs(afMode, CustomFieldType.Folder);
                                            CommonData.Instance().ShowApplyCustomFieldsView(null, contentCustomFieldCancelEventArgs);
                                            if (contentCustomFieldCancelEventArgs.Cancel)
                                            {
                                                showContentCustomFieldView = false;
                                            }
                                            // Once the folder dialog has been shown, a following
                                            // document dialog is shown in PostItemCreation mode
                                            // instead of TargetItem.
                                            afMode = ApplyCustomFieldsMode.PostItemCreation;
                                        }
                                    }
                                    // The flag ends up reflecting the last dialog shown: for
                                    // example, if the folder dialog is cancelled (false) and the
                                    // document dialog is accepted, it is true again.
                                    if (isDocumentCreated)
                                    {
                                        CustomFields::ICustomField[] customFieldDefinitions = selectedWorkSpace.GetActivePublishedCustomFields(CustomFieldType.Document);
                                        if (customFieldDefinitions != null && customFieldDefinitions.Length > 0)
                                        {
                                            showContentCustomFieldView = true;
                                            CustomFieldCancelEventArgs docCustomFieldCancelEventArgs = new CustomFieldCancelEventArgs(afMode, CustomFieldType.Document);
                                            CommonData.Instance().ShowApplyCustomFieldsView(null, docCustomFieldCancelEventArgs);
                                            if (docCustomFieldCancelEventArgs.Cancel)
                                            {
                                                showContentCustomFieldView = false;
                                            }
                                        }
                                    }
                                    // Called whenever custom fields apply, even when no dialog was
                                    // shown or the last one was cancelled; the flag tells the
                                    // workspace whether dialog values should be used.
                                    selectedWorkSpace.AssignCustomFieldsToDragAndDropContent(businessObjectArrCreatedDocs, showContentCustomFieldView);
                                }
                            }

                        }

                    }
                }
                return;

            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "CreateContentFromDeskTop Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }

        }

        /// <summary>
        /// Reports whether any incoming file or folder would clash with an existing, non-deleted
        /// sibling at the drop location. The sibling set depends on target and location: a
        /// workspace gives its top-level folders; a folder gives its children for Into or its
        /// parent's children for After and Before; a document gives its parent's children for After
        /// and Before. Any other combination finds no siblings and returns false. Incoming names
        /// are cleaned the same way creation cleans them before they are compared, ignoring case.
        /// Exceptions are handled and the result so far is returned.
        /// </summary>
        private static bool HasAnyDuplicateContent(ICollection<FileSystemInfo> fileSystemContent, IWorkspace selectedWorkspace, IBusinessObject target, ContentLocation contentLocation, bool trimIndexes)
        {
            Boolean duplicateFound = false;
            try
            {
                if (fileSystemContent != null && fileSystemContent.Count > 0 && selectedWorkspace != null && target != null)
                {
                    IContent[] children = null;
                    // A workspace target uses its top-level folders whatever the location.
                    if (target is IWorkspace)
                    {
                        children = (target as IWorkspace).getTopLevelFolders();
                    }
                    else if (target is IFolder)
                    {
                        // Into a folder compares against its own children; After and Before
                        // compare against the folder's siblings.
                        if (contentLocation == ContentLocation.Into)
                        {
                            children = (target as IFolder).Children;
                        }
                        else
                        {
                            if (contentLocation == ContentLocation.After || contentLocation == ContentLocation.Before)
                            {
                                if ((target as IFolder).Parent != null)
                                {
                                    children = (target as IFolder).Parent.Children;
                                }

                            }
                        }
                    }
                    else if (target is IDocument)
                    {
                        // A document has no children, so only After and Before yield a sibling
                        // set; Into leaves children null and the method returns false.
                        if (contentLocation == ContentLocation.After || contentLocation == ContentLocation.Before)
                        {
                            if ((target as IDocument).Parent != null)
                            {
                                children = (target as IDocument).Parent.Children;
                            }
                        }
                    }
                    if (children != null && children.Length > 0)
                    {
                        char[] arrFoldNames = null;
                        char[] docNames = null;
                        // The characters from NotAllowedStartingStr are passed to the document
                        // name cleaner as a separate set.
                        if (!string.IsNullOrEmpty(ArcDocumentValidation.NotAllowedStartingStr))
                        {
                            arrFoldNames = ArcDocumentValidation.NotAllowedStartingStr.ToCharArray();
                        }
                        // The document character set joins NotAllowedChars and the characters of
                        // NotAllowedStr2 into one array, NotAllowedChars first: three characters
                        // plus a two-character string gives five entries, the last two from the
                        // string.
                        if (ArcDocumentValidation.NotAllowedChars != null && !string.IsNullOrEmpty(ArcDocumentValidation.NotAllowedStr2))
                        {
                            docNames = new char[ArcDocumentValidation.NotAllowedChars.Length + ArcDocumentValidation.NotAllowedStr2.Length];
                            ArcDocumentValidation.NotAllowedChars.CopyTo(docNames, 0);
                            ArcDocumentValidation.NotAllowedStr2.ToCharArray().CopyTo(docNames, ArcDocumentValidation.NotAllowedChars.Length);
                        }
                        else if (ArcDocumentValidation.NotAllowedChars != null)
                        {
                            docNames = ArcDocumentValidation.NotAllowedChars;
                        }

                        foreach (FileSystemInfo childContent in fileSystemContent)
                        {
                            if (childContent != null)
                            {
                                bool? isFolder = null;
                                string contentName = string.Empty;
                                // The disk decides between file and folder; an entry that is
                                // neither stays null and is skipped.
                                if (Directory.Exists(childContent.FullName))
                                {
                                    isFolder = true;
                                }
                                else if (File.Exists(childContent.FullName))
                                {
                                    isFolder = false;
                                }

                                // Folder names are cleaned with the folder rules and matched only
                                // against IFolder siblings.
                                if (isFolder == true)
                                {
                                    contentName = Utilities.CommonUtilities.FolderNameRemoveIllegalChars(childContent.Name, ArcFolderValidation.NotAllowedChars, trimIndexes);
                                    // Siblings marked Deleted are ignored, and the comparison
                                    // ignores case, so "Reports" matches an existing "reports".
                                    IContent matchedFolder = Array.Find(children, x => (x is IFolder) && !x.hasStatus(ChangeStatus.Deleted) && (string.Compare(contentName, (x as IFolder).getName(), true) == 0));
                                    if (matchedFolder != null)
                                    {
                                        duplicateFound = true;
                                        break;
                                    }
                                }
                                else if (isFolder == false)
                                {
                                    string fsExt = string.Empty;
                                    if (!string.IsNullOrEmpty(childContent.Extension))
                                    {
                                        fsExt = childContent.Extension;
                                    }
                                    // Documents are compared by base name and extension
                                    // separately, with the base name cleaned before the
                                    // comparison.
                                    contentName = Path.GetFileNameWithoutExtension(childContent.FullName);
                                    contentName = Utilities.CommonUtilities.DocumentNameRemoveIllegalChars(contentName, docNames, arrFoldNames, trimIndexes);
                                    string contentNameWithExt = contentName + fsExt;
                                    // Two match rules: an existing document not marked Created
                                    // must match both extension and name, while a document marked
                                    // Created is matched by its full name against cleaned name
                                    // plus extension. For "Plan.docx", a Created sibling whose
                                    // getName is "Plan.docx" matches, and so does a stored one
                                    // with name "Plan" and an equal extension.
                                    IContent matchedDocument = Array.Find(children, x => (x is IDocument) && !x.hasStatus(ChangeStatus.Deleted) && (
                                            (!x.hasStatus(ChangeStatus.Created) && string.Compare(fsExt, (x as IDocument).Extension, true) == 0 && string.Compare(contentName, (x as IDocument).getName(), true) == 0)
                                            || (x.hasStatus(ChangeStatus.Created) && string.Compare(contentNameWithExt, (x as IDocument).getName(), true) == 0))
                                        );
                                    if (matchedDocument != null)
                                    {
                                        duplicateFound = true;
                                        break;
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including file system errors, is handled here and the duplicate
                // flag found so far is returned.
                Utilities.Exceptions.ILCException.HandleException(ex);
            }
            return duplicateFound;
        }

        /// <summary>
        /// Adds desktop files to the workspace for the publication flow, under the given
        /// publication name and either into or after the target. The document custom field dialog
        /// is offered only when the content includes at least one file, and a cancel aborts. If
        /// preprocessing is enabled each item goes to preprocessing; if the preprocessing query
        /// answers Failure, all paths are created in one CreateContent call. Unlike the other
        /// overload, it has no index or duplicate prompts.
        /// </summary>
        protected static void CreateContentFromDeskTop(ICollection<FileSystemInfo> fileSystemContent, IWorkspace selectedWorkSpace, IBusinessObject target, Boolean insideTarget, string publicationName)
        {
            try
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "CreateContentFromDeskTop Entered  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                // This warning is informational only; the method goes on whatever the user does
                // with it.
                if (CommonData.Instance().ParentItem != selectedWorkSpace && IsParentItemFolderPermissionsApplied(selectedWorkSpace))
                {
                    CommonData.Instance().RequestShowWarningMessage(null, new WarningMessageEventArgs(FolderPermissionWarningTypes.AddContent, Properties.Resources.FP_CreateContent, Properties.Resources.FP_DonotShowAgain, Properties.Resources.FP_OK));
                }
                Boolean custFieldEnabled = false;
                // ContentHasAnyDocument also looks inside dropped folders, so a folder containing
                // files triggers the dialog as well.
                if (ShowCustomFields(selectedWorkSpace) && ContentHasAnyDocument(fileSystemContent))
                {
                    custFieldEnabled = true;
                    CustomFieldCancelEventArgs customFieldCancelEventArgs = new CustomFieldCancelEventArgs(ApplyCustomFieldsMode.TargetItem, CustomFieldType.Document);
                    CommonData.Instance().ShowApplyCustomFieldsView(null, customFieldCancelEventArgs);
                    if (customFieldCancelEventArgs.Cancel)
                    {
                        return;
                    }
                }
                // Only Success and Failure are acted on; any other MainResponse from the query
                // creates nothing.
                WSBResponse preProcResponse = selectedWorkSpace.IsPreprocessingEnable();
                if (preProcResponse.MainResponse == Response.Success)
                {
                    List<LocalInfo> localFileList = ParseFileInfoToLocalInfo(fileSystemContent);
                    if (localFileList == null || localFileList.Count < 1)
                    {
                        return;
                    }
                    foreach (LocalInfo localContent in localFileList)
                    {

                        Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Pre-Processing Request Placed to PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);

                        WSBResponse response = selectedWorkSpace.Preprocessing(localContent);
                        if (response.MainResponse == Response.Success)
                        {
                            Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Pre-Processing Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                        }
                        else if (response.MainResponse == Response.Failure)
                        {
                            Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Pre-Processing Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                        }
                    }
                }
                else if (preProcResponse.MainResponse == Response.Failure)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Regular Processing Request Placed to PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    Response response;
                    // insideTarget picks Into or After; Before is not reachable from this
                    // overload.
                    if (insideTarget)
                    {
                        response = selectedWorkSpace.CreateContent(publicationName, ParseFileInfoToContentInfo(fileSystemContent).ToArray(), target, ContentLocation.Into, custFieldEnabled);
                    }
                    else
                    {
                        response = selectedWorkSpace.CreateContent(publicationName, ParseFileInfoToContentInfo(fileSystemContent).ToArray(), target, ContentLocation.After, custFieldEnabled);
                    }

                    if (response == Response.Success)
                    {
                        Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Regular Processing Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    }
                    else if (response == Response.Failure)
                    {
                        Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Regular Processing Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    }
                }

                return;
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "CreateContentFromDeskTop Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }

        }

        /// <summary>
        /// Wraps each dropped entry for the preprocessing call: files become LocalFileInfo and
        /// folders LocalFolderInfo, each built from the path normalised by GetFullPathIO. Entries
        /// of any other type, and nulls, are skipped, so the list can be shorter than the input.
        /// </summary>
        private static List<LocalInfo> ParseFileInfoToLocalInfo(ICollection<FileSystemInfo> fileInfoList)
        {
            List<LocalInfo> returnList = new List<LocalInfo>();
            if (fileInfoList == null || fileInfoList.Count < 1)
            {
                return returnList;
            }
            foreach (FileSystemInfo localContent in fileInfoList)
            {
                // The type of the entry object decides the wrapper; the disk is not consulted
                // here.
                if (localContent is FileInfo)
                {
                    FileInfo fInfo = new FileInfo(Utilities.CommonUtilities.GetFullPathIO(localContent.FullName));
                    returnList.Add(new LocalFileInfo(fInfo));
                }
                else if (localContent is DirectoryInfo)
                {
                    DirectoryInfo dInfo = new DirectoryInfo(Utilities.CommonUtilities.GetFullPathIO(localContent.FullName));
                    returnList.Add(new LocalFolderInfo(dInfo));
                }
            }

            return returnList;
        }
        /// <summary>
        /// Reports whether any incoming name carries an index, as judged by ContentNameHasIndex. A
        /// file is judged by its name without extension. A folder is judged by the names of every
        /// subfolder and file beneath it; the folder's own name is not tested. Exceptions are
        /// handled and the result found so far is returned.
        /// </summary>
        private static bool HasAnyIndexedContent(ICollection<FileSystemInfo> fileInfoList)
        {
            Boolean indexedFound = false;
            try
            {
                if (fileInfoList != null && fileInfoList.Count > 0)
                {
                    foreach (FileSystemInfo localContent in fileInfoList)
                    {
                        if (localContent != null)
                        {
                            if (File.Exists(localContent.FullName))
                            {
                                string fileName = Path.GetFileNameWithoutExtension(localContent.FullName);
                                if (Utilities.CommonUtilities.ContentNameHasIndex(fileName))
                                {
                                    indexedFound = true;
                                    break;
                                }
                            }
                            else if (Directory.Exists(localContent.FullName))
                            {
                                // A fresh DirectoryInfo is built from the path so the recursive
                                // listing runs on the current disk state.
                                DirectoryInfo sourceContent = new DirectoryInfo(localContent.FullName);
                                // AllDirectories walks the whole tree, so large folders cost a
                                // full scan even when the first name already matches.
                                DirectoryInfo[] subFolders = sourceContent.GetDirectories("*", System.IO.SearchOption.AllDirectories);
                                Lanvivio.Common.Utilities.LongPaths.FileInfo[] subDocs = sourceContent.GetFiles("*", System.IO.SearchOption.AllDirectories);
                                if (subFolders != null && subFolders.Length != 0)
                                {
                                    foreach (DirectoryInfo subFolder in subFolders)
                                    {
                                        if (Utilities.CommonUtilities.ContentNameHasIndex(subFolder.Name))
                                        {
                                            indexedFound = true;
                                            break;
                                        }
                                    }
                                }
                                // Subfolder names are checked before files; a match there returns
                                // at once without examining the file list.
                                if (indexedFound)
                                {
                                    return indexedFound;
                                }
                                else if (subDocs != null && subDocs.Length != 0)
                                {
                                    foreach (Lanvivio.Common.Utilities.LongPaths.FileInfo srcDoc in subDocs)
                                    {
                                        string subDocName = Path.GetFileNameWithoutExtension(srcDoc.FullName);
                                        if (Utilities.CommonUtilities.ContentNameHasIndex(subDocName))
                                        {
                                            indexedFound = true;
                                            break;
                                        }
                                    }
                                }

                            }


                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex);
            }
            return indexedFound;
        }

        /// <summary>
        /// Turns the entries into normalised full path strings for the regular creation calls; null
        /// entries are skipped, so the order follows the input minus nulls.
        /// </summary>
        private static List<string> ParseFileInfoToContentInfo(ICollection<FileSystemInfo> fileInfoList)
        {
            List<string> returnList = new List<string>();
            if (fileInfoList == null || fileInfoList.Count < 1)
            {
                return returnList;
            }
            foreach (FileSystemInfo localContent in fileInfoList)
            {
                if (localContent != null)
                {
                    returnList.Add(Utilities.CommonUtilities.GetFullPathIO(localContent.FullName));
                }
            }
            return returnList;
        }

        /// <summary>
        /// Decides whether dropped entries may land on a target, using the target's available
        /// actions. Entries with both files and folders need AddFolder and AddPublication; folders
        /// only need AddFolder; files only need AddPublication. For example, two files dropped on a
        /// target that offers only AddPublication give true, but adding one folder to that drop
        /// gives false. Files and folders are recognised by object type here.
        /// </summary>
        protected static Boolean ValidateDropTarget(IBusinessObject targetObject, ICollection<FileSystemInfo> files)
        {
            if (targetObject != null && files != null && files.Count > 0)
            {
                ICollection<AvailableActions> availableActions = GetAvailableActions(targetObject);
                if (availableActions == null || availableActions.Count < 1)
                {
                    return false;
                }
                // The three branches cover mixed, folders-only and files-only; a drop with neither
                // kind, such as only nulls, falls to false.
                if (CheckForFolderObject(files) && CheckForFileObject(files) && availableActions.Contains(AvailableActions.AddFolder) && availableActions.Contains(AvailableActions.AddPublication))
                {
                    return true;
                }
                else if (CheckForFolderObject(files) && availableActions.Contains(AvailableActions.AddFolder) && !CheckForFileObject(files))
                {
                    return true;
                }
                else if (CheckForFileObject(files) && availableActions.Contains(AvailableActions.AddPublication) && !CheckForFolderObject(files))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The same three rules as the FileSystemInfo overload, but for plain paths, which are
        /// checked against the disk. A string array binds to the private ICollection&lt;string&gt;
        /// helpers below. Each check is computed once and reused across the branches.
        /// </summary>
        protected static Boolean ValidateDropTarget(IBusinessObject targetObject, string[] files)
        {
            if (targetObject != null && files != null && files.Length != 0)
            {
                ICollection<AvailableActions> availableActions = GetAvailableActions(targetObject);
                if (availableActions == null || availableActions.Count < 1)
                {
                    return false;
                }
                // Paths that exist as neither file nor directory count as neither, so a drop made
                // only of such paths returns false.
                bool isFile = CheckForFileObject(files);
                bool isFolder = CheckForFolderObject(files);

                if (isFolder && isFile && availableActions.Contains(AvailableActions.AddFolder) && availableActions.Contains(AvailableActions.AddPublication))
                {
                    return true;
                }
                else if (isFolder && availableActions.Contains(AvailableActions.AddFolder) && !isFile)
                {
                    return true;
                }
                else if (isFile && availableActions.Contains(AvailableActions.AddPublication) && !isFolder)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True as soon as one entry is a FileInfo object; existence on disk is not checked.
        /// </summary>
        protected static Boolean CheckForFileObject(ICollection<FileSystemInfo> fileContent)
        {
            if (fileContent == null || fileContent.Count < 1)
            {
                return false;
            }
            foreach (FileSystemInfo localContent in fileContent)
            {
                if (localContent is Lanvivio.Common.Utilities.LongPaths.FileInfo)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Path version: true as soon as one path exists as a file on disk.
        /// </summary>
        private static Boolean CheckForFileObject(ICollection<string> fileContent)
        {
            if (fileContent == null || fileContent.Count < 1)
            {
                return false;
            }
            foreach (string localContent in fileContent)
            {
                if (File.Exists(localContent))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True as soon as one entry is a DirectoryInfo object; existence on disk is not checked.
        /// </summary>
        protected static Boolean CheckForFolderObject(ICollection<FileSystemInfo> fileContent)
        {
            if (fileContent == null || fileContent.Count < 1)
            {
                return false;
            }
            foreach (FileSystemInfo localContent in fileContent)
            {
                if (localContent is DirectoryInfo)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Path version: a path counts as a folder only when the directory exists and its
        /// DirectoryInfo has a Parent, so a directory with no Parent is not counted.
        /// </summary>
        private static Boolean CheckForFolderObject(ICollection<string> fileContent)
        {
            if (fileContent == null || fileContent.Count < 1)
            {
                return false;
            }
            foreach (string localContent in fileContent)
            {
                DirectoryInfo dirInfo = new DirectoryInfo(localContent);
                if (dirInfo.Exists && dirInfo.Parent != null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns whether the user should be asked for create options, which is the opposite of
        /// the UseFileFolderCreateOptionsEverywhere preference. A null workspace, null preferences
        /// or a handled exception gives false, so no prompt.
        /// </summary>
        protected static bool PromptUserForOptions(IWorkspace workspace)
        {
            try
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "PromptUserForOptions Entered at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                if (workspace == null)
                {
                    return false;

                }
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "IWorkspace.RetrieveWorkspaceOption Requested at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                WorkspacePreferences workspaceOption = workspace.RetrieveWorkspaceOption();
                if (workspaceOption != null)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "IWorkspace.RetrieveWorkspaceOption Response at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    // The negation matters: when the preference is set, the stored options are
                    // used and no prompt is shown.
                    return !workspaceOption.UseFileFolderCreateOptionsEverywhere;
                }
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "IWorkspace.RetrieveWorkspaceOption Null Response at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                return false;
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "PromptUserForOptions Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }
        }

        /// <summary>
        /// Returns whether the user should be asked for index options, as the opposite of
        /// IsViewPreferencePromt; a null workspace or null preferences give false.
        /// </summary>
        protected static bool PromptForIndexOptions(IWorkspace workspace)
        {
            try
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "PromptUserForOptions Entered at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                if (workspace == null)
                {
                    return false;

                }
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "IWorkspace.RetrieveWorkspaceOption Requested at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                WorkspacePreferences workspaceOption = workspace.RetrieveWorkspaceOption();
                if (workspaceOption != null)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "IWorkspace.RetrieveWorkspaceOption Response at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return !workspaceOption.IsViewPreferencePromt;
                }
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "IWorkspace.RetrieveWorkspaceOption Null Response at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                return false;
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "PromptUserForOptions Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }
        }

        /// <summary>
        /// Returns the opposite of CreatePublicationForEachFile; ProcessCreateFromDeskTop raises a
        /// new-publication request only when this is true. A null workspace or null preferences
        /// give false.
        /// </summary>
        protected static bool CheckPublicationSetting(IWorkspace workspace)
        {
            try
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "PromptUserForOptions Entered at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                if (workspace == null)
                {
                    return false;

                }
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "IWorkspace.RetrieveWorkspaceOption Requested at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                WorkspacePreferences workspaceOption = workspace.RetrieveWorkspaceOption();
                if (workspaceOption != null)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "IWorkspace.RetrieveWorkspaceOption Response at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return !workspaceOption.CreatePublicationForEachFile;
                }
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "IWorkspace.RetrieveWorkspaceOption Null Response at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                return false;
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "PromptUserForOptions Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }
        }

        /// <summary>
        /// True only when the workspace's preprocessing query answers Success. The workspace must
        /// not be null, as it is called directly.
        /// </summary>
        protected static bool IsPreProcessingEnable(IWorkspace workspace)
        {
            try
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "IsPreProcessingEnable Requested at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                if (workspace.IsPreprocessingEnable().MainResponse == Response.Success)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "IsPreProcessingEnable Sucess Response at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return true;
                }
                else
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "IsPreProcessingEnable Failure Response at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;
                }
            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "IsPreProcessingEnable Exited at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }
        }

        /// <summary>
        /// Writes one log entry describing a business object. The caller's prefix, treated as empty
        /// when null, is followed by the object's string form, its Id parts and display name, then
        /// fields for whichever of workspace, folder or document the object is. A null object or
        /// null Id is logged with a note and stops further detail.
        /// </summary>
        protected static void LogBusinessObject(string boString, IBusinessObject bizObject)
        {
            if (boString == null)
            {
                boString = string.Empty;
            }
            if (bizObject == null)
            {
                boString = boString + " Business Object is NULL";
                LogMessage(boString);
                return;
            }
            // The Id check comes after the string form so the entry still names the object when
            // its Id is missing.
            boString = boString + Convert.ToString(bizObject, CultureInfo.CurrentCulture);
            if (bizObject.Id == null)
            {
                boString = boString + " Business Object.Id is Null";
                LogMessage(boString);
                return;
            }
            boString = boString + Environment.NewLine + "bizObject.Id.Index:" + Convert.ToString(bizObject.Id.Index, CultureInfo.CurrentCulture);
            boString = boString + Environment.NewLine + "bizObject.Id.WorkspaceId:" + Convert.ToString(bizObject.Id.WorkspaceId, CultureInfo.CurrentCulture);
            boString = boString + Environment.NewLine + "bizObject.DisplayName:" + Convert.ToString(bizObject.DisplayName, CultureInfo.CurrentCulture);
            // The workspace test comes first, so an object that also implements IFolder or
            // IDocument is logged with workspace fields only.
            if (bizObject is IWorkspace)
            {
                IWorkspace workspace = bizObject as IWorkspace;
                boString = boString + Environment.NewLine + "workspace.ArcEnabled:" + Convert.ToString(workspace.ArcEnabled, CultureInfo.CurrentCulture);

                boString = boString + Environment.NewLine + "workspace.Host:" + Convert.ToString(workspace.Host, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "workspace.Id:" + Convert.ToString(workspace.Id, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "workspace.Indexed:" + Convert.ToString(workspace.Indexed, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "workspace.IsContainChanged:" + Convert.ToString(workspace.IsContainChanged, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "workspace.DisplayName:" + Convert.ToString(workspace.DisplayName, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "workspace.DisableForWork:" + Convert.ToString(workspace.DisableForWork, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "workspace.LastUpdatedDate:" + Convert.ToString(workspace.LastUpdatedDate, CultureInfo.CurrentCulture);
            }
            else if (bizObject is IFolder)
            {
                IFolder folder = bizObject as IFolder;
                boString = boString + Environment.NewLine + "folder.DisplayType:" + Convert.ToString(folder.DisplayType, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "folder.Declaration:" + Convert.ToString(folder.Declaration, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "folder.DisplayName:" + Convert.ToString(folder.DisplayName, CultureInfo.CurrentCulture);

                boString = boString + Environment.NewLine + "folder.EffectiveDate:" + Convert.ToString(folder.EffectiveDate, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "folder.HasDeletedContainerChildrens:" + Convert.ToString(folder.HasDeletedContainerChildrens, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "folder.HasNotDeletedContainerChildrens:" + Convert.ToString(folder.HasNotDeletedContainerChildrens, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "folder.Index:" + Convert.ToString(folder.Indexer.Index, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "folder.LastUpdatedDate:" + Convert.ToString(folder.LastUpdatedDate, CultureInfo.CurrentCulture);

                boString = boString + Environment.NewLine + "folder.Size:" + Convert.ToString(folder.Size, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "folder.LastUpdatedDate:" + Convert.ToString(folder.LastUpdatedDate, CultureInfo.CurrentCulture);

            }
            else if (bizObject is IDocument)
            {
                IDocument document = bizObject as IDocument;
                boString = boString + Environment.NewLine + "document.DisplayType:" + Convert.ToString(document.DisplayType, CultureInfo.CurrentCulture);

                boString = boString + Environment.NewLine + "document.MimeType:" + Convert.ToString(document.MimeType, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "document.DisplayName:" + Convert.ToString(document.DisplayName, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "document.Extension:" + Convert.ToString(document.Extension, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "document.HasDeletedContainerChildrens:" + Convert.ToString(document.HasDeletedContainerChildrens, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "document.HasNotDeletedContainerChildrens:" + Convert.ToString(document.HasNotDeletedContainerChildrens, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "document.Index:" + Convert.ToString(document.Indexer.Index, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "document.LastUpdatedDate:" + Convert.ToString(document.LastUpdatedDate, CultureInfo.CurrentCulture);


                boString = boString + Environment.NewLine + "document.Size:" + Convert.ToString(document.Size, CultureInfo.CurrentCulture);
                boString = boString + Environment.NewLine + "document.LastUpdatedDate:" + Convert.ToString(document.LastUpdatedDate, CultureInfo.CurrentCulture);
            }

            LogMessage(boString);
        }

        /// <summary>
        /// Every message goes through here with the current time prepended, at Info level and
        /// Medium priority.
        /// </summary>
        protected static void LogMessage(string message)
        {
            Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "{0}: {1} ", DateTime.Now, message), LogMessageType.Info, LogMessagePriority.Medium);
        }

        /// <summary>
        /// Applies ValidateDropTarget's three rules (mixed needs AddFolder and AddPublication,
        /// folders only need AddFolder, files only need AddPublication) to clipboard paths, but
        /// against actions the caller has already gathered. targetActions must not be null, as
        /// Contains is called on it.
        /// </summary>
        protected static bool ValidateExternalPaste(IBusinessObject targetObject, string[] files, ICollection<AvailableActions> targetActions)
        {
            if (targetObject != null && files != null && files.Length != 0)
            {
                if (CheckForFolderObject(files) && CheckForFileObject(files) && targetActions.Contains(AvailableActions.AddFolder) && targetActions.Contains(AvailableActions.AddPublication))
                {
                    return true;
                }
                else if (CheckForFolderObject(files) && targetActions.Contains(AvailableActions.AddFolder) && !CheckForFileObject(files))
                {
                    return true;
                }
                else if (CheckForFileObject(files) && targetActions.Contains(AvailableActions.AddPublication) && !CheckForFolderObject(files))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Links a UI object with a business object in both maps. A null business object is
        /// ignored. The indexer assignment replaces an existing entry for the same key instead of
        /// throwing.
        /// </summary>
        protected void bind(IUIObject uiObj, IBusinessObject bo)
        {
            if (bo == null)
            {
                return ;
            }
            // Both maps are written so findBusinessObject and findUIObject stay symmetric for this
            // pair.
            bindings[uiObj] = bo;
            reverseBindings[bo.Id] = uiObj;
        }

        /// <summary>
        /// Removes a UI object's binding from the forward map and then the matching Id from the
        /// reverse map; an unbound UI object is ignored.
        /// </summary>
        public void unbind(IUIObject uiObj)
        {
            if (bindings.ContainsKey(uiObj))
            {
                IBusinessObject key = bindings[uiObj];
                bindings.Remove(uiObj);
                if (reverseBindings.ContainsKey(key.Id))
                {
                    reverseBindings.Remove(key.Id);
                }
            }
        }

        /// <summary>
        /// Clears both maps, keeping the dictionary instances for later binds.
        /// </summary>
        protected void UnbindAll()
        {
            if (bindings != null)
            {
                bindings.Clear();
            }
            if (reverseBindings != null)
            {
                reverseBindings.Clear();
            }
        }

        /// <summary>
        /// The reverse of unbind(IUIObject): it looks the UI object up by the business object's Id
        /// and removes both entries. A null or unbound object is ignored.
        /// </summary>
        protected void unbind(IBusinessObject bo)
        {
            if (bo == null)
            {
                return ;
            }
            if (reverseBindings.ContainsKey(bo.Id))
            {
                IUIObject key = reverseBindings[bo.Id];
                reverseBindings.Remove(bo.Id);
                if (bindings.ContainsKey(key))
                {
                    bindings.Remove(key);
                }
            }
        }

        /// <summary>
        /// Returns the business object bound to a UI object, or null when the UI object is null,
        /// unbound or bound to null.
        /// </summary>
        protected IBusinessObject findBusinessObject(IUIObject uiObj)
        {
            if (uiObj != null && ((bindings != null) && bindings.ContainsKey(uiObj)))
            {
                IBusinessObject retrievedObject = bindings[uiObj];
                if (retrievedObject != null)
                {
                    return retrievedObject;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks the UI object up by the business object's Id, so it returns null for null or
        /// unbound objects.
        /// </summary>
        protected IUIObject findUIObject(IBusinessObject bo)
        {
            if ((bo != null) && (reverseBindings.ContainsKey(bo.Id)))
            {
                return reverseBindings[bo.Id];
            }
            return null;
        }

        /// <summary>
        /// Creates a placeholder at the position TargetGesture would choose: into the parent for an
        /// empty selection or when the parent alone is selected, after the item when one other item
        /// is selected. Two or more selected items create nothing, and the result of
        /// CreatePlaceholder is not passed on.
        /// </summary>
        protected static void CreateNewPlaceholder()
        {
            List<IBusinessObject> selectedItems = CommonData.Instance().SelectedItems as List<IBusinessObject>;
            IBusinessObject parentItem = CommonData.Instance().ParentItem;
            if (selectedItems != null && selectedItems.Count == 1 && selectedItems[0] == parentItem)
            {
                CreatePlaceholder(CommonData.Instance().CurrentWorkspace, parentItem, true);
            }
            else if (selectedItems == null || selectedItems.Count == 0)
            {
                CreatePlaceholder(CommonData.Instance().CurrentWorkspace, parentItem, true);
            }
            else if (selectedItems.Count == 1)
            {
                CreatePlaceholder(CommonData.Instance().CurrentWorkspace, selectedItems[0], false);
            }

            return ;
        }

        /// <summary>
        /// Passes the raw selection to Index; a selection that is not a List&lt;IBusinessObject&gt;
        /// makes Index return false.
        /// </summary>
        protected static void IndexFolderandContents()
        {
            Index(CommonData.Instance().SelectedItems, CommonData.Instance().CurrentWorkspace);
        }
        protected static void UnIndexFolderandContents()
        {
            UNIndex(CommonData.Instance().SelectedItems, CommonData.Instance().CurrentWorkspace);
        }
        /// <summary>
        /// Handles the Copy command. While an item is being edited, the edit text is copied instead
        /// of any objects. Otherwise the selected business objects become the internal paste
        /// candidates, and any file drop list on the system clipboard is cleared. A selection that
        /// is not a List&lt;IBusinessObject&gt; leaves an empty candidate set.
        /// </summary>
        protected void ExecuteCopy()
        {
            // Raised to whoever handles text editing; no objects are put on the clipboard in this
            // case.
            if (CommonData.Instance().CurrentGesture == UserGesture.Editing)
            {
                CommonData.Instance().RaiseCopyEditText(this, EventArgs.Empty);
                return;
            }
            List<IBusinessObject> selectedItems = CommonData.Instance().SelectedItems as List<IBusinessObject>;
            if (selectedItems != null)
            {
                if (IsParentItemFolderPermissionsApplied(SelectedWorkspace) && HasContent(selectedItems))
                {
                    CommonData.Instance().RequestShowWarningMessage(null, new WarningMessageEventArgs(FolderPermissionWarningTypes.CopyFolder, Properties.Resources.FP_CopyFolder, Properties.Resources.FP_DonotShowAgain, Properties.Resources.FP_OK));
                }
                // The selection is copied to an array, so later changes to the selection list do
                // not change what is pasted.
                ILClipBoard.PasteCandidates = selectedItems.ToArray();
                // Paste and GetAvailableActions prefer a file drop list over internal candidates,
                // so it is cleared here; otherwise a later paste would insert the external files
                // instead of these objects.
                if (ILClipBoard.ContainsFileDropList())
                {
                    ILClipBoard.Clear();
                }
            }
            else
            {

                // A non-list selection leaves an empty array rather than null, so Paste goes ahead
                // with nothing to paste.
                ILClipBoard.PasteCandidates = new List<IBusinessObject>().ToArray();
            }
        }

        /// <summary>
        /// True when at least one entry is an IContent; nulls are skipped and a null sequence gives
        /// false.
        /// </summary>
        private bool HasContent(IEnumerable<IBusinessObject> businessObjectList)
        {
            if (businessObjectList == null)
            {
                return false;
            }

            foreach (IBusinessObject bUObject in businessObjectList)
            {
                if (bUObject != null && bUObject is IContent)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Creates a new item of the given type at the target chosen from the selection. Nothing is
        /// created, and false is returned, when the selection has several items, no workspace is
        /// open or there is no target. Folders get a permission warning when created below the top
        /// level. True only when MainResponse is Success; custom fields are not applied.
        /// </summary>
        protected static Boolean CreateNewItem(String newName, Boolean indexed, CreateContentType contentType)
        {
            try
            {
                // TargetGesture is None only for a multi-selection, which has no single target.
                if (TargetGesture() == UserGesture.None)
                {
                    return false;
                }

                if (CommonData.Instance().CurrentWorkspace == null)
                {
                    return false;
                }

                IBusinessObject target = TargetItem();
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Workspace Presenter CreateNewItem  Entered  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);

                if (target == null)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Empty Business Object Preseted for CreateFolder  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;
                }

                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "CreateNewItem Request Placed to PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                // The warning is only for folders and only when the parent is not the workspace
                // itself; it does not stop creation.
                if (contentType == CreateContentType.Folder && CommonData.Instance().ParentItem != SelectedWorkspace && IsParentItemFolderPermissionsApplied(SelectedWorkspace))
                {
                    CommonData.Instance().RequestShowWarningMessage(null, new WarningMessageEventArgs(FolderPermissionWarningTypes.CreateFolder, Properties.Resources.FP_CreateFolder, Properties.Resources.FP_DonotShowAgain, Properties.Resources.FP_OK));
                }

                // The location follows CommonData's CurrentGesture rather than TargetGesture:
                // After gives ContentLocation.After and every other gesture gives Into.
                WSBResponse response = (CommonData.Instance().CurrentGesture == UserGesture.After) ? CommonData.Instance().CurrentWorkspace.CreateContent(newName, contentType, target, ContentLocation.After, indexed, false) : CommonData.Instance().CurrentWorkspace.CreateContent(newName, contentType, target, ContentLocation.Into, indexed, false);
                if (response.MainResponse == Response.Success)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "CreateNewItem Request Sucess Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return true;
                }
                else if (response.MainResponse == Response.Failure)
                {
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "CreateNewItem Request Failure Response from PlatForm at  {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                    return false;
                }
                return false;

            }
            catch (Utilities.Exceptions.ILCBaseApplicationException ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex, LogMessageType.Error);
                return false;
            }
            finally
            {
                Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Workspace Presenter CreateNewItem Ended at {0} ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            }

        }
        /// <summary>
        /// Tells listeners the Update command is enabled exactly when a workspace is open.
        /// </summary>
        protected void EnableUpdateCommand()
        {
            MenuStatusEventArg e = new MenuStatusEventArg();
            e.CommandName = CommandTypes.Update;
            e.Status = SelectedWorkspace != null;
            CommonData.Instance().RaiseUpdateCommandItem(this, e);
        }

        /// <summary>
        /// Asks the UI to start creating a new item of the given kind at the current target.
        /// Nothing is raised when TargetItem is null, which covers the multi-selection case.
        /// </summary>
        protected void RequestNewItem(NewItemType newItemType)
        {
            if (TargetItem() != null)
            {
                // The inside flag is true for every gesture except After; None cannot reach here
                // because its target is null.
                NewItemArgs nArgs = new NewItemArgs(SelectedWorkspace, newItemType, TargetItem(), TargetGesture() == UserGesture.After ? false : true);
                CommonData.Instance().RaiseRequestNewItem(this, nArgs);
            }
        }

        /// <summary>
        /// A null-safe wrapper over findBusinessObject for callers that pass UI items directly.
        /// </summary>
        protected IBusinessObject GetBusinessObject(IUIObject item)
        {
            if (item == null)
            {
                return null;
            }
            return findBusinessObject(item);
        }

        /// <summary>
        /// Pastes at the current target. A file drop list on the system clipboard is pasted as new
        /// desktop content; otherwise the internal candidates are copied through the workspace.
        /// Into needs a folder or workspace target and After needs a content target; other
        /// combinations do nothing. No workspace or no target ends the method at once.
        /// </summary>
        protected virtual void Paste()
        {
            IBusinessObject target = TargetItem();
            if (SelectedWorkspace == null || target == null)
                return;

            // External files win over internal candidates, matching the order GetAvailableActions
            // uses to offer Paste.
            if (ILClipBoard.ContainsFileDropList())
            {
                PasteExternalContent(target);
            }
            else
            {
                //private clipboard, this is an internal object.
                if (ILClipBoard.PasteCandidates == null)
                    return;

                // With folder permissioning on, the user must confirm before internal objects are
                // pasted; Cancel stops the paste.
                if (IsParentItemFolderPermissionsApplied(SelectedWorkspace))
                {
                    WarningMessageEventArgs wArgs = new WarningMessageEventArgs(FolderPermissionWarningTypes.PasteFolder, Properties.Resources.FP_PasteFoldersMessage, Properties.Resources.FP_DonotShowAgain, new string[] { Properties.Resources.FP_PasteFolders, Properties.Resources.FP_Cancel });
                    CommonData.Instance().RequestShowWarningMessage(null, wArgs);
                    if (wArgs.Cancel)
                    {
                        return;
                    }
                }

                // TargetGesture is read again here; it returns the same answer as the TargetItem
                // call above while the selection is unchanged.
                if (TargetGesture() == UserGesture.Into)
                {
                    if (target is IFolder || target is IWorkspace)
                    {
                        SelectedWorkspace.CopyPaste(ILClipBoard.PasteCandidates, target, ILClipBoard.CopiedIds, ContentLocation.Into);
                    }
                }
                else if (TargetGesture() == UserGesture.After)
                {
                    if (target is IContent)
                    {
                        SelectedWorkspace.CopyPaste(ILClipBoard.PasteCandidates, target, ILClipBoard.CopiedIds, ContentLocation.After);
                    }
                }
            }
        }

        /// <summary>
        /// Turns the clipboard's file drop list into file system entries and adds them at the
        /// target, into it for an Into gesture and after it otherwise. Paths that no longer exist
        /// on disk are left out.
        /// </summary>
        private static void PasteExternalContent(IBusinessObject targetItem)
        {
            ContentLocation linkOption = ContentLocation.After;
            if (TargetGesture() == UserGesture.Into)
            {
                linkOption = ContentLocation.Into;
            }

            // An empty or missing drop list creates nothing.
            StringCollection fileDropList = ILClipBoard.GetFileDropList();
            if (fileDropList != null && fileDropList.Count > 0)
            {
                List<FileSystemInfo> fileList = new List<FileSystemInfo>();
                foreach (string localContent in fileDropList)
                {
                    // Directories are tested first, so a path that exists as a directory always
                    // becomes a DirectoryInfo.
                    if (Directory.Exists(localContent))
                    {
                        DirectoryInfo fInfo = new DirectoryInfo(localContent);
                        fileList.Add(fInfo);
                    }
                    else if (File.Exists(localContent))
                    {
                        Lanvivio.Common.Utilities.LongPaths.FileInfo fInfo = new Lanvivio.Common.Utilities.LongPaths.FileInfo(localContent);
                        fileList.Add(fInfo);
                    }
                }

                if (targetItem != null)
                {
                    CreateContentFromDeskTop(fileList, SelectedWorkspace, targetItem, linkOption);
                }
            }
        }

        /// <summary>
        /// Decides whether a drag may drop on a target. An internal list of FileSystemInfo entries
        /// is checked first; a file-drop list of paths, when present, replaces that result. Without
        /// a file-drop list, a FileGroupDescriptor format, found either by GetDataPresent or by
        /// scanning the formats, is checked as a drop of a single file.
        /// </summary>
        protected bool AllowDrop(IBusinessObject target, IDataObject sourceContent)
        {
            Boolean retVal = false;
            List<FileSystemInfo> fileList = sourceContent.GetData(typeof(List<FileSystemInfo>)) as List<FileSystemInfo>;
            if (fileList != null && fileList.Count > 0)
            {
                retVal = ValidateDropTarget(target, fileList);
            }
            // The false argument asks only for data stored in the FileDrop format itself, without
            // conversion from other formats.
            string[] requestFileDropList = (string[])sourceContent.GetData(DataFormats.FileDrop, false);
            if (requestFileDropList != null && requestFileDropList.Length != 0)
            {
                retVal = ValidateDropTarget(target, requestFileDropList);
            }
            else if (sourceContent.GetDataPresent("FileGroupDescriptor"))
            {
                // Path.GetTempFileName creates an empty file and returns its path, so the check
                // sees one existing file and allows the drop only where AddPublication is offered.
                retVal = ValidateDropTarget(target, new string[1] { Path.GetTempFileName() });
            }
            else if (FormatPresentInIDataObject("FileGroupDescriptor", sourceContent))
            {
                retVal = ValidateDropTarget(target, new string[1] { Path.GetTempFileName() });
            }
            return retVal;
        }

        /// <summary>
        /// Decides whether a drag may move onto a target. Site list items are judged by kind: at
        /// the workspace's top level only folders and sites are allowed, and a publication in a
        /// workspace without ArcEnabled refuses folders and sites; every other site case is
        /// allowed. For business objects, the workspace's CanMove must answer Success. Any missing
        /// target, workspace, source or object list returns false.
        /// </summary>
        protected static bool AllowMove(DropRequest source, IBusinessObject targetObject, ContentLocation contentLocation)
        {
            if (targetObject == null || SelectedWorkspace == null || source == null || source.BusinessObjectList == null)
            {
                return false;
            }
            // Site content takes priority: when it is present, the business object list is not
            // used for the decision.
            if (source.SiteContent != null && source.SiteContent.Count > 0)
            {
                // This covers dropping into the workspace itself, or after an item whose parent is
                // the workspace; both place items at the top level.
                if (((targetObject is IWorkspace) && contentLocation == ContentLocation.Into) || ((contentLocation == ContentLocation.After) && (CommonData.Instance().ParentItem != null) && (CommonData.Instance().ParentItem is IWorkspace)))
                {
                    if (ContainsSiteItemType(source.SiteContent, false))
                    {
                        return false;
                    }
                    return true;
                }
                else if (targetObject is IContent)
                {
                    // Into uses the target itself as the folder; other locations use the current
                    // parent item, which may not be a folder.
                    IFolder targetFolder = ((contentLocation == ContentLocation.Into) ? targetObject as IFolder : ((CommonData.Instance().ParentItem != null) ? CommonData.Instance().ParentItem as IFolder : null));
                    if (targetFolder != null)
                    {
                        // For example, dragging a site folder into a publication of a workspace
                        // without ArcEnabled is refused; a plain site item there is allowed.
                        if (!SelectedWorkspace.ArcEnabled && targetFolder.DisplayType == Lanvivio.Common.TypeCollection.PUBLICATION_TYPE && ContainsSiteItemType(source.SiteContent, true))
                        {
                            return false;
                        }
                        return true;
                    }

                    return true;
                }

                return true;
            }

            // A business object list that is not a List<IBusinessObject> gives null and the move
            // is refused.
            List<IBusinessObject> boList = source.BusinessObjectList as List<IBusinessObject>;
            IBusinessObject[] bos = (boList != null) ? boList.ToArray() : null;
            return bos != null && SelectedWorkspace.CanMove(bos, targetObject, contentLocation) == Response.Success;
        }

        /// <summary>
        /// With forFolder true, reports whether any item is a folder or a site; with false, whether
        /// any item is neither. Null items are skipped and an empty or null collection gives false.
        /// </summary>
        private static bool ContainsSiteItemType(ICollection<Lanvivio.Client.SharePointCommunicator.Common.ListItem> siteContent, bool forFolder)
        {
            if (siteContent == null || siteContent.Count <= 0)
            {
                return false;
            }
            foreach (Lanvivio.Client.SharePointCommunicator.Common.ListItem item in siteContent)
            {
                if (item != null)
                {
                    if (forFolder)
                    {
                        if (item.IsFolder || item.IsSite)
                        {
                            return true;
                        }
                    }
                    else if (!item.IsFolder && !item.IsSite)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Routes a desktop drop. A single file dropped on an open publication goes straight to
        /// creation. Otherwise, for a workspace without ArcEnabled, the user may be shown create
        /// and index options, and a files-only drop into an ordinary folder may become a
        /// new-publication request. Everything else ends in CreateContentFromDeskTop.
        /// </summary>
        protected void ProcessCreateFromDeskTop(ICollection<FileSystemInfo> fileSystemContent, IBusinessObject target, ContentLocation contentLocation)
        {
            IBusinessObject parentItem = CommonData.Instance().ParentItem;

            if (fileSystemContent == null || fileSystemContent.Count < 1)
            {
                return;
            }
            // The options block is skipped only when all of these hold: the parent is a
            // publication folder, exactly one entry was dropped, it is a file and there are no
            // folders.
            if (((!(parentItem is IFolder) || !((parentItem as IFolder).DisplayType == TypeCollection.PUBLICATION_TYPE)) || fileSystemContent.Count != 1) || !CheckForFileObject(fileSystemContent) || CheckForFolderObject(fileSystemContent))
            {
                // Option prompts and publication requests apply only to workspaces without
                // ArcEnabled; ArcEnabled workspaces go straight to creation.
                if (SelectedWorkspace != null && !SelectedWorkspace.ArcEnabled)
                {
                    WorkspaceSelectionEventArgs wei = new WorkspaceSelectionEventArgs();
                    wei.SelectedWorkspace = SelectedWorkspace;
                    if (PromptUserForOptions(SelectedWorkspace))
                    {
                        wei.ContentOptionFlag = true;
                    }
                    if (parentItem is IWorkspace)
                    {
                        if (PromptForIndexOptions(SelectedWorkspace))
                        {
                            wei.IndexOptionFlag = true;
                        }
                    }
                    // The options view is raised only when at least one prompt is wanted; Cancel
                    // there abandons the whole drop.
                    if (wei.ContentOptionFlag || wei.IndexOptionFlag)
                    {
                        CommonData.Instance().RaiseLaunchUserOptions(View, wei);
                        if (wei.Cancel)
                        {
                            return;
                        }
                    }
                    // Files without folders dropped into an ordinary folder may become a new
                    // publication built from those files, handed to the new-item flow instead of
                    // being created here.
                    if ((parentItem is IFolder && (parentItem as IFolder).DisplayType != TypeCollection.PUBLICATION_TYPE && CheckForFileObject(fileSystemContent) && !CheckForFolderObject(fileSystemContent)))
                    {
                        if (CheckPublicationSetting(SelectedWorkspace))
                        {
                            // When no explicit target is given, the parent item becomes the
                            // target. Inside stays true only for ContentLocation.Into; every
                            // other location is passed as false.
                            NewItemArgs nArgs = new NewItemArgs(SelectedWorkspace, NewItemType.PublicationFromDeskTop, target != null ? target : parentItem, contentLocation == ContentLocation.Into ? true : false, fileSystemContent, true);
                            CommonData.Instance().RaiseRequestNewItem(this, nArgs);
                            return;
                        }
                    }
                }

            }
            // The location is remapped before creation: After becomes Before, and Into or Before
            // becomes Into. So a drop after an item is checked for duplicates and created with
            // Before.
            CreateContentFromDeskTop(fileSystemContent, SelectedWorkspace, target, contentLocation == ContentLocation.After ? ContentLocation.Before : ContentLocation.Into);

        }

        /// <summary>
        /// Turns a name validation result into a yes or no, showing a message bubble for rejected
        /// names. With keyDownCheck true, duplicate names and one specific invalid-character code
        /// are accepted and KeyDownCheck(false) is called instead of showing a message. A null
        /// object returns false without validating.
        /// </summary>
        protected bool ProcessValidateRename(IBusinessObject businessObject, string newName, bool keyDownCheck)
        {
            if (businessObject != null)
            {
                NameValidationResponse nameVal = ValidateRename(businessObject, newName);
                NameValidation nameResult = nameVal.result;

                switch (nameResult)
                {
                    // Duplicate names are allowed while keyDownCheck is set and rejected with a
                    // bubble otherwise.
                    case NameValidation.DuplicateName:
                        if (keyDownCheck)
                        {
                            KeyDownCheck(false);
                            return true;
                        }
                        else
                        {
                            ShowBubble(Properties.Resources.WTLV_DUPLICATENAME, Properties.Resources.TITLE_DUPLICATENAME);
                            return false;
                        }
                    case NameValidation.ShouldBeGTZero:
                        ShowBubble(Properties.Resources.WTLV_GTZero, Properties.Resources.TITLE_BLANK);
                        return false;
                    // The error code is compared with a fixed code; only that code is allowed
                    // while keyDownCheck is set, and all other codes fall through to the message
                    // below.
                    case NameValidation.InvalidCharacters:
                        if (nameVal.ErrorCode == "IL_2_6_29")
                        {
                            if (keyDownCheck)
                            {
                                KeyDownCheck(false);
                                return true;
                            }
                        }
                        // The message is looked up by error code; an empty lookup falls back to
                        // the generic invalid-characters text.
                        String invalidCharacters = ILResources.ILResources.GetString(nameVal.ErrorCode);
                        if (!string.IsNullOrEmpty(invalidCharacters))
                        {
                            ShowBubble(invalidCharacters, Properties.Resources.TITLE_INVALIDCHARACTERS);
                        }
                        else
                        {
                            ShowBubble(Properties.Resources.WTLV_IC, Properties.Resources.TITLE_INVALIDCHARACTERS);
                        }
                        return false;
                    // The resource text is used as a format string with FolderNameLength as its
                    // only argument.
                    case NameValidation.TooLong:
                        string name_Length = Properties.Resources.WTLV_TOOLONG;
                        name_Length = string.Format(name_Length, nameVal.FolderNameLength);
                        ShowBubble(name_Length, Properties.Resources.TITLE_TOOLONG);
                        return false;
                    case NameValidation.UnKnown:
                        ShowBubble(Properties.Resources.WTLV_UNKNOWN, Properties.Resources.TITLE_UNKNOWNERROR);
                        return false;

                    case NameValidation.Success:
                        return true;

                    default:
                        ShowBubble(Properties.Resources.WTLV_UNKNOWN, Properties.Resources.TITLE_UNKNOWNERROR);
                        return false;
                }

            }
            return false;
        }

        /// <summary>
        /// Does nothing here; derived presenters override it to show validation messages. Without
        /// an override, rejected names still return false but the user sees no message.
        /// </summary>
        protected virtual void ShowBubble(string message, string title)
        {

        }

        /// <summary>
        /// An empty hook that ProcessValidateRename calls with false when it accepts a name during
        /// key-down checks; derived presenters decide what that means.
        /// </summary>
        protected virtual void KeyDownCheck(bool check)
        {

        }

        /// <summary>
        /// Renames after validation. The name is validated with keyDownCheck false, so duplicates
        /// are rejected. After validation, an empty name stops the rename and the name is trimmed
        /// before it is sent. The name validated is the untrimmed one: "  Draft " is checked as
        /// given and renamed to "Draft".
        /// </summary>
        protected void ProcessRename(IBusinessObject businessObject, string newName)
        {
            // Validation shows its own messages, so a rejected name just ends here.
            if (!ProcessValidateRename(businessObject, newName, false))
            {
                return;
            }

            if (string.IsNullOrEmpty(newName))
            {
                return;
            }
            // Only leading and trailing white space is removed; inner spaces stay.
            newName = newName.Trim();

            if (businessObject != null)
            {
                Rename(businessObject, newName);
            }
        }

        /// <summary>
        /// Moves objects to the target at the given location through the current workspace. When
        /// folder permissioning is on and the move is into a folder that is not already the parent
        /// of any moved item, a warning matched to the moved kinds is shown and Cancel stops the
        /// move. The response is only logged. An empty collection, a null target or no open
        /// workspace does nothing.
        /// </summary>
        protected static void ProcessMove(ICollection<IBusinessObject> bos, IBusinessObject targetContent, ContentLocation contentLocation)
        {
            Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter ProcessMove  Started  at {0}  ", DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
            if (bos == null || bos.Count < 1)
            {
                return;
            }
            if (targetContent != null)
            {
                // Only a List<IBusinessObject> is turned into an array; any other collection type
                // gives null.
                IBusinessObject[] bizObjects = bos is List<IBusinessObject> ? (bos as List<IBusinessObject>).ToArray() : null;
                if (SelectedWorkspace != null)
                {
                    // IsMoveIntoFolder is true when any moved item already sits in the target, and
                    // that case skips the warning.
                    if (IsParentItemFolderPermissionsApplied(SelectedWorkspace) && contentLocation == ContentLocation.Into && !IsMoveIntoFolder(bizObjects, targetContent))
                    {
                        bool foldersIncluded = HasAnyFolder(bizObjects);
                        bool docsIncluded = HasAnyDocument(bizObjects);
                        FolderPermissionWarningTypes warningType = FolderPermissionWarningTypes.MoveContent;
                        string message = Properties.Resources.FP_MoveContent;
                        string[] buttons = new string[] { Properties.Resources.FP_MoveItems, Properties.Resources.FP_Cancel };
                        // Folders only give the folder warning and documents only give the
                        // document warning; a mix, or neither kind, keeps the general content
                        // warning and buttons.
                        if (foldersIncluded && !docsIncluded)
                        {
                            warningType = FolderPermissionWarningTypes.MoveFolder;
                            message = Properties.Resources.FP_MoveFolder;
                            buttons = new string[] { Properties.Resources.FP_MoveFolders, Properties.Resources.FP_Cancel };
                        }
                        else if (!foldersIncluded && docsIncluded)
                        {
                            warningType = FolderPermissionWarningTypes.MoveDocuments;
                            message = Properties.Resources.FP_MoveDocuments;
                            buttons = new string[] { Properties.Resources.FP_MoveDocs, Properties.Resources.FP_Cancel };
                        }
                        WarningMessageEventArgs wArgs = new WarningMessageEventArgs(warningType, message, Properties.Resources.FP_DonotShowAgain, buttons);
                        CommonData.Instance().RequestShowWarningMessage(null, wArgs);
                        if (wArgs.Cancel)
                        {
                            return;
                        }
                    }

                    // The response is logged but not returned, so callers cannot tell success from
                    // failure.
                    Response response = SelectedWorkspace.Move(bizObjects, targetContent, contentLocation);
                    Logging.ILCLogging.HandleLogging(string.Format(CultureInfo.CurrentCulture, "Base Presenter ProcessMove  Ended  With Response {0} at {1}  ", response, DateTime.Now), LogMessageType.Info, LogMessagePriority.Medium);
                }
            }
        }

        /// <summary>
        /// Reports whether any moved document or folder already has the target folder as its
        /// parent. A target that is not a folder, or an empty list, gives false. Parents are
        /// compared by reference, as == on interface types does not use operator overloads.
        /// </summary>
        private static Boolean IsMoveIntoFolder(IBusinessObject[] boList, IBusinessObject targetContent)
        {
            Boolean isMoveIntoFolder = false;
            try
            {
                if (!(targetContent is IFolder))
                {
                    return isMoveIntoFolder;
                }
                if (boList == null || boList.Length == 0)
                {
                    return isMoveIntoFolder;
                }
                foreach (IBusinessObject businessObject in boList)
                {
                    if (businessObject is IDocument)
                    {
                        // The result becomes true on the first match but the loop still visits
                        // every item; later items cannot set it back to false.
                        if ((businessObject as IDocument).Parent == targetContent as IFolder)
                        {
                            isMoveIntoFolder = true;
                        }
                    }
                    else if (businessObject is IFolder)
                    {
                        if ((businessObject as IFolder).Parent != null)
                        {
                            if ((businessObject as IFolder).Parent == (targetContent as IFolder))
                            {
                                isMoveIntoFolder = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exceptions.ILCException.HandleException(ex);
            }
            return isMoveIntoFolder;
        }

        /// <summary>
        /// True when at least one non-null entry is an IFolder; an empty or null collection gives
        /// false.
        /// </summary>
        protected static bool HasAnyFolder(ICollection<IBusinessObject> businessObjectsList)
        {
            if (businessObjectsList == null || businessObjectsList.Count < 0)
            {
                return false;
            }
            foreach (IBusinessObject bOnj in businessObjectsList)
            {
                if (bOnj != null && bOnj is IFolder)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when at least one non-null entry is an IDocument; an empty or null collection gives
        /// false.
        /// </summary>
        protected static bool HasAnyDocument(ICollection<IBusinessObject> businessObjectsList)
        {
            if (businessObjectsList == null || businessObjectsList.Count < 0)
            {
                return false;
            }
            foreach (IBusinessObject bOnj in businessObjectsList)
            {
                if (bOnj != null && bOnj is IDocument)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks for a document at any depth: a document returns true at once, and a folder is
        /// searched through its children recursively. Nulls fail both type tests and are skipped.
        /// </summary>
        protected static bool HasAnyDocumentAvailable(ICollection<IBusinessObject> businessObjectsList)
        {
            if (businessObjectsList != null)
            {
                foreach (IBusinessObject bOnj in businessObjectsList)
                {
                    if (bOnj is IDocument)
                    {
                        return true;
                    }
                    else if (bOnj is IFolder)
                    {
                        IFolder folder = bOnj as IFolder;
                        // Recursion goes as deep as the folder tree; a folder with null Children
                        // is skipped.
                        if (((folder.Children != null) && HasAnyDocumentAvailable(folder.Children)))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Maps UI items to their bound business objects, skipping nulls and unbound items, so the
        /// result can be shorter than the input.
        /// </summary>
        protected ICollection<IBusinessObject> GetBusinessObjectList(ICollection<IUIObject> contentList)
        {
            ICollection<IBusinessObject> retVal = new List<IBusinessObject>();
            if (contentList == null || contentList.Count < 1)
            {
                return retVal;
            }
            foreach (IUIObject item in contentList)
            {
                if (item != null)
                {
                    IBusinessObject businessObjectResult = findBusinessObject(item);
                    if (businessObjectResult != null)
                    {
                        retVal.Add(businessObjectResult);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Builds file system entries from paths that exist on disk. Directories are checked first,
        /// files second, and missing paths are left out.
        /// </summary>
        protected List<FileSystemInfo> CreateFileSystemContentFromPath(ICollection<string> externalFiles)
        {
            List<FileSystemInfo> retVal = new List<FileSystemInfo>();
            if (externalFiles != null && externalFiles.Count > 0)
            {
                foreach (string localContent in externalFiles)
                {
                    if (Directory.Exists(localContent))
                    {
                        DirectoryInfo fInfo = new DirectoryInfo(localContent);
                        retVal.Add(fInfo);
                    }
                    else if (File.Exists(localContent))
                    {
                        Lanvivio.Common.Utilities.LongPaths.FileInfo fInfo = new Lanvivio.Common.Utilities.LongPaths.FileInfo(localContent);
                        retVal.Add(fInfo);
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Compares each format name with the requested one using ordinal, case-sensitive string
        /// equality; null data or an empty name gives false.
        /// </summary>
        private bool FormatPresentInIDataObject(string formatToLookup, IDataObject dataObject)
        {
            if (dataObject == null || string.IsNullOrEmpty(formatToLookup))
            {
                return false;
            }
            string[] dataFormats = dataObject.GetFormats();
            if (dataFormats != null && dataFormats.Length > 0)
            {
                foreach (string format in dataFormats)
                {
                    if (format == formatToLookup)
                    {
                        return true;
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Returns the workspace's field definitions for one field type, keeping only non-null
        /// entries whose FieldType matches the request. The workspace must not be null.
        /// </summary>
        protected ICollection<CustomFields::ICustomField> GetAvailableCustomFields(IWorkspace workspace, CustomFieldType customfieldType)
        {
            ICollection<CustomFields::ICustomField> retVal = new List<CustomFields::ICustomField>();
            CustomFields::ICustomField[] customFields = workspace.GetFieldDefinitions(customfieldType);
            if (customFields == null || customFields.Length < 0)
            {
                return retVal;
            }
            foreach (CustomFields::ICustomField cf in customFields)
            {
                // The type is checked again on each returned definition, so the result holds only
                // the requested type.
                if (cf != null && cf.FieldType == customfieldType)
                {
                    retVal.Add(cf);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Copies the workspace's active published fields for editing into a new list; a null array
        /// gives an empty list. The workspace must not be null.
        /// </summary>
        protected ICollection<CustomFields::ICustomField> GetActivePublishedCustomFields(IWorkspace workspace, CustomFieldType customFieldType, Boolean isSelectedForEdit)
        {
            List<CustomFields::ICustomField> retVal = new List<CustomFields::ICustomField>();
            CustomFields::ICustomField[] customFields = workspace.GetActivePublishedCustomFieldsForEdit(customFieldType, isSelectedForEdit);
            if (customFields == null || customFields.Length < 0)
            {
                return retVal;
            }
            retVal.AddRange(customFields);
            return retVal;
        }

        /// <summary>
        /// Collects the CFValue of each non-null option mapping. A null or empty input returns null
        /// rather than an empty array, so callers must handle null.
        /// </summary>
        protected string[] GetOptionsCSVString(CustomFields::ICFValueMapping[] options)
        {
            List<string> options1 = new List<string>();
            if (options == null || options.Length < 1)
            {
                return null;
            }
            foreach (CustomFields::ICFValueMapping op in options)
            {
                if (op != null)
                {
                    options1.Add(op.CFValue);
                }
            }
            return options1.ToArray();
        }

        /// <summary>
        /// Builds one UI column item per non-null field definition, in input order. customFields
        /// must not be null.
        /// </summary>
        protected List<UICustomFieldItem> GetCustomFieldColumns(ICollection<CustomFields::ICustomField> customFields)
        {
            List<UICustomFieldItem> columnValues = new List<UICustomFieldItem>();
            foreach (CustomFields::ICustomField cf in customFields)
            {
                // DisplayOrder goes through Convert.ToInt32, which throws if the value cannot be
                // converted to an int.
                if (cf != null)
                    columnValues.Add(new UICustomFieldItem(cf.Label, cf.DataType, cf.FieldId, cf.FieldType, Convert.ToInt32(cf.DisplayOrder), cf.IsActive, cf.IsReadOnly, cf.IsRequired, GetOptionsCSVString(cf.Options), cf.IsUserSelected, cf.FieldValue,
                            cf.DefaultValue, cf.IsEditable, cf.CanApplyPermissions, true, cf.DefaultValueDateType));
            }
            return columnValues;
        }

        /// <summary>
        /// Null codes give an empty string; other codes are looked up in the shared resources.
        /// </summary>
        protected string GetErrorMessage(string errorCode)
        {
            if (errorCode == null)
            {
                return string.Empty;
            }
            return ILResources.ILResources.GetString(errorCode);
        }

        /// <summary>
        /// Null values give an empty string; other values are turned into display text by the
        /// shared resources.
        /// </summary>
        protected string GetEnumString(object errorCode)
        {
            if (errorCode == null)
            {
                return string.Empty;
            }
            return ILResources.ILResources.GetEnumString(errorCode);
        }

        /// <summary>
        /// Decides whether a custom field dialog should be shown. It needs a current user, a
        /// workspace with custom fields enabled, at least one active published field, and user
        /// preferences that do not say the dialog should not be shown again. Null preferences also
        /// give false.
        /// </summary>
        protected static bool ShowCustomFields(IWorkspace workspace)
        {
            IUser user = Protocol.Remoting.AbstractController.m_instance.User;
            if (user == null || workspace == null || !workspace.IsCustomFieldEnabled)
            {
                return false;
            }
            if (workspace.GetActivePublishedCustomFields() == null || workspace.GetActivePublishedCustomFields().Length < 1)
            {
                return false;
            }
            // The preference is read last, only after the workspace checks pass.
            UserPreferences userPrefs = user.RetrieveUserOption();
            if (userPrefs != null && !userPrefs.DontShowCustomFieldDialogAgain)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns a type label for the workspace. A null workspace gives "Arc" and a workspace
        /// without ArcEnabled gives "5X". For ArcEnabled workspaces the flags are tested in order,
        /// as traced below.
        /// </summary>
        protected static string GetExchangeType(IWorkspace exchange)
        {
            string exchangeType = "Arc";
            if (exchange == null)
            {
                return exchangeType;
            }
            if (exchange.ArcEnabled)
            {
                // Order of tests: secured without HTML-view-secured gives "ArcSecure"; HTML-view
                // enabled without HTML-view-secured gives "ArcHTMLView"; HTML-view-secured gives
                // "ArcHTMLViewSecure"; otherwise "Arc". For example, secured and HTML-view-secured
                // both true skips the first two tests and gives "ArcHTMLViewSecure".
                exchangeType = (exchange.IsSecuredWorkspace && !exchange.IsHTMLViewEnabledSecuredWorkspace) ? "ArcSecure" : ((exchange.IsHTMLViewEnabledWorkspace && !exchange.IsHTMLViewEnabledSecuredWorkspace) ? "ArcHTMLView" : ((exchange.IsHTMLViewEnabledSecuredWorkspace) ? "ArcHTMLViewSecure" : "Arc"));
            }
            else
            {
                exchangeType = "5X";
            }
            return exchangeType;
        }

        /// <summary>
        /// True when any entry is a file, or an existing directory with at least one file anywhere
        /// beneath it. A null or empty collection gives false.
        /// </summary>
        protected static bool ContentHasAnyDocument(ICollection<FileSystemInfo> fileSystemContent)
        {
            if (fileSystemContent == null || fileSystemContent.Count < 1)
            {
                return false;
            }
            if (CheckForFileObject(fileSystemContent))
            {
                return true;
            }
            foreach (FileSystemInfo localContent in fileSystemContent)
            {
                if (localContent.Exists)
                {
                    if (localContent is Lanvivio.Common.Utilities.LongPaths.FileInfo)
                    {
                        return true;
                    }

                    else if (localContent is DirectoryInfo)
                    {
                        DirectoryInfo dInfo = localContent as DirectoryInfo;
                        if (dInfo != null)
                        {
                            // The search covers all subfolders, so a file deep inside a nested
                            // folder still counts.
                            var fileInfo = dInfo.GetFiles("*", System.IO.SearchOption.AllDirectories);
                            if (fileInfo != null && fileInfo.Length > 0)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the download folder. The current user's preferred path is used when it is set;
        /// otherwise the common default is used, but only if that folder exists on disk. An empty
        /// string means no usable folder was found.
        /// </summary>
        internal string GetDefaultDownloadPath()
        {
            string downloadFolderPath = string.Empty;
            if (CurrentUser != null)
            {
                UserPreferences userPrefs = CurrentUser.RetrieveUserOption();
                if (userPrefs != null && userPrefs.General != null)
                {
                    downloadFolderPath = userPrefs.General.DownloadPath;
                }
            }
            // The preferred path is returned without an existence check; only the fallback path is
            // tested against the disk.
            if (string.IsNullOrEmpty(downloadFolderPath))
            {
                downloadFolderPath = Utilities.CommonUtilities.GetDefaultDownloadPath();
                if (string.IsNullOrEmpty(downloadFolderPath) || !Directory.Exists(downloadFolderPath))
                {
                    downloadFolderPath = string.Empty;
                }
            }
            return downloadFolderPath;
        }

    }
}
