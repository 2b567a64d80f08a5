/*
 * Moves rows of the AUDIOGRAM table of a Firebird database between the database and a typed
 * AUDIOGRAMDataTable, using one connection, one data adapter and one SELECT command. The
 * connection, the adapter and the command array are each created lazily by their getters.
 * InitAdapter builds the insert, update and delete commands, and reading Connection along the way
 * creates the connection from application settings. The Connection and Transaction setters push a
 * new value onto every command, building any command that does not yet exist. Fill and GetData run
 * the full-table SELECT, and the Update overloads that take tables, data sets or rows let the
 * adapter pick a command by row state. Insert, Delete and the value-list Update overloads instead
 * fill command parameters by position and run the command directly, and every write matches rows
 * on the original values of all 24 columns.
 */
namespace JALTENIX.App.Database.datasetEzFIT5DBTableAdapters {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Data;
    using FirebirdSql.Data.FirebirdClient;
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class AUDIOGRAMTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// Holds the data adapter, with its table mapping and its insert, update and delete
        /// commands. It stays null until the Adapter getter first calls InitAdapter, so code in
        /// this class reads Adapter rather than this field, to make sure the commands exist before
        /// their parameters are touched.
        /// </summary>
        private FbDataAdapter _adapter;
        
        /// <summary>
        /// The single connection that every command in this class shares. InitConnection builds it
        /// from settings on the first read of Connection, or the Connection setter replaces it;
        /// either way the same instance is handed to all commands.
        /// </summary>
        private FbConnection _connection;
        
        /// <summary>
        /// Transaction assigned to every command through the Transaction setter. It stays null
        /// unless a caller sets it, because nothing in this class creates or commits one.
        /// </summary>
        private FbTransaction _transaction;
        
        /// <summary>
        /// Query commands used for reading. There is one element, the full-table SELECT at index 0,
        /// which Fill and GetData install as the adapter's SelectCommand. InitCommandCollection
        /// creates it lazily.
        /// </summary>
        private FbCommand[] _commandCollection;

        /// <summary>
        /// When true, Fill empties the target table before loading. The constructor sets it to
        /// true, so a caller that wants to keep rows already in the table must set it to false
        /// first.
        /// </summary>
        private bool _clearBeforeFill;
        
