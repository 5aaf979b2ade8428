/*
 * Wraps a CommandTypes value in EventArgs so event handlers receive the clicked command, which
 * stays settable after construction.
 */
using System;
using Lanvivio.Client.ClientCommon;

namespace Lanvivio.Client.WSBClientV2.Menu
{
	public class CommandItemClickEventArgs : EventArgs
	{
		private CommandTypes commandName;
		public CommandItemClickEventArgs( CommandTypes commandName )
		{
			this.commandName = commandName;
		}
		public CommandTypes CommandName { get { return commandName; } set { commandName = value; } }
	}
}
