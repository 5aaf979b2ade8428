/*
 * Serializable group kinds, 25 members valued 0 to 24 by position; WORKSPACE is 0 and the default,
 * and inserting a member renumbers the ones after it.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	public enum WorkspaceUserGroupType
	{
		WORKSPACE,
		BUYER,
		COLLABORATION,
		ALL_PARTICIPANT,
		UNKNOWN,
		PRIVATE,
		ORGANIZATION_OWNERS,
		PRIVATE_EQUITY_OWNERS,
		LENDERS,
		Other,
		Banker,
		Invitee,
		Team,
		ADMINISTRATOR,
		SELLER,
		QA_PARTICIPANT,
		ASSIGNED,
		ALLINTERNALMEMBERS,
		SYSTEM,
		OWNER,
		GROUP,
		INDIVIDUAL,
		ALL,
		PUBLIC,
		Category
	}
}
