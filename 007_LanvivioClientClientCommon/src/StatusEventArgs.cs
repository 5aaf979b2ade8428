/*
 * Event data with a status flag and a message. The message has no constructor parameter and stays
 * null until set.
 */
using System;

namespace Lanvivio.Client.ClientCommon
{
	public class StatusEventArgs: EventArgs
	{
		private bool m_status;
		private string m_message;
		public StatusEventArgs(){}
		public StatusEventArgs (bool status)
		{ 
			m_status = status; 
		}

		public bool Status
		{
			get{return m_status;}
			set{ m_status = value; }
		}
		public string Message
		{
			get{return m_message;}
			set{ m_message = value; }
		}
	}
}
