using System;
using System.Collections.Generic;
using System.Security.Permissions;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.WSBClientV2.UploadDocumentWizard.Models
{
    /// <summary>
    /// Handles events thrown by DirtyObjectGroup
    /// </summary>
    public class DirtyObjectsRenderer : IDirtyObjectsConsumer
    {
        /// <summary>
        /// Is there some subscriber registed db may start many events 
        /// (2000 folder 4 docs db will row all folder then 4 events)
        /// So the default status is no subscriber
        /// </summary>
        public static event DirtyObjectEventHandler dirtyObjectHandler;

        /// <summary>
        /// Is there an subscriber subscribe
        /// </summary>
        public static event EventHandler<InvokeExceptionEventArg> ExceptionHandler;

        /// <summary>
        /// Accepts a list of business objects and forwards to the subscribers of the event DirtyObjectRender.dirtyObjectHandler
        /// </summary>
        /// <param name="objs"></param>
        public void consume(List<IBusinessObject> objs)
        {
            // The handler is static and has no subscribers by default. A bulk load can raise an
            // event per folder and then one per document, so with no subscriber they are dropped.
            if (dirtyObjectHandler != null)
            {
                //invoke the dirty object render to refresh the tree
                dirtyObjectHandler(objs);
            }
        }

        /// <summary>
        /// Consume a exception
        /// </summary>
        /// <param name="exception"></param>
        /// <returns>true if the subscriber is interested in this exception and ask it retry to fetch data</returns>
        public bool ConsumeException(Exception exception)
        {
            // Returns true only when a subscriber exists and asked for a retry. A null exception,
            // no subscriber, or a subscriber that does not set Retry all return false.
            if (exception != null)
            {
                //consume the exception if object has an handler.
                if (ExceptionHandler != null)
                {
                    InvokeExceptionEventArg args = new InvokeExceptionEventArg();
                    // The exception itself is passed as the event sender, and the subscriber
                    // replies through args.Retry.
                    ExceptionHandler(exception, args);
                    if (args.Retry == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Check whether this is subscriber for this handler.
        /// Caller may need to record the result to ensure the handler
        /// won't vanish in the middle of consuming exception
        /// </summary>
        /// <returns></returns>
        public static bool HasExceptionHandlerAttach()
        {
            // The handler is static, so it can be detached between this check and a later raise.
            // Callers should record the result first.
            if (ExceptionHandler != null)
            {
                return true;
            }
            return false;
        }
    }
}
