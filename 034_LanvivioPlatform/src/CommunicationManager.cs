/*
 * Builds one ICommunicator for each assembly-qualified type name in servers, creating each by
 * reflection through its parameterless constructor and storing it under that name.
 */
using System;
using System.Collections.Generic;
using Lanvivio.Common.BusinessObject;
using Lanvivio.Common.Utilities.Logging;

namespace Lanvivio.Platform
{
	public class CommunicationManager
	{
		private static string[] servers = { "Lanvivio.Platform.Arc.CommunicationManager.ARCCommunicator, Lanvivio.Platform.Arc" };

		private Dictionary<string, ICommunicator> communicators;

		public CommunicationManager()
		{
			communicators = new Dictionary<string, ICommunicator>();

			foreach ( String server in servers )
			{
				Type t = Type.GetType( server);

				// The indexer is used, so a repeated name in servers would replace the earlier
				// instance instead of throwing.
				communicators[server] = (ICommunicator) Activator.CreateInstance( t );
			}
		}
	}
}
