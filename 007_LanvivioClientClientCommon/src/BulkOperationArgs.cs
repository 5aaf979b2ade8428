/*
 * Event arguments that carry an operation type, exposed as ImportType, which handlers may read or
 * replace.
 */
using System;
using Lanvivio.Common;

namespace Lanvivio.Client.ClientCommon
{
	public class BulkOperationArgs : EventArgs
	{
		OperationType m_importType;
		public BulkOperationArgs(Lanvivio.Common.OperationType type)
		{
			m_importType = type;

		}
		public Lanvivio.Common.OperationType ImportType
		{
			get { return m_importType; }
			set { m_importType = value; }
		}
	}
}
