/*
 * Exception type for data import failures, used when a connection cannot be opened. It carries
 * only the base fields.
 */
using System;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.Utilities.WSBException.CustomException
{
	/// <summary>
	/// Exception used for data import fail
	/// </summary>
	public class ExcelConnectionOpenException : ILCBaseApplicationException
	{
		public ExcelConnectionOpenException()
		{}
		public ExcelConnectionOpenException(string message)
			: base(message)
		{}

		public ExcelConnectionOpenException(string message, Exception exception)
			: base(message,exception)
		{}
	}
}
