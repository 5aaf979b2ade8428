namespace Lanvivio.Common
{
	/// <summary>
	/// Two-state result, and the MainResponse field of WSBResponse.
	/// </summary>
	public enum Response
	{
		Success,
		Failure,
		INVALID_PARAMS
	}
	
}
