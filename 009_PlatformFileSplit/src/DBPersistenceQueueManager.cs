/*
 * Keeps a per-user SQLite cache of distribution records, one row per distribution file path. One
 * lazily created instance owns the connection and the queue of pending writes, so Initialize must
 * run before any read or write. Initialize makes sure the database file exists, copying an
 * embedded database or building one from an embedded schema script, then opens it and empties the
 * cache when the distributions folder has moved. AddInsertCommand queues writes and
 * ProcessDBInserts flushes them in one transaction. GetAllDistributionsFromDB rebuilds
 * Distribution objects and records the file's write time, which IsDBFetchRequired later compares
 * against.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using PlatformFileSplit.ObjectImpl;

using Lanvivio.Common;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform;
using Lanvivio.Platform.FileSplit.ObjectImpl;
using Path = Lanvivio.Common.Utilities.LongPaths.Path;
using FileInfo = Lanvivio.Common.Utilities.LongPaths.FileInfo;
using LongFile = Lanvivio.Common.Utilities.LongPaths.File;
using LongDirectory = Lanvivio.Common.Utilities.LongPaths.Directory;



namespace PlatformFileSplit
{
    /// <summary>
    /// Every member works on the shared state below: the open connection, the resolved database
    /// path and the insert queue. Callers reach that state only through Instance, because the type
    /// cannot be constructed from outside.
    /// </summary>
    public sealed class DBPersistenceQueueManager
    {
        /// <summary>
        /// Created on the first read of Instance and never replaced afterwards, so the connection
        /// and the queue last for the life of the process.
        /// </summary>
        private static DBPersistenceQueueManager instance = null;
        /// <summary>
        /// Opened by Initialize and set back to null by StopProcessing. While it is null,
        /// RemoveDistributionFromDB, InsertDistributionToDB and PerformPreChecks skip their work.
        /// </summary>
        private SQLiteConnection connection = null;
        /// <summary>
        /// Read once from the FileSplitFolderName configuration value when the instance is created.
        /// It becomes one folder level in both the database path and the distributions folder path.
        /// </summary>
        private string clientName = string.Empty;
        private string distributionsDBName = "DistributionsDB.sqlite";
        private string distributionsDBFolder = "Database";
        private string ilClientFolder = "ILClient";
        /// <summary>
        /// Empty until InitializeDB or CreateDBWithScript resolves it through
        /// GetDistributionsDBPath. Once it holds a value it is not recomputed, and several methods
        /// treat an empty value as meaning no database is available.
        /// </summary>
        private string distributionsDBPath = string.Empty;
        private string distributionsFolderName = "Distributions";
        /// <summary>
        /// This embedded resource is used only when the prebuilt database resource cannot be
        /// copied. Its full resource name is prefixed with the assembly name.
        /// </summary>
        private string scriptName = "DistributionsDBSchema.sql";
        /// <summary>
        /// Each pending write holds the Distribution, its persistence file path, and whether
        /// existing rows for that path are deleted first. ConcurrentBag lets several threads add at
        /// once. The bag is replaced, not cleared, after a successful commit, in Initialize and in
        /// StopProcessing.
        /// </summary>
        private ConcurrentBag<Tuple<Distribution, string, bool>> insertCmds = new ConcurrentBag<Tuple<Distribution, string, bool>>();

        static DBPersistenceQueueManager() { }

        /// <summary>
        /// Private, so the only instance is the one built inside Instance.
        /// </summary>
        private DBPersistenceQueueManager() { }

        /// <summary>
        /// Lazily builds the single instance and loads clientName. The getter does not open the
        /// database, so Initialize still has to be called.
        /// </summary>
        public static DBPersistenceQueueManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DBPersistenceQueueManager();
                    instance.clientName = BusinessConfiguration.GetConfigurationValue("FileSplitFolderName");
                }
                return instance;
            }
        }

        /// <summary>
        /// Set by GetAllDistributionsFromDB to the database file's last write time after a read,
        /// and compared by IsDBFetchRequired. It stays null until the first read, and while it is
        /// null IsDBFetchRequired reports true.
        /// </summary>
        public DateTime? DBFileLastUpdated { get; set; }

        /// <summary>
        /// Returns false only when four things hold: a previous read recorded a timestamp, the
        /// database path is known, the file exists, and its current write time is identical to the
        /// recorded one. For example, if the last read saw 15000000 ticks and a later write moved
        /// the file to 15010000, the comparison fails and true is returned.
        /// </summary>
        public bool IsDBFetchRequired()
        {
            bool result = true;

            if (this.DBFileLastUpdated != null && !string.IsNullOrEmpty(this.distributionsDBPath))
            {
                string dbFileLastUpdated = this.GetFileLastUpdatedFromPath(this.distributionsDBPath);
                if (!string.IsNullOrEmpty(dbFileLastUpdated))
                {
                    // Both sides come from the same tick-count string conversion, so an unchanged
                    // file compares exactly equal. No tolerance is applied.
                    if (DateTime.Compare(this.ConvertMillisecondsToDateTime(dbFileLastUpdated), this.DBFileLastUpdated.Value) == 0)
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the rows whose stored path equals the given path, ignoring case. It can run
        /// inside a caller's transaction, which lets RemoveUnusedDBEntries and
        /// InsertDistributionToDB group deletes with other work. Errors are logged through
        /// ILCException and not rethrown.
        /// </summary>
        public bool RemoveDistributionFromDB(string fullPersistencePath, SQLiteTransaction sqlTransaction = null)
        {
            bool result = false;

            try
            {
                // Nothing runs until Initialize has resolved the path and opened the connection.
                // An empty path argument is also ignored.
                if (!string.IsNullOrEmpty(fullPersistencePath) && !string.IsNullOrEmpty(this.distributionsDBPath) && this.connection != null)
                {
                    // Lowercasing both the column and the parameter makes the match
                    // case-insensitive: a stored "c:\Data\ONE" is deleted for the argument
                    // "C:\data\one". All matching rows are removed, so duplicates for one path go
                    // together.
                    SQLiteCommand command = new SQLiteCommand("Delete from Distribution Where LOWER(fullPath) = @fullPath", this.connection);
                    command.Parameters.Add(new SQLiteParameter("@fullPath", System.Data.DbType.String) { Value = fullPersistencePath.ToLower() });
                    if (sqlTransaction != null)
                    {
                        // Binding the command to the caller's transaction makes this delete commit
                        // or roll back together with the caller's other commands.
                        command.Transaction = sqlTransaction;
                    }
                    int rowsAffected = command.ExecuteNonQuery();
                    // The success message and the deleted row count go through the exception
                    // handler as a log entry. A count of 0 means no row had that path.
                    ILCException.HandleException(new Exception("FS DBPersistenceQueueManager - RemoveDistributionFromDB Successful - " + fullPersistencePath + " Count = " + rowsAffected));
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Returns List<Tuple<string, DateTime, long, Distribution>>,
        /// where Item1 is FullDistributionPath,
        /// Item2 is DistributionFileLastUpdatedTimestamp,
        /// Item3 is DistributionFileSize,
        /// Item4 is Distribution
        /// </summary>
        /// <returns></returns>
        public List<Tuple<string, DateTime, long, Distribution>> GetAllDistributionsFromDB()
        {
            // Reads the whole Distribution table into a DataTable. Each row with a non-empty id
            // becomes a tuple of stored path, stored file write time, stored file size, and a
            // Distribution filled column by column. Stage, status and type text is mapped back to
            // enum values, and tick-count strings back to DateTime. On an exception the error is
            // logged and the rows already converted are still returned.
            List<Tuple<string, DateTime, long, Distribution>> distributionsData = new List<Tuple<string, DateTime, long, Distribution>>();

            if (!string.IsNullOrEmpty(this.distributionsDBPath))
            {
                try
                {

                    // This query runs even when the connection is null or closed. The resulting
                    // exception is caught below and an empty list comes back.
                    SQLiteDataReader reader = new SQLiteCommand("SELECT * FROM Distribution", this.connection).ExecuteReader();
                    // An empty table skips conversion, but it still reaches the count log and the
                    // timestamp update below.
                    if (reader.HasRows)
                    {
                        DataTable distributionsTable = new DataTable();
                        distributionsTable.Load(reader);

                        if (distributionsTable != null && distributionsTable.Rows != null && distributionsTable.Rows.Count > 0)
                        {
                            foreach (DataRow row in distributionsTable.Rows)
                            {
                                if (row != null)
                                {
                                    Distribution distribution = null;

                                    string fullPath = (string)row["fullPath"];
                                    long distributionFileSize = 0;
                                    // Size defaults to 0 when the column is null.
                                    if (row["distributionFileSize"] != DBNull.Value)
                                    {
                                        distributionFileSize = (long)row["distributionFileSize"];
                                    }

                                    // A row with an empty id produces no Distribution and is left
                                    // out of the result; rows inserted by this class always get a
                                    // GUID id. A null id or a null path throws on the string cast.
                                    // That ends the whole read through the catch below, keeping
                                    // the rows converted so far.
                                    if (!string.IsNullOrEmpty((string)row["id"]))
                                    {
                                        distribution = new Distribution();

                                        distribution.IsLoaded = false;

                                        if (row["name"] != DBNull.Value)
                                        {
                                            distribution.Name = (string)row["name"];
                                        }

                                        // Stored stage text is matched, ignoring case, against a
                                        // fixed list of names. Text that matches none, or is null
                                        // or empty, leaves Stage at whatever the new Distribution
                                        // already holds.
                                        if (row["stage"] != DBNull.Value)
                                        {
                                            string distributionStage = (string)row["stage"];
                                            if (!string.IsNullOrEmpty(distributionStage))
                                            {
                                                if (string.Compare("Created", distributionStage, true) == 0)
                                                {
                                                    distribution.Stage = DistributionStage.CREATED;
                                                }
                                                else if (string.Compare("FileSelection", distributionStage, true) == 0)
                                                {
                                                    distribution.Stage = DistributionStage.FILE_SELECTION;
                                                }
                                                else if (string.Compare("MatchFields", distributionStage, true) == 0)
                                                {
                                                    distribution.Stage = DistributionStage.MATCH_FIELDS;
                                                }
                                                else if (string.Compare("DefaultValues", distributionStage, true) == 0)
                                                {
                                                    distribution.Stage = DistributionStage.DEFAULT_VALUES;
                                                }
                                                else if (string.Compare("Corrections", distributionStage, true) == 0)
                                                {
                                                    distribution.Stage = DistributionStage.CORRECTIONS;
                                                }
                                                else if (string.Compare("Confirmation", distributionStage, true) == 0)
                                                {
                                                    distribution.Stage = DistributionStage.CONFIRMATION;
                                                }
                                                else if (string.Compare("Executed", distributionStage, true) == 0)
                                                {
                                                    distribution.Stage = DistributionStage.EXECUTED;
                                                }
                                                else if (string.Compare("Rollbacked", distributionStage, true) == 0)
                                                {
                                                    distribution.Stage = DistributionStage.ROLLBACKED;
                                                }
                                            }
                                        }

                                        // Status uses the same case-insensitive lookup, so
                                        // "executed" and "EXECUTED" both give
                                        // DistributionStatus.EXECUTED. Unknown text leaves Status
                                        // unchanged.
                                        if (row["status"] != DBNull.Value)
                                        {
                                            string distributionStatus = (string)row["status"];
                                            if (!string.IsNullOrEmpty(distributionStatus))
                                            {
                                                if (string.Compare("Draft", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.DRAFT;
                                                }
                                                else if (string.Compare("Executed", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.EXECUTED;
                                                }
                                                else if (string.Compare("ExecutionFailed", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.EXECUTION_FAILED;
                                                }
                                                else if (string.Compare("RolledBack", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.ROLLEDBACK;
                                                }
                                                else if (string.Compare("RollBackFailed", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.ROLLBACK_FAILED;
                                                }
                                                else if (string.Compare("ExecutionInProgress", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.EXECUTION_IN_PROGRESS;
                                                }
                                                else if (string.Compare("AlertActivated", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.ALERT_ACTIVATED;
                                                }
                                                else if (string.Compare("RollbackInProgress", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.ROLLBACK_IN_PROGRESS;
                                                }
                                                else if (string.Compare("PartiallyRollbacked", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.PARTIALLY_ROLLEDBACK;
                                                }
                                                else if (string.Compare("PreparingForRollback", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.PREPARING_FOR_ROLLBACK;
                                                }
                                                else if (string.Compare("ActivatingAlert", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.ACTIVATING_ALERT;
                                                }
                                                else if (string.Compare("ExecutedPermissionsPending", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.EXECUTED_PERMISSIONS_PENDING;
                                                }
                                                else if (string.Compare("ActivatingPermissions", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.ACTIVATING_PERMISSIONS;
                                                }
                                                else if (string.Compare("PermissionsActivated", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.PERMISSIONS_ACTIVATED;
                                                }
                                                else if (string.Compare("PermissionsActivationFailed", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.PERMISSIONS_ACTIVATION_FAILED;
                                                }
                                                else if (string.Compare("AlertActivationFailed", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.ALERT_ACTIVATION_FAILED;
                                                }
                                                else if (string.Compare("PostingPartiallyCompleted", distributionStatus, true) == 0)
                                                {
                                                    distribution.Status = DistributionStatus.POSTING_PARTIALLY_COMPLETED;
                                                }
                                            }
                                        }

                                        if (row["workspaceName"] != DBNull.Value)
                                        {
                                            distribution.WorkspaceName = (string)row["workspaceName"];
                                        }

                                        // Dates are stored as tick-count strings (see
                                        // ConvertDateTimeToMilliseconds). InsertDistributionToDB
                                        // writes an empty string for a missing date, and that
                                        // leaves the property unset here. A stored "0" becomes
                                        // DateTime.MinValue.
                                        if (row["createdDate"] != DBNull.Value)
                                        {
                                            string distributionCreatedDate = (string)row["createdDate"];
                                            if (!string.IsNullOrEmpty(distributionCreatedDate))
                                            {
                                                distribution.CreateDateTime = ConvertMillisecondsToDateTime(distributionCreatedDate);
                                            }
                                        }

                                        if (row["lastLoginDate"] != DBNull.Value)
                                        {
                                            string distributionLastLoginDate = (string)row["lastLoginDate"];
                                            if (!string.IsNullOrEmpty(distributionLastLoginDate))
                                            {
                                                distribution.LastLoginDateTime = ConvertMillisecondsToDateTime(distributionLastLoginDate);
                                            }
                                        }

                                        if (row["lastUpdatedDate"] != DBNull.Value)
                                        {
                                            string distributionLastUpdatedDate = (string)row["lastUpdatedDate"];
                                            if (!string.IsNullOrEmpty(distributionLastUpdatedDate))
                                            {
                                                distribution.LastUpdateDateTime = ConvertMillisecondsToDateTime(distributionLastUpdatedDate);
                                            }
                                        }

                                        if (row["lastProcessingDate"] != DBNull.Value)
                                        {
                                            string distributionLastProcessingDate = (string)row["lastProcessingDate"];
                                            if (!string.IsNullOrEmpty(distributionLastProcessingDate))
                                            {
                                                distribution.LastProcessingDateTime = ConvertMillisecondsToDateTime(distributionLastProcessingDate);
                                            }
                                        }

                                        // Flag columns are cast straight to bool, so the provider
                                        // must return them as boolean values. Any other type
                                        // raises an exception, which the catch below handles.
                                        if (row["isAnyError"] != DBNull.Value)
                                        {
                                            distribution.IsAnyError = (bool)row["isAnyError"];
                                        }

                                        if (row["workspaceId"] != DBNull.Value)
                                        {
                                            distribution.WorkspaceId = (string)row["workspaceId"];
                                        }

                                        if (row["hasAnyUpload"] != DBNull.Value)
                                        {
                                            distribution.HasAnyUpload = (bool)row["hasAnyUpload"];
                                        }

                                        if (row["isValid"] != DBNull.Value)
                                        {
                                            distribution.IsValid = (bool)row["isValid"];
                                        }

                                        // Type text is mapped the same way as stage and status;
                                        // note that "WordTemplateWithExcelData" maps to
                                        // WORD_WITH_EXCEL. Unknown text leaves DistributionType
                                        // unchanged.
                                        if (row["distributionType"] != DBNull.Value)
                                        {
                                            string distributionType = (string)row["distributionType"];
                                            if (!string.IsNullOrEmpty(distributionType))
                                            {
                                                if (string.Compare("None", distributionType, true) == 0)
                                                {
                                                    distribution.DistributionType = DistributionType.NONE;
                                                }
                                                else if (string.Compare("WordTemplateWithExcelData", distributionType, true) == 0)
                                                {
                                                    distribution.DistributionType = DistributionType.WORD_WITH_EXCEL;
                                                }
                                                else if (string.Compare("PdfWithDataFile", distributionType, true) == 0)
                                                {
                                                    distribution.DistributionType = DistributionType.PDF_WITH_DATA_FILE;
                                                }
                                                else if (string.Compare("PdfDelimited", distributionType, true) == 0)
                                                {
                                                    distribution.DistributionType = DistributionType.PDF_DELIMITED;
                                                }
                                                else if (string.Compare("PostExisting", distributionType, true) == 0)
                                                {
                                                    distribution.DistributionType = DistributionType.POST_EXISTING;
                                                }
                                            }
                                        }

                                        if (row["size"] != DBNull.Value)
                                        {
                                            distribution.Size = (string)row["size"];
                                        }

                                        if (row["isUnfreezed"] != DBNull.Value)
                                        {
                                            distribution.IsUnfreezed = (bool)row["isUnfreezed"];
                                        }

                                        if (row["batchId"] != DBNull.Value)
                                        {
                                            distribution.BatchID = (string)row["batchId"];
                                        }

                                        // A DistributionSetting is created only when a workspace
                                        // id was stored, and only its WorkspaceID is filled. The
                                        // insert in this class writes no other settings columns.
                                        if (!string.IsNullOrEmpty(distribution.WorkspaceId))
                                        {
                                            distribution.DistributionSettings = new DistributionSetting();
                                            distribution.DistributionSettings.WorkspaceID = distribution.WorkspaceId;
                                        }
                                    }

                                    // Stays DateTime.MinValue when the stored write time is null.
                                    // An empty string or "0" converts to the same value.
                                    DateTime distributionFileLastUpdated = DateTime.MinValue;
                                    if (row["distributionFileLastUpdated"] != DBNull.Value)
                                    {
                                        distributionFileLastUpdated = ConvertMillisecondsToDateTime((string)row["distributionFileLastUpdated"]);
                                    }

                                    // Only rows that produced a Distribution are returned, so the
                                    // result can hold fewer entries than the table has rows.
                                    if (distribution != null)
                                    {
                                        distributionsData.Add(new Tuple<string, DateTime, long, Distribution>(fullPath, distributionFileLastUpdated, distributionFileSize, distribution));
                                    }
                                }
                            }
                        }
                    }

                    // The count message goes through the exception handler as a log entry.
                    ILCException.HandleException(new Exception("FS DBPersistenceManager - GetAllDistributionsFromDB Count = " + distributionsData.Count));
                }
                catch (Exception ex)
                {
                    ILCException.HandleException(ex);
                }

                // The database file's write time is recorded after the read attempt, whether or
                // not the read succeeded. IsDBFetchRequired then reports false until the file's
                // write time changes.
                string dbFileLastUpdated = this.GetFileLastUpdatedFromPath(this.distributionsDBPath);
                if (!string.IsNullOrEmpty(dbFileLastUpdated))
                {
                    this.DBFileLastUpdated = ConvertMillisecondsToDateTime(dbFileLastUpdated);
                }
            }

            return distributionsData;
        }

        /// <summary>
        /// Only queues the write; nothing reaches the database until ProcessDBInserts runs. With
        /// isUpdate true, rows already stored for the same path are deleted before the new row is
        /// written. A null distribution with isUpdate true deletes without inserting.
        /// </summary>
        public void AddInsertCommand(Distribution distribution, string fullPersistencePath, bool isUpdate = false)
        {
            insertCmds.Add(new Tuple<Distribution, string, bool>(distribution, fullPersistencePath, isUpdate));
        }

        /// <summary>
        /// Number of queued writes not yet committed. A failed flush leaves them in the count.
        /// </summary>
        public int GetDBInsertsCount()
        {
            if (this.insertCmds == null)
            {
                return 0;
            }
            return this.insertCmds.Count;
        }

        /// <summary>
        /// Flushes the queue inside one transaction, calling InsertDistributionToDB for each entry,
        /// then commits. An empty queue opens no transaction.
        /// </summary>
        public void ProcessDBInserts()
        {
            SQLiteTransaction sqlTransaction = null;

            try
            {
                if (this.insertCmds != null && this.insertCmds.Count > 0)
                {
                    // With no open connection this call throws. The catch logs the error and the
                    // queue is kept.
                    sqlTransaction = this.connection.BeginTransaction();

                    foreach (Tuple<Distribution, string, bool> cmd in this.insertCmds)
                    {
                        if (cmd != null)
                        {
                            // InsertDistributionToDB catches its own errors, so a failing row is
                            // logged and the remaining rows still commit.
                            this.InsertDistributionToDB(cmd.Item1, cmd.Item2, cmd.Item3, sqlTransaction);
                        }
                    }

                    // The queue is emptied after a commit, so the same commands do not run again
                    // on the next call.
                    sqlTransaction.Commit();
                    this.insertCmds = new ConcurrentBag<Tuple<Distribution, string, bool>>();
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);

                // Rolling back drops every write from this attempt. The queue is only replaced
                // after a successful commit, so the same entries are tried again on the next call.
                if (sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }
            }
        }

        /// <summary>
        /// Deletes the rows for each given path inside one transaction and commits once at the end.
        /// Null or empty entries are skipped, and a null or empty sequence does nothing.
        /// </summary>
        public void RemoveUnusedDBEntries(IEnumerable<string> notFoundEntries)
        {
            SQLiteTransaction sqlTransaction = null;

            try
            {
                // Count() walks the sequence once before the loop walks it again, so the sequence
                // must support being enumerated twice.
                if (notFoundEntries != null && notFoundEntries.Count() > 0)
                {
                    sqlTransaction = this.connection.BeginTransaction();

                    foreach (string unusedEntry in notFoundEntries)
                    {
                        if (!string.IsNullOrEmpty(unusedEntry))
                        {
                            // Instance is this same object, so the delete uses this connection and
                            // the transaction opened above.
                            DBPersistenceQueueManager.Instance.RemoveDistributionFromDB(unusedEntry, sqlTransaction);
                        }
                    }

                    sqlTransaction.Commit();
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);

                if (sqlTransaction != null)
                {
                    sqlTransaction.Rollback();
                }
            }
        }

        /// <summary>
        /// Writes one row for a distribution file, first deleting existing rows for that path when
        /// isUpdate is true. The row stores the file's current size and write time read from disk,
        /// the distribution's fields as text or booleans, and a newly generated id. Errors are
        /// logged and not rethrown, so ProcessDBInserts can go on to the next entry.
        /// </summary>
        private bool InsertDistributionToDB(Distribution distribution, string fullPersistencePath, bool isUpdate, SQLiteTransaction sqlTransaction = null)
        {
            bool result = false;

            try
            {
                if (!string.IsNullOrEmpty(fullPersistencePath) && !string.IsNullOrEmpty(this.distributionsDBPath) && this.connection != null)
                {
                    // The delete runs in the same transaction as the insert, so a later rollback
                    // restores the old row.
                    if (isUpdate)
                    {
                        this.RemoveDistributionFromDB(fullPersistencePath, sqlTransaction);
                    }

                    if (distribution != null)
                    {
                        // insert
                        Guid guid = System.Guid.NewGuid();
                        // A fresh GUID is generated each time, so updating a path replaces its row
                        // with one that has a new id. This id is what GetAllDistributionsFromDB
                        // checks before keeping a row.
                        string id = guid.ToString();

                        string insertQuery = "INSERT INTO Distribution(id, fullPath, distributionFileSize, distributionFileLastUpdated, name, stage, status, ";
                        insertQuery += "workspaceName, createdDate, lastUpdatedDate, lastProcessingDate, lastLoginDate, isAnyError, workspaceId, hasAnyUpload, ";
                        insertQuery += "isValid, distributionType, size, isUnfreezed, batchId) VALUES(@id, @fullPath, @distributionFileSize, @distributionFileLastUpdated, ";
                        insertQuery += "@name, @stage, @status, @workspaceName, @createdDate, @lastUpdatedDate, @lastProcessingDate, @lastLoginDate, ";
                        insertQuery += "@isAnyError, @workspaceId, @hasAnyUpload, @isValid, @distributionType, @size, @isUnfreezed, @batchId)";

                        SQLiteCommand insertCommand = this.connection.CreateCommand();
                        if (sqlTransaction != null)
                        {
                            insertCommand.Transaction = sqlTransaction;
                        }
                        insertCommand.CommandText = insertQuery;

                        insertCommand.Parameters.Add(new SQLiteParameter("@id", System.Data.DbType.String) { Value = id });
                        insertCommand.Parameters.Add(new SQLiteParameter("@fullPath", System.Data.DbType.String) { Value = fullPersistencePath });
                        // File size and write time are taken from the file at the moment of
                        // insertion. A missing file stores 0 and an empty string.
                        insertCommand.Parameters.Add(new SQLiteParameter("@distributionFileSize", System.Data.DbType.Int64) { Value = this.GetFileSizeFromPath(fullPersistencePath) });
                        insertCommand.Parameters.Add(new SQLiteParameter("@distributionFileLastUpdated", System.Data.DbType.String) { Value = this.GetFileLastUpdatedFromPath(fullPersistencePath) });
                        insertCommand.Parameters.Add(new SQLiteParameter("@name", System.Data.DbType.String) { Value = distribution.Name });
                        // Enum values are stored through ToString. GetAllDistributionsFromDB reads
                        // them back through its case-insensitive name lookups.
                        insertCommand.Parameters.Add(new SQLiteParameter("@stage", System.Data.DbType.String) { Value = distribution.Stage.ToString() });
                        insertCommand.Parameters.Add(new SQLiteParameter("@status", System.Data.DbType.String) { Value = distribution.Status.ToString() });
                        insertCommand.Parameters.Add(new SQLiteParameter("@workspaceName", System.Data.DbType.String) { Value = distribution.WorkspaceName });
                        // A null date or DateTime.MinValue is stored as an empty string. Any other
                        // date is stored as its tick count, so a date 1.5 seconds past
                        // DateTime.MinValue is written as "15000000".
                        insertCommand.Parameters.Add(new SQLiteParameter("@createdDate", System.Data.DbType.String) { Value = ((distribution.CreateDateTime != null) && (distribution.CreateDateTime != DateTime.MinValue)) ? this.ConvertDateTimeToMilliseconds(distribution.CreateDateTime.Value).ToString() : "" });
                        insertCommand.Parameters.Add(new SQLiteParameter("@lastLoginDate", System.Data.DbType.String) { Value = ((distribution.LastLoginDateTime != null) && (distribution.LastLoginDateTime != DateTime.MinValue)) ? this.ConvertDateTimeToMilliseconds(distribution.LastLoginDateTime.Value).ToString() : "" });
                        insertCommand.Parameters.Add(new SQLiteParameter("@lastUpdatedDate", System.Data.DbType.String) { Value = ((distribution.LastUpdateDateTime != null) && (distribution.LastUpdateDateTime != DateTime.MinValue)) ? this.ConvertDateTimeToMilliseconds(distribution.LastUpdateDateTime.Value).ToString() : "" });
                        insertCommand.Parameters.Add(new SQLiteParameter("@lastProcessingDate", System.Data.DbType.String) { Value = ((distribution.LastProcessingDateTime != null) && (distribution.LastProcessingDateTime != DateTime.MinValue)) ? this.ConvertDateTimeToMilliseconds(distribution.LastProcessingDateTime.Value).ToString() : "" });
                        insertCommand.Parameters.Add(new SQLiteParameter("@isAnyError", System.Data.DbType.Boolean) { Value = distribution.IsAnyError });
                        insertCommand.Parameters.Add(new SQLiteParameter("@workspaceId", System.Data.DbType.String) { Value = distribution.WorkspaceId });
                        insertCommand.Parameters.Add(new SQLiteParameter("@hasAnyUpload", System.Data.DbType.Boolean) { Value = distribution.HasAnyUpload });
                        insertCommand.Parameters.Add(new SQLiteParameter("@isValid", System.Data.DbType.Boolean) { Value = distribution.IsValid });
                        insertCommand.Parameters.Add(new SQLiteParameter("@distributionType", System.Data.DbType.String) { Value = distribution.DistributionType.ToString() });
                        insertCommand.Parameters.Add(new SQLiteParameter("@size", System.Data.DbType.String) { Value = distribution.Size });
                        insertCommand.Parameters.Add(new SQLiteParameter("@isUnfreezed", System.Data.DbType.Boolean) { Value = distribution.IsUnfreezed });
                        insertCommand.Parameters.Add(new SQLiteParameter("@batchId", System.Data.DbType.String) { Value = distribution.BatchID });

                        insertCommand.ExecuteNonQuery();

                        ILCException.HandleException(new Exception("FS DBPersistenceQueueManager - Insert Distribution Successful - " + distribution.Name));
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Must run before any read or write. It resolves the database file and creates it if
        /// needed, resets the insert queue, opens the connection and runs PerformPreChecks. When no
        /// current user is set the path stays empty and nothing is opened.
        /// </summary>
        public void Initialize()
        {
            if (this.InitializeDB() && !string.IsNullOrEmpty(this.distributionsDBPath))
            {
                // Writes queued before this call are discarded here.
                this.insertCmds = new ConcurrentBag<Tuple<Distribution, string, bool>>();

                // The connection stays open until StopProcessing closes it.
                this.connection = new SQLiteConnection(@"Data Source=" + this.distributionsDBPath);
                this.connection.Open();

                this.PerformPreChecks();
            }
        }

        /// <summary>
        /// Keeps the DistributionsPath table holding the current distributions folder path. When
        /// that path differs from the stored one, or none is stored, the stored path is replaced
        /// and all Distribution rows are deleted, in one transaction. Errors are logged and not
        /// rethrown.
        /// </summary>
        private void PerformPreChecks()
        {
            try
            {
                if (this.connection != null)
                {
                    // Empty when no current user is set. In that case the check is skipped and the
                    // existing rows stay.
                    string currentDistributionsFolderPath = this.GetDistributionsFolderPath();
                    if (!string.IsNullOrEmpty(currentDistributionsFolderPath))
                    {
                        bool isDistributionsFolderPathChanged = false;

                        SQLiteDataReader reader = new SQLiteCommand("SELECT * FROM DistributionsPath", this.connection).ExecuteReader();
                        if (reader.HasRows)
                        {
                            DataTable distributionsPathTable = new DataTable();
                            distributionsPathTable.Load(reader);

                            // More than one stored row leaves the flag false. The table is
                            // rewritten only when it has no rows or one row with a different path.
                            if (distributionsPathTable != null && distributionsPathTable.Rows != null && distributionsPathTable.Rows.Count == 1)
                            {
                                string lastDistributionsFolderPath = (string)distributionsPathTable.Rows[0]["distributionsPath"];
                                // The comparison ignores case, so "C:\Data" and "c:\data" count as
                                // the same folder.
                                if (string.Compare(currentDistributionsFolderPath, lastDistributionsFolderPath, true) != 0)
                                {
                                    isDistributionsFolderPathChanged = true;
                                }
                            }
                        }
                        else
                        {
                            // A new database has no stored path, so the first run stores it and
                            // clears the Distribution table.
                            isDistributionsFolderPathChanged = true;
                        }

                        if (isDistributionsFolderPathChanged)
                        {
                            SQLiteTransaction sqlTransaction = null;
                            try
                            {
                                // Replacing the path and clearing the distributions share one
                                // transaction. A failure therefore leaves both the old path and
                                // the old rows in place.
                                sqlTransaction = this.connection.BeginTransaction();

                                // Deleting first keeps a single row, which is what the row-count
                                // check above expects.
                                SQLiteCommand deleteCommand = new SQLiteCommand("DELETE FROM DistributionsPath", this.connection);
                                deleteCommand.Transaction = sqlTransaction;
                                deleteCommand.ExecuteNonQuery();

                                string insertQuery = "INSERT INTO DistributionsPath(distributionsPath) VALUES(@distributionsPath)";

                                SQLiteCommand insertCommand = this.connection.CreateCommand();
                                insertCommand.Transaction = sqlTransaction;
                                insertCommand.CommandText = insertQuery;

                                insertCommand.Parameters.Add(new SQLiteParameter("@distributionsPath", System.Data.DbType.String) { Value = currentDistributionsFolderPath });

                                insertCommand.ExecuteNonQuery();

                                // clear all the distributions since folder location has changed
                                deleteCommand = new SQLiteCommand("DELETE FROM Distribution", this.connection);
                                deleteCommand.Transaction = sqlTransaction;
                                deleteCommand.ExecuteNonQuery();

                                sqlTransaction.Commit();
                            }
                            catch (Exception ex)
                            {
                                ILCException.HandleException(ex);

                                if (sqlTransaction != null)
                                {
                                    sqlTransaction.Rollback();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Builds the folder that the cached distribution files belong to. In shared mode with a
        /// shared path set, it combines the shared path, ILClient, clientName and Distributions, so
        /// every user gets the same folder. Otherwise it combines the data storage path, ILClient,
        /// the user name, clientName and Distributions. With no current user it returns an empty
        /// string. Switching modes changes the result, which makes PerformPreChecks clear the
        /// cache.
        /// </summary>
        private string GetDistributionsFolderPath()
        {
            string distributionFolderPath = string.Empty;

            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                if (Context.currentContext.User.FileSplitMode == FileSplitModeType.Shared && !string.IsNullOrEmpty(Context.currentContext.User.FileSplitSharedModePath))
                {
                    distributionFolderPath = Path.Combine(Path.Combine(Path.Combine(Context.currentContext.User.FileSplitSharedModePath, ilClientFolder), clientName), distributionsFolderName);
                }
                else
                {
                    distributionFolderPath = Path.Combine(Path.Combine(Path.Combine(Path.Combine(BusinessConfiguration.GetDataStoragePath(), ilClientFolder), Context.currentContext.User.Name), clientName), distributionsFolderName);
                }
            }

            return distributionFolderPath;
        }

        /// <summary>
        /// Closes and releases the connection and discards queued writes. Afterwards Initialize
        /// must run again before the database is used.
        /// </summary>
        public void StopProcessing()
        {
            if (this.connection != null)
            {
                try
                {
                    this.connection.Close();

                    this.connection = null;

                    this.insertCmds = new ConcurrentBag<Tuple<Distribution, string, bool>>();
                }
                catch (Exception ex)
                {

                }
            }
        }

        /// <summary>
        /// Makes sure the database file exists at the resolved path and reports whether it does. An
        /// existing file is used as it is. Otherwise the embedded database resource named after the
        /// assembly is copied there byte for byte.
        /// </summary>
        private bool InitializeDB()
        {
            bool result = false;

            try
            {
                if (string.IsNullOrEmpty(this.distributionsDBPath))
                {
                    this.distributionsDBPath = this.GetDistributionsDBPath();
                }

                // An existing file is accepted without checking its schema.
                if (!string.IsNullOrEmpty(this.distributionsDBPath) && LongFile.Exists(this.distributionsDBPath))
                {
                    result = true;
                }
                else if (!string.IsNullOrEmpty(this.distributionsDBPath) && !LongFile.Exists(this.distributionsDBPath))
                {
                    // GetManifestResourceStream returns null when the resource is absent. The
                    // BinaryReader constructor then throws, which sends control to the script
                    // fallback in the catch.
                    Assembly _assembly = Assembly.GetExecutingAssembly();
                    string resourcePath = _assembly.GetName().Name + "." + this.distributionsDBName;

                    using (BinaryReader reader = new BinaryReader(_assembly.GetManifestResourceStream(resourcePath)))
                    {
                        // The whole resource stream is read, sized by its length.
                        byte[] bits = reader.ReadBytes((int)reader.BaseStream.Length);
                        LongFile.WriteAllBytes(this.distributionsDBPath, bits);
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing resource, falls back to building the database
                // from the embedded script. This method then returns whether that succeeded.
                ILCException.HandleException(ex);

                // if distributions.sqlite file copy failed, create the db with given script
                result = this.CreateDBWithScript();
            }

            return result;
        }

        /// <summary>
        /// Builds the database from the embedded schema script when no file exists, and reports
        /// whether a usable file is present afterwards. A new file that did not get its schema is
        /// deleted, so the next attempt starts from nothing.
        /// </summary>
        private bool CreateDBWithScript()
        {
            bool result = false;

            try
            {
                // The path is resolved again here because the catch in InitializeDB can reach this
                // method before the path was set.
                if (string.IsNullOrEmpty(this.distributionsDBPath))
                {
                    this.distributionsDBPath = this.GetDistributionsDBPath();
                }

                // An existing file counts as success, and the script is not run against it.
                if (!string.IsNullOrEmpty(this.distributionsDBPath) && LongFile.Exists(this.distributionsDBPath))
                {
                    result = true;
                }
                else if (!string.IsNullOrEmpty(this.distributionsDBPath) && !LongFile.Exists(this.distributionsDBPath))
                {
                    // CreateFile writes an empty database file, and the schema script is then run
                    // against it. If the script fails or is empty, the new file is removed again.
                    SQLiteConnection.CreateFile(this.distributionsDBPath);

                    // This separate connection is opened and disposed here. It is independent of
                    // the shared connection that Initialize opens later.
                    using (SQLiteConnection connection = new SQLiteConnection(@"Data Source=" + this.distributionsDBPath))
                    {
                        connection.Open();

                        Assembly _assembly = Assembly.GetExecutingAssembly();
                        string resourcePath = _assembly.GetName().Name + "." + this.scriptName;
                        using (StreamReader sqlScriptReader = new StreamReader(_assembly.GetManifestResourceStream(resourcePath)))
                        {
                            string sqlScript = sqlScriptReader.ReadToEnd();

                            if (!string.IsNullOrEmpty(sqlScript))
                            {
                                // The whole script text is passed as one command.
                                SQLiteCommand createTablesCommand = new SQLiteCommand(sqlScript, connection);
                                createTablesCommand.ExecuteNonQuery();
                                result = true;
                                ILCException.HandleException(new Exception("FS DBPersistenceQueueManager - CreateDBWithScript Successful - " + distributionsDBPath));
                            }
                        }
                    }
                    // result is still false here when the script resource was empty, so the blank
                    // database file is removed.
                    if (!result)
                    {
                        this.DeleteIncompleteDB();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing script resource, deletes the partly built
                // file and reports failure. Initialize then opens nothing.
                ILCException.HandleException(ex);
                result = false;
                this.DeleteIncompleteDB();
            }

            return result;
        }

        /// <summary>
        /// Removes the database file if it exists. Failures are logged and not rethrown.
        /// </summary>
        private void DeleteIncompleteDB()
        {
            try
            {
                if (!string.IsNullOrEmpty(this.distributionsDBPath) && LongFile.Exists(this.distributionsDBPath))
                {
                    LongFile.Delete(this.distributionsDBPath);
                }
            }
            catch (Exception ex)
            {
                ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Resolves the per-user database file path from the data storage path, ILClient, the user
        /// name, clientName and the Database folder, ending in DistributionsDB.sqlite. The database
        /// stays per user even when the distributions live in a shared folder. With no current user
        /// it returns an empty string and creates nothing.
        /// </summary>
        private string GetDistributionsDBPath()
        {
            string distributionsDBPath = string.Empty;

            if (Context.currentContext != null && Context.currentContext.User != null)
            {
                string dataStoragePath = BusinessConfiguration.GetDataStoragePath();
                dataStoragePath = Path.Combine(dataStoragePath, ilClientFolder);
                dataStoragePath = Path.Combine(dataStoragePath, Context.currentContext.User.Name);
                dataStoragePath = Path.Combine(dataStoragePath, this.clientName);
                dataStoragePath = Path.Combine(dataStoragePath, this.distributionsDBFolder);

                // Creating the folder here lets the embedded database copy or the script write the
                // file without a missing-directory error.
                if (!LongDirectory.Exists(dataStoragePath))
                {
                    LongDirectory.CreateDirectory(dataStoragePath);
                }

                distributionsDBPath = Path.Combine(dataStoragePath, this.distributionsDBName);
            }

            return distributionsDBPath;
        }

        /// <summary>
        /// Length of the file in bytes, or 0 when the path is empty or no file exists.
        /// </summary>
        private long GetFileSizeFromPath(string filePath)
        {
            long fileSize = 0;

            if (!string.IsNullOrEmpty(filePath) && LongFile.Exists(filePath))
            {
                FileInfo fileInfo = new FileInfo(filePath);
                fileSize = fileInfo.Length;
            }

            return fileSize;
        }

        /// <summary>
        /// Returns the last write time as a tick-count string, or an empty string when the path is
        /// empty or no file exists. Callers treat the empty string as having no timestamp.
        /// </summary>
        private string GetFileLastUpdatedFromPath(string filePath)
        {
            string filetimestamp = string.Empty;

            if (!string.IsNullOrEmpty(filePath) && LongFile.Exists(filePath))
            {
                FileInfo fileInfo = new FileInfo(filePath);
                filetimestamp = ConvertDateTimeToMilliseconds(fileInfo.LastWriteTime).ToString();
            }

            return filetimestamp;
        }

        /// <summary>
        /// Returns DateTime.Ticks, the count of 100-nanosecond intervals since DateTime.MinValue.
        /// One millisecond is 10000 ticks, so 1.5 seconds past DateTime.MinValue gives 15000000.
        /// The Kind of the DateTime is not stored.
        /// </summary>
        private long ConvertDateTimeToMilliseconds(DateTime dateTime)
        {
            long timestamp = dateTime.Ticks;
            return timestamp;
        }

        /// <summary>
        /// Reverses ConvertDateTimeToMilliseconds by reading the string as a tick count: "15000000"
        /// becomes 1.5 seconds past DateTime.MinValue, with Kind Unspecified.
        /// </summary>
        private DateTime ConvertMillisecondsToDateTime(string iLMS)
        {
            // Empty and "0" both map to DateTime.MinValue, the value used for an absent date.
            if (string.IsNullOrEmpty(iLMS) || string.Compare(iLMS, "0") == 0)
                return DateTime.MinValue;

            // Int64.Parse throws on text that is not a whole number, and the DateTime constructor
            // throws for ticks outside its range. Neither exception is caught here.
            long nDateTime = Int64.Parse(iLMS);
            DateTime dateTime = new DateTime(nDateTime);
            return dateTime;
        }
    }
}
