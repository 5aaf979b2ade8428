/*
 * Serializable declaration choices; None is 0 and the default, and DEFAULT_PUBLIC is 10.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	public enum UserPvPDeclaration
	{
		None,
		Private,
		Public,
		ShowPrompt,
		Default,
		IsPublic,
		NoAnswer,
		NoDeclarationDefined,
		YesViewPrivate,
		NoDoNotViewPrivate,
		DEFAULT_PUBLIC
	}
}
