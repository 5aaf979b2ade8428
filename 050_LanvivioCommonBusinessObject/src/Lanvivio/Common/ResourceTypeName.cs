/*
 * Serializable resource type names; CASERULE is 0 and the default.
 */
using System;
namespace Lanvivio.Common
{

	[Serializable]
	public enum ResourceTypeName
	{
		CASERULE,
		TASKDEFINITION,
		Folder,
		CaseDocumentItem
	}	
}
