using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.CustomFields;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform.ObjectImpl
{
    /// <summary>
    /// Base of every platform business object. An object registers itself by Id in the
    /// ObjectRegistry, goes online by building its table of action handlers, and then answers the
    /// actions sent to it by running the handler registered for the action's type. Changes are
    /// tracked as status flags, and MarkDirty records the object in the current call's Context so
    /// that its proxy goes back to the client.
    /// </summary>
    [Serializable]
    public abstract class AbstractBusinessObject : IBusinessObject, IDisposable
    {
        /// <summary>
        /// Runs one action on this object and returns its result.
        /// </summary>
        public delegate object ActionHandler(AbstractAction baseAction);

        /// <summary>
        /// Reverts one action earlier run on this object.
        /// </summary>
        public delegate object ReverseActionHandler(IReversibleAction reversibleAction);

        #region Fields

        private ObjectId id;
        private AbstractWorkspace workspace;
        private string displayName;
        private long aggregateStatus;
        private bool isSelectedForClone;
        private bool originalIsSelectedForClone;

        [NonSerialized]
        private Dictionary<Type, ActionHandler> handlers;

        [NonSerialized]
        private Dictionary<Type, ReverseActionHandler> reverseHandlers;

        /// <summary>
        /// Filled by getAvailableActions; cleared and refilled on every call.
        /// </summary>
        protected List<AvailableActions> availActionsList = new List<AvailableActions>();

        /// <summary>
        /// Raised while this object builds a copy of itself; MarkDirty does nothing meanwhile.
        /// </summary>
        protected bool cloning;

        #endregion

        #region Constructors

        protected AbstractBusinessObject()
        {
        }

        /// <summary>
        /// An object owned by a workspace belongs to that workspace; other owners, such as a deal
        /// group, leave it without one.
        /// </summary>
        protected AbstractBusinessObject(AbstractBusinessObject owner)
        {
            this.workspace = owner as AbstractWorkspace;
        }

        protected AbstractBusinessObject(SerializationInfo info, StreamingContext context)
        {
        }

        #endregion

        #region Identity

        public ObjectId Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// The workspace the object belongs to; a workspace belongs to itself.
        /// </summary>
        public AbstractWorkspace Workspace
        {
            get
            {
                if (workspace == null)
                {
                    return this as AbstractWorkspace;
                }
                return workspace;
            }
            set { workspace = value; }
        }

        /// <summary>
        /// The deal group the object belongs to, for deal objects and the jobs that sync them.
        /// </summary>
        public DealGroup DMSDealGroup { get; set; }

        public virtual void SetWorkspace(AbstractWorkspace pWorkspace)
        {
            this.workspace = pWorkspace;
        }

        /// <summary>
        /// Registers this object in the given region of the registry, which sets its Id.
        /// </summary>
        public void register(long workspaceId)
        {
            ObjectRegistry.getInstance().register(workspaceId, this);
        }

        /// <summary>
        /// Same flag as cloning, under the name the jobs use.
        /// </summary>
        protected bool dl
        {
            get { return cloning; }
            set { cloning = value; }
        }

        /// <summary>
        /// Same flag as cloning, under the name the import jobs use.
        /// </summary>
        protected bool isLocked
        {
            get { return cloning; }
            set { cloning = value; }
        }

        /// <summary>
        /// Same flag as cloning, under the names the footer and commentary copies use.
        /// </summary>
        protected bool DoNotMarkDirty
        {
            get { return cloning; }
            set { cloning = value; }
        }

        /// <summary>
        /// Same flag as cloning, under the name the cloning options use.
        /// </summary>
        protected bool classLoaded
        {
            get { return cloning; }
            set { cloning = value; }
        }

        /// <summary>
        /// Raise and clear the cloning flag around building a copy, for the file sources.
        /// </summary>
        protected void markLoadStarted()
        {
            cloning = true;
        }

        protected void markLoadComplete()
        {
            cloning = false;
        }

        protected bool ignoreDeepLogging
        {
            get { return cloning; }
            set { cloning = value; }
        }

        /// <summary>
        /// Same flag as cloning, under the name the sync commands use.
        /// </summary>
        protected bool doClone
        {
            get { return cloning; }
            set { cloning = value; }
        }

        #endregion

        #region Display

        public string DisplayName
        {
            get { return getDisplayName(); }
        }

        public virtual string getDisplayName()
        {
            return displayName;
        }

        public void setDisplayName(string name)
        {
            this.displayName = name;
        }

        public virtual ValueType DisplayStatus
        {
            get { return AggregateStatus; }
        }

        #endregion

        #region Status

        /// <summary>
        /// All status flags set on the object, as a ChangeStatus.
        /// </summary>
        public virtual ValueType AggregateStatus
        {
            get { return (ChangeStatus)aggregateStatus; }
            set { aggregateStatus = Convert.ToInt64(value); }
        }

        /// <summary>
        /// True when every flag of the given status is set.
        /// </summary>
        public virtual bool hasStatus(ValueType cStatus)
        {
            long flags = Convert.ToInt64(cStatus);
            return (aggregateStatus & flags) == flags;
        }

        public virtual void setStatus(ValueType status)
        {
            aggregateStatus |= Convert.ToInt64(status);
        }

        public virtual void removeStatus(ValueType status)
        {
            aggregateStatus &= ~Convert.ToInt64(status);
        }

        /// <summary>
        /// Records the object as changed in the current call, so its proxy is sent back to the
        /// client with the result.
        /// </summary>
        public void MarkDirty()
        {
            MarkDirty(true);
        }

        /// <summary>
        /// Records the object as changed in the current call. With includeWorkspace the owning
        /// workspace is recorded too; objects outside the content tree pass false.
        /// </summary>
        public void MarkDirty(bool includeWorkspace)
        {
            if (cloning || Context.currentContext == null)
            {
                return;
            }
            Context.currentContext.addDirtyObject(this);
            AbstractWorkspace owner = Workspace;
            if (includeWorkspace && owner != null && owner != this)
            {
                Context.currentContext.addDirtyObject(owner);
            }
        }

        /// <summary>
        /// Deletes this object alone; the base has nothing below it, so this is Delete.
        /// </summary>
        public virtual Response DeleteSingle()
        {
            return Delete();
        }

        public virtual Response UndeleteSingle()
        {
            return Undelete();
        }

        public virtual Response Delete()
        {
            setStatus(ChangeStatus.Deleted);
            MarkDirty();
            return Response.Success;
        }

        public virtual Response Undelete()
        {
            removeStatus(ChangeStatus.Deleted);
            MarkDirty();
            return Response.Success;
        }

        /// <summary>
        /// Only content takes DCM settings, so the base refuses.
        /// </summary>
        public virtual Response canSetDCmSetting(IBusinessObject[] cont)
        {
            return Response.Failure;
        }

        #endregion

        #region Proxy and clone

        /// <summary>
        /// Builds the proxy sent to the client for this object.
        /// </summary>
        protected virtual AbstractProxy createProxy()
        {
            return new AbstractProxy(Id);
        }

        /// <summary>
        /// The proxy for this object, with the display name and status filled in when the
        /// subclass left them unset.
        /// </summary>
        public AbstractProxy getProxy()
        {
            AbstractProxy proxy = createProxy();
            if (proxy != null)
            {
                if (proxy.DisplayName == null)
                {
                    proxy.DisplayName = getDisplayName();
                }
                if (proxy.DisplayStatus == null)
                {
                    proxy.DisplayStatus = DisplayStatus;
                }
            }
            return proxy;
        }

        /// <summary>
        /// A shallow copy that keeps the Id; it builds its own handlers when it goes online.
        /// </summary>
        public virtual AbstractBusinessObject clone()
        {
            cloning = true;
            AbstractBusinessObject copy = (AbstractBusinessObject)MemberwiseClone();
            copy.handlers = null;
            copy.reverseHandlers = null;
            copy.availActionsList = new List<AvailableActions>();
            copy.cloning = false;
            cloning = false;
            return copy;
        }

        /// <summary>
        /// Takes back the display name, status and cloning selection kept in a clone.
        /// </summary>
        public virtual void SetPropertiesFromClone(AbstractBusinessObject objClone)
        {
            if (objClone != null)
            {
                this.displayName = objClone.displayName;
                this.aggregateStatus = objClone.aggregateStatus;
                this.isSelectedForClone = objClone.isSelectedForClone;
            }
        }

        #endregion

        #region Actions

        /// <summary>
        /// Builds the handler tables, so the object can answer actions.
        /// </summary>
        public virtual void online()
        {
            handlers = new Dictionary<Type, ActionHandler>();
            reverseHandlers = new Dictionary<Type, ReverseActionHandler>();
            addHandlers();
            AddReverseHandlers();
        }

        /// <summary>
        /// Drops the handler tables; the object answers no actions until it goes online again.
        /// </summary>
        public virtual void offline()
        {
            handlers = null;
            reverseHandlers = null;
        }

        /// <summary>
        /// Removes every handler registered so far, keeping the tables.
        /// </summary>
        public void clearHandlerRegistry()
        {
            if (handlers != null)
            {
                handlers.Clear();
            }
            if (reverseHandlers != null)
            {
                reverseHandlers.Clear();
            }
        }

        /// <summary>
        /// Registers the handlers of the actions every object answers; subclasses add their own
        /// after calling this.
        /// </summary>
        protected virtual void addHandlers()
        {
            addHandler(typeof(ContentActionGetAvailActions), handleGetAvailActions);
            addHandler(typeof(ContentActionHasStatus), handleHasStatus);
            addHandler(typeof(ContentActionGetCustomFields), handleGetCustomFields);
            addHandler(typeof(ContentActionSaveCustomFieldsChanges), handleSaveCustomFieldsChanges);
            addHandler(typeof(ContentActionCancelCustomeFieldsChanges), handleCancelCustomFieldsChanges);
            addHandler(typeof(ContentActionSetSelectedForCloning), handleSetSelectedForCloning);
            addHandler(typeof(Lanvivio.Common.BusinessObject.Action.CustomFields.WorkSpaceActionSaveDocumentReviewResultCustomFields), handleSaveDocumentReviewResultCFChanges);
        }

        /// <summary>
        /// Registers the reverse handlers used by undo; the base has none.
        /// </summary>
        protected virtual void AddReverseHandlers()
        {
        }

        /// <summary>
        /// Registers the handler for an action type; a later registration replaces an earlier one.
        /// </summary>
        protected void addHandler(Type actionType, ActionHandler handler)
        {
            if (handlers == null)
            {
                handlers = new Dictionary<Type, ActionHandler>();
            }
            handlers[actionType] = handler;
        }

        protected void AddReverseHandler(Type actionType, ReverseActionHandler handler)
        {
            if (reverseHandlers == null)
            {
                reverseHandlers = new Dictionary<Type, ReverseActionHandler>();
            }
            reverseHandlers[actionType] = handler;
        }

        /// <summary>
        /// Runs the handler registered for the action's type, or for the nearest base type that
        /// has one. An object that is not online yet goes online first.
        /// </summary>
        public object onAction(AbstractAction action)
        {
            if (handlers == null)
            {
                online();
            }
            ActionHandler handler = null;
            for (Type type = action.GetType(); type != null && handler == null; type = type.BaseType)
            {
                handlers.TryGetValue(type, out handler);
            }
            if (handler == null)
            {
                throw new InvalidOperationException(GetType().Name + " has no handler for " + action.GetType().Name);
            }
            return handler(action);
        }

        /// <summary>
        /// Reverts the action through the reverse handler registered for its type; an action with
        /// none is left as it is and null is returned.
        /// </summary>
        public object OnReverseAction(IReversibleAction reversibleAction)
        {
            if (reverseHandlers == null)
            {
                online();
            }
            ReverseActionHandler handler = null;
            for (Type type = reversibleAction.GetType(); type != null && handler == null; type = type.BaseType)
            {
                reverseHandlers.TryGetValue(type, out handler);
            }
            if (handler == null)
            {
                ILCLogging.HandleLogging(GetType().Name + " cannot reverse " + reversibleAction.GetType().Name, LogMessageType.INFO, LogMessagePriority.LOW);
                return null;
            }
            return handler(reversibleAction);
        }

        public virtual List<AvailableActions> getAvailableActions(IBusinessObject[] contents)
        {
            availActionsList.Clear();
            return availActionsList;
        }

        /// <summary>
        /// Adds UndoAvailable and RedoAvailable when undo is enabled and the stacks hold actions.
        /// </summary>
        protected void getRedoUndoAvailableActions(List<AvailableActions> actions)
        {
            if (UndoRedoManager.Instance.IsUndoRedoEnabled())
            {
                if (UndoRedoManager.Instance.GetUndoStackSize() > 0 && !actions.Contains(AvailableActions.UndoAvailable))
                {
                    actions.Add(AvailableActions.UndoAvailable);
                }
                if (UndoRedoManager.Instance.GetRedoStackSize() > 0 && !actions.Contains(AvailableActions.RedoAvailable))
                {
                    actions.Add(AvailableActions.RedoAvailable);
                }
            }
        }

        /// <summary>
        /// Adds DownloadDocuments while the user is online; downloads need the service.
        /// </summary>
        protected void getDownloadAvailableActions(List<AvailableActions> actions)
        {
            if (Context.currentContext != null && Context.currentContext.User != null
                && Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online
                && !actions.Contains(AvailableActions.DownloadDocuments))
            {
                actions.Add(AvailableActions.DownloadDocuments);
            }
        }

        /// <summary>
        /// Adds PDFLinkRemapping when the workspace has PDF link remapping turned on.
        /// </summary>
        protected void GetPDFLinkRemappingActions(List<AvailableActions> actions)
        {
            if (Workspace != null && Workspace.PDFLinkRemappingEnabled
                && !actions.Contains(AvailableActions.PDFLinkRemapping))
            {
                actions.Add(AvailableActions.PDFLinkRemapping);
            }
        }

        /// <summary>
        /// Adds PrintDocuments while the user is online; printing downloads the documents first.
        /// </summary>
        protected void GetPrintAvailableActions(List<AvailableActions> actions)
        {
            if (Context.currentContext != null && Context.currentContext.User != null
                && Context.currentContext.User.NetWorkStatus == NetWorkStatus.Online
                && !actions.Contains(AvailableActions.PrintDocuments))
            {
                actions.Add(AvailableActions.PrintDocuments);
            }
        }

        private object handleGetAvailActions(AbstractAction baseAction)
        {
            IBusinessObject[] actionContents = (baseAction as ContentActionGetAvailActions).ContentIds;
            IBusinessObject[] contents = null;
            if (actionContents != null)
            {
                contents = new IBusinessObject[actionContents.Length];
                for (int i = 0; i < actionContents.Length; i++)
                {
                    contents[i] = ObjectRegistry.getInstance().find(actionContents[i].Id);
                }
            }
            return getAvailableActions(contents);
        }

        private object handleHasStatus(AbstractAction baseAction)
        {
            return hasStatus((baseAction as ContentActionHasStatus).LocalChangeStatus);
        }

        private object handleGetCustomFields(AbstractAction baseAction)
        {
            return CustomFields;
        }

        private object handleSaveCustomFieldsChanges(AbstractAction baseAction)
        {
            return SaveCustomFieldsChanges();
        }

        private object handleCancelCustomFieldsChanges(AbstractAction baseAction)
        {
            return CancelCustomFieldsChanges();
        }

        private object handleSetSelectedForCloning(AbstractAction baseAction)
        {
            return SetSelectedForCloning((baseAction as ContentActionSetSelectedForCloning).Selected);
        }

        private object handleSaveDocumentReviewResultCFChanges(AbstractAction baseAction)
        {
            return SaveDocumentReviewResultCFChanges((baseAction as Lanvivio.Common.BusinessObject.Action.CustomFields.WorkSpaceActionSaveDocumentReviewResultCustomFields).customFieldType);
        }

        #endregion

        #region Custom fields

        /// <summary>
        /// The custom field values of the object; null for objects that carry none.
        /// </summary>
        public virtual ICustomFieldValue[] CustomFields { get; set; }

        /// <summary>
        /// Copies custom field values from a source object (workspace cloning) onto this one.
        /// Objects that carry custom fields (workspace, folder, document, group) override it; the
        /// base has none, so it copies nothing.
        /// </summary>
        public virtual void CopyCustomFieldsValue(CustomFieldValue[] sourceCustomFieldsValue)
        {
        }

        /// <summary>
        /// Keeps the value of one custom field in the object's dictionary of values. Objects that
        /// keep no such dictionary have nothing to fill.
        /// </summary>
        public virtual void PopulateCustomFieldDictionary(string fieldId, string value)
        {
        }

        /// <summary>
        /// True when every required custom field of the object has a value.
        /// </summary>
        public bool HasRequireCustomFields()
        {
            ICustomFieldValue[] values = CustomFields;
            if (values != null)
            {
                foreach (ICustomFieldValue value in values)
                {
                    if (value != null && value.CustomField != null && value.CustomField.IsRequired && string.IsNullOrEmpty(value.FieldValue))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Commits pending custom field edits; an object without custom fields has none.
        /// </summary>
        public virtual WSBResponse SaveCustomFieldsChanges()
        {
            return new WSBResponse { MainResponse = Response.Success };
        }

        public virtual WSBResponse CancelCustomFieldsChanges()
        {
            return new WSBResponse { MainResponse = Response.Success };
        }

        public virtual WSBResponse SaveDocumentReviewResultCFChanges(CustomFieldType customFieldType)
        {
            return SaveCustomFieldsChanges();
        }

        /// <summary>
        /// True when every given detail matches one of the object's custom field values; each
        /// detail's HasValueMatch is set on the way. False for an object with no values.
        /// </summary>
        public virtual bool HasCustomFieldValues(List<CustomFieldDetail> customFields)
        {
            bool isMatch = false;
            ICustomFieldValue[] values = CustomFields;
            if (values != null)
            {
                foreach (CustomFieldDetail customFieldDetail in customFields)
                {
                    customFieldDetail.HasValueMatch = false;
                    foreach (ICustomFieldValue value in values)
                    {
                        CustomFieldValue customFieldValue = value as CustomFieldValue;
                        if (customFieldValue != null && customFieldValue.HasFieldValueMatch(customFieldDetail))
                        {
                            customFieldDetail.HasValueMatch = true;
                            break;
                        }
                    }
                }
                foreach (CustomFieldDetail customFieldDetail in customFields)
                {
                    isMatch = customFieldDetail.HasValueMatch;
                    if (!isMatch)
                    {
                        break;
                    }
                }
            }
            return isMatch;
        }

        #endregion

        #region Cloning selection

        public bool IsSelectedForClone
        {
            get { return isSelectedForClone; }
            set { isSelectedForClone = value; }
        }

        /// <summary>
        /// The committed cloning selection, which ApplyChangesForCloning(false) returns to.
        /// </summary>
        public bool IsSelectedForCloneOrig
        {
            get { return originalIsSelectedForClone; }
            set { originalIsSelectedForClone = value; }
        }

        public virtual WSBResponse SetSelectedForCloning(bool selected)
        {
            isSelectedForClone = selected;
            MarkDirty();
            return new WSBResponse { MainResponse = Response.Success };
        }

        /// <summary>
        /// With applyChange the current cloning selection becomes the committed one; otherwise it
        /// goes back to the committed one.
        /// </summary>
        public virtual void ApplyChangesForCloning(bool applyChange)
        {
            if (applyChange)
            {
                originalIsSelectedForClone = isSelectedForClone;
            }
            else
            {
                isSelectedForClone = originalIsSelectedForClone;
            }
        }

        #endregion

        #region Sorting

        /// <summary>
        /// Orders indexed content by its index, comparing the dotted parts as numbers where they
        /// are numbers, so "1.2" comes before "1.10".
        /// </summary>
        public class SortIndexContentByIndex : IComparer<AbstractContent>
        {
            public int Compare(AbstractContent x, AbstractContent y)
            {
                return CompareIndex(x.Indexer.Index, y.Indexer.Index);
            }

            internal static int CompareIndex(string x, string y)
            {
                string[] xParts = (x ?? string.Empty).Split('.');
                string[] yParts = (y ?? string.Empty).Split('.');
                for (int i = 0; i < xParts.Length && i < yParts.Length; i++)
                {
                    long xNumber;
                    long yNumber;
                    int result;
                    if (long.TryParse(xParts[i], out xNumber) && long.TryParse(yParts[i], out yNumber))
                    {
                        result = xNumber.CompareTo(yNumber);
                    }
                    else
                    {
                        result = string.Compare(xParts[i], yParts[i], StringComparison.OrdinalIgnoreCase);
                    }
                    if (result != 0)
                    {
                        return result;
                    }
                }
                return xParts.Length.CompareTo(yParts.Length);
            }
        }

        public class SortIndexFolderByIndex : IComparer<AbstractContent>
        {
            public int Compare(AbstractContent x, AbstractContent y)
            {
                return SortIndexContentByIndex.CompareIndex(x.Indexer.Index, y.Indexer.Index);
            }
        }

        public class SortUnIndexContentByOrderNumber : IComparer<AbstractContent>
        {
            public int Compare(AbstractContent x, AbstractContent y)
            {
                return x.getOrderNumber().CompareTo(y.getOrderNumber());
            }
        }

        public class SortUnIndexContentByName : IComparer<AbstractContent>
        {
            public int Compare(AbstractContent x, AbstractContent y)
            {
                return string.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        public class SortUnIndexFolderByName : IComparer<AbstractContent>
        {
            public int Compare(AbstractContent x, AbstractContent y)
            {
                return string.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Orders by effective date (content without one last), then sort order, then name.
        /// </summary>
        public class SortUnIndexFolderByEffectiveDateOrBySortOrderOrByName : IComparer<AbstractContent>
        {
            public int Compare(AbstractContent x, AbstractContent y)
            {
                DateTime? xDate = x.GetEffectiveDate();
                DateTime? yDate = y.GetEffectiveDate();
                if (xDate.HasValue != yDate.HasValue)
                {
                    return xDate.HasValue ? -1 : 1;
                }
                int result = xDate.HasValue ? xDate.Value.CompareTo(yDate.Value) : 0;
                if (result == 0)
                {
                    result = x.ILsortOrder.CompareTo(y.ILsortOrder);
                }
                if (result == 0)
                {
                    result = string.Compare(x.Name, y.Name, StringComparison.CurrentCultureIgnoreCase);
                }
                return result;
            }
        }

        #endregion

        /// <summary>
        /// Drops the handler tables; the object answers no more actions until it goes online again.
        /// </summary>
        public virtual void Dispose()
        {
            handlers = null;
            reverseHandlers = null;
        }
    }
}
