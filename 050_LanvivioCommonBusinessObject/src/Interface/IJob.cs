/*
 * Job polled through GetProcessStatus and IsJobCompleted, exposing its WSBResponse result and an
 * untyped return value.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;

namespace Lanvivio.Common.BusinessObject.Interface
{
    public interface IJob : IBusinessObject
    {
        JobProgress GetProcessStatus();
        
        WSBResponse JobResult { get; }

        bool IsJobCompleted();

        object JobReturnValue { get; }        
    }
}