        /// <summary>
        /// The constructor only turns on ClearBeforeFill. No connection, adapter or command is
        /// created until a lazy getter is first read, so constructing an instance neither touches
        /// the database nor reads the connection setting.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public AUDIOGRAMTableAdapter() {
            this.ClearBeforeFill = true;
        }
        
        /// <summary>
        /// Lazy getter for the data adapter. Its first access runs InitAdapter, which reads
        /// Connection, so first touching Adapter can also create the connection from settings.
        /// Being protected internal, it lets derived classes and the rest of the assembly reach the
        /// prepared insert, update and delete commands.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal FbDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        /// <summary>
        /// Shared connection for all commands. The getter creates it from settings on the first
        /// read and returns the same instance afterwards, so every command opened through this
        /// class works against one connection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal FbConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            // Stores the new connection before touching Adapter or CommandCollection. Those
            // getters may build their commands right now, and InitAdapter and
            // InitCommandCollection read Connection, so with _connection already set they attach
            // the new value instead of creating a connection from settings. Afterwards the value
            // is copied onto the delete, insert, update and select commands.
            set {
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                // Walks the command array with a null check on each slot, so any slot left empty
                // is skipped. With the single element present here, only the SELECT at index 0
                // receives the new connection.
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        ((FbCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Transaction that every command is enlisted in. The getter only returns the stored value;
        /// all the work of spreading it happens in the setter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal FbTransaction Transaction {
            get {
                return this._transaction;
            }
            // Propagates the value first to the select command and then to the delete, insert and
            // update commands. Because CommandCollection and Adapter build themselves on demand,
            // every command exists once this setter has run and carries the value. Assigning null
            // detaches all of them from the transaction again.
            set {
                this._transaction = value;
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    this.CommandCollection[i].Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.DeleteCommand != null))) {
                    this.Adapter.DeleteCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.InsertCommand != null))) {
                    this.Adapter.InsertCommand.Transaction = this._transaction;
                }
                if (((this.Adapter != null) 
                            && (this.Adapter.UpdateCommand != null))) {
                    this.Adapter.UpdateCommand.Transaction = this._transaction;
                }
            }
        }
        
        /// <summary>
        /// Lazy array of select commands. Index 0 is its only entry, and Fill and GetData both
        /// point the adapter's SelectCommand at it before each load.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected FbCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        /// <summary>
        /// Controls whether Fill clears the target table first. GetData ignores it, because GetData
        /// always loads into a table it has just created.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }
        
        /// <summary>
        /// Builds the adapter in one pass: a table mapping, then the delete, insert and update
        /// commands on the current Connection. Parameter order is a hard rule here. Delete, Insert
        /// and the value-list Update set parameter values by index, 0 to 23 and 24 to 47 for the
        /// update's originals. Reordering or inserting any Add call would shift values into the
        /// wrong columns without any compile error.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            this._adapter = new FbDataAdapter();
            // Maps the source table name "Table" to the AUDIOGRAM data table. Each of the 24
            // column mappings keeps the name unchanged, so renaming a column on either side means
            // editing the matching entry here as well.
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "AUDIOGRAM";
            tableMapping.ColumnMappings.Add("AUDIOGRAMRECID", "AUDIOGRAMRECID");
            tableMapping.ColumnMappings.Add("AUDIOMETRYRECID", "AUDIOMETRYRECID");
            tableMapping.ColumnMappings.Add("CONTENTTYPE", "CONTENTTYPE");
            tableMapping.ColumnMappings.Add("EARSIDE", "EARSIDE");
            tableMapping.ColumnMappings.Add("STIMULUS0250", "STIMULUS0250");
            tableMapping.ColumnMappings.Add("STIMULUS0500", "STIMULUS0500");
            tableMapping.ColumnMappings.Add("STIMULUS0750", "STIMULUS0750");
            tableMapping.ColumnMappings.Add("STIMULUS1000", "STIMULUS1000");
            tableMapping.ColumnMappings.Add("STIMULUS1500", "STIMULUS1500");
            tableMapping.ColumnMappings.Add("STIMULUS2000", "STIMULUS2000");
            tableMapping.ColumnMappings.Add("STIMULUS3000", "STIMULUS3000");
            tableMapping.ColumnMappings.Add("STIMULUS4000", "STIMULUS4000");
            tableMapping.ColumnMappings.Add("STIMULUS6000", "STIMULUS6000");
            tableMapping.ColumnMappings.Add("STIMULUS8000", "STIMULUS8000");
            tableMapping.ColumnMappings.Add("MASKED0250", "MASKED0250");
            tableMapping.ColumnMappings.Add("MASKED0500", "MASKED0500");
            tableMapping.ColumnMappings.Add("MASKED0750", "MASKED0750");
            tableMapping.ColumnMappings.Add("MASKED1000", "MASKED1000");
            tableMapping.ColumnMappings.Add("MASKED1500", "MASKED1500");
            tableMapping.ColumnMappings.Add("MASKED2000", "MASKED2000");
            tableMapping.ColumnMappings.Add("MASKED3000", "MASKED3000");
            tableMapping.ColumnMappings.Add("MASKED4000", "MASKED4000");
            tableMapping.ColumnMappings.Add("MASKED6000", "MASKED6000");
            tableMapping.ColumnMappings.Add("MASKED8000", "MASKED8000");
            this._adapter.TableMappings.Add(tableMapping);
            // The delete's WHERE clause compares all 24 columns with their original values, so a
            // row is removed only if none of its columns changed since it was read. If another
            // writer altered any column, zero rows are affected. Through Adapter.Update that zero
            // count raises a concurrency error, while the direct Delete method just returns 0.
            this._adapter.DeleteCommand = new FbCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            // Identifiers are double-quoted, and quoted identifiers are case-sensitive in SQL.
            // Each name must therefore match the table's column spelling exactly, uppercase
            // included, in this statement and in the insert, update and select statements alike.
            this._adapter.DeleteCommand.CommandText = @"DELETE FROM ""AUDIOGRAM"" WHERE ((""AUDIOGRAMRECID"" = @Original_AUDIOGRAMRECID) AND (""AUDIOMETRYRECID"" = @Original_AUDIOMETRYRECID) AND (""CONTENTTYPE"" = @Original_CONTENTTYPE) AND (""EARSIDE"" = @Original_EARSIDE) AND (""STIMULUS0250"" = @Original_STIMULUS0250) AND (""STIMULUS0500"" = @Original_STIMULUS0500) AND (""STIMULUS0750"" = @Original_STIMULUS0750) AND (""STIMULUS1000"" = @Original_STIMULUS1000) AND (""STIMULUS1500"" = @Original_STIMULUS1500) AND (""STIMULUS2000"" = @Original_STIMULUS2000) AND (""STIMULUS3000"" = @Original_STIMULUS3000) AND (""STIMULUS4000"" = @Original_STIMULUS4000) AND (""STIMULUS6000"" = @Original_STIMULUS6000) AND (""STIMULUS8000"" = @Original_STIMULUS8000) AND (""MASKED0250"" = @Original_MASKED0250) AND (""MASKED0500"" = @Original_MASKED0500) AND (""MASKED0750"" = @Original_MASKED0750) AND (""MASKED1000"" = @Original_MASKED1000) AND (""MASKED1500"" = @Original_MASKED1500) AND (""MASKED2000"" = @Original_MASKED2000) AND (""MASKED3000"" = @Original_MASKED3000) AND (""MASKED4000"" = @Original_MASKED4000) AND (""MASKED6000"" = @Original_MASKED6000) AND (""MASKED8000"" = @Original_MASKED8000))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            // Each delete parameter reads its row value with SourceVersion Original, meaning the
            // value as loaded rather than as edited. The two record ids are 4-byte Int32 values,
            // and EARSIDE plus the 20 STIMULUS and MASKED columns are 2-byte Int16 values.
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_AUDIOGRAMRECID", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "AUDIOGRAMRECID", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_AUDIOMETRYRECID", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "AUDIOMETRYRECID", SourceVersion = global::System.Data.DataRowVersion.Original });
            // CONTENTTYPE is the only parameter here without an explicit DbType. It carries Size
            // 30, and the typed methods below pass it as a string.
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_CONTENTTYPE", Size = 30, IsNullable = true, SourceColumn = "CONTENTTYPE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_EARSIDE", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "EARSIDE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS0250", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS0250", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS0500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS0500", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS0750", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS0750", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS1000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS1000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS1500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS1500", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS2000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS2000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS3000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS3000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS4000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS4000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS6000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS6000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS8000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS8000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED0250", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED0250", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED0500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED0500", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED0750", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED0750", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED1000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED1000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED1500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED1500", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED2000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED2000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED3000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED3000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED4000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED4000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED6000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED6000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED8000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED8000", SourceVersion = global::System.Data.DataRowVersion.Original });
            // The insert writes every column, AUDIOGRAMRECID included, so the key value has to
            // come from the row or from the caller; this class does not produce one. Its
            // parameters use the default SourceVersion, Current, so the adapter takes each row's
            // present values.
            this._adapter.InsertCommand = new FbCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "INSERT INTO \"AUDIOGRAM\" (\"AUDIOGRAMRECID\", \"AUDIOMETRYRECID\", \"CONTENTTYPE\", \"EA" +
                "RSIDE\", \"STIMULUS0250\", \"STIMULUS0500\", \"STIMULUS0750\", \"STIMULUS1000\", \"STIMULU" +
                "S1500\", \"STIMULUS2000\", \"STIMULUS3000\", \"STIMULUS4000\", \"STIMULUS6000\", \"STIMULU" +
                "S8000\", \"MASKED0250\", \"MASKED0500\", \"MASKED0750\", \"MASKED1000\", \"MASKED1500\", \"MAS" +
                "KED2000\", \"MASKED3000\", \"MASKED4000\", \"MASKED6000\", \"MASKED8000\") VALUES (@AUDIOGR" +
                "AMRECID, @AUDIOMETRYRECID, @CONTENTTYPE, @EARSIDE, @STIMULUS0250, @STIMULUS0500, @ST" +
                "IMULUS0750, @STIMULUS1000, @STIMULUS1500, @STIMULUS2000, @STIMULUS3000, @STIMULUS400" +
                "0, @STIMULUS6000, @STIMULUS8000, @MASKED0250, @MASKED0500, @MASKED0750, @MASKED1000," +
                " @MASKED1500, @MASKED2000, @MASKED3000, @MASKED4000, @MASKED6000, @MASKED8000)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            // Indexes 0 to 23 follow the column order of the INSERT statement, and the Insert
            // method below fills them by these same positions.
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@AUDIOGRAMRECID", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "AUDIOGRAMRECID" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@AUDIOMETRYRECID", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "AUDIOMETRYRECID" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@CONTENTTYPE", Size = 30, IsNullable = true, SourceColumn = "CONTENTTYPE" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@EARSIDE", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "EARSIDE" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS0250", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS0250" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS0500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS0500" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS0750", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS0750" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS1000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS1000" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS1500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS1500" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS2000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS2000" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS3000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS3000" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS4000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS4000" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS6000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS6000" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS8000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS8000" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED0250", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED0250" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED0500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED0500" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED0750", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED0750" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED1000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED1000" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED1500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED1500" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED2000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED2000" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED3000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED3000" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED4000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED4000" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED6000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED6000" });
            this._adapter.InsertCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED8000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED8000" });
            // SET writes all 24 columns from current values, both record ids included, so an
            // update can change a row's ids. WHERE uses the same all-column match on original
            // values as the delete, so an update that finds no unchanged row affects zero rows.
            this._adapter.UpdateCommand = new FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = @"UPDATE ""AUDIOGRAM"" SET ""AUDIOGRAMRECID"" = @AUDIOGRAMRECID, ""AUDIOMETRYRECID"" = @AUDIOMETRYRECID, ""CONTENTTYPE"" = @CONTENTTYPE, ""EARSIDE"" = @EARSIDE, ""STIMULUS0250"" = @STIMULUS0250, ""STIMULUS0500"" = @STIMULUS0500, ""STIMULUS0750"" = @STIMULUS0750, ""STIMULUS1000"" = @STIMULUS1000, ""STIMULUS1500"" = @STIMULUS1500, ""STIMULUS2000"" = @STIMULUS2000, ""STIMULUS3000"" = @STIMULUS3000, ""STIMULUS4000"" = @STIMULUS4000, ""STIMULUS6000"" = @STIMULUS6000, ""STIMULUS8000"" = @STIMULUS8000, ""MASKED0250"" = @MASKED0250, ""MASKED0500"" = @MASKED0500, ""MASKED0750"" = @MASKED0750, ""MASKED1000"" = @MASKED1000, ""MASKED1500"" = @MASKED1500, ""MASKED2000"" = @MASKED2000, ""MASKED3000"" = @MASKED3000, ""MASKED4000"" = @MASKED4000, ""MASKED6000"" = @MASKED6000, ""MASKED8000"" = @MASKED8000 WHERE ((""AUDIOGRAMRECID"" = @Original_AUDIOGRAMRECID) AND (""AUDIOMETRYRECID"" = @Original_AUDIOMETRYRECID) AND (""CONTENTTYPE"" = @Original_CONTENTTYPE) AND (""EARSIDE"" = @Original_EARSIDE) AND (""STIMULUS0250"" = @Original_STIMULUS0250) AND (""STIMULUS0500"" = @Original_STIMULUS0500) AND (""STIMULUS0750"" = @Original_STIMULUS0750) AND (""STIMULUS1000"" = @Original_STIMULUS1000) AND (""STIMULUS1500"" = @Original_STIMULUS1500) AND (""STIMULUS2000"" = @Original_STIMULUS2000) AND (""STIMULUS3000"" = @Original_STIMULUS3000) AND (""STIMULUS4000"" = @Original_STIMULUS4000) AND (""STIMULUS6000"" = @Original_STIMULUS6000) AND (""STIMULUS8000"" = @Original_STIMULUS8000) AND (""MASKED0250"" = @Original_MASKED0250) AND (""MASKED0500"" = @Original_MASKED0500) AND (""MASKED0750"" = @Original_MASKED0750) AND (""MASKED1000"" = @Original_MASKED1000) AND (""MASKED1500"" = @Original_MASKED1500) AND (""MASKED2000"" = @Original_MASKED2000) AND (""MASKED3000"" = @Original_MASKED3000) AND (""MASKED4000"" = @Original_MASKED4000) AND (""MASKED6000"" = @Original_MASKED6000) AND (""MASKED8000"" = @Original_MASKED8000))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            // Indexes 0 to 23 hold the new values, read with the default Current version, in the
            // same order as the SET list.
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@AUDIOGRAMRECID", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "AUDIOGRAMRECID" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@AUDIOMETRYRECID", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "AUDIOMETRYRECID" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@CONTENTTYPE", Size = 30, IsNullable = true, SourceColumn = "CONTENTTYPE" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@EARSIDE", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "EARSIDE" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS0250", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS0250" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS0500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS0500" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS0750", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS0750" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS1000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS1000" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS1500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS1500" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS2000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS2000" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS3000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS3000" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS4000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS4000" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS6000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS6000" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@STIMULUS8000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS8000" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED0250", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED0250" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED0500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED0500" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED0750", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED0750" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED1000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED1000" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED1500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED1500" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED2000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED2000" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED3000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED3000" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED4000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED4000" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED6000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED6000" });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@MASKED8000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED8000" });
            // Indexes 24 to 47 hold the Original values used by the WHERE clause, in the same
            // column order as indexes 0 to 23. New index n therefore pairs with original index n +
            // 24. For example, EARSIDE sits at 3 and its original at 27, and MASKED8000 sits at 23
            // and its original at 47.
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_AUDIOGRAMRECID", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "AUDIOGRAMRECID", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_AUDIOMETRYRECID", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "AUDIOMETRYRECID", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_CONTENTTYPE", Size = 30, IsNullable = true, SourceColumn = "CONTENTTYPE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_EARSIDE", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "EARSIDE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS0250", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS0250", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS0500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS0500", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS0750", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS0750", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS1000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS1000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS1500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS1500", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS2000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS2000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS3000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS3000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS4000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS4000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS6000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS6000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_STIMULUS8000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "STIMULUS8000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED0250", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED0250", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED0500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED0500", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED0750", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED0750", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED1000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED1000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED1500", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED1500", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED2000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED2000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED3000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED3000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED4000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED4000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED6000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED6000", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new FbParameter() { ParameterName = "@Original_MASKED8000", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "MASKED8000", SourceVersion = global::System.Data.DataRowVersion.Original });
        }
        
        /// <summary>
        /// Creates a connection that is not yet open, with its string taken from the
        /// ezFIT5DB_localhost application setting. It is opened later, either by the adapter during
        /// Fill or Update, or explicitly by Delete, Insert and the value-list Update.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new FbConnection();
            this._connection.ConnectionString = global::JALTENIX.App.Database.Properties.Settings.Default.ezFIT5DB_localhost;
        }
        
        /// <summary>
        /// Builds the single select command at index 0. Reading Connection here creates the shared
        /// connection if it does not exist yet, so the command is never left without one.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new FbCommand[1];
            this._commandCollection[0] = new FbCommand();
            this._commandCollection[0].Connection = this.Connection;
            // The SELECT has no WHERE or ORDER BY clause, so Fill and GetData load the whole table
            // in whatever order the database returns it. Its column list matches the table mapping
            // and the write commands.
            this._commandCollection[0].CommandText = "SELECT \"AUDIOGRAMRECID\", \"AUDIOMETRYRECID\", \"CONTENTTYPE\", \"EARSIDE\", \"STIMULUS" +
                "0250\", \"STIMULUS0500\", \"STIMULUS0750\", \"STIMULUS1000\", \"STIMULUS1500\", \"STIMUL" +
                "US2000\", \"STIMULUS3000\", \"STIMULUS4000\", \"STIMULUS6000\", \"STIMULUS8000\", \"MASK" +
                "ED0250\", \"MASKED0500\", \"MASKED0750\", \"MASKED1000\", \"MASKED1500\", \"MASKED2000\", " +
                "\"MASKED3000\", \"MASKED4000\", \"MASKED6000\", \"MASKED8000\" FROM \"AUDIOGRAM\"";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        /// <summary>
        /// Loads every AUDIOGRAM row into the caller's table and returns the number of rows the
        /// adapter added or refreshed. Setting SelectCommand on each call keeps the adapter pointed
        /// at the full-table query even if other code changed it. With ClearBeforeFill true the
        /// table ends up holding only what the query returned. With it false, existing rows stay,
        /// and where the table has a primary key, loaded rows with matching keys overwrite them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Fill(datasetEzFIT5DB.AUDIOGRAMDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // The adapter opens the connection if it is closed and closes it again afterwards. An
            // already open connection, for example one the caller opened for a transaction, is
            // left open.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        /// <summary>
        /// Returns a new table on every call, filled with all rows of AUDIOGRAM. The row count from
        /// Fill is discarded, and ClearBeforeFill has no effect because the table starts empty.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual datasetEzFIT5DB.AUDIOGRAMDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            datasetEzFIT5DB.AUDIOGRAMDataTable dataTable = new datasetEzFIT5DB.AUDIOGRAMDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        /// <summary>
        /// Sends all pending changes in the table to the database. The adapter runs InsertCommand
        /// for Added rows, UpdateCommand for Modified rows and DeleteCommand for Deleted rows,
        /// binding parameters from each row by SourceColumn and SourceVersion. It returns the
        /// number of rows affected. A modified or deleted row whose all-column match finds nothing
        /// raises a concurrency error and stops the remaining rows.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(datasetEzFIT5DB.AUDIOGRAMDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        /// <summary>
        /// Uses the same row-state dispatch, limited to the data set's AUDIOGRAM table, so other
        /// tables in the data set are not written.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(datasetEzFIT5DB dataSet) {
            return this.Adapter.Update(dataSet, "AUDIOGRAM");
        }
        
        /// <summary>
        /// Wraps the one row in a single-element array and sends it through the adapter. An
        /// Unchanged row runs no command and yields 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new System.Data.DataRow[] {
                        dataRow});
        }
        
        /// <summary>
        /// Processes only the given rows, in array order, with the same per-state dispatch as the
        /// table overload. An empty array returns 0 without running any command.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        /// <summary>
        /// Deletes by explicit original values instead of a data row. All 24 arguments fill
        /// DeleteCommand parameters 0 to 23 by position, and then the command runs directly. The
        /// result is the number of rows affected: 0 when no row matches every value, or more than 1
        /// if several rows share all 24 values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Delete(int Original_AUDIOGRAMRECID, int Original_AUDIOMETRYRECID, string Original_CONTENTTYPE, short Original_EARSIDE, short Original_STIMULUS0250, short Original_STIMULUS0500, short Original_STIMULUS0750, short Original_STIMULUS1000, short Original_STIMULUS1500, short Original_STIMULUS2000, short Original_STIMULUS3000, short Original_STIMULUS4000, short Original_STIMULUS6000, short Original_STIMULUS8000, short Original_MASKED0250, short Original_MASKED0500, short Original_MASKED0750, short Original_MASKED1000, short Original_MASKED1500, short Original_MASKED2000, short Original_MASKED3000, short Original_MASKED4000, short Original_MASKED6000, short Original_MASKED8000) {
            this.Adapter.DeleteCommand.Parameters[0].Value = ((int)(Original_AUDIOGRAMRECID));
            this.Adapter.DeleteCommand.Parameters[1].Value = ((int)(Original_AUDIOMETRYRECID));
            // A null content type throws before anything runs. Parameters 0 and 1 have already
            // been set on the shared command, but the next call overwrites every slot, so nothing
            // carries over.
            if ((Original_CONTENTTYPE == null)) {
                throw new global::System.ArgumentNullException("Original_CONTENTTYPE");
            }
            else {
                this.Adapter.DeleteCommand.Parameters[2].Value = ((string)(Original_CONTENTTYPE));
            }
            this.Adapter.DeleteCommand.Parameters[3].Value = ((short)(Original_EARSIDE));
            this.Adapter.DeleteCommand.Parameters[4].Value = ((short)(Original_STIMULUS0250));
            this.Adapter.DeleteCommand.Parameters[5].Value = ((short)(Original_STIMULUS0500));
            this.Adapter.DeleteCommand.Parameters[6].Value = ((short)(Original_STIMULUS0750));
            this.Adapter.DeleteCommand.Parameters[7].Value = ((short)(Original_STIMULUS1000));
            this.Adapter.DeleteCommand.Parameters[8].Value = ((short)(Original_STIMULUS1500));
            this.Adapter.DeleteCommand.Parameters[9].Value = ((short)(Original_STIMULUS2000));
            this.Adapter.DeleteCommand.Parameters[10].Value = ((short)(Original_STIMULUS3000));
            this.Adapter.DeleteCommand.Parameters[11].Value = ((short)(Original_STIMULUS4000));
            this.Adapter.DeleteCommand.Parameters[12].Value = ((short)(Original_STIMULUS6000));
            this.Adapter.DeleteCommand.Parameters[13].Value = ((short)(Original_STIMULUS8000));
            this.Adapter.DeleteCommand.Parameters[14].Value = ((short)(Original_MASKED0250));
            this.Adapter.DeleteCommand.Parameters[15].Value = ((short)(Original_MASKED0500));
            this.Adapter.DeleteCommand.Parameters[16].Value = ((short)(Original_MASKED0750));
            this.Adapter.DeleteCommand.Parameters[17].Value = ((short)(Original_MASKED1000));
            this.Adapter.DeleteCommand.Parameters[18].Value = ((short)(Original_MASKED1500));
            this.Adapter.DeleteCommand.Parameters[19].Value = ((short)(Original_MASKED2000));
            this.Adapter.DeleteCommand.Parameters[20].Value = ((short)(Original_MASKED3000));
            this.Adapter.DeleteCommand.Parameters[21].Value = ((short)(Original_MASKED4000));
            this.Adapter.DeleteCommand.Parameters[22].Value = ((short)(Original_MASKED6000));
            this.Adapter.DeleteCommand.Parameters[23].Value = ((short)(Original_MASKED8000));
            // Records the connection state so that the finally block closes only a connection this
            // method opened. A connection the caller opened before the call stays open afterwards.
            System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // The bitwise test checks for the Open flag. Any state without it, such as Closed,
            // causes the connection to be opened here.
            if (((this.Adapter.DeleteCommand.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Inserts one row from explicit values. The arguments fill InsertCommand parameters 0 to
        /// 23 in column order, and the command runs with the same open-if-needed and
        /// close-if-opened handling as Delete. It returns the count from ExecuteNonQuery, which is
        /// 1 for a row written. Errors from the database, such as a key conflict, propagate as
        /// exceptions after the connection has been closed if this method opened it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Insert(int AUDIOGRAMRECID, int AUDIOMETRYRECID, string CONTENTTYPE, short EARSIDE, short STIMULUS0250, short STIMULUS0500, short STIMULUS0750, short STIMULUS1000, short STIMULUS1500, short STIMULUS2000, short STIMULUS3000, short STIMULUS4000, short STIMULUS6000, short STIMULUS8000, short MASKED0250, short MASKED0500, short MASKED0750, short MASKED1000, short MASKED1500, short MASKED2000, short MASKED3000, short MASKED4000, short MASKED6000, short MASKED8000) {
            this.Adapter.InsertCommand.Parameters[0].Value = ((int)(AUDIOGRAMRECID));
            this.Adapter.InsertCommand.Parameters[1].Value = ((int)(AUDIOMETRYRECID));
            // CONTENTTYPE is the only reference-type argument. Null is rejected here rather than
            // being written to the database as NULL.
            if ((CONTENTTYPE == null)) {
                throw new global::System.ArgumentNullException("CONTENTTYPE");
            }
            else {
                this.Adapter.InsertCommand.Parameters[2].Value = ((string)(CONTENTTYPE));
            }
            this.Adapter.InsertCommand.Parameters[3].Value = ((short)(EARSIDE));
            this.Adapter.InsertCommand.Parameters[4].Value = ((short)(STIMULUS0250));
            this.Adapter.InsertCommand.Parameters[5].Value = ((short)(STIMULUS0500));
            this.Adapter.InsertCommand.Parameters[6].Value = ((short)(STIMULUS0750));
            this.Adapter.InsertCommand.Parameters[7].Value = ((short)(STIMULUS1000));
            this.Adapter.InsertCommand.Parameters[8].Value = ((short)(STIMULUS1500));
            this.Adapter.InsertCommand.Parameters[9].Value = ((short)(STIMULUS2000));
            this.Adapter.InsertCommand.Parameters[10].Value = ((short)(STIMULUS3000));
            this.Adapter.InsertCommand.Parameters[11].Value = ((short)(STIMULUS4000));
            this.Adapter.InsertCommand.Parameters[12].Value = ((short)(STIMULUS6000));
            this.Adapter.InsertCommand.Parameters[13].Value = ((short)(STIMULUS8000));
            this.Adapter.InsertCommand.Parameters[14].Value = ((short)(MASKED0250));
            this.Adapter.InsertCommand.Parameters[15].Value = ((short)(MASKED0500));
            this.Adapter.InsertCommand.Parameters[16].Value = ((short)(MASKED0750));
            this.Adapter.InsertCommand.Parameters[17].Value = ((short)(MASKED1000));
            this.Adapter.InsertCommand.Parameters[18].Value = ((short)(MASKED1500));
            this.Adapter.InsertCommand.Parameters[19].Value = ((short)(MASKED2000));
            this.Adapter.InsertCommand.Parameters[20].Value = ((short)(MASKED3000));
            this.Adapter.InsertCommand.Parameters[21].Value = ((short)(MASKED4000));
            this.Adapter.InsertCommand.Parameters[22].Value = ((short)(MASKED6000));
            this.Adapter.InsertCommand.Parameters[23].Value = ((short)(MASKED8000));
            // Same connection handling as in Delete: open the connection only if its Open flag is
            // clear, and close it afterwards only if it was Closed to begin with.
            System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Updates by explicit values. The first 24 arguments become SET values at parameter
        /// indexes 0 to 23, and the Original_ arguments fill indexes 24 to 47 for the WHERE match.
        /// It returns the number of rows changed, and 0 means no row still held every original
        /// value. Because SET includes AUDIOGRAMRECID, passing an AUDIOGRAMRECID different from
        /// Original_AUDIOGRAMRECID gives the matched row a new id.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(int AUDIOGRAMRECID, int AUDIOMETRYRECID, string CONTENTTYPE, short EARSIDE, short STIMULUS0250, short STIMULUS0500, short STIMULUS0750, short STIMULUS1000, short STIMULUS1500, short STIMULUS2000, short STIMULUS3000, short STIMULUS4000, short STIMULUS6000, short STIMULUS8000, short MASKED0250, short MASKED0500, short MASKED0750, short MASKED1000, short MASKED1500, short MASKED2000, short MASKED3000, short MASKED4000, short MASKED6000, short MASKED8000, int Original_AUDIOGRAMRECID, int Original_AUDIOMETRYRECID, string Original_CONTENTTYPE, short Original_EARSIDE, short Original_STIMULUS0250, short Original_STIMULUS0500, short Original_STIMULUS0750, short Original_STIMULUS1000, short Original_STIMULUS1500, short Original_STIMULUS2000, short Original_STIMULUS3000, short Original_STIMULUS4000, short Original_STIMULUS6000, short Original_STIMULUS8000, short Original_MASKED0250, short Original_MASKED0500, short Original_MASKED0750, short Original_MASKED1000, short Original_MASKED1500, short Original_MASKED2000, short Original_MASKED3000, short Original_MASKED4000, short Original_MASKED6000, short Original_MASKED8000) {
            this.Adapter.UpdateCommand.Parameters[0].Value = ((int)(AUDIOGRAMRECID));
            this.Adapter.UpdateCommand.Parameters[1].Value = ((int)(AUDIOMETRYRECID));
            // Both the new content type and the original content type are checked for null. The
            // second check runs only after indexes 0 to 25 have been filled, and a throw at either
            // check leaves the command unexecuted.
            if ((CONTENTTYPE == null)) {
                throw new global::System.ArgumentNullException("CONTENTTYPE");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[2].Value = ((string)(CONTENTTYPE));
            }
            this.Adapter.UpdateCommand.Parameters[3].Value = ((short)(EARSIDE));
            this.Adapter.UpdateCommand.Parameters[4].Value = ((short)(STIMULUS0250));
            this.Adapter.UpdateCommand.Parameters[5].Value = ((short)(STIMULUS0500));
            this.Adapter.UpdateCommand.Parameters[6].Value = ((short)(STIMULUS0750));
            this.Adapter.UpdateCommand.Parameters[7].Value = ((short)(STIMULUS1000));
            this.Adapter.UpdateCommand.Parameters[8].Value = ((short)(STIMULUS1500));
            this.Adapter.UpdateCommand.Parameters[9].Value = ((short)(STIMULUS2000));
            this.Adapter.UpdateCommand.Parameters[10].Value = ((short)(STIMULUS3000));
            this.Adapter.UpdateCommand.Parameters[11].Value = ((short)(STIMULUS4000));
            this.Adapter.UpdateCommand.Parameters[12].Value = ((short)(STIMULUS6000));
            this.Adapter.UpdateCommand.Parameters[13].Value = ((short)(STIMULUS8000));
            this.Adapter.UpdateCommand.Parameters[14].Value = ((short)(MASKED0250));
            this.Adapter.UpdateCommand.Parameters[15].Value = ((short)(MASKED0500));
            this.Adapter.UpdateCommand.Parameters[16].Value = ((short)(MASKED0750));
            this.Adapter.UpdateCommand.Parameters[17].Value = ((short)(MASKED1000));
            this.Adapter.UpdateCommand.Parameters[18].Value = ((short)(MASKED1500));
            this.Adapter.UpdateCommand.Parameters[19].Value = ((short)(MASKED2000));
            this.Adapter.UpdateCommand.Parameters[20].Value = ((short)(MASKED3000));
            this.Adapter.UpdateCommand.Parameters[21].Value = ((short)(MASKED4000));
            this.Adapter.UpdateCommand.Parameters[22].Value = ((short)(MASKED6000));
            this.Adapter.UpdateCommand.Parameters[23].Value = ((short)(MASKED8000));
            // From here on, the arguments fill the original values for the WHERE clause, each
            // offset by 24 from its SET counterpart.
            this.Adapter.UpdateCommand.Parameters[24].Value = ((int)(Original_AUDIOGRAMRECID));
            this.Adapter.UpdateCommand.Parameters[25].Value = ((int)(Original_AUDIOMETRYRECID));
            if ((Original_CONTENTTYPE == null)) {
                throw new global::System.ArgumentNullException("Original_CONTENTTYPE");
            }
            else {
                this.Adapter.UpdateCommand.Parameters[26].Value = ((string)(Original_CONTENTTYPE));
            }
            this.Adapter.UpdateCommand.Parameters[27].Value = ((short)(Original_EARSIDE));
            this.Adapter.UpdateCommand.Parameters[28].Value = ((short)(Original_STIMULUS0250));
            this.Adapter.UpdateCommand.Parameters[29].Value = ((short)(Original_STIMULUS0500));
            this.Adapter.UpdateCommand.Parameters[30].Value = ((short)(Original_STIMULUS0750));
            this.Adapter.UpdateCommand.Parameters[31].Value = ((short)(Original_STIMULUS1000));
            this.Adapter.UpdateCommand.Parameters[32].Value = ((short)(Original_STIMULUS1500));
            this.Adapter.UpdateCommand.Parameters[33].Value = ((short)(Original_STIMULUS2000));
            this.Adapter.UpdateCommand.Parameters[34].Value = ((short)(Original_STIMULUS3000));
            this.Adapter.UpdateCommand.Parameters[35].Value = ((short)(Original_STIMULUS4000));
            this.Adapter.UpdateCommand.Parameters[36].Value = ((short)(Original_STIMULUS6000));
            this.Adapter.UpdateCommand.Parameters[37].Value = ((short)(Original_STIMULUS8000));
            this.Adapter.UpdateCommand.Parameters[38].Value = ((short)(Original_MASKED0250));
            this.Adapter.UpdateCommand.Parameters[39].Value = ((short)(Original_MASKED0500));
            this.Adapter.UpdateCommand.Parameters[40].Value = ((short)(Original_MASKED0750));
            this.Adapter.UpdateCommand.Parameters[41].Value = ((short)(Original_MASKED1000));
            this.Adapter.UpdateCommand.Parameters[42].Value = ((short)(Original_MASKED1500));
            this.Adapter.UpdateCommand.Parameters[43].Value = ((short)(Original_MASKED2000));
            this.Adapter.UpdateCommand.Parameters[44].Value = ((short)(Original_MASKED3000));
            this.Adapter.UpdateCommand.Parameters[45].Value = ((short)(Original_MASKED4000));
            this.Adapter.UpdateCommand.Parameters[46].Value = ((short)(Original_MASKED6000));
            this.Adapter.UpdateCommand.Parameters[47].Value = ((short)(Original_MASKED8000));
            // Same connection handling as in Delete and Insert. A connection the caller already
            // opened is neither reopened nor closed here.
            System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & System.Data.ConnectionState.Open) 
                        != System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
        
        /// <summary>
        /// Shorter overload for changing AUDIOGRAMRECID and the 20 STIMULUS and MASKED values while
        /// AUDIOMETRYRECID, CONTENTTYPE and EARSIDE keep their originals. It forwards to the full
        /// overload, passing Original_AUDIOMETRYRECID, Original_CONTENTTYPE and Original_EARSIDE as
        /// the new values for those three columns. Example: with Original_AUDIOGRAMRECID 5,
        /// AUDIOGRAMRECID 7 and Original_EARSIDE 1, the matching row gets id 7 and EARSIDE stays 1.
        /// A null Original_CONTENTTYPE fails at the first null check, reported under the name
        /// CONTENTTYPE.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(int AUDIOGRAMRECID, short STIMULUS0250, short STIMULUS0500, short STIMULUS0750, short STIMULUS1000, short STIMULUS1500, short STIMULUS2000, short STIMULUS3000, short STIMULUS4000, short STIMULUS6000, short STIMULUS8000, short MASKED0250, short MASKED0500, short MASKED0750, short MASKED1000, short MASKED1500, short MASKED2000, short MASKED3000, short MASKED4000, short MASKED6000, short MASKED8000, int Original_AUDIOGRAMRECID, int Original_AUDIOMETRYRECID, string Original_CONTENTTYPE, short Original_EARSIDE, short Original_STIMULUS0250, short Original_STIMULUS0500, short Original_STIMULUS0750, short Original_STIMULUS1000, short Original_STIMULUS1500, short Original_STIMULUS2000, short Original_STIMULUS3000, short Original_STIMULUS4000, short Original_STIMULUS6000, short Original_STIMULUS8000, short Original_MASKED0250, short Original_MASKED0500, short Original_MASKED0750, short Original_MASKED1000, short Original_MASKED1500, short Original_MASKED2000, short Original_MASKED3000, short Original_MASKED4000, short Original_MASKED6000, short Original_MASKED8000) {
            // The argument order must line up exactly with the full overload. Neighbouring
            // arguments share the types int and short, so swapping two of them would still compile
            // and would write values into the wrong columns.
            return this.Update(AUDIOGRAMRECID, Original_AUDIOMETRYRECID, Original_CONTENTTYPE, Original_EARSIDE, STIMULUS0250, STIMULUS0500, STIMULUS0750, STIMULUS1000, STIMULUS1500, STIMULUS2000, STIMULUS3000, STIMULUS4000, STIMULUS6000, STIMULUS8000, MASKED0250, MASKED0500, MASKED0750, MASKED1000, MASKED1500, MASKED2000, MASKED3000, MASKED4000, MASKED6000, MASKED8000, Original_AUDIOGRAMRECID, Original_AUDIOMETRYRECID, Original_CONTENTTYPE, Original_EARSIDE, Original_STIMULUS0250, Original_STIMULUS0500, Original_STIMULUS0750, Original_STIMULUS1000, Original_STIMULUS1500, Original_STIMULUS2000, Original_STIMULUS3000, Original_STIMULUS4000, Original_STIMULUS6000, Original_STIMULUS8000, Original_MASKED0250, Original_MASKED0500, Original_MASKED0750, Original_MASKED1000, Original_MASKED1500, Original_MASKED2000, Original_MASKED3000, Original_MASKED4000, Original_MASKED6000, Original_MASKED8000);
        }
    }
}
#pragma warning restore 1591
