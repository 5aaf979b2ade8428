/*
 * Routes two distribution actions to Distribution's own checks. Each handler runs its check only
 * when the action is of the matching type; otherwise it returns a fallback value.
 */
using Aspose.Cells;
using Aspose.Words;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.Platform;
using Lanvivio.Platform.Alert;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using System;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;
using Word = Aspose.Words;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
	{
		#region Action Interface Handlers

		private object HandleDistributionGetConflictedEntries(AbstractAction baseAction)
		{
			if (baseAction is DistributionActionGetConflictedEntries)
			{
				return GetConflictedIdentifiers();
			}
			// Any other action type gets null instead of a list of conflicts.
			return null;
		}

		private object HandleDistributionActionPreCallCheck(AbstractAction baseAction)
		{
			if (baseAction is DistributionActionPreCallCheck)
			{
				return PreCallCheck();
			}

			// A non-matching action gets false, the same value a failed pre-call check returns, so
			// callers cannot tell the two apart.
			return false;
		}
		#endregion
	}
}
