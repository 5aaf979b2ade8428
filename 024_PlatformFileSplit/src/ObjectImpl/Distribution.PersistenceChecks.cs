using System;
using System.IO;
using Lanvivio.Common;
using Lanvivio.Common.BusinessObject.Action;
using Lanvivio.Common.BusinessObject.Action.FileSplit;
using Lanvivio.Common.BusinessObject.Interface.FileSplit;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform;
using LongPath = Lanvivio.Common.Utilities.LongPaths.Path;
using LongFile = Lanvivio.Common.Utilities.LongPaths.File;

namespace PlatformFileSplit.ObjectImpl
{
    public partial class Distribution
    {
        #region Persistence checks

        /// <summary>
        /// Path of the file SaveAsDraft writes this distribution to.
        /// </summary>
        private string GetPersistedDataFilePath()
        {
            // The path depends on the persistence folder chosen, as in SaveAsDraft.
            Lanvivio.Platform.PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.FileSplit);
            string path = Lanvivio.Platform.PersistenceHelper.PersistenceHelper.GetPersistencePath(this.Name, Context.currentContext.User.Name, "", false, CommonUtilities.GetDistributionsFolderPath());
            Lanvivio.Platform.PersistenceHelper.PersistenceHelper.SetConfiguration(PlatfromType.ILCLIENT);
            return path;
        }

        /// <summary>
        /// An existing distribution file can be saved when no other process holds it open; when
        /// there is none yet, its folder must accept a new file.
        /// </summary>
        public bool CanSaveDistribution()
        {
            bool canSave = true;
            string persistedDataFilePath = GetPersistedDataFilePath();

            if (!String.IsNullOrEmpty(persistedDataFilePath))
            {
                try
                {
                    if (LongFile.Exists(persistedDataFilePath))
                    {
                        using (LongFile.Open(persistedDataFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                        {
                        }
                    }
                    else
                    {
                        string folderPath = LongPath.GetDirectoryName(persistedDataFilePath);
                        using (LongFile.Create(LongPath.Combine(folderPath, LongPath.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
                        {
                        }
                    }
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex);
                    canSave = false;
                }
            }

            return canSave;
        }

        /// <summary>
        /// True when the distribution has no file on disk to be loaded from.
        /// </summary>
        public bool IsPersistenceFailed()
        {
            string persistedDataFilePath = GetPersistedDataFilePath();
            return String.IsNullOrEmpty(persistedDataFilePath) || !LongFile.Exists(persistedDataFilePath);
        }

        /// <summary>
        /// SaveAsDraft writes the distribution to one file only and keeps no backup copy.
        /// </summary>
        public string GetBackupPersistencePath()
        {
            return string.Empty;
        }

        #endregion

        #region Distribution item edits

        public WSBResponse EditDistributionItem(IDistributionItem distributionItem)
        {
            return distributionItem.SaveChanges();
        }

        public WSBResponse DiscardDistributionItemChanges(IDistributionItem distributionItem)
        {
            return distributionItem.DiscardChanges();
        }

        #endregion

        #region Action Interface Handlers

        private object HandleSaveAsDraftAction(AbstractAction baseAction)
        {
            return SaveAsDraft((baseAction as SaveAsDraftAction).CanIgnorePartialSave);
        }

        private object HandleValidateFileSplitTotalRowsLimitAction(AbstractAction baseAction)
        {
            return ValidateFileSplitTotalRowsLimit();
        }

        private object HandleCanSaveDistribution(AbstractAction baseAction)
        {
            return CanSaveDistribution();
        }

        private object HandleIsPersistenceFailed(AbstractAction baseAction)
        {
            return IsPersistenceFailed();
        }

        private object HandleBackupPersistencePath(AbstractAction baseAction)
        {
            return GetBackupPersistencePath();
        }

        #endregion
    }
}
