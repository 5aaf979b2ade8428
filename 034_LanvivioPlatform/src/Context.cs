namespace Lanvivio.Platform
{
	using System.Collections.Generic;
    using Lanvivio.Platform.ObjectImpl;
	using System.Threading;
	using Common.BusinessObject;

	/// <summary>
	/// Per-call state for one action: the session, user, proxy, the objects the action changed and
	/// the event used to signal completion.
	/// </summary>
	public class Context
	{
		/// <summary>
		/// One value per thread; bind() and unbind() only affect the thread that calls them, so
		/// every thread that runs action code must bind it.
		/// </summary>
		[System.ThreadStatic]
		public static Context currentContext;
        private string clientName = string.Empty;
        private List<AbstractBusinessObject> dirtyObjects;
        private ISession clientSession;
        private User user;

        public string PersistenceClientName
        {
            get { return clientName; }
            set { clientName = value; }
        }

        WProxy proxy;

        public WProxy Proxy
        {
            get { return proxy; }
            set { proxy = value; }
        }

        private AbstractWorkspace workspace;

        public AbstractWorkspace Workspace
        {
            get { return workspace; }
            set { workspace = value; }
        }

        public User User
        {
            get { return user; }
            set { user = value; }
        }

        private ManualResetEvent evt;

        public ManualResetEvent Evt
        {
            get { return evt; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Context"/> class.
        /// </summary>
        /// <param name="session">The client session.</param>
        /// <param name="user">The user.</param>
        /// <param name="proxy">The proxy.</param>
        public Context(ISession session, User user, WProxy proxy)
        {
            clientSession = session;
            this.user = user;
            this.proxy = proxy;
            // Starts unsignalled, so waiting on Evt blocks until the action's worker calls Set.
            evt = new ManualResetEvent(false);
            dirtyObjects = new List<AbstractBusinessObject>();
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public Context Clone()
        {

            // The clone shares the session, user and proxy but gets a fresh event and an empty
            // dirty-object list; Workspace and PersistenceClientName are not copied.
            return new Context(ClientSession, user, proxy);
        }

        /// <summary>
        /// Binds this instance.
        /// </summary>
        public void bind()
        {
            currentContext = this;
        }
        /// <summary>
        /// Unbinds this instance.
        /// </summary>
        public void unbind()
        {
            currentContext = null;
        }

        public ISession ClientSession
		{
            get { return clientSession; }
            set { clientSession = value; }
        }

        public List<AbstractBusinessObject> DirtyObjects
        {
            get { return dirtyObjects; }
        }

        /// <summary>
        /// Adds the dirty object.
        /// </summary>
        /// <param name="obj">The obj.</param>
        public void addDirtyObject(AbstractBusinessObject obj)
        {
            // Keeps at most one entry per Id: a second object with the same Id is ignored, even if
            // it is a different instance. The lookup is a linear scan, so each add costs O(n).
            // A job's thread bound to this context may add while the call's result is converted,
            // so adds take the list's lock, as ProxyConverter.ConvertList does.
            lock (dirtyObjects)
            {
                foreach (AbstractBusinessObject dirtyObject in DirtyObjects)
                {
                    if (dirtyObject.Id == obj.Id)
                    {
                        return;
                    }
                }
                this.dirtyObjects.Add(obj);
            }
        }
    }
}
