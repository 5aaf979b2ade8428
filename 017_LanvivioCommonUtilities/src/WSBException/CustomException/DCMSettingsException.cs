/*
 * A settings-related exception type whose three constructors forward directly to the base.
 */
using System;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Common.Utilities.WSBException.CustomException
{
	public class DCMSettingsException : ILCBaseApplicationException
	{
		public DCMSettingsException()
		{}
		public DCMSettingsException(string message)
			: base(message)
		{}

		public DCMSettingsException(string message, Exception exception)
			: base(message,exception)
		{}
	}
}
