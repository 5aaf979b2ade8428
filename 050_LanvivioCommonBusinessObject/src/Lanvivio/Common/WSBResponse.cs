/*
 * Serializable pair of a Response code and error code; a default instance is Success with null
 * ErrorCode.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	public struct WSBResponse
	{
		public Response MainResponse;
		public string ErrorCode;
	}
}
