/*
 * Serializable extent of a cloning selection: None (the default), Full or Partial.
 */
using System;

namespace Lanvivio.Common
{
	[Serializable]
	public enum WorkspaceCloningOptionSelectionType
	{
		None,
		Full,
		Partial
	}
}
