/*
 * Serializable workspace setting categories; Advanced is 0 and the default.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	public enum WorkspaceSettingType
	{
		Advanced,
		Documents,
		UsersGroups
	}
}
