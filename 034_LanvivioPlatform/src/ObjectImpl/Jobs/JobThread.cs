/*
 * Holder type kept on each job and serialized with it; kickOff only builds a new response whose
 * MainResponse is Success.
 */
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.Jobs;
using System.Web;
using Lanvivio.Common.Utilities;
using System.Web.SessionState;

namespace Lanvivio.Platform.ObjectImpl.Jobs
{
    public class JobThread
    {
        AbstractJob job;
        public JobThread()
        {
        }
        internal WSBResponse kickOff()
        {
            WSBResponse returnResponse = new WSBResponse();
            returnResponse.MainResponse = Response.Success;
            return returnResponse;
        }
    }
}
