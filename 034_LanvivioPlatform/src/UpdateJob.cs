/*
 * Pairs a list of dirty proxies with the ServiceDelegate they came from, as the single unit that
 * UpdateManager queues and passes to SessionManager.broadcast. The list reference is kept as
 * given.
 */
using System.Collections.Generic;
using Lanvivio.Common.Protocol.Remoting.Proxy;

namespace Lanvivio.Platform
{
	public class UpdateJob
	{
		private List<AbstractProxy> dirtyObjects;
		private ServiceDelegate source;

		public List<AbstractProxy> DirtyObjects
		{
			get { return dirtyObjects; }
		}

		public ServiceDelegate Source
		{
			get { return source; }
			set { source = value; }
		}

		public UpdateJob( List<AbstractProxy> dirtyObjects, ServiceDelegate source )
		{
			this.dirtyObjects = dirtyObjects;
			this.source = source;
		}
	}
}
