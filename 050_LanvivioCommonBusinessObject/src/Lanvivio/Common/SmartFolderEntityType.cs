/*
 * Entity kinds for smart folders; DOCUMENT is 0 and the default.
 */
namespace Lanvivio.Common
{
	public enum SmartFolderEntityType
	{
		DOCUMENT,
		WORKSPACEUSER
	}
}
