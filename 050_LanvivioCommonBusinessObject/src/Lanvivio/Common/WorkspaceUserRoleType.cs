namespace Lanvivio.Common
{
	/// <summary>
	/// The default value is UNKNOWN, 0. The other roles follow in declaration order.
	/// </summary>
	public enum WorkspaceUserRoleType
	{
		UNKNOWN,
		REVIEWER,
		PREVIEWER,
		PUBLISHER,
		MANAGERLTD,
		MANAGER,
		REVIEWERPLUS,
		PUBLISHERPLUS,
		HIDDENMANAGERPLUS,
		MANAGERPLUS
	}
}
