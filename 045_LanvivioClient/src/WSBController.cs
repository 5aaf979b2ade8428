/*
 * Turns proxy objects from remote service calls into client-side surrogate wrappers, and sends
 * actions through one static, process-wide session. ObjectManager maps each proxy type, or its
 * nearest mapped base type, to a surrogate type. It keeps one surrogate per ObjectId, so a later
 * check-in of the same id reuses that wrapper and points it at the newest proxy. WSBController
 * keeps the session manager, credential, user, service delegate and callbacks in static fields, so
 * Login has to run before invoke or the user accessors read them. invoke passes each action to the
 * delegate and hands any dirty objects to the registered callbacks before it returns the value.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Client.Surrogate;
using Lanvivio.Client.Surrogate.BusinessProcesses;
using Lanvivio.Client.Surrogate.FileSplit;
using Lanvivio.Client.Surrogate.Jobs;
using Lanvivio.Client.Surrogate.Tags;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.CustomFields;
using Lanvivio.Common.Protocol.Remoting;
using Lanvivio.Common.Protocol.Remoting.Proxy;
using Lanvivio.Common.Protocol.Remoting.Proxy.BusinessProcesses;
using Lanvivio.Common.Protocol.Remoting.Proxy.CustomFields;
using Lanvivio.Common.Protocol.Remoting.Proxy.FileSplit;
using Lanvivio.Common.Protocol.Remoting.Proxy.Tags;
using Lanvivio.Common.Protocol.Remoting.Proxy.WorkspaceClone;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using PlatformSetupLibrary;

namespace Lanvivio.Client
{
    /// <summary>
    /// Holds an action together with its outcome: the result, a busy flag and any exception. All of
    /// them are set from outside through the properties, and no member here runs the action.
    /// </summary>
    public class InvokeAction
    {
        private InvocationResult m_invocationResult;
        private AbstractAction m_action;
        private bool m_busy;
        private Exception m_exception;

        public InvokeAction()
        {
            m_busy = false;
            m_invocationResult = null;
            m_exception = null;
        }

        /// <summary>
        /// Chains to the parameterless constructor so the busy flag, result and exception get their
        /// defaults before the action is stored.
        /// </summary>
        public InvokeAction(AbstractAction action) : this()
        {
            m_action = action;
        }

        public AbstractAction Action
        {
            get { return m_action; }
            set { m_action = value; }
        }

        public InvocationResult Result
        {
            get { return m_invocationResult; }
            set { m_invocationResult = value; }
        }

        public bool IsBusy
        {
            get { return m_busy; }
            set { m_busy = value; }
        }

        public Exception Exception
        {
            get { return m_exception; }
            set { m_exception = value; }
        }
    }



    /// <summary>
    /// The proxy-to-surrogate type map is static and shared by all managers, while each instance
    /// keeps its own registry of live surrogates keyed by ObjectId.
    /// </summary>
    public class ObjectManager
    {
        /// <summary>
        /// Filled once by the static constructor. Keys are proxy types and values are the surrogate
        /// types that checkIn builds with Activator.CreateInstance through their parameterless
        /// constructors.
        /// </summary>
        private static Dictionary<Type, Type> surrogateTypeMap;

        static ObjectManager()
        {
            surrogateTypeMap = new Dictionary<Type, Type>();

            // Acts as the last stop for any proxy class with no closer entry, because
            // getSurrogateType walks up base types until it reaches a key.
            surrogateTypeMap[typeof(AbstractProxy)] = typeof(AbstractSurrogate);
            surrogateTypeMap[typeof(DocumentProxy)] = typeof(DocumentSurrogate);
            surrogateTypeMap[typeof(ContentProxy)] = typeof(AbstractContentSurrogate);
            surrogateTypeMap[typeof(FolderProxy)] = typeof(FolderSurrogate);
            surrogateTypeMap[typeof(WorkspaceProxy)] = typeof(WorkspaceSurrogate);
            surrogateTypeMap[typeof(UserProxy)] = typeof(UserSurrogate);
            surrogateTypeMap[typeof(SyncJobProxy)] = typeof(SyncJobSurrogate);
            surrogateTypeMap[typeof(SyncCommandProxy)] = typeof(SyncCommandSurrogate);
            surrogateTypeMap[typeof(DownloadJobProxy)] = typeof(FileDownloadSurrogate);
            surrogateTypeMap[typeof(PrintJobProxy)] = typeof(FilePrintSurrogate);
            surrogateTypeMap[typeof(BulkJobEntryProxy)] = typeof(BulkJobEntrySurrogate);
            surrogateTypeMap[typeof(BulkJobDocumentEntryProxy)] = typeof(BulkJobDocumentEntrySurrogate);
            surrogateTypeMap[typeof(DownloadQueueDirtyObjectProxy)] = typeof(DownloadQueueDirtyObjectSurrogate);

            surrogateTypeMap[typeof(DistributionProxy)] = typeof(DistributionSurrogate);
            surrogateTypeMap[typeof(TemplateFileProxy)] = typeof(TemplateFileSurrogate);
            surrogateTypeMap[typeof(DataFileProxy)] = typeof(DataSourceSurrogate);
            surrogateTypeMap[typeof(TemplateFieldProxy)] = typeof(TemplateFieldSurrogate);
            surrogateTypeMap[typeof(DistributionSettingProxy)] = typeof(DistributionSettingSurrogate);
            surrogateTypeMap[typeof(DistributionItemProxy)] = typeof(DistributionItemSurrogate);
            surrogateTypeMap[typeof(TemplateFieldValueProxy)] = typeof(TemplateFieldValueSurrogate);

            surrogateTypeMap[typeof(UserGroupProxy)] = typeof(UserGroupSurrogate);
            surrogateTypeMap[typeof(WorkspaceUserGroupProxy)] = typeof(WorkspaceUserGroupSurrogate);
            surrogateTypeMap[typeof(WorkspaceUserProxy)] = typeof(WorkspaceUserSurrogate);

            surrogateTypeMap[typeof(PermissionProxy)] = typeof(PermissionSurrogate);
            surrogateTypeMap[typeof(UserPermissionProxy)] = typeof(UserPermissionSurrogate);
            surrogateTypeMap[typeof(GroupPermissionProxy)] = typeof(GroupPermissionSurrogate);
            surrogateTypeMap[typeof(FileSourceProxy)] = typeof(FileSourceSurrogate);

            surrogateTypeMap[typeof(ImportResultProxy)] = typeof(ImportDataSurrogate);
            surrogateTypeMap[typeof(ImportBaseResultProxy)] = typeof(ImportBaseResultSurrogate);
            surrogateTypeMap[typeof(CustomFieldsImportResultsProxy)] = typeof(CustomFieldsImportResultsSurrogate);

            surrogateTypeMap[typeof(WorkspaceTemplateProxy)] = typeof(WorkspaceTemplateSurrogate);
            surrogateTypeMap[typeof(CustomFieldProxy)] = typeof(CustomFieldSurrogate);
            surrogateTypeMap[typeof(CustomFieldValueProxy)] = typeof(CustomFieldValueSurrogate);
            surrogateTypeMap[typeof(CFValueMappingProxy)] = typeof(CFValueMappingSurrogate);
            surrogateTypeMap[typeof(WorkingSetProxy)] = typeof(WorkingSetSurrogate);
            surrogateTypeMap[typeof(CustomFieldPermissionProxy)] = typeof(CustomFieldPermissionSurrogate);
            surrogateTypeMap[typeof(WorkspaceCloningOptionsProxy)] = typeof(WorkspaceCloningOptionsSurrogate);

            surrogateTypeMap[typeof(SplashDataProxy)] = typeof(SplashDataSurrogate);
            surrogateTypeMap[typeof(FooterDataProxy)] = typeof(FooterDataSurrogate);
            surrogateTypeMap[typeof(WorkspaceSettingProxy)] = typeof(WorkspaceSettingSurrogate);
            surrogateTypeMap[typeof(TagProxy)] = typeof(TagSurrogate);
            surrogateTypeMap[typeof(BusinessProcessProxy)] = typeof(BusinessProcessSurrogate);
            surrogateTypeMap[typeof(JobProxy)] = typeof(JobSurrogate);

            surrogateTypeMap[typeof(DealGroupProxy)] = typeof(DealGroupSurrogate);
            surrogateTypeMap[typeof(CrmOrganizationProxy)] = typeof(CrmOrganizationSurrogate);
            surrogateTypeMap[typeof(DealProxy)] = typeof(DealSurrogate);
            surrogateTypeMap[typeof(TrancheDetailProxy)] = typeof(TrancheDetailSurrogate);
            surrogateTypeMap[typeof(TrancheAllocationProxy)] = typeof(TrancheAllocationsSurrogate);
            surrogateTypeMap[typeof(CommentaryProxy)] = typeof(CommentarySurrogate);
            surrogateTypeMap[typeof(CrmContactProxy)] = typeof(CrmContactSurrogate);
            surrogateTypeMap[typeof(DownloadDocumentResponseProxy)] = typeof(DownloadDocumentResponseSurrogate);
        }
        
        /// <summary>
        /// Walks up the BaseType chain from t until it finds a mapped type. For example, a subclass
        /// of DocumentProxy with no entry of its own resolves to DocumentSurrogate. It returns null
        /// when the chain runs out, which happens for any type outside the proxy hierarchy and for
        /// interfaces.
        /// </summary>
        public Type getSurrogateType(Type t)
        {
            Type surrogateType = null;
            while (!surrogateTypeMap.ContainsKey(t))
            {
                t = t.BaseType;
                if (t == null)
                    break;
            }
            // t is still non-null only when the loop stopped on a mapped key.
            if (t != null)
            {
                surrogateType = surrogateTypeMap[t];
            }
            return surrogateType;
        }



        /// <summary>
        /// One surrogate per ObjectId, so every caller that converts the same id gets the same
        /// wrapper instance. Entries leave only through RemoveRegion.
        /// </summary>
        private Dictionary<ObjectId, AbstractSurrogate> registry;

        public ObjectManager()
        {
            registry = new Dictionary<ObjectId, AbstractSurrogate>();
        }
        /// <summary>
        /// Removes every entry whose WorkspaceId equals regionIndex. Removing a key while
        /// enumerating Keys would invalidate the enumerator, so each pass removes at most one key,
        /// breaks out and rescans. The loop ends after a pass that removes nothing, so three
        /// matching entries take four passes.
        /// </summary>
        public void RemoveRegion(long regionIndex)
        {
            if (registry != null && registry.Count > 0)
            {
                bool removed = false;
                do
                {
                    removed = false;
                    foreach (ObjectId objId in registry.Keys)
                    {
                        if (objId.WorkspaceId == regionIndex)
                        {
                            registry.Remove(objId);
                            removed = true;
                            break;
                        }
                    }
                }
                while (removed);
            }
        }

        /// <summary>
        /// Proxies go through checkIn, and arrays whose declared element type is a proxy type
        /// become a new surrogate array. Empty arrays become null, and everything else is returned
        /// unchanged. Any exception turns the whole result into null, with only its message written
        /// to the console.
        /// </summary>
        public object convertToSurrogate(object obj)
        {
            try
            {
                if (obj is AbstractProxy)
                {
                    obj = checkIn(obj as AbstractProxy);
                }
                else if (obj is System.Array)
                {
                    // Read as System.Array so an array of value types passes through unchanged
                    // like any other array that holds no proxies.
                    System.Array arr = (System.Array)(obj);
                    // An empty array yields null whatever its element type, so callers never
                    // receive an empty array back.
                    if (arr.Length == 0)
                    {
                        obj = null;
                    }
                    else if (typeof(AbstractProxy).IsAssignableFrom(arr.GetType().GetElementType()) && arr.Length > 0)
                    {
                        Type arrayType = arr.GetType().GetElementType();
                        // The new array is typed with the mapped surrogate type; a DocumentProxy[]
                        // becomes a DocumentSurrogate[]. If the element type maps to null,
                        // CreateInstance throws and the catch below returns null.
                        Array varr = Array.CreateInstance(this.getSurrogateType(arrayType), arr.Length);
                        for (int i = 0; i < arr.Length; i++)
                        {
                            // An element whose id is null, or whose registered surrogate has the
                            // wrong type, is stored as null. A null element makes checkIn throw on
                            // obj.Id, and the catch then turns the whole result into null.
                            AbstractSurrogate element = checkIn(arr.GetValue(i) as AbstractProxy);
                            varr.SetValue(element, i);
                        }
                        obj = varr;
                    }
                }
            }
            catch (Exception ex)
            {
                // Callers cannot tell a failed conversion from a null input, because both come
                // back as null.
                obj = null;
                Console.WriteLine(ex.Message);
            }
            return obj;
        }

        /// <summary>
        /// Returns null for a proxy without an id. Otherwise it reuses or creates the surrogate for
        /// that id and points it at this proxy. Every holder of the surrogate then sees the data
        /// from the latest check-in.
        /// </summary>
        private AbstractSurrogate checkIn(IBusinessObject obj)
        {
            if (obj.Id == null)
            {
                return null ;
            }
            AbstractSurrogate surrogate = null;
            if (registry.ContainsKey(obj.Id))
            {
                surrogate = registry[obj.Id];
                Type surrogateType = getSurrogateType(obj.GetType());
                // The check is exact type equality, not assignability. A surrogate registered as
                // DocumentSurrogate for an id that later arrives as a FolderProxy is rejected.
                if (!surrogate.GetType().Equals(surrogateType))
                {
                    string result = "Wrong type: expect " + surrogateType + " but get " + surrogate.GetType() + " [id = " + obj.Id + "]";
                    ILCLogging.HandleLogging(result, LogMessageType.Error);
                    // On a mismatch the registry keeps the earlier surrogate, and this call
                    // returns null without calling setCore.
                    surrogate = null;
                }
            }
            else
            {     
                Type surrogateType = getSurrogateType(obj.GetType());
                // The new surrogate is registered before setCore runs, so later check-ins of this
                // id find this same instance. A null surrogateType makes CreateInstance throw, and
                // convertToSurrogate catches that.
                surrogate = registry[obj.Id] = Activator.CreateInstance(surrogateType) as AbstractSurrogate;
            }
            if (surrogate != null)
            {
                // Runs on both the reuse and the create path, which keeps an existing wrapper
                // current with the newest proxy.
                surrogate.setCore(obj);
            }
            return surrogate;
        }
    }

    /// <summary>
    /// Immutable progress data for event handlers. Nothing checks percentCompleted against a 0 to
    /// 100 range.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        private string actionName;
        private string currentStatus;
        private int percentCompleted;

        public ProgressEventArgs(string actionName, string currentStatus, int percentCompleted)
        {
            this.actionName = actionName;
            this.currentStatus = currentStatus;
            this.percentCompleted = percentCompleted;
        }

        public string ActionName
        {
            get { return actionName; }
        }

        public string CurrentStatus
        {
            get { return currentStatus; }
        }

        public int PercentCompleted
        {
            get { return percentCompleted; }
        }
    }

    public sealed partial class WSBController : AbstractController
    {
        /// <summary>
        /// These fields are static, so all controller instances share one session, user, delegate
        /// and callback list.
        /// </summary>
        private static AbstractSessionManager m_sessionManager;
        private static Credential m_credential;
        private static IUser m_user;
        private static bool m_loggedIn;
        private static IWorkspace[] m_userWorkspaces;
        private static AbstractServiceDelegate m_serviceDelegate;
        /// <summary>
        /// Created when the type loads, so callbacks can be registered before any controller is
        /// constructed or anyone logs in.
        /// </summary>
        private static List<ClientCallback> m_ClientCallbackList = new List<ClientCallback>();

        /// <summary>
        /// Only the first construction sets m_instance and fetches the session manager, and later
        /// constructions leave the shared state alone. A missing session manager is only written to
        /// the console, and a later Login then fails when it calls login on null.
        /// </summary>
        public WSBController()
        {
            if (m_instance == null)
            {
                m_instance = this;
                m_sessionManager = SetupHelper.GetInstance().SessionManager;
                if (m_sessionManager == null)
                {
                    Console.WriteLine("Unable to get session manager object");
                }
            }
        }

        /// <summary>
        /// Returns null until the first controller has been constructed.
        /// </summary>
        public static WSBController Instance
        {
            get { return (WSBController)m_instance; }
        }

        public static int Login(string userName, string password, string fingerPrint)
        {
            int result = 0;
            // The -1 survives only when userName is null. With a user name, the code below logs in
            // again and resets the result to 0. With a null user name and no session, it returns 0
            // without doing anything.
            if (m_loggedIn)
            {
                result = -1;
            }
            if (userName != null)
            {
                m_credential = new Credential { Password = password, Email = userName };
                m_serviceDelegate = m_sessionManager.login(m_credential, false);
                // The principal comes from the new delegate, so User and WorkspaceList reflect
                // this login from here on.
                m_user = m_serviceDelegate.getPrincipal();
                m_loggedIn = true;
                result = 0;
            }
            return result;
        }

        /// <summary>
        /// Always returns true and tells the session manager only when a user is set. No static
        /// field is cleared, so m_loggedIn, User and the delegate still hold the previous session.
        /// </summary>
        public static bool LogOut()
        {
            if (m_sessionManager != null && m_user != null)
            {
                m_sessionManager.logOut(m_user.Name);
            }
            return true;
        }

        /// <summary>
        /// Reads m_user directly, so it throws before the first successful Login.
        /// </summary>
        public static string getCurrentUserName()
        {
            return m_user.Name;
        }

        /// <summary>
        /// Only the two known statuses map to text, and any other value gives an empty string. Like
        /// the user name accessor, this needs a logged-in user.
        /// </summary>
        public static string getCurrentUserNetStatus()
        {
            string status = string.Empty;
            switch (m_user.NetWorkStatus)
            {
                case NetWorkStatus.Online:
                    status = "Online";
                    break;
                case NetWorkStatus.Offline:
                    status = "Offline";
                    break;
            }
            return status;
        }

        /// <summary>
        /// Returns null until Login has run. Each call fetches the list again and overwrites the
        /// cached m_userWorkspaces.
        /// </summary>
        public static IWorkspace[] WorkspaceList()
        {
            if (!m_loggedIn)
            {
                return null;
            }
            m_userWorkspaces = m_user.getWorkspaceList();
            return m_userWorkspaces;
        }

        /// <summary>
        /// Needs a delegate from Login. Callbacks run only when the result has dirty objects and at
        /// least one callback is registered. The return value is passed back as the delegate
        /// produced it, with no surrogate conversion here.
        /// </summary>
        public override object invoke(AbstractAction action)
        {
            InvocationResult result = m_serviceDelegate.invoke(action);
            if (result.DirtyObjects.Count > 0 && m_ClientCallbackList.Count > 0)
            {
                List<IBusinessObject> dirtyObjects = new List<IBusinessObject>();
                // The foreach casts each dirty object to AbstractProxy, so an element of any other
                // type throws InvalidCastException before any callback runs.
                foreach (AbstractProxy proxy in result.DirtyObjects)
                {
                    dirtyObjects.Add(proxy);
                }
                // Every callback gets the same list instance, in registration order, so a change
                // one callback makes to it is seen by the callbacks after it.
                foreach (ClientCallback callback in m_ClientCallbackList)
                {
                    callback.ProcessCallbackMessage(dirtyObjects);
                }
            }
            return result.ReturnValue;
        }

        /// <summary>
        /// Targets ObjectId(0, 0) and calls the delegate directly, so registered callbacks are not
        /// told about dirty objects. Returns false when there is no delegate or the call returns
        /// null.
        /// </summary>
        public override bool shutdownPlatform()
        {
            WSBControllerActionShutdownPlatform action = new WSBControllerActionShutdownPlatform(new ObjectId(0L, 0L));
            return m_serviceDelegate != null && m_serviceDelegate.invoke(action) != null;
        }

        /// <summary>
        /// Duplicates are allowed; a callback added twice is called twice for each batch of dirty
        /// objects.
        /// </summary>
        public static void registerCallback(ClientCallback cb)
        {
            m_ClientCallbackList.Add(cb);
        }

        public static void unRegisterCallback(ClientCallback cb)
        {
            // List.Remove drops only the first matching entry, so a callback added twice needs two
            // calls to go away fully.
            m_ClientCallbackList.Remove(cb);
        }

        public override IUser User
        {
            get { return m_user; }
        }

        public override bool Retry()
        {
            return false;
        }

        public override void CleanUpRegistry(IWorkspace[] workspaceList)
        {
        }

        /// <summary>
        /// Passes the user's full workspace list to CleanUpRegistry, then drops the delegate and
        /// clears the callbacks. These fields are static, so disposing any instance ends the shared
        /// session: invoke fails until Login sets a delegate again, while m_user stays set.
        /// </summary>
        public override void Dispose()
        {
            if (m_user != null)
            {
                CleanUpRegistry(m_user.getAllWorkspaceList());
            }
            if (m_serviceDelegate != null)
            {
                m_serviceDelegate = null;
            }
            if (m_ClientCallbackList != null)
            {
                m_ClientCallbackList.Clear();
            }
        }
    }
}

namespace Lanvivio.Client.Surrogate
{
    /// <summary>
    /// Adds the content members of IContent on top of the base surrogate. Each one forwards to the
    /// current core cast to IContent, so it throws if the core is missing or is not IContent.
    /// </summary>
    [Serializable]
    public abstract class AbstractContentSurrogate : AbstractSurrogate, IContent
    {
        protected AbstractContentSurrogate() { }
        protected AbstractContentSurrogate(IContent core): base(core){

        }

        /// <summary>
        /// Casts on each call rather than caching, so a core replaced later by setCore is picked up
        /// straight away.
        /// </summary>
        private IContent getCore()
        {
            return core as IContent;
        }
        public string Name
        {
            get { return getCore().Name; }
        }

        public string getName()
        {
            return getCore().getName();
        }

        public DateTime? LastUpdatedDate
        {
            get { return getCore().LastUpdatedDate; }
        }

        public DateTime? EffectiveDate
        {
            get { return getCore().EffectiveDate; }
        }
        public Response Rename(string newName)
        {
            return getCore().Rename(newName);
        }

        public Response CanRename()
        {
            return getCore().CanRename();
        }

        public NameValidationResponse validateRename(string newName)
        {
            return getCore().validateRename(newName);
        }

        public IndexingErrorResponce validateIndexing(string newIndex)
        {
            return getCore().validateIndexing(newIndex);
        }

        public bool HasNotDeletedContainerChildrens
        {
            get { return getCore().HasNotDeletedContainerChildrens; }
        }

        public bool HasDeletedContainerChildrens
        {
            get { return getCore().HasDeletedContainerChildrens; }
        }

        public long Size
        {
            get { return getCore().Size; }
        }

        public string DisplayType
        {
            get { return getCore().DisplayType; }
        }

        /// <summary>
        /// Reads the core's DisplayType property, so it always agrees with the DisplayType property
        /// above.
        /// </summary>
        public string getDisplayType()
        {
            return getCore().DisplayType;
        }

        public Indexer Indexer
        {
            get
            {
                return getCore().Indexer;
            }
        }

        public bool IsPermissionApplied
        {
            get
            {
                return getCore().IsPermissionApplied;
            }
        }

        public string CurrentID {
                get {
                  return getCore().CurrentID;
                  }
        }
        public IUserPermission[] GetUserPermissions()
        {
            return getCore().GetUserPermissions();
        }

        public IGroupPermission[] GetGroupPermissions()
        {
            return getCore().GetGroupPermissions();
        }

        public GroupPermissionSet GetPermissionApplied(IWorkspaceUserGroup workspaceGroup)
        {
            return getCore().GetPermissionApplied(workspaceGroup);
        }

        public WSBResponse SetPermissionApplied(IWorkspaceUserGroup workspaceGroup, PermissionOptionType permissionOptionType, bool optionValue)
        {
            return getCore().SetPermissionApplied(workspaceGroup,  permissionOptionType,  optionValue);
        }

        public ContentVersion[] ContentVersions
        {
            get { return getCore().ContentVersions; }
        }

        public WSBResponse SetContentGroupPermissions(GroupPermissionObject[] groupPermissions, bool replace)
        {
            return getCore().SetContentGroupPermissions(groupPermissions, replace);
        }

        public WSBResponse CopyPermissions()
        {
            return getCore().CopyPermissions();
        }
        public WSBResponse PastePermissions()
        {
            return getCore().PastePermissions();
        }
    }

    /// <summary>
    /// A wrapper that forwards every IBusinessObject member to core. Surrogates built by the
    /// parameterless constructor, as checkIn builds them, hold no core until setCore runs, and any
    /// member read before then throws.
    /// </summary>
    [Serializable]
    public abstract class AbstractSurrogate : IBusinessObject
    {
        protected IBusinessObject core;
        protected AbstractSurrogate() { }
        protected AbstractSurrogate(IBusinessObject core)
        {
            this.core = core;
        }

        /// <summary>
        /// checkIn calls this on every check-in, replacing the wrapped proxy with the latest one
        /// for the same id.
        /// </summary>
        public void setCore(IBusinessObject contentCore)
        {
            this.core = contentCore;
        }

        public ObjectId Id
        {
            get
            {
                return core.Id;
            }
        }

        public string DisplayName
        {
            get { return core.DisplayName; }

        }

        public List<AvailableActions> getAvailableActions(IBusinessObject[] cont)
        {
            return core.getAvailableActions(cont);
        }
        public bool hasStatus(ValueType cStatus)
        {
            return core.hasStatus(cStatus);
        }

        public ValueType DisplayStatus
        {
            get { return core.DisplayStatus; }
        }

        public ICustomFieldValue[] CustomFields { get { return core.CustomFields; } }
        public WSBResponse SaveCustomFieldsChanges() { return core.SaveCustomFieldsChanges(); }
        public WSBResponse CancelCustomFieldsChanges() { return core.CancelCustomFieldsChanges(); }

        public bool IsSelectedForClone { get { return core.IsSelectedForClone; } }
        public WSBResponse SetSelectedForCloning(bool selected) { return core.SetSelectedForCloning(selected); }

        public WSBResponse SaveDocumentReviewResultCFChanges(CustomFieldType customFieldType) { return core.SaveDocumentReviewResultCFChanges(customFieldType); }
    }

    /// <summary>
    /// Forwards the custom-field import call to its core, and inherits the commit, cancel, error
    /// and job members from ImportBaseResultSurrogate.
    /// </summary>
    public class CustomFieldsImportResultsSurrogate : ImportBaseResultSurrogate, ICustomFieldsImportResults
    {
        public CustomFieldsImportResultsSurrogate() { }
        public CustomFieldsImportResultsSurrogate(ICustomFieldsImportResults core) : base(core) { }
        private ICustomFieldsImportResults getCore()
        {
            return core as ICustomFieldsImportResults;
        }

        public void SetCustomFieldsType(Lanvivio.Common.CustomFieldType customFieldType)
        {
            getCore().SetCustomFieldsType(customFieldType);
        }
    }

    /// <summary>
    /// Each member forwards to the core cast to IImportBaseResult, so its results come from
    /// whichever proxy checkIn set last.
    /// </summary>
    public class ImportBaseResultSurrogate : AbstractSurrogate, IImportBaseResult
    {
        public ImportBaseResultSurrogate() { }
        public ImportBaseResultSurrogate(IImportBaseResult core) : base(core) { }
        private IImportBaseResult getCore()
        {
            return core as IImportBaseResult;
        }

        public string ErrorReportPath
        {
            get { return getCore().ErrorReportPath; }
        }

        public string ErrorCode
        {
            get { return getCore().ErrorCode; }
        }

        public WSBResponse CommitChanges()
        {
            return getCore().CommitChanges();
        }

        public WSBResponse CancelChanges()
        {
            return getCore().CancelChanges();
        }

        public IJob GetValidateImportJob()
        {
            return getCore().GetValidateImportJob();
        }

        public IJob GetCommitImportJob()
        {
            return getCore().GetCommitImportJob();
        }
    }
}
