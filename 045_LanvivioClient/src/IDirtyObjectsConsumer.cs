using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Client
{
    /// <summary>
    /// Consumer of dirty objects and of exceptions raised while fetching them
    /// </summary>
    public interface IDirtyObjectsConsumer
    {
        /// <summary>
        /// Called with the list of dirty objects
        /// </summary>
        /// <param name="objs">List of dirty objects</param>
        void consume(List<IBusinessObject> objs);

        /// <summary>
        /// Called with an exception that occurred
        /// </summary>
        /// <param name="exception">The exception</param>
        /// <returns>true if the exception was handled</returns>
        bool ConsumeException(Exception exception);
    }
}
