/*
 * Checks the custom alert subject and message on a workspace and records any failure as an error
 * code string on its alert wrapper instead of throwing. Callers read SubjectErrorCode and
 * MessageErrorCode afterwards to see the outcome.
 */
using System;
using Lanvivio.Common.BusinessObject.Interface;
using Lanvivio.Common;
using Lanvivio.Common.Protocol.Remoting.Proxy;

using System.Security.Permissions;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;

namespace Lanvivio.Platform.ObjectImpl.Alerts
{
	[Serializable()]
    public class AlertHelper
    {
        public static void ValidateAlertSettings(IWorkspace workspace)
        {
            if (workspace != null && workspace.DocumentAlertWrapper != null)
            {
                // Both codes are cleared first so a result from an earlier call never lingers;
                // when ArcEnabled is false or default texts are in use, the method leaves them
                // null.
                workspace.DocumentAlertWrapper.MessageErrorCode = null;
                workspace.DocumentAlertWrapper.SubjectErrorCode = null;
                if (workspace != null && workspace.ArcEnabled)
                {
                    if (!workspace.DocumentAlertWrapper.IsDefaultSubject)
                    {
                        // The trimmed check rejects a subject made only of whitespace, but the
                        // length limit below is measured on the untrimmed text.
                        if (string.IsNullOrEmpty(workspace.DocumentAlertWrapper.AlertSubject) || string.IsNullOrEmpty(workspace.DocumentAlertWrapper.AlertSubject.Trim()))
                        {
                            workspace.DocumentAlertWrapper.SubjectErrorCode = "FileSplit_AlertSubjectIsEmpty";
                        }
                        else if (workspace.DocumentAlertWrapper.AlertSubject.Length >
                                 AlertDetailsValidation.AlertSubjectMaxLength)
                        {
                            workspace.DocumentAlertWrapper.SubjectErrorCode = "FileSplit_AlertSubjectExceedsMaxLength";
                        }
                    }
                    // A null or empty custom message passes; only one longer than the limit gets
                    // an error code.
                    if (!workspace.DocumentAlertWrapper.IsDefaultMessage &&
                        !string.IsNullOrEmpty(workspace.DocumentAlertWrapper.AlertMessage) &&
                        workspace.DocumentAlertWrapper.AlertMessage.Length >
                        AlertDetailsValidation.AlertMessageMaxLength)
                    {
                        workspace.DocumentAlertWrapper.MessageErrorCode = "FileSplit_AlertMessageExceedsMaxLength";
                    }
                }
            }
        }
    }
}
