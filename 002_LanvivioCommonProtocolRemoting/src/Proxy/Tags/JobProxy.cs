/*
 * Queries a job on the server named by the ObjectId given to AbstractProxy. GetProcessStatus,
 * IsJobCompleted and the JobResult and JobReturnValue getters each send a new action on every
 * call, so repeated reads mean repeated round trips.
 */
using System;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.BusinessObject.Action.Jobs;
using Lanvivio.Common.BusinessObject.Interface;

namespace Lanvivio.Common.Protocol.Remoting.Proxy.Tags
{
	[Serializable()]
	public class JobProxy : AbstractProxy, IJob
	{
		public JobProxy(ObjectId id)
			: base(id)
		{
		}

		#region IJob Members

		public JobProgress GetProcessStatus()
		{
			JobActionGetProcessStatus action = new JobActionGetProcessStatus(Id);
			return (JobProgress)send(action);
		}

		private WSBResponse jobResult;
		public WSBResponse JobResult
		{
			get
			{
				JobActionGetJobResult action = new JobActionGetJobResult(Id);

				return (WSBResponse)send(action);
			}
			set
			{
				jobResult = value;
			}
		}

		public bool IsJobCompleted()
		{
			JobActionIsJobCompleted action = new JobActionIsJobCompleted(Id);
			// Unboxing a null reply throws NullReferenceException.
			return (bool)send(action);
		}

		public object JobReturnValue
		{
			get {
				JobActionGetReturnValue action = new JobActionGetReturnValue(Id);
				return send(action);
			}
		}

		#endregion
	}
}
