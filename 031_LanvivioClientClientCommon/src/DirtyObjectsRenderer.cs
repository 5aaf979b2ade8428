/*
 * Hands changed business objects and exceptions to static events, so every instance reports to the
 * same subscribers. ConsumeException also lets a subscriber ask for a retry through an
 * InvokeExceptionEventArg.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client.ClientCommon
{
    public class DirtyObjectsRenderer : IDirtyObjectsConsumer
    {
        public static event DirtyObjectEventHandler dirtyObjectHandler;
        public static event System.EventHandler<InvokeExceptionEventArg> ExceptionHandler;
        public void consume(List<IBusinessObject> objs)
        {
            // Copying the delegate first means a subscriber removed between the null check and the
            // call cannot cause a null invocation.
            DirtyObjectEventHandler handler = dirtyObjectHandler;
            if (handler != null)
            {
                handler(objs);
            }
        }

        public bool ConsumeException(System.Exception exception)
        {
            if (exception != null)
            {
                EventHandler<InvokeExceptionEventArg> handler = ExceptionHandler;
                if (handler != null)
                {
                    InvokeExceptionEventArg e = new InvokeExceptionEventArg();
                    handler(exception, e);
                    // All subscribers share one argument object, so any of them setting Retry
                    // makes this true; no exception or no subscriber gives false.
                    if (e.Retry)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public static bool HasExceptionHandlerAttach()
        {
            if (ExceptionHandler != null)
                return true;
            return false;
        }
    }
}
