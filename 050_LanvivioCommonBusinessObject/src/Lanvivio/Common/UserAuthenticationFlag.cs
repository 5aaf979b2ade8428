/*
 * Serializable values 0 to 6, not bit flags, so one value holds one case.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	public enum UserAuthenticationFlag
	{
		None,
		Accept_EULA,
		Multi_Logon,
		Password_Expired,
		Temporary_Password,
		Update_Profile,
		LastLoginInformation
	}
}
