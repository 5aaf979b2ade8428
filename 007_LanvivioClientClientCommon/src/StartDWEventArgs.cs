/*
 * Event data carrying a command string, given either at construction or later through Command.
 */
using System;

namespace Lanvivio.Client.ClientCommon
{
	public class StartDWEventArgs : System.EventArgs
	{
		string m_cmdString;
		public StartDWEventArgs() { }
		public StartDWEventArgs(string cmd)
		{
			m_cmdString = cmd;

		}
		public string Command
		{
			get { return (m_cmdString); }
			set { m_cmdString = value; }
		}
	}
}
