/*
 * Wraps one Firebird database. Connection strings are read from the application config entry named
 * by ConnectionStringName, and a caller-set Database replaces the path in that entry. There are
 * two ways in. OpenConnection and CloseConnection manage one long-lived FbConnection kept in
 * _Connection, which GetDbServerVersion and TestConnection use. The query, non-query, scalar and
 * table readers instead build a fresh connection from ConnectionStringCfgMgr on each call and
 * dispose it when done. Writes and scalar reads run in a ReadCommitted transaction that commits on
 * success and rolls back on failure; most such failures are logged and shown in a MessageBox
 * rather than thrown, while a failed Open is rethrown wrapped in a new Exception.
 * UpdateConnectionString rewrites the saved config entry so that later reads of
 * ConnectionStringCfgMgr see the new server and path.
 */
using System;
using System.Text.RegularExpressions;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;
using System.Configuration;
using System.IO;

using FirebirdSql.Data.FirebirdClient;
using FirebirdSql.Data.Isql;

using TAppLog = JALTENIX.App.Logging.TAppLog;
using TSystemUtils = JALTENIX.App.Tools.TSystemUtils;


namespace JALTENIX.App.Database
{
    /// <summary>
    /// Instances hold only settings and the optional shared connection. Because every read of
    /// ConnectionStringCfgMgr goes back to the config, two instances with the same
    /// ConnectionStringName and no Database set reach the same database.
    /// </summary>
    public class TFbDatabase
    {
        const string DEFAULTCONNECTIONSTRING = "Charset=NONE;ServerType=0;DataSource=localhost;Database=C:\\ProgramData\\Welnedor\\ezFIT5\\ezfit5db.gdb;User=SYSDBA;Password=masterkey;Dialect=3";

        /// <summary>
        /// The setter also raises _DatabaseSet, and only that flag makes ConnectionStringCfgMgr
        /// override the config entry's database. The flag is never cleared, so assigning the
        /// default path still counts as an override.
        /// </summary>
        public string Database { get { return _Database; } set { _Database = value; _DatabaseSet = true; } }
        /// <summary>
        /// ServerName and ServerType feed only ConnectionStringBuilder and BuildConnectionString().
        /// They do not change where the query methods connect.
        /// </summary>
        public string ServerName { get { return _ServerName; } set { _ServerName = value; } }
        public FbServerType ServerType { get { return _ServerType; } set { _ServerType = value; } }
        /// <summary>
        /// Selects the config entry read on every get of ConnectionStringCfgMgr. Changing it
        /// redirects all later per-call connections, but not an existing _Connection.
        /// </summary>
        public string ConnectionStringName { get { return _ConnectionStringName; } set { _ConnectionStringName = value; } }
        /// <summary>
        /// Builds a string from the fields below. The methods in this class connect through
        /// ConnectionStringCfgMgr instead; of these fields only a Database set by the caller
        /// changes where they connect.
        /// </summary>
        public string ConnectionStringBuilder
        {
            get
            {
                // A new builder is made on each get, so field changes show up on the next read.
                // Only user, password, database, data source and server type are set; every other
                // key keeps the builder's default.
                FbConnectionStringBuilder csb = new FbConnectionStringBuilder();
                csb.UserID = _UserID;
                csb.Password = _Password;
                csb.Database = _Database;
                csb.DataSource = _ServerName;
                csb.ServerType = _ServerType;
                return csb.ToString();
            }
        }

        /// <summary>
        /// Reads the application config on every get, looking up the entry named by
        /// _ConnectionStringName; a Database set by the caller replaces the entry's database. If that entry or its string is missing, it returns an empty
        /// string rather than null. Each successful read is logged with the password masked.
        /// </summary>
        public string ConnectionStringCfgMgr
        {
            get
            { 
                // Starting from the empty string lets callers such as QueryDataTable test against
                // string.Empty to detect a missing entry.
                string lDBConnectionString = "";
                // The indexer returns null when no entry of that name exists, so this guard keeps
                // a missing entry from throwing here.
                if (ConfigurationManager.ConnectionStrings[_ConnectionStringName] != null)
                {
                    if (ConfigurationManager.ConnectionStrings[_ConnectionStringName].ConnectionString != null)
                    {
                        lDBConnectionString = ConfigurationManager.ConnectionStrings[_ConnectionStringName].ConnectionString;
                        if (_DatabaseSet)
                            lDBConnectionString = new FbConnectionStringBuilder(lDBConnectionString) { Database = _Database }.ToString();

                        // The log runs on every get, so a method that reads the property twice
                        // also logs twice; OpenConnection does this.
                        TAppLog.LogMessage("TFbDatabase.ConnectionStringCfgMgr.Get", $"Selecting ConnectionStrings[{_ConnectionStringName}].ConnectionString:\n[{MaskPassword(lDBConnectionString)}]");
                    }
                }

                return lDBConnectionString;
            }
        }

