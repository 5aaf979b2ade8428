/*
 * Keeps a per-user SQLite database of distribution records behind one lazily created shared
 * instance, whose client folder name is read from configuration on first access.
 * CreateDistributionsDB works out the database path and caches it. When the file is absent it
 * copies an embedded database resource there, and if that throws it builds the file from an
 * embedded SQL script instead. InsertDistributionToDB and RemoveDistributionFromDB open a new
 * connection on each call against the cached path and do nothing while it is empty, so
 * CreateDistributionsDB must run first. Each insert first deletes rows for the same path, and
 * dates are stored as tick counts in text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using Lanvivio.Common.Utilities;
using Lanvivio.Common.Utilities.Exceptions;
using Lanvivio.Platform;
using PlatformFileSplit.ObjectImpl;
using LongPaths = Lanvivio.Common.Utilities.LongPaths;

namespace PlatformFileSplit
{
    public sealed class DBPersistenceManager
    {
        static DBPersistenceManager()
        { }
        /// <summary>
        /// The private constructor means the only way to get an object is through Instance, which
        /// also sets clientName.
        /// </summary>
        private DBPersistenceManager() 
        {        }

        private static DBPersistenceManager instance = null;
        public static DBPersistenceManager Instance
        {
            get
            {
                // Only the first access creates the object and reads the "FileSplitFolderName"
                // setting; later accesses return the same object without reading the setting
                // again.
                if (instance == null)
                {
                    instance = new DBPersistenceManager();
                    
                    instance.clientName = BusinessConfiguration.GetConfigurationValue("FileSplitFolderName");

                }
                return instance;
            }
        }

        public string GetDistributionsDBPath() 
        {
            string path = string.Empty;
            
            // Without a current context and user this returns an empty string and creates no
            // folders, and callers treat an empty path as having no database.
            if ( Context.currentContext != null &&  Context.currentContext.User != null)
            {
                // The folder chain is storage path, then ILClient, then the user name, then
                // clientName, then Database, and the file DistributionsDB.sqlite goes inside it.
                string appsDataFolder = BusinessConfiguration.GetDataStoragePath();
                appsDataFolder = LongPaths.Path.Combine(appsDataFolder, ilClientFolder);
                appsDataFolder = LongPaths.Path.Combine(appsDataFolder, Context.currentContext.User.Name);
                appsDataFolder = LongPaths.Path.Combine(appsDataFolder, clientName);
                appsDataFolder = LongPaths.Path.Combine(appsDataFolder, distributionsDBFolder);
                // Missing folders are created here, so a path returned from this method always has
                // an existing parent directory.
                if (!LongPaths.Directory.Exists(appsDataFolder))
                {
                    LongPaths.Directory.CreateDirectory(appsDataFolder);
                }
                path = LongPaths.Path.Combine(appsDataFolder, distributionsDBName);
            }
            return path;
        }

        public bool CreateDistributionsDB()
        {
            bool returnValue = false;
            try
            {
                // The path is worked out once and cached in distributionsDBPath; if it comes back
                // empty because no user is set, the next call tries again.
                if (string.IsNullOrEmpty(distributionsDBPath))
                {
                    distributionsDBPath = GetDistributionsDBPath();
                }
                // An existing file is kept as it is and counts as success, with no check of its
                // contents or schema.
                if (!string.IsNullOrEmpty(distributionsDBPath) && LongPaths.File.Exists(distributionsDBPath))
                {
                    returnValue = true;
                }
                else if (!string.IsNullOrEmpty(distributionsDBPath) && !LongPaths.File.Exists(distributionsDBPath))
                {
                    Assembly _assembly = Assembly.GetExecutingAssembly();
                    // The resource name is the executing assembly's name, a dot and the file name,
                    // so an assembly named X looks for X.DistributionsDB.sqlite.
                    string resourceName = _assembly.GetName().Name + "." + distributionsDBName;
                    // If the resource is not found, the stream is null and the BinaryReader
                    // constructor throws, which sends control to the catch block and the script
                    // fallback.
                    using (BinaryReader _BReader = new BinaryReader(_assembly.GetManifestResourceStream(resourceName)))
                    {
                        // Reading the stream's length in bytes reads the whole resource in one call.
                        byte[] _ByteData = _BReader.ReadBytes((int)_BReader.BaseStream.Length);
                        LongPaths.File.WriteAllBytes(distributionsDBPath, _ByteData);
                        returnValue = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                // Any failure while copying the resource is logged, and the result then comes from
                // building the database with the schema script.
                returnValue = CreateDBWithScript();
            }
            return returnValue;
        }

        private bool CreateDBWithScript()
        {
            bool returnValue = false;
            try
            {
                if (string.IsNullOrEmpty(distributionsDBPath))
                {
                    distributionsDBPath = GetDistributionsDBPath();
                }
                if (!string.IsNullOrEmpty(distributionsDBPath) && LongPaths.File.Exists(distributionsDBPath))
                {
                    returnValue = true;
                }
                else if (!string.IsNullOrEmpty(distributionsDBPath) && !LongPaths.File.Exists(distributionsDBPath))
                {
                    // CreateFile runs before the script, so if the script fails or is empty, the new
                    // file is removed again and a later call starts afresh.
                    SQLiteConnection.CreateFile(distributionsDBPath);
                    // CreateFile has already made an empty file, so this connection opens that
                    // file rather than creating a new one.
                    using (var sqlCon = new SQLiteConnection("Data Source=" + distributionsDBPath))
                    {
                        sqlCon.Open();

                        Assembly _assembly = Assembly.GetExecutingAssembly();
                        // The script resource is named like the database resource, with the
                        // assembly name, a dot and DistributionsDBSchema.sql.
                        string resourceName = _assembly.GetName().Name + "." + scriptName;
                        using (StreamReader _StreamReader = new StreamReader(_assembly.GetManifestResourceStream(resourceName)))
                        {
                            string sql = _StreamReader.ReadToEnd();
                            // An empty script returns false and the empty database file is
                            // removed below.
                            if (!string.IsNullOrEmpty(sql))
                            {
                                using (SQLiteCommand command = new SQLiteCommand(sql, sqlCon))
                                {
                                    // The whole script text is passed as one command, so every
                                    // statement in it runs on this one call.
                                    command.ExecuteNonQuery();
                                }
                                returnValue = true;
                                // The success message is wrapped in an Exception and passed to the
                                // same handler that logs real errors.
                                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(
                                new System.Exception("FS DBPersistenceManager - CreateDBWithScript Successful - " + distributionsDBPath));
                            }
                        }
                    }
                    // This runs after the using blocks have disposed the connection, so the file
                    // is no longer held open when it is deleted.
                    if (!returnValue)
                    {
                        DeleteIncompleteDB();
                    }
                }
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                returnValue = false; 
                // The using blocks have already been left by the time this runs, so the partly
                // built file is deleted with its connection closed.
                DeleteIncompleteDB();
            }
            return returnValue;
        }
        
        public bool InsertDistributionToDB(Distribution distribution, string fullPersistencePath)
        {
            bool returnValue = false;

            try
            {
                // Nothing is read or written unless a path is given and CreateDistributionsDB has
                // already cached the database path.
                if (!string.IsNullOrEmpty(fullPersistencePath) && !string.IsNullOrEmpty(distributionsDBPath)) 
                {
                    //Ensure that nothing is there for the fullPath. Always remove existing records
                    RemoveDistributionFromDB(fullPersistencePath);

                    using (var sqlCon = new SQLiteConnection("Data Source=" + distributionsDBPath))
                    {
                        sqlCon.Open();
                        // With a null distribution the rows for the path are still removed and
                        // nothing is inserted, so the path simply leaves the table.
                        if (distribution != null)
                        {
                            // A new GUID is made on every insert, so saving the same path again
                            // gives its row a different id.
                            string id = Guid.NewGuid().ToString();
                            string insertSql = "INSERT INTO Distribution(id, fullPath, distributionFileSize, distributionFileLastUpdated, name, stage, status, ";
                            insertSql += "workspaceName, createdDate, lastUpdatedDate, lastProcessingDate, lastLoginDate, isAnyError, workspaceId, hasAnyUpload, ";
                            insertSql += "isValid, distributionType, size, isUnfreezed, batchId) VALUES(@id, @fullPath, @distributionFileSize, @distributionFileLastUpdated, ";
                            insertSql += "@name, @stage, @status, @workspaceName, @createdDate, @lastUpdatedDate, @lastProcessingDate, @lastLoginDate, ";
                            insertSql += "@isAnyError, @workspaceId, @hasAnyUpload, @isValid, @distributionType, @size, @isUnfreezed, @batchId)";

                            SQLiteCommand command = sqlCon.CreateCommand();
                            command.CommandText = insertSql;
                            command.Parameters.Add(new SQLiteParameter("@id", DbType.String) { Value = id });
                            command.Parameters.Add(new SQLiteParameter("@fullPath", DbType.String) { Value = fullPersistencePath });
                            // The size and last-write time are read from the file on disk at
                            // insert time; a missing file gives size 0 and an empty time string.
                            command.Parameters.Add(new SQLiteParameter("@distributionFileSize", DbType.Int64) { Value = GetFileSizeFromPath(fullPersistencePath) });
                            command.Parameters.Add(new SQLiteParameter("@distributionFileLastUpdated", DbType.String) { Value = GetFileLastUpdatedFromPath(fullPersistencePath) });
                            command.Parameters.Add(new SQLiteParameter("@name", DbType.String) { Value = distribution.Name });
                            command.Parameters.Add(new SQLiteParameter("@stage", DbType.String) { Value = distribution.Stage.ToString() });
                            command.Parameters.Add(new SQLiteParameter("@status", DbType.String) { Value = distribution.Status.ToString() });
                            command.Parameters.Add(new SQLiteParameter("@workspaceName", DbType.String) { Value = distribution.WorkspaceName });
                            // A null date or DateTime.MinValue is stored as an empty string; any
                            // other date is stored as its tick count in text. The same rule
                            // applies to the next three dates.
                            command.Parameters.Add(new SQLiteParameter("@createdDate", DbType.String) { Value = (distribution.CreateDateTime != null && distribution.CreateDateTime != DateTime.MinValue) ? ConvertDateTimeToMilliseconds(distribution.CreateDateTime.Value).ToString() : "" });
                            command.Parameters.Add(new SQLiteParameter("@lastLoginDate", DbType.String) { Value = (distribution.LastLoginDateTime != null && distribution.LastLoginDateTime != DateTime.MinValue) ? ConvertDateTimeToMilliseconds(distribution.LastLoginDateTime.Value).ToString() : "" });
                            command.Parameters.Add(new SQLiteParameter("@lastUpdatedDate", DbType.String) { Value = (distribution.LastUpdateDateTime != null && distribution.LastUpdateDateTime != DateTime.MinValue) ? ConvertDateTimeToMilliseconds(distribution.LastUpdateDateTime.Value).ToString() : "" });
                            command.Parameters.Add(new SQLiteParameter("@lastProcessingDate", DbType.String) { Value = (distribution.LastProcessingDateTime != null && distribution.LastProcessingDateTime != DateTime.MinValue) ? ConvertDateTimeToMilliseconds(distribution.LastProcessingDateTime.Value).ToString() : "" });
                            command.Parameters.Add(new SQLiteParameter("@isAnyError", DbType.Boolean) { Value = distribution.IsAnyError });
                            command.Parameters.Add(new SQLiteParameter("@workspaceId", DbType.String) { Value = distribution.WorkspaceId });
                            command.Parameters.Add(new SQLiteParameter("@hasAnyUpload", DbType.Boolean) { Value = distribution.HasAnyUpload });
                            command.Parameters.Add(new SQLiteParameter("@isValid", DbType.Boolean) { Value = distribution.IsValid });
                            command.Parameters.Add(new SQLiteParameter("@distributionType", DbType.String) { Value = distribution.DistributionType.ToString() });
                            // Size is bound as text, unlike distributionFileSize, which is bound
                            // as a 64-bit integer.
                            command.Parameters.Add(new SQLiteParameter("@size", DbType.String) { Value = distribution.Size });
                            command.Parameters.Add(new SQLiteParameter("@isUnfreezed", DbType.Boolean) { Value = distribution.IsUnfreezed });
                            command.Parameters.Add(new SQLiteParameter("@batchId", DbType.String) { Value = distribution.BatchID });
                            command.ExecuteNonQuery();
                            Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(
                                new System.Exception("FS DBPersistenceManager - Insert Distribution Successful - " + distribution.Name));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                returnValue = false; 
            }
            return returnValue;
        }

        public bool RemoveDistributionFromDB(string fullPersistencePath)
        {
            bool returnValue = false;

            try
            {
                if (!string.IsNullOrEmpty(fullPersistencePath) && !string.IsNullOrEmpty(distributionsDBPath))
                {
                    using (var sqlCon = new SQLiteConnection("Data Source=" + distributionsDBPath))
                    {
                        sqlCon.Open();
                        // Both the stored path and the argument are lowercased, so paths that
                        // differ only in letter case match and are removed together.
                        string readSql = "Delete from Distribution Where LOWER(fullPath) = @fullPath";

                        SQLiteCommand command = new SQLiteCommand(readSql, sqlCon);
                        command.Parameters.Add(new SQLiteParameter("@fullPath", DbType.String) { Value = fullPersistencePath.ToLower() });
                        // The number of rows deleted, which is 0 when the path was not stored,
                        // goes into the log message.
                        int count = command.ExecuteNonQuery();
                        Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(
                            new System.Exception("FS DBPersistenceManager - RemoveDistributionFromDB Successful - " + fullPersistencePath + " Count = " + count));
                    }
                }
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
                returnValue = false; 
            }
            return returnValue;
        }
        
        public List<Tuple<string, DateTime, long, Distribution>> DistributionsFromDBCache;

        /// <summary>
        /// The result is DateTime.Ticks, counted in 100-nanosecond units from DateTime.MinValue, so
        /// one second after MinValue gives 10,000,000, and the DateTime kind is ignored.
        /// </summary>
        public long ConvertDateTimeToMilliseconds(DateTime dateTime)
        {
            return (long)(dateTime.Ticks);
        }
        
        private string clientName = String.Empty;
        /// <summary>
        /// The database file name also serves as the suffix of the embedded resource name copied by
        /// CreateDistributionsDB.
        /// </summary>
        private string distributionsDBName = "DistributionsDB.sqlite";
        private string distributionsDBFolder = "Database";
        private string ilClientFolder = "ILClient";
        private string scriptName = "DistributionsDBSchema.sql";
        /// <summary>
        /// Empty until CreateDistributionsDB or CreateDBWithScript resolves it, and every database
        /// method checks it before opening a connection.
        /// </summary>
        private string distributionsDBPath = string.Empty;

        /// <summary>
        /// Errors while deleting are logged and not rethrown, so a failed cleanup does not change
        /// the caller's result.
        /// </summary>
        private void DeleteIncompleteDB()
        {
            try
            {
                if (!string.IsNullOrEmpty(distributionsDBPath) && LongPaths.File.Exists(distributionsDBPath))
                {
                    LongPaths.File.Delete(distributionsDBPath);
                }
            }
            catch (Exception ex)
            {
                Lanvivio.Common.Utilities.Exceptions.ILCException.HandleException(ex);
            }
        }

        /// <summary>
        /// Returns 0 for an empty path or a file that does not exist, and does not throw in those
        /// cases.
        /// </summary>
        private long GetFileSizeFromPath(string filePath)
        {
            long fileSize = 0;
            if (!string.IsNullOrEmpty(filePath) && LongPaths.File.Exists(filePath))
            {
                LongPaths.FileInfo fileInfo = new LongPaths.FileInfo(filePath);
                fileSize = fileInfo.Length;
            }
            return fileSize;
        }

        /// <summary>
        /// Returns an empty string for an empty path or a missing file; otherwise returns the
        /// last-write time as ticks in text, in the same form used for the stored dates.
        /// </summary>
        private string GetFileLastUpdatedFromPath(string filePath)
        {
            string fileModified = string.Empty;
            if (!string.IsNullOrEmpty(filePath) && LongPaths.File.Exists(filePath))
            {
                LongPaths.FileInfo fileInfo = new LongPaths.FileInfo(filePath);
                fileModified = ConvertDateTimeToMilliseconds(fileInfo.LastWriteTime).ToString();
            }
            return fileModified;
        }
    }
}
