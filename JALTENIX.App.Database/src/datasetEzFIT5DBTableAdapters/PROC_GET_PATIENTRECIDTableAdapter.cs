/*
 * Reads the PATIENTRECID value returned by the PROC_GET_PATIENTRECID procedure into the typed
 * PROC_GET_PATIENTRECID table of datasetEzFIT5DB over a Firebird connection. The adapter, the
 * connection and a one-element command array are created on demand by their getters and kept for
 * the life of the instance. Fill uses them in sequence: it installs the stored query as the select
 * command, clears the target table when ClearBeforeFill is set, and lets the adapter run the query
 * and copy the column through the mapping. The disabled warning is the compiler's
 * missing-XML-comment warning for public members.
 */
#pragma warning disable 1591

namespace JALTENIX.App.Database.datasetEzFIT5DBTableAdapters {
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=10.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public partial class PROC_GET_PATIENTRECIDTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        /// InitAdapter creates this on the first read of Adapter, together with the mapping that
        /// sends the result into the typed table.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
        
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;
        
        /// <summary>
        /// The array has one command, at index 0, which Fill uses as its select; it is created on
        /// the first read of CommandCollection.
        /// </summary>
        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;
        
        /// <summary>
        /// True makes Fill delete existing rows first, so the table ends up holding only what the
        /// current query returned.
        /// </summary>
        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public PROC_GET_PATIENTRECIDTableAdapter() {
            // Clearing is the default, so a repeated Fill on one table does not keep the rows
            // loaded by the previous call.
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::FirebirdSql.Data.FirebirdClient.FbDataAdapter Adapter {
            get {
                // Because of the null check, InitAdapter runs once per instance and the same
                // adapter is returned afterwards.
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::FirebirdSql.Data.FirebirdClient.FbConnection Connection {
            get {
                if ((this._connection == null)) {
                    // The ezFIT5DB_localhost setting is read into the connection string only here,
                    // on first access, so a later change to the setting does not affect a
                    // connection already created.
                    this.InitConnection();
                }
                return this._connection;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::FirebirdSql.Data.FirebirdClient.FbCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    // Created once and then reused, so all Fill calls on this instance share one
                    // command object.
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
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
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            this._adapter = new global::FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            // "Table" is the default name a DbDataAdapter gives its first result set, which makes
            // this mapping apply to the select's rows.
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "PROC_GET_PATIENTRECID";
            // Identical names on both sides; the entry only binds the returned column to the typed
            // column.
            tableMapping.ColumnMappings.Add("PATIENTRECID", "PATIENTRECID");
            this._adapter.TableMappings.Add(tableMapping);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::FirebirdSql.Data.FirebirdClient.FbConnection();
            this._connection.ConnectionString = global::JALTENIX.App.Database.Properties.Settings.Default.ezFIT5DB_localhost;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            // The selectable procedure returns one row holding the next key of its generator.
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[1];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // Reading the Connection property builds the connection if it is still missing, so the
            // command always receives a non-null one.
            this._commandCollection[0].Connection = this.Connection;
            // Firebird treats double-quoted identifiers as case-sensitive, so the uppercase names
            // must match the stored names exactly.
            this._commandCollection[0].CommandText = "SELECT \"PATIENTRECID\" FROM \"PROC_GET_PATIENTRECID\"";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(datasetEzFIT5DB.PROC_GET_PATIENTRECIDDataTable dataTable) {
            // Reassigned on every call; on the first call, reading these properties builds the
            // adapter, the command array and the connection.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                // A null argument throws here before any query runs; with ClearBeforeFill false,
                // the null is handed to Adapter.Fill, which rejects it.
                dataTable.Clear();
            }
            // DbDataAdapter.Fill opens the connection if it is closed and closes it again
            // afterwards. The returned count is the number of rows added or refreshed, so one
            // returned row gives 1.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
    }
}

#pragma warning restore 1591
