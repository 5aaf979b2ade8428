/*
 * Exception type for rename failures. Its constructors forward straight to the base.
 */
using System;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.Utilities.WSBException.CustomException
{
	public class RenameException : ILCBaseApplicationException
	{
		public RenameException()
		{}
		public RenameException(string message)
			: base(message)
		{}

		public RenameException(string message, Exception exception)
			: base(message,exception)
		{}
	}
}
