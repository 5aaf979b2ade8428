using System;

namespace Lanvivio.Common
{
	/// <summary>
	/// Types of workspace group. UNKNOWN is for values that are not recognised.
	/// </summary>
	[Serializable]
	public enum WorkspaceUserGroupType
	{
		WORKSPACE,
		BUYER,
		COLLABORATION,
		ALL_PARTICIPANT,
		UNKNOWN,
		PRIVATE
	}
}
