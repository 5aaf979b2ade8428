/*
 * Exception type for indexing and unindexing failures. It declares only forwarding constructors.
 */
using System;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.Utilities.WSBException.CustomException
{
	/// <summary>
	/// Exception used for not unindex
	/// </summary>
	public class IndexUnIndexException : ILCBaseApplicationException
	{
		public IndexUnIndexException()
		{}
		public IndexUnIndexException(string message)
			: base(message)
		{}

		public IndexUnIndexException(string message, Exception exception)
			: base(message,exception)
		{}
	}
}
