/*
 * Runs each client action on a thread-pool worker and hands the caller a converted result. invoke
 * builds a Context from the delegate's session, principal and proxy, binds it, queues a
 * ServiceCall on the pool, and blocks on the context's event until the worker finishes. The worker
 * binds the same context on its own thread, sends the action to the business object registered
 * under the action's Id, and records either the return value or an exception. invoke then converts
 * the dirty objects and return value for the caller, or rethrows the recorded exception. The other
 * overrides read session and identity values from the client session or the principal.
 */
using System;
using System.Threading;

namespace Lanvivio.Platform
{
    using Lanvivio.Platform.ObjectImpl;
    using Lanvivio.Common.Protocol.Remoting;
    using Lanvivio.Common.BusinessObject;
    using Lanvivio.Common.BusinessObject.Action;
	using Lanvivio.Common.Utilities.Exceptions;
	using Lanvivio.Common;
    using Lanvivio.Common.BusinessObject.Interface;

	public class ServiceDelegate : AbstractServiceDelegate
	{
        private SessionManager sessionManager;
        /// <summary>
        /// Null until RegisterClient is called; after that it holds the remote listener obtained
        /// from the channel URI.
        /// </summary>
        private AbstractClientListener clientObject = null;
        private ISession clientSession;
        private WProxy proxy;
        private User principal;

        public AbstractClientListener ClientObject
		{
			get{ return clientObject; }
        }

        public WProxy Proxy
        {
            get { return proxy; }
            set { proxy = value; }
        }

        public User Principal
        {
            get { return principal; }
            set {principal = value; }
        }

