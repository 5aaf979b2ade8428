/*
 * Part of SyncJob that keeps the create and copy document commands of a sync run, with two private
 * helpers. One helper turns a TimeSpan into localized text. The other counts how many of those
 * commands add files.
 */
using System;

using System.Collections.Generic;
using System.Text;
using System.Security.Permissions;

using Lanvivio.Common.ILResources;
using Lanvivio.Platform.Utilities;
using Lanvivio.Platform.TransactionManager;
using Lanvivio.Platform.ObjectImpl;
using Lanvivio.Platform.SyncManager;
using Lanvivio.Platform.Common;
using Lanvivio.TransmissionManager.Protocol.XmlData;
using Lanvivio.Platform.SyncManager.SyncExecuters;
using Lanvivio.Platform.SyncManager.TransmissionManager;


namespace Lanvivio.Platform
{
    [Serializable]
    public class SyncJob : AbstractSyncJob
    {
        /// <summary>
        /// getTotalNumOfAddedDocuments iterates this list, so it must be non-null when that method
        /// runs.
        /// </summary>
        public List<SyncCreateDocumentCommand> createDocumentCommands;

        public List<SyncCopyDocumentCommand> copyDocumentCommands;

        /// <summary>
        /// Only non-zero hours, minutes and seconds are appended, with no separator between parts.
        /// For example, 1 hour, 0 minutes and 5 seconds gives "1 " + hours text + "5 " + seconds
        /// text. A zero span returns an empty string.
        /// </summary>
        private string getTimeSpan(TimeSpan timeSpan)
        {
            string time = "";
            int hours = timeSpan.Hours;
            int minutes = timeSpan.Minutes;
            int seconds = timeSpan.Seconds;
            if (hours > 0)
            {
                time = time + hours.ToString() + " " + ILResources.GetString("TimeSpanHours");
            }
            if (minutes > 0)
            {
                time = time + minutes.ToString() + " " + ILResources.GetString("TimeSpanMinutes");
            }
            if (seconds > 0)
            {
                time = time + seconds.ToString() + " " + ILResources.GetString("TimeSpanSeconds");
            }
            return time;
        }

        /// <summary>
        /// Commands from both lists count only when their ItemType is File, so other item types are
        /// skipped.
        /// </summary>
        private Int32 getTotalNumOfAddedDocuments()
        {
            int num = 0;
            foreach (SyncCreateDocumentCommand createCommand in createDocumentCommands)
            {
                if (createCommand.ItemType == Lanvivio.Common.ItemType.File)
                {
                    num++;
                }
            }
            foreach (SyncCopyDocumentCommand copyCommand in copyDocumentCommands)
            {
                if (copyCommand.ItemType == Lanvivio.Common.ItemType.File)
                {
                    num++;
                }
            }
            return num;
        }
    }
}
