using Aspose.Cells;
using Aspose.Words;
using Aspose.Words.Fields;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Action.Permission;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.Permission;
using Lanvivio.Common.Remoting;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Logging;
using Lanvivio.Common.Utilities.LongPaths;
using Lanvivio.ExcelHelper;
using Lanvivio.FileSplit.ObjectImpl.Constants;
using Lanvivio.FileSplit.Utilities;
using Lanvivio.PdfUtility;
using Lanvivio.Platform;
using Lanvivio.Platform.Action.Alert;
using Lanvivio.Platform.Action.Permission;
using Lanvivio.Platform.Alert;
using Lanvivio.Platform.FileSplit.Helper;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Lanvivio.Platform.Group.ObjectImpl;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.Permission.Action;
using Lanvivio.Platform.Permission.Helper;
using Lanvivio.Platform.Permission.Interface;
using Lanvivio.Platform.Permission.ObjectImpl;
using Lanvivio.Platform.Utilities;
using Lanvivio.PptHelper;
using iTextSharp.text;
using iTextSharp.text.pdf;
using LongPrintServer.ObjectImpl;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using OpenXML.PowerTools;
using PDFNetWrapper;
using PlatformFileSplit.Interface;
using PlatformFileSplit.ObjectImpl.Helper;
using PlatformFileSplit.ObjectImpl.TaskParmsModelClasses;
using Shared;
using System;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;
using Word = Aspose.Words;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution : AbstractFileSplitBusinessObject, IDistribution
	{
		#region Action Interface Handlers

		/// <summary>
		/// Answers a conflicted-entries request. Any action of another type gets null rather than
		/// an empty result.
		/// </summary>
		private object HandleDistributionGetConflictedEntries(AbstractAction baseAction)
		{
			if (baseAction is DistributionActionGetConflictedEntries)
			{
				return GetConflictedIdentifiers();
			}
			return null;
		}

		/// <summary>
		/// Runs the pre-call check only for a DistributionActionPreCallCheck. Any other action is
		/// reported as a failed check, so callers cannot tell a mismatch from a real failure.
		/// </summary>
		private object HandleDistributionActionPreCallCheck(AbstractAction baseAction)
		{
			if (baseAction is DistributionActionPreCallCheck)
			{
				return PreCallCheck();
			}

			return false;
		}
		#endregion
	}
}