        public ISession ClientSession
        {
            get { return clientSession; }
            set { clientSession = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceDelegate"/> class.
        /// </summary>
		public ServiceDelegate():base()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="ServiceDelegate"/> class.
        /// </summary>
        /// <param name="sessionManager">The session manager.</param>
        public ServiceDelegate(SessionManager sessionManager) :this()
        {
            this.sessionManager = sessionManager;
        }

        public override InvocationResult invoke(AbstractAction action)
        {
            InvocationResult invocationResult = new InvocationResult();
            // Each call gets a new Context, so it has its own event and its own dirty-object list.
            // Binding here makes it currentContext on the calling thread, which the undo check
            // below reads after the worker has finished.
            Context ctx = new Context(ClientSession, principal, Proxy);
            ctx.bind();
            ServiceCall service = new ServiceCall(ctx);
  
            // The action is passed as the work item's state. WaitOne blocks until the worker's
            // finally block calls Set, so ReturnValue and UnhandledException are read only after
            // the worker has written them.
            ThreadPool.QueueUserWorkItem(new WaitCallback(service.service), action);
            service.Context.Evt.WaitOne();
            if (service.UnhandledException == null)
            {
                try
                {
                    // Failures during conversion or undo recording go to HandleException and are
                    // not rethrown here, so the caller still gets a result with whatever fields
                    // were set before the failure.
                    invocationResult.DirtyObjects = ProxyConverter.ConvertList(service.Context.DirtyObjects);
                    invocationResult.ReturnValue = ProxyConverter.ConvertSingle(service.ReturnValue);

                    // Context.currentContext.User is the principal passed in above. Outside an
                    // open transactional batch, the action is recorded on the principal for undo.
                    // Inside a batch, the worker has already handled stacking.
                    if (!Context.currentContext.User.IsTransactionalActionsStarted)
                    {
                        principal.SetActionsForUndo(action);
                    }
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e);
                }
            }
            else
            {
                // Rethrows the exception captured on the worker. It is either the application
                // exception as thrown, or any other error wrapped in WSBCommunicationException.
                throw service.UnhandledException;
            }
            return invocationResult;
        }

        /// <summary>
        /// Carries one action's outcome from the pool thread back to invoke. It shares the Context,
        /// whose event signals that the outcome is ready.
        /// </summary>
        private class ServiceCall
        {
            private Context context;

            public object ReturnValue
            {
                get { return returnValue; }
            }

            public Context Context
            {
                get { return context; }
            }

            private object returnValue;


            private ILCBaseApplicationException unhandledException;
            public ILCBaseApplicationException UnhandledException
            {
                get { return unhandledException; }
                set { unhandledException = value; }
            }
            public ServiceCall(Context ctx)
            {
                context = ctx;
            }

            public void service(object state)
            {
                try
                {
                    // currentContext is thread-static, so the worker must bind the context itself
                    // for code running inside onAction to see it.
                    context.bind();
                    // If state is not an AbstractAction, action is null and reading Id throws; the
                    // general catch turns that into WSBCommunicationException. An action with a
                    // null Id does nothing and leaves ReturnValue null.
                    AbstractAction action = state as AbstractAction;
                    if (action.Id != null)
                    {
                        if (context.User != null)
                        {
                            // This makes the action run under the user's culture on this pool
                            // thread.
                            context.User.SetCurrentCulture();
                        }
                        AbstractBusinessObject obj = ObjectRegistry.getInstance().find(action.Id);
                        if (Context.currentContext.User != null && Context.currentContext.User.IsTransactionalActionsStarted)
                        {
                            // While a transactional batch is open, each ITransactionalAction is
                            // pushed onto the user's stack before it runs. The listed
                            // content-declaration and custom-field action types are never pushed.
                            if ((!(action is DocumentActionSetContentDeclaration)) &&
                                (!(action is WorkspaceActionSetContentDeclaration)) &&
                                (!(action is WorkspaceActionCreateFieldDefinition)) &&
                                (!(action is UpdateCustomFieldLabelAction)) &&
                                (!(action is CFValueMappingActionDelete)) && 
                                (!(action is CustomFieldActionAddOptionValue)) && 
                                (!(action is CFValueMappingActionUpdateOptionValue)) && 
                                (!(action is CustomFieldActionSetPermission)) &&
                                (!(action is UpdateCustomFieldDefaultValueDateTypeAction)) &&
                                (!(action is UpdateCustomFieldDefaultValueAction)) &&
                                (!(action is CustomFieldActionAddOptionValues)) &&
                                (!(action is WorkspaceActionUpdateCustomFieldPermissions)) &&
                                (!(action is CustomFieldActionDeleteOptionValues)) &&
                                (!(action is CFValueMappingActionUpdateDisplayOrder)) &&
                                (action is ITransactionalAction))
                            {
                                Context.currentContext.User.transactionalActionsStack.Push(action as ITransactionalAction);
                            }

                        }
                        returnValue = obj.onAction(action);
                    }

                }
                catch (ILCBaseApplicationException e)
                {
                    ILCException.HandleException(e);
                    UnhandledException = e;
                }
                catch (Exception e)
                {
                    ILCException.HandleException(e);
                    UnhandledException = new WSBCommunicationException("Unexpected error occured.", e);
                }
                finally
                {
                    // Unbinding first leaves the pool thread with no context when it is reused.
                    // Setting the event last wakes invoke only after the result or exception is
                    // stored. Because this is in finally, a throwing action still releases the
                    // waiting caller.
                    context.unbind();
                    context.Evt.Set();
                }
            }
        }

        public override IUser getPrincipal()
        {
            return (IUser)ProxyConverter.ConvertSingle(principal);
        }

        public override void RegisterClient(String channelUri)
        {
            // Activator.GetObject builds a remoting proxy for the listener at channelUri; the
            // remote end is not contacted until a method is called on it.
            this.clientObject = (AbstractClientListener)Activator.GetObject(typeof(AbstractClientListener), channelUri);
        }

        public override WProxy getWebProxy()
        {
            return Proxy;
        }

		public override string getGlobalSessionId()
		{
			return clientSession.getGlobalSessionID();
		}		
		
		public override string getSessionId()
		{
			return clientSession.getSessionID();
		}

        public override string getSessionToken()
        {
            // Reads the token from the converted principal returned by getPrincipal, not from the
            // principal field directly.
            return getPrincipal().GetSessionToken();
        }

        public override string getIAMToken()
        {
            return clientSession.getIAMToken();
        }
        
        public override string getConnectSid()
        {
            return clientSession.getConnectSid();
        }

        public override string getIAMAccessToken()
        {
            return clientSession.getIAMAccessToken();
        }

        public override string getIAMRefreshToken()
        {
            return clientSession.getIAMRefreshToken();
        }

        public override UserAuthenticationFlag getUserAuthenticationFlag()
        {
            return clientSession.getUserAuthenticationFlag();
        }
    }
}
