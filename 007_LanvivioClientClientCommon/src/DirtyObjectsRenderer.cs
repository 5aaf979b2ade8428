using System;
using System.Collections.Generic;
using System.Linq;
using Lanvivio.Common.BusinessObject.Interface;


namespace Lanvivio.Client.ClientCommon
{/// <summary>
 /// To pass changed objects and exceptions from system level to UI
 /// </summary>
    public class DirtyObjectsRenderer : IDirtyObjectsConsumer
    {

        /// <summary>
        /// This is used to receive Updated objects from SystemController
        /// </summary>
        public static event DirtyObjectEventHandler dirtyObjectHandler;

        /// <summary>
        /// To display invoke Exception on screen
        /// </summary>
        public static event EventHandler<InvokeExceptionEventArg> ExceptionHandler;


        /// <summary>
        /// This is used to pass changed object to UI
        /// </summary>
        /// <param name="objs">Changed Object</param>
        public void consume(List<IBusinessObject> objs)
        {
            // Both events are static, so every subscriber in the process gets the objects from
            // every renderer instance.
            if (dirtyObjectHandler != null)
            {
                // Subscribers run synchronously on the caller's thread. Any UI marshalling is
                // their job.
                dirtyObjectHandler(objs);
            }
        }

        /// <summary>
        /// This method will consume exception and show error
        /// </summary>
        /// <param name="exception">exception</param>
        /// <returns>is retry</returns>
        public bool ConsumeException(Exception exception)
        {
            // With no exception or no subscriber, no retry is offered and false is returned.
            if (exception != null && ExceptionHandler != null)
            {
                InvokeExceptionEventArg ex = new InvokeExceptionEventArg();
                // The exception is passed as the sender, and the handler answers by setting Retry
                // on the shared args.
                ExceptionHandler(exception, ex);
                if (ex.Retry)
                {
                    // Retry is true only if some subscriber set it. With several subscribers, the
                    // last writer wins.
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        ///  To check ExceptionHandler has subscribers
        /// </summary>
        /// <returns></returns>
        public static bool HasExceptionHandlerAttach()
        {
            // Lets callers decide whether to handle errors themselves, because ConsumeException
            // returns false when nothing is subscribed.
            if (ExceptionHandler != null)
            {
                return true;
            }
            return false;
        }
    }
}
