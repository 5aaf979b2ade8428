/*
 * Exception type used when a file does not exist. Its constructors forward to the base unchanged.
 */
using System;
using Lanvivio.Common.Utilities.Exceptions;
namespace Lanvivio.Common.Utilities.WSBException.CustomException
{
	/// <summary>
	/// Exception used for file not exists
	/// </summary>
	public class FileAccessException : ILCBaseApplicationException
	{
		public FileAccessException()
		{}
		public FileAccessException(string message)
			: base(message)
		{}

		public FileAccessException(string message, Exception exception)
			: base(message,exception)
		{}
	}
}