        /// <summary>
        /// Null until OpenConnection manages to construct a connection, and null again after
        /// DropDatabase.
        /// </summary>
        public FbConnection Connection { get { return _Connection; } }
        public bool IsConnected
        {
            get
            {
                // Open, Executing and Fetching count as connected. Broken, Closed and Connecting
                // do not.
                if (_Connection != null)
                    return _Connection.State != ConnectionState.Broken &&
                           _Connection.State != ConnectionState.Closed &&
                           _Connection.State != ConnectionState.Connecting;
                else
                    return false;
            }
        }

        /// <summary>
        /// _UserID and _Password are read only by ConnectionStringBuilder.
        /// </summary>
        string _UserID = "SYSDBA";
        string _Password = "masterkey";
        /// <summary>
        /// A relative default path. It is used only by the field-based builders and by the
        /// File.Exists check in CreateDatabase, where it resolves against the process's current
        /// directory.
        /// </summary>
        string _Database = @"..\data\ezFIT5db.gdb";
        /// <summary>
        /// True once the Database setter has run. It switches ConnectionStringCfgMgr from the
        /// config entry's database to _Database.
        /// </summary>
        bool _DatabaseSet = false;
        string _ServerName = "localhost";
        FbServerType _ServerType = FbServerType.Default;
        string _ConnectionStringName = "ezFIT5DB_localhost";

        /// <summary>
        /// The long-lived connection owned by this instance. The per-call query methods never use
        /// it.
        /// </summary>
        FbConnection _Connection;

        #region Constructor / Destructor

        /// <summary>
        /// Only logs. No connection is attempted, so a database problem cannot make construction
        /// fail.
        /// </summary>
        public TFbDatabase()
        {
            TAppLog.LogMessage("TFbDatabase.ctor", "Start.");
            TAppLog.LogMessage("TFbDatabase.ctor", "End.");
        }

        #endregion

        #region DB Connection

        /// <summary>
        /// Refuses when _Database already exists as a local file, then creates the database named
        /// by the config string. It then loads and parses the script at pathScript and runs its
        /// statements as one batch on a new connection. The create must come first, because the
        /// batch connection needs the database to exist.
        /// </summary>
        private void CreateDatabase(string pathDb, string pathScript)
        {
            TAppLog.LogMessage("TFbDatabase.CreateDatabase", "Start.");

            // Create Database
            if (File.Exists(_Database))
            {
                TAppLog.LogMessage("TFbDatabase.CreateDatabase", $"Database file [{_Database}] already exists.");
                throw new ApplicationException($"Database file [{_Database}] already exists.");
            }

            FbConnection.CreateDatabase(ConnectionStringCfgMgr);

            // Create Database Tables
            FbScript script;
            script = FbScript.LoadFromFile(pathScript);
            // Parse splits the script text into separate statements, and AppendSqlStatements takes
            // those parsed statements.
            script.Parse();

            using (FbConnection c = new FbConnection(ConnectionStringCfgMgr))
            {
                // The statements run in script order on c. The using block disposes the connection
                // once Execute returns or throws.
                FbBatchExecution fbe = new FbBatchExecution(c);
                fbe.AppendSqlStatements(script);

                TAppLog.LogMessage("TFbDatabase.CreateDatabase", $"SQL script:\r\n{fbe.Statements}");
                fbe.Execute();
                TAppLog.LogMessage("TFbDatabase.CreateDatabase", $"Finished executing SQL script.");
            }

            TAppLog.LogMessage("TFbDatabase.CreateDatabase", "End.");
        }

        /// <summary>
        /// Drops the database named by the config string. It then clears _Connection so the next
        /// OpenConnection builds a new connection instead of reusing one to the dropped database.
        /// </summary>
        private void DropDatabase()
        {
            TAppLog.LogMessage("TFbDatabase.DropDatabase", $"Start.");

            FbConnection.DropDatabase(ConnectionStringCfgMgr);
            _Connection = null;

            TAppLog.LogMessage("TFbDatabase.DropDatabase", $"End.");
        }

        /// <summary>
        /// Returns true only when _Connection ends up in the Open state. The connection object is
        /// built once; later calls reuse it and only reopen it, so a config change after the first
        /// call does not reach it. Failures are logged and shown in a MessageBox, and the method
        /// returns false instead of throwing.
        /// </summary>
        public bool OpenConnection()
        {
            bool lbRslt = false;

            TAppLog.LogMessage("TFbDatabase.OpenConnection", "Start.");

            if (_Connection == null)
            {
                // This first block only logs the masked string. If reading the config throws here,
                // the error is logged and the construction attempt below still runs, reading the
                // property again.
                try
                {
                    TAppLog.LogMessage("TFbDatabase.OpenConnection", $"Getting DB connection string..."); //user feedback
                    TAppLog.LogMessage("TFbDatabase.OpenConnection", $"DB Connection String: {MaskPassword(ConnectionStringCfgMgr)}.");
                }
                catch (Exception e)
                {
                    TAppLog.LogMessage("TFbDatabase.OpenConnection", $"Getting DB connection string failed.  Possible reasons: Missing app.config file with DB connection string."); //user feedback
                    TAppLog.LogException("TFbDatabase.OpenConnection", e);
                }

                try
                {
                    TAppLog.LogMessage("TFbDatabase.OpenConnection", $"Getting DB connection..."); //user feedback
                    // Only the connection object is built here; the server is contacted at Open
                    // below. If construction throws, _Connection stays null and the method returns
                    // false.
                    _Connection = new FbConnection(ConnectionStringCfgMgr);
                }
                catch (Exception e)
                {
                    TAppLog.LogException("TFbDatabase.OpenConnection", e);
                    MessageBox.Show(string.Format("Failed to connect to database.  {0}", e.Message), "Database Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if (_Connection != null)
            {
                // Any state other than Open, Broken included, leads to an Open attempt. An
                // exception is caught, and the state check below then gives false.
                if (_Connection.State != ConnectionState.Open)
                {
                    try
                    {
                        TAppLog.LogMessage("TFbDatabase.OpenConnection", $"Opening DB connection..."); //user feedback
                        _Connection.Open();
                    }
                    catch (Exception e)
                    {
                        TAppLog.LogMessage("TFbDatabase.OpenConnection", "Failed to open connection to database.  Database server may be down, or connection string is misconfigured."); //user feedback
                        TAppLog.LogException("TFbDatabase.OpenConnection", e);
                        MessageBox.Show($"Failed to open connection to database.  \r\nDatabase server may be down, or connection string is misconfigured.\r\n{e.Message}", "Opening Database Connection", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                    // The result comes from the connection's actual state, not from whether Open
                    // threw.
                    if (_Connection.State == ConnectionState.Open)
                    {
                        lbRslt = true;
                    }
                    else
                    {
                        lbRslt = false;
                    }
                }
                else
                {
                    // The connection is already open, so this reports success without contacting
                    // the server.
                    lbRslt = true;
                }
            }
            else
            {
                lbRslt = false;
            }

            TAppLog.LogMessage("TFbDatabase.OpenConnection", $"Connection {(lbRslt ? "successful" : "failed")}.");
            TAppLog.LogMessage("TFbDatabase.OpenConnection", $"End."); //user feedback

            return lbRslt;
        }

        /// <summary>
        /// Closes only an Open connection and keeps the object in _Connection. A later
        /// OpenConnection reopens that same object with its original connection string.
        /// </summary>
        public void CloseConnection()
        {
            TAppLog.LogMessage("TFbDatabase.CloseConnection", $"Start.");

            if (_Connection != null)
            {
                if (_Connection.State == ConnectionState.Open)
                {
                    _Connection.Close();
                }
            }

            TAppLog.LogMessage("TFbDatabase.CloseConnection", $"End."); //user feedback
        }

        //returns true if connection established, false if connection not established
        public static bool TestConnection()
        {
            bool lbConnFlag = false;
            TFbDatabase lFbDb = new TFbDatabase();

            try
            {
                TAppLog.LogMessage("TFbDatabase.TestDBConnection", "Open database connection.");
                lbConnFlag = lFbDb.OpenConnection();
            }
            finally
            {
                TAppLog.LogMessage("TFbDatabase.TestDBConnection", "Close database connection.");
                lFbDb.CloseConnection();
            }

            return lbConnFlag;
        }

        #endregion

        #region Util

        /// <summary>
        /// Case-insensitive and tolerant of spaces around '='; the masked value runs to the next
        /// ';' or to the end. For example, "User=u;Password=abc;Dialect=3" becomes
        /// "User=u;Password=*****;Dialect=3". Null or empty input is returned unchanged.
        /// </summary>
        private static string MaskPassword(string aConnectionString)
        {
            if (string.IsNullOrEmpty(aConnectionString))
                return aConnectionString;

            return Regex.Replace(aConnectionString, @"(?i)(password\s*=\s*)[^;]*", "$1*****");
        }

        /// <summary>
        /// Writes a freshly built string into the named entry of the executable's config file. The
        /// entry must already exist, because the assignment runs before the try and a missing entry
        /// throws to the caller. A failed save is logged and shown in a MessageBox, not rethrown.
        /// </summary>
        public static void UpdateConnectionString(string aConnectionStringName, string aServerName, string aDatabasePath, TFbDatabaseServerType aServerType = TFbDatabaseServerType.Embedded)
        {
            Configuration lCfgMgr = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            string lNewCS = BuildConnectionString(aServerName, aDatabasePath, aServerType);
            ConnectionStringSettings lCsSettings = new ConnectionStringSettings(aConnectionStringName, lNewCS, "FirebirdSql.Data.FirebirdClient");

            lCfgMgr.ConnectionStrings.ConnectionStrings[aConnectionStringName].ConnectionString = lNewCS;
            TAppLog.LogException("TFbDatabase.UpdateConnectionString", string.Format("ConnectionString[{0}] = {1}", aConnectionStringName, MaskPassword(lNewCS)));
            try
            {
                lCfgMgr.Save(ConfigurationSaveMode.Modified, true);  //force is TRUE so that user can test the same db, else, user can never re-connect
                // ConfigurationManager caches the connectionStrings section. Without this refresh,
                // ConnectionStringCfgMgr in this process would keep returning the old string until
                // restart.
                ConfigurationManager.RefreshSection("connectionStrings");
            }
            catch (UnauthorizedAccessException lUAE)
            {
                string lErrMsg = string.Format("Unauthorized access to file {0}.  Start application in 'Administrator' mode", TSystemUtils.GetApplicationConfigurationFileName());
                TAppLog.LogException("TFbDatabase.UpdateConnectionString", $"{lErrMsg}\n{lUAE}");
                MessageBox.Show(string.Format("TFbDatabase.UpdateConnectionString(): {0}", lErrMsg), "Update ConnectionString", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception e)
            {
                TAppLog.LogException("TFbDatabase.UpdateConnectionString", e);
                MessageBox.Show(string.Format("TFbDatabase.UpdateConnectionString(): Exception: \n\r{0}", e), "Update ConnectionString", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Joins fixed keys with the given values, inserted as-is without quoting. For example,
        /// server "localhost" and path "C:\d.gdb" give
        /// "Charset=NONE;ServerType=n;DataSource=localhost;Database=C:\d.gdb;" followed by the
        /// fixed user, password and "Dialect=3", where n is the integer value of aServerType.
        /// </summary>
        public static string BuildConnectionString(string aServerName, string aDatabasePath, TFbDatabaseServerType aServerType)
        {
            String lCS;
            lCS = string.Format("Charset={0};", "NONE");
            lCS += string.Format("ServerType={0};", (int)aServerType);
            lCS += string.Format("DataSource={0};", aServerName);
            lCS += string.Format("Database={0};", aDatabasePath);
            lCS += string.Format("User={0};", "SYSDBA");
            lCS += string.Format("Password={0};", "masterkey");
            lCS += string.Format("Dialect={0}", 3);
            return lCS;
        }

        /// <summary>
        /// Builds the connection string of this object's ServerName, Database and ServerType. Like
        /// ConnectionStringBuilder, it does not change where the methods of this class connect.
        /// </summary>
        public string BuildConnectionString()
        {
            // Converts FbServerType to TFbDatabaseServerType by numeric value through int, not by
            // name.
            return BuildConnectionString(_ServerName, _Database, (TFbDatabaseServerType)(int)_ServerType);
        }

        /// <summary>
        /// Goes through the shared _Connection and closes it again whether or not the open
        /// succeeded. It returns "Not Available" when OpenConnection reports failure.
        /// </summary>
        public string GetDbServerVersion()
        {
            TAppLog.LogMessage("TFbDatabase.GetDbServerVersion", $"Start.");

            string lVersion = "Not Available";
            if (OpenConnection())
            {
                lVersion = Connection.ServerVersion;

                TAppLog.LogMessage("TFbDatabase.GetDbServerVersion", $"Version = {lVersion}.");
            }

            CloseConnection();

            TAppLog.LogMessage("TFbDatabase.GetDbServerVersion", $"End.");

            return lVersion;
        }

        //Run query directly in SQL, no parameter ('@...') required
        public void RunQuery(string sql)
        {
            TAppLog.LogMessage("TFbDatabase.RunQuery", "Start.");

            TAppLog.LogMessage("TFbDatabase.RunQuery", $"SQL script:\r\n{sql}.");

            FbCommand cmd = new FbCommand(sql);
            cmd.CommandType = CommandType.Text;

            // Assigning inside the using makes this connection the one disposed at the end of the
            // block. The command itself is not disposed.
            using (cmd.Connection = new FbConnection(ConnectionStringCfgMgr))
            {
                try
                {
                    TAppLog.LogMessage("TFbDatabase.RunQuery", "Opening DB connection..."); //user feedback
                    cmd.Connection.Open();
                }
                catch (Exception ex)
                {
                    TAppLog.LogException("TFbDatabase.RunQuery", ex);
                    throw new Exception("Failed to open connection to database.  \r\nDatabase server may be down, or connection string is misconfigured.\r\n", ex);
                }

                using (FbDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            Console.Write(String.Format("\"{0}\", ", reader[i]));
                        }
                        Console.WriteLine();
                    }
                    reader.Close();
                }
            }

            TAppLog.LogMessage("TFbDatabase.RunQuery", $"End.");
        }

        /// <summary>
        /// Same console dump as the string overload, but on the caller's command. Its CommandType
        /// and Connection are overwritten, so any connection the caller set is replaced, and after
        /// return the command refers to a disposed connection.
        /// </summary>
        public void RunQuery(FbCommand sqlcmd)
        {
            TAppLog.LogMessage("TFbDatabase.RunQuery", "Start.");

            TAppLog.LogMessage("TFbDatabase.RunQuery", $"SQL script:\r\n{sqlcmd.CommandText}.");

            sqlcmd.CommandType = CommandType.Text;

            using (sqlcmd.Connection = new FbConnection(ConnectionStringCfgMgr))
            {
                try
                {
                    TAppLog.LogMessage("TFbDatabase.RunQuery", "Opening DB connection..."); //user feedback
                    sqlcmd.Connection.Open();
                }
                catch (Exception ex)
                {
                    TAppLog.LogException("TFbDatabase.RunQuery", ex);
                    throw new Exception("Failed to open connection to database.  \r\nDatabase server may be down, or connection string is misconfigured.\r\n", ex);
                }

                using (FbDataReader reader = sqlcmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            Console.Write(String.Format("\"{0}\", ", reader[i]));
                        }
                        Console.WriteLine();
                    }
                    reader.Close();
                }
            }

            TAppLog.LogMessage("TFbDatabase.RunQuery", "End.");
        }

        //note that parameter to replace strings must be '@...'
        public void RunNonQuery(string sql)
        {
            TAppLog.LogMessage("TFbDatabase.RunNonQuery", $"Start.");

            TAppLog.LogMessage("TFbDatabase.RunNonQuery", $"SQL script:\r\n{sql}.");

            FbCommand cmd = new FbCommand(sql);
            cmd.CommandType = CommandType.Text;

            using (cmd.Connection = new FbConnection(ConnectionStringCfgMgr))
            {
                try
                {
                    TAppLog.LogMessage("TFbDatabase.RunNonQuery", "Opening DB connection..."); //user feedback
                    cmd.Connection.Open();
                }
                catch (Exception ex)
                {
                    TAppLog.LogException("TFbDatabase.RunNonQuery", ex);
                    throw new Exception("Failed to open connection to database.  \r\nDatabase server may be down, or connection string is misconfigured.\r\n", ex);
                }

                // The transaction can only begin after Open succeeds. Binding the command to it
                // makes the statement part of the Commit or Rollback below.
                FbTransaction lTransaction = (FbTransaction)cmd.Connection.BeginTransaction(IsolationLevel.ReadCommitted);
                cmd.Transaction = lTransaction;

                try
                {
                    cmd.ExecuteNonQuery();
                    lTransaction.Commit();
                }
                catch (Exception e)
                {
                    lTransaction.Rollback();
                    TAppLog.LogException("TFbDatabase.RunNonQuery", e);
                    TAppLog.LogException("TFbDatabase.RunNonQuery", $"SQL: \n{sql}");
                    MessageBox.Show(string.Format("TFbDatabase.RunNonQuery(): Exception: {0}", e + "\n\r\n\r" + sql), "SQL Query Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            TAppLog.LogMessage("TFbDatabase.RunNonQuery", $"End.");
        }

        //Run execute, parameter ('@...') required
        public int RunNonQuery(FbCommand sqlcmd)
        {
            TAppLog.LogMessage("TFbDatabase.RunNonQuery", $"Start.");

            TAppLog.LogMessage("TFbDatabase.RunNonQuery", $"SQL script:\r\n{sqlcmd.CommandText}.");

            int rowaffected = 0;
            sqlcmd.CommandType = CommandType.Text;

            using (sqlcmd.Connection = new FbConnection(ConnectionStringCfgMgr))
            {
                try
                {
                    TAppLog.LogMessage("TFbDatabase.RunNonQuery", "Opening DB connection..."); //user feedback
                    sqlcmd.Connection.Open();
                }
                catch (Exception ex)
                {
                    TAppLog.LogException("TFbDatabase.RunNonQuery", ex);
                    throw new Exception("Failed to open connection to database.  \r\nDatabase server may be down, or connection string is misconfigured.\r\n", ex);
                }

                FbTransaction lTransaction = (FbTransaction)sqlcmd.Connection.BeginTransaction(IsolationLevel.ReadCommitted);
                sqlcmd.Transaction = lTransaction;

                try
                {
                    rowaffected = sqlcmd.ExecuteNonQuery();
                    lTransaction.Commit();  //if 'lTransaction.Commit()' is not executed, the transation will not write to db
                }
                catch (Exception e)
                {
                    // Lists every parameter for the error message. For example, @RecID with value
                    // 5 yields "@RecID = [5] " followed by a line break.
                    string parms = "Params: \n\r";
                    for (int i = 0; i < sqlcmd.Parameters.Count; i++)
                        parms += String.Format("{0} = [{1}] \n\r", sqlcmd.Parameters[i].ParameterName, sqlcmd.Parameters[i].Value);

                    lTransaction.Rollback();
                    TAppLog.LogException("TFbDatabase.RunNonQuery", e);
                    TAppLog.LogException("TFbDatabase.RunNonQuery", $"SQL: \n{sqlcmd.CommandText}");
                    MessageBox.Show(string.Format("TFbDatabase.RunNonQuery(): Exception: {0}", e + "\n\r\n\r" + sqlcmd.CommandText + "\n\r\n\r" + parms), "SQL Query Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            TAppLog.LogMessage("TFbDatabase.RunNonQuery", $"End.");

            return rowaffected;
        }

        /// <summary>
        /// Returns the first column of the first row. That is null when there are no rows, and per
        /// ADO.NET DBNull for an SQL NULL. On an execution error the result also stays null, after
        /// a rollback and a MessageBox. The transaction is committed even for a plain SELECT.
        /// </summary>
        public object RunScalarQuery(string sql)
        {
            TAppLog.LogMessage("TFbDatabase.RunScalarQuery", $"Start.");

            TAppLog.LogMessage("TFbDatabase.RunScalarQuery", $"SQL script:\r\n{sql}.");

            object result = null;
            FbCommand sqlcmd = new FbCommand();
            sqlcmd.CommandText = sql;
            sqlcmd.CommandType = CommandType.Text;

            using (sqlcmd.Connection = new FbConnection(ConnectionStringCfgMgr))
            {
                try
                {
                    TAppLog.LogMessage("TFbDatabase.RunScalarQuery", "Opening DB connection..."); //user feedback
                    sqlcmd.Connection.Open();
                }
                catch (Exception ex)
                {
                    TAppLog.LogException("TFbDatabase.RunScalarQuery", ex);
                    throw new Exception("Failed to open connection to database.  \r\nDatabase server may be down, or connection string is misconfigured.\r\n", ex);
                }

                FbTransaction lTransaction = (FbTransaction)sqlcmd.Connection.BeginTransaction(IsolationLevel.ReadCommitted);
                sqlcmd.Transaction = lTransaction;

                try
                {
                    result = sqlcmd.ExecuteScalar();
                    lTransaction.Commit();
                }
                catch (Exception e)
                {
                    lTransaction.Rollback();
                    TAppLog.LogException("TFbDatabase.RunScalarQuery", e);
                    TAppLog.LogException("TFbDatabase.RunScalarQuery", $"SQL: \n{sqlcmd.CommandText}");
                    MessageBox.Show(string.Format("TFbDatabase.RunScalarQuery(): Exception: {0}", e + "\n\r\n\r" + sqlcmd.CommandText), "SQL Query Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            TAppLog.LogMessage("TFbDatabase.RunScalarQuery", $"End.");

            return result;
        }

        /// <summary>
        /// Same as the string overload, but runs the caller's command, whose Connection and
        /// Transaction are replaced. Its parameter values are added to the error message.
        /// </summary>
        public object RunScalarQuery(FbCommand sqlcmd)
        {
            TAppLog.LogMessage("TFbDatabase.RunScalarQuery", $"Start.");

            TAppLog.LogMessage("TFbDatabase.RunScalarQuery", $"SQL script:\r\n{sqlcmd.CommandText}.");

            object result = null;
            sqlcmd.CommandType = CommandType.Text;

            using (sqlcmd.Connection = new FbConnection(ConnectionStringCfgMgr))
            {
                try
                {
                    TAppLog.LogMessage("TFbDatabase.RunScalarQuery", "Opening DB connection..."); //user feedback
                    sqlcmd.Connection.Open();
                }
                catch (Exception ex)
                {
                    TAppLog.LogException("TFbDatabase.RunScalarQuery", ex);
                    throw new Exception("Failed to open connection to database.  \r\nDatabase server may be down, or connection string is misconfigured.\r\n", ex);
                }

                FbTransaction lTransaction = (FbTransaction)sqlcmd.Connection.BeginTransaction(IsolationLevel.ReadCommitted);
                sqlcmd.Transaction = lTransaction;

                try
                {
                    result = sqlcmd.ExecuteScalar();
                    lTransaction.Commit();
                }
                catch (Exception e)
                {
                    string parms = "Params: \n\r";
                    for (int i = 0; i < sqlcmd.Parameters.Count; i++)
                        parms += String.Format("{0} = [{1}] \n\r", sqlcmd.Parameters[i].ParameterName, sqlcmd.Parameters[i].Value);

                    lTransaction.Rollback();
                    TAppLog.LogException("TFbDatabase.RunScalarQuery", e);
                    TAppLog.LogException("TFbDatabase.RunScalarQuery", $"SQL: \n{sqlcmd.CommandText}");
                    MessageBox.Show(string.Format("TFbDatabase.RunScalarQuery(): Exception: {0}", e + "\n\r\n\r" + sqlcmd.CommandText + "\n\r\n\r" + parms), "SQL Query Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            TAppLog.LogMessage("TFbDatabase.RunScalarQuery", $"End.");

            return result;
        }

        /// <summary>
        /// Table and column names go into the SQL text as-is; the record id and the data are bound
        /// as parameters. Returns true only when exactly one row is updated: no match gives 0 and
        /// false, and two matching rows give false even though both were updated. Execution errors
        /// are handled inside RunNonQuery, so this catch mostly sees a failed Open rethrown from
        /// there.
        /// </summary>
        public bool AddBlobToRec(string aTableName, string RecIDFieldName, int RecID, string BlobFieldName, object BlobData)
        {
            TAppLog.LogMessage("TFbDatabase.AddBlobToRec", $"Start.");

            int rc = 0;

            try
            {
                string lSqlStr = string.Format("UPDATE {0} SET {1} = @BlobData WHERE {2} = @RecID", aTableName, BlobFieldName, RecIDFieldName);
                FbCommand sqlcmd1 = new FbCommand(lSqlStr);

                sqlcmd1.Parameters.Add("@RecID", RecID);
                sqlcmd1.Parameters.Add("@BlobData", BlobData);
                rc = RunNonQuery(sqlcmd1);
            }
            catch (Exception e)
            {
                TAppLog.LogException("TFbDatabase.AddBlobToRec", e);
                MessageBox.Show(string.Format("TFbDatabase.AddBlobToRec(): Exception: {0} \n\r\n\rRecID = {1}", e.ToString(), RecID), "SQL Query Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            TAppLog.LogMessage("TFbDatabase.AddBlobToRec", $"End.");

            return (rc == 1);
        }

        /// <summary>
        /// Provider-independent read through the factory registered under providerName; GetFactory
        /// throws if no such provider is registered. Fill opens the closed connection for the read
        /// and closes it again afterwards, per ADO.NET.
        /// </summary>
        private DataTable GenericDataRead(string providerName, string AConnectionString, string sqlcmd)
        {
            TAppLog.LogMessage("TFbDatabase.GenericDataRead", $"Start.");

            DbProviderFactory factory = DbProviderFactories.GetFactory(providerName);

            DbConnection conn = factory.CreateConnection();
            conn.ConnectionString = AConnectionString;

            DbCommand cmd = factory.CreateCommand();
            cmd.CommandText = sqlcmd;
            cmd.Connection = conn;

            DbDataAdapter da = factory.CreateDataAdapter();
            da.SelectCommand = cmd;

            DataTable myTable = new DataTable();
            da.Fill(myTable);

            TAppLog.LogMessage("TFbDatabase.GenericDataRead", $"End.");

            return myTable;
        }

        /// <summary>
        /// Appends the table name to SELECT * as text. There is no catch, so errors reach the
        /// caller. Fill puts the rows into a DataSet table under the adapter's default name.
        /// </summary>
        public DataSet GetDataset(string TableName)
        {
            TAppLog.LogMessage("TFbDatabase.GetDataset", $"Start.  Getting table {TableName}.");

            DataSet ds = new DataSet();
            FbDataAdapter fda = new FbDataAdapter("SELECT * FROM " + TableName, ConnectionStringCfgMgr);
            fda.Fill(ds);

            TAppLog.LogMessage("TFbDatabase.GetDataset", "End.");

            return ds;
        }

        /// <summary>
        /// With OrderBy "NAME" and IsAscending false, the command is "SELECT * FROM T ORDER BY NAME
        /// DESC NULLS LAST". Only the empty string skips the ORDER BY; null takes the ORDER BY
        /// branch. Errors are shown in a MessageBox, not thrown.
        /// </summary>
        public DataTable GetTable(string TableName, string OrderBy = "", bool IsAscending = true)
        {
            TAppLog.LogMessage("TFbDatabase.GetTable", $"Start.  Getting table {TableName}.");

            DataSet ds = new DataSet();
            try
            {
                string lSqlCmdStr = "";
                if (OrderBy == string.Empty)
                {
                    lSqlCmdStr = string.Format("SELECT * FROM {0}", TableName);
                }
                else
                {
                    lSqlCmdStr = string.Format("SELECT * FROM {0} ORDER BY {1} {2} NULLS LAST", TableName, OrderBy, IsAscending ? "ASC" : "DESC"); //NULLS LAST is required to disabled GDSCODE 335544321
                }

                FbDataAdapter fda = new FbDataAdapter(lSqlCmdStr, ConnectionStringCfgMgr);
                fda.Fill(ds);
            }
            catch (Exception e)
            {
                TAppLog.LogException("TFbDatabase.GetTable", e);
                MessageBox.Show(string.Format("TFbDatabase.GetTable(): Failed to get table [{0}]. Exception\n\r {1}", TableName, e), string.Format("Get Table {0}", TableName), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            TAppLog.LogMessage("TFbDatabase.GetTable", $"End."); //user feedback

            // There are no tables when Fill failed before creating one. Returning a new empty
            // table spares callers a null check.
            if (ds.Tables.Count > 0)
                return ds.Tables[0];
            else
                return new DataTable();
        }

        /// <summary>
        /// Logs one header line of column names, then one line per row, for each table in the set.
        /// Every value is quoted and followed by ", ", so a row (1, "a") logs "1", "a", .
        /// </summary>
        protected void PrintRows(DataSet ADataSet)
        {
            foreach (DataTable t in ADataSet.Tables)
            {
                string lPrintStr = "";
                foreach (DataColumn c in t.Columns)
                {
                    lPrintStr += string.Format("\"{0}\", ", c.ColumnName);
                }
                TAppLog.LogMessage($"{lPrintStr}", false);

                foreach (DataRow r in t.Rows)
                {
                    lPrintStr = "";
                    foreach (DataColumn c in t.Columns)
                    {
                        lPrintStr += String.Format("\"{0}\", ", r[c]);
                    }
                    TAppLog.LogMessage($"{lPrintStr}", false);
                }
            }
        }

        /// <summary>
        /// Same layout as the DataSet overload, for a single table.
        /// </summary>
        protected void PrintRows(DataTable ATable)
        {
            string lPrintStr = "";
            foreach (DataColumn c in ATable.Columns)
            {
                lPrintStr += string.Format("\"{0}\", ", c.ColumnName);
            }
            TAppLog.LogMessage($"{lPrintStr}", false);

            foreach (DataRow r in ATable.Rows)
            {
                lPrintStr = "";
                foreach (DataColumn c in ATable.Columns)
                {
                    lPrintStr += String.Format("\"{0}\", ", r[c]);
                }
                TAppLog.LogMessage($"{lPrintStr}", false);
            }
        }

        public DataTable GetTableRec(int ARecID, string ATableName, string RecIDFieldName)
        {
            TAppLog.LogMessage("TFbDatabase.GetTableRec", $"Start.  Getting record for {ATableName}.{RecIDFieldName} = {ARecID}.");

            DataSet ds = new DataSet();
            string lSql = string.Format("SELECT * FROM {0} WHERE {1} = @recid", ATableName, RecIDFieldName);

            TAppLog.LogMessage("TFbDatabase.GetTableRec", $"SQL = {lSql}");

            FbDataAdapter fda = new FbDataAdapter(lSql, ConnectionStringCfgMgr);
            fda.SelectCommand.Parameters.Add("@recid", ARecID);
            fda.Fill(ds);

            TAppLog.LogMessage("TFbDatabase.GetTableRec", "End.");

            return ds.Tables[0];
        }

        /// <summary>
        /// Fills a table from the caller's command on a new connection and returns an empty table
        /// when the config entry is missing. Errors are logged and shown in a MessageBox, not
        /// thrown. Closing in the catch and again after it is harmless, since Close on a closed
        /// ADO.NET connection has no effect.
        /// </summary>
        public DataTable QueryDataTable(FbCommand sqlcmd)
        {
            TAppLog.LogMessage("TFbDatabase.QueryDataTable", $"Start.");

            TAppLog.LogMessage("TFbDatabase.QueryDataTable", $"SQL script:\r\n{sqlcmd.CommandText}.");

            DataTable result = new DataTable();
            sqlcmd.CommandType = CommandType.Text;

            // string.Empty is what ConnectionStringCfgMgr returns for a missing entry. A set
            // Database does not get past this check, because the override applies only when the
            // entry exists.
            if (ConnectionStringCfgMgr != string.Empty)
            {
                using (sqlcmd.Connection = new FbConnection(ConnectionStringCfgMgr))
                {
                    try
                    {
                        sqlcmd.Connection.Open();
                        FbDataAdapter fda = new FbDataAdapter(sqlcmd);
                        fda.Fill(result);
                    }
                    catch (Exception e)
                    {
                        sqlcmd.Connection.Close();
                        TAppLog.LogException("TFbDatabase.QueryDataTable", e);
                        TAppLog.LogException("TFbDatabase.QueryDataTable", $"SQL: \n{sqlcmd.CommandText}");
                        MessageBox.Show(string.Format("TFbDatabase.QueryDataTable(): Exception: {0}", e + "\n\r\n\r" + sqlcmd.CommandText), "SQL Query Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    sqlcmd.Connection.Close();
                }
            }

            TAppLog.LogMessage("TFbDatabase.QueryDataTable", $"End.");

            return result;
        }

        #endregion
    }
}
