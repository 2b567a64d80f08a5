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
    public partial class INSTRUMENTPARAMSTableAdapter : global::System.ComponentModel.Component {
        
        private global::FirebirdSql.Data.FirebirdClient.FbDataAdapter _adapter;
        
        private global::FirebirdSql.Data.FirebirdClient.FbConnection _connection;
        
        private global::FirebirdSql.Data.FirebirdClient.FbTransaction _transaction;
        
        private global::FirebirdSql.Data.FirebirdClient.FbCommand[] _commandCollection;
        
        private bool _clearBeforeFill;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public INSTRUMENTPARAMSTableAdapter() {
            this.ClearBeforeFill = true;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected internal global::FirebirdSql.Data.FirebirdClient.FbDataAdapter Adapter {
            get {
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
                    this.InitConnection();
                }
                return this._connection;
            }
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
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        this.CommandCollection[i].Connection = value;
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal global::FirebirdSql.Data.FirebirdClient.FbTransaction Transaction {
            get {
                return this._transaction;
            }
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
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected global::FirebirdSql.Data.FirebirdClient.FbCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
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
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "INSTRUMENTPARAMS";
            tableMapping.ColumnMappings.Add("RECID", "RECID");
            tableMapping.ColumnMappings.Add("FITSESSIONRECID", "FITSESSIONRECID");
            tableMapping.ColumnMappings.Add("PRODUCTCODE", "PRODUCTCODE");
            tableMapping.ColumnMappings.Add("EARSIDE", "EARSIDE");
            tableMapping.ColumnMappings.Add("PRODUCTNAME", "PRODUCTNAME");
            tableMapping.ColumnMappings.Add("SERIALNUM", "SERIALNUM");
            tableMapping.ColumnMappings.Add("MAXMEMORIES", "MAXMEMORIES");
            tableMapping.ColumnMappings.Add("AUTOFITENV1", "AUTOFITENV1");
            tableMapping.ColumnMappings.Add("AUTOFITENV2", "AUTOFITENV2");
            tableMapping.ColumnMappings.Add("AUTOFITENV3", "AUTOFITENV3");
            tableMapping.ColumnMappings.Add("AUTOFITENV4", "AUTOFITENV4");
            tableMapping.ColumnMappings.Add("AUTOFITENV5", "AUTOFITENV5");
            tableMapping.ColumnMappings.Add("PARAMSDATAFORMAT", "PARAMSDATAFORMAT");
            tableMapping.ColumnMappings.Add("PARAMSCONFIG", "PARAMSCONFIG");
            tableMapping.ColumnMappings.Add("PARAMSCUSTOM", "PARAMSCUSTOM");
            tableMapping.ColumnMappings.Add("PARAMSMEMORY", "PARAMSMEMORY");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DELETE FROM \"INSTRUMENTPARAMS\" WHERE ((\"RECID\" = @Original_RECID) AND (\"FITSESSIO" +
                "NRECID\" = @Original_FITSESSIONRECID) AND (\"PRODUCTCODE\" = @Original_PRODUCTCOD" +
                "E) AND (\"EARSIDE\" = @Original_EARSIDE) AND (\"PRODUCTNAME\" = @Original_PRODUCTNAME" +
                ") AND (\"SERIALNUM\" = @Original_SERIALNUM) AND (\"MAXMEMORIES\" = @Original_MAXMEMO" +
                "RIES) AND (\"AUTOFITENV1\" = @Original_AUTOFITENV1) AND (\"AUTOFITENV2\" = @Origin" +
                "al_AUTOFITENV2) AND (\"AUTOFITENV3\" = @Original_AUTOFITENV3) AND (\"AUTOFITENV4\" =" +
                " @Original_AUTOFITENV4) AND (\"AUTOFITENV5\" = @Original_AUTOFITENV5) AND (\"PARAMS" +
                "DATAFORMAT\" = @Original_PARAMSDATAFORMAT))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_DeleteCommand_Parameter1 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_DeleteCommand_Parameter1.ParameterName = "@Original_RECID";
            @__Adapter_DeleteCommand_Parameter1.DbType = global::System.Data.DbType.Int32;
            @__Adapter_DeleteCommand_Parameter1.Size = 4;
            @__Adapter_DeleteCommand_Parameter1.IsNullable = true;
            @__Adapter_DeleteCommand_Parameter1.SourceColumn = "RECID";
            @__Adapter_DeleteCommand_Parameter1.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(@__Adapter_DeleteCommand_Parameter1);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_DeleteCommand_Parameter2 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_DeleteCommand_Parameter2.ParameterName = "@Original_FITSESSIONRECID";
            @__Adapter_DeleteCommand_Parameter2.DbType = global::System.Data.DbType.Int32;
            @__Adapter_DeleteCommand_Parameter2.Size = 4;
            @__Adapter_DeleteCommand_Parameter2.IsNullable = true;
            @__Adapter_DeleteCommand_Parameter2.SourceColumn = "FITSESSIONRECID";
            @__Adapter_DeleteCommand_Parameter2.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(@__Adapter_DeleteCommand_Parameter2);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_DeleteCommand_Parameter3 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_DeleteCommand_Parameter3.ParameterName = "@Original_PRODUCTCODE";
            @__Adapter_DeleteCommand_Parameter3.Size = 25;
            @__Adapter_DeleteCommand_Parameter3.IsNullable = true;
            @__Adapter_DeleteCommand_Parameter3.SourceColumn = "PRODUCTCODE";
            @__Adapter_DeleteCommand_Parameter3.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(@__Adapter_DeleteCommand_Parameter3);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_DeleteCommand_Parameter4 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_DeleteCommand_Parameter4.ParameterName = "@Original_EARSIDE";
            @__Adapter_DeleteCommand_Parameter4.DbType = global::System.Data.DbType.Int16;
            @__Adapter_DeleteCommand_Parameter4.Size = 2;
            @__Adapter_DeleteCommand_Parameter4.IsNullable = true;
            @__Adapter_DeleteCommand_Parameter4.SourceColumn = "EARSIDE";
            @__Adapter_DeleteCommand_Parameter4.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(@__Adapter_DeleteCommand_Parameter4);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_DeleteCommand_Parameter5 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_DeleteCommand_Parameter5.ParameterName = "@Original_PRODUCTNAME";
            @__Adapter_DeleteCommand_Parameter5.Size = 25;
            @__Adapter_DeleteCommand_Parameter5.IsNullable = true;
            @__Adapter_DeleteCommand_Parameter5.SourceColumn = "PRODUCTNAME";
            @__Adapter_DeleteCommand_Parameter5.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(@__Adapter_DeleteCommand_Parameter5);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_DeleteCommand_Parameter6 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_DeleteCommand_Parameter6.ParameterName = "@Original_SERIALNUM";
            @__Adapter_DeleteCommand_Parameter6.Size = 12;
            @__Adapter_DeleteCommand_Parameter6.IsNullable = true;
            @__Adapter_DeleteCommand_Parameter6.SourceColumn = "SERIALNUM";
            @__Adapter_DeleteCommand_Parameter6.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(@__Adapter_DeleteCommand_Parameter6);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_DeleteCommand_Parameter7 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_DeleteCommand_Parameter7.ParameterName = "@Original_MAXMEMORIES";
            @__Adapter_DeleteCommand_Parameter7.DbType = global::System.Data.DbType.Int16;
            @__Adapter_DeleteCommand_Parameter7.Size = 2;
            @__Adapter_DeleteCommand_Parameter7.IsNullable = true;
            @__Adapter_DeleteCommand_Parameter7.SourceColumn = "MAXMEMORIES";
            @__Adapter_DeleteCommand_Parameter7.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(@__Adapter_DeleteCommand_Parameter7);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_DeleteCommand_Parameter8 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_DeleteCommand_Parameter8.ParameterName = "@Original_AUTOFITENV1";
            @__Adapter_DeleteCommand_Parameter8.DbType = global::System.Data.DbType.Int16;
            @__Adapter_DeleteCommand_Parameter8.Size = 2;
            @__Adapter_DeleteCommand_Parameter8.IsNullable = true;
            @__Adapter_DeleteCommand_Parameter8.SourceColumn = "AUTOFITENV1";
            @__Adapter_DeleteCommand_Parameter8.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(@__Adapter_DeleteCommand_Parameter8);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_DeleteCommand_Parameter9 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_DeleteCommand_Parameter9.ParameterName = "@Original_AUTOFITENV2";
            @__Adapter_DeleteCommand_Parameter9.DbType = global::System.Data.DbType.Int16;
            @__Adapter_DeleteCommand_Parameter9.Size = 2;
            @__Adapter_DeleteCommand_Parameter9.IsNullable = true;
            @__Adapter_DeleteCommand_Parameter9.SourceColumn = "AUTOFITENV2";
            @__Adapter_DeleteCommand_Parameter9.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(@__Adapter_DeleteCommand_Parameter9);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_DeleteCommand_Parameter10 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_DeleteCommand_Parameter10.ParameterName = "@Original_AUTOFITENV3";
            @__Adapter_DeleteCommand_Parameter10.DbType = global::System.Data.DbType.Int16;
            @__Adapter_DeleteCommand_Parameter10.Size = 2;
            @__Adapter_DeleteCommand_Parameter10.IsNullable = true;
            @__Adapter_DeleteCommand_Parameter10.SourceColumn = "AUTOFITENV3";
            @__Adapter_DeleteCommand_Parameter10.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(@__Adapter_DeleteCommand_Parameter10);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_DeleteCommand_Parameter11 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_DeleteCommand_Parameter11.ParameterName = "@Original_AUTOFITENV4";
            @__Adapter_DeleteCommand_Parameter11.DbType = global::System.Data.DbType.Int16;
            @__Adapter_DeleteCommand_Parameter11.Size = 2;
            @__Adapter_DeleteCommand_Parameter11.IsNullable = true;
            @__Adapter_DeleteCommand_Parameter11.SourceColumn = "AUTOFITENV4";
            @__Adapter_DeleteCommand_Parameter11.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(@__Adapter_DeleteCommand_Parameter11);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_DeleteCommand_Parameter12 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_DeleteCommand_Parameter12.ParameterName = "@Original_AUTOFITENV5";
            @__Adapter_DeleteCommand_Parameter12.DbType = global::System.Data.DbType.Int16;
            @__Adapter_DeleteCommand_Parameter12.Size = 2;
            @__Adapter_DeleteCommand_Parameter12.IsNullable = true;
            @__Adapter_DeleteCommand_Parameter12.SourceColumn = "AUTOFITENV5";
            @__Adapter_DeleteCommand_Parameter12.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(@__Adapter_DeleteCommand_Parameter12);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_DeleteCommand_Parameter13 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_DeleteCommand_Parameter13.ParameterName = "@Original_PARAMSDATAFORMAT";
            @__Adapter_DeleteCommand_Parameter13.DbType = global::System.Data.DbType.Int16;
            @__Adapter_DeleteCommand_Parameter13.Size = 2;
            @__Adapter_DeleteCommand_Parameter13.IsNullable = true;
            @__Adapter_DeleteCommand_Parameter13.SourceColumn = "PARAMSDATAFORMAT";
            @__Adapter_DeleteCommand_Parameter13.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(@__Adapter_DeleteCommand_Parameter13);
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = @"INSERT INTO ""INSTRUMENTPARAMS"" (""RECID"", ""FITSESSIONRECID"", ""PRODUCTCODE"", ""EARSIDE"", ""PRODUCTNAME"", ""SERIALNUM"", ""MAXMEMORIES"", ""AUTOFITENV1"", ""AUTOFITENV2"", ""AUTOFITENV3"", ""AUTOFITENV4"", ""AUTOFITENV5"", ""PARAMSDATAFORMAT"", ""PARAMSCONFIG"", ""PARAMSCUSTOM"", ""PARAMSMEMORY"") VALUES (@RECID, @FITSESSIONRECID, @PRODUCTCODE, @EARSIDE, @PRODUCTNAME, @SERIALNUM, @MAXMEMORIES, @AUTOFITENV1, @AUTOFITENV2, @AUTOFITENV3, @AUTOFITENV4, @AUTOFITENV5, @PARAMSDATAFORMAT, @PARAMSCONFIG, @PARAMSCUSTOM, @PARAMSMEMORY)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter1 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter1.ParameterName = "@RECID";
            @__Adapter_InsertCommand_Parameter1.DbType = global::System.Data.DbType.Int32;
            @__Adapter_InsertCommand_Parameter1.Size = 4;
            @__Adapter_InsertCommand_Parameter1.IsNullable = true;
            @__Adapter_InsertCommand_Parameter1.SourceColumn = "RECID";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter1);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter2 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter2.ParameterName = "@FITSESSIONRECID";
            @__Adapter_InsertCommand_Parameter2.DbType = global::System.Data.DbType.Int32;
            @__Adapter_InsertCommand_Parameter2.Size = 4;
            @__Adapter_InsertCommand_Parameter2.IsNullable = true;
            @__Adapter_InsertCommand_Parameter2.SourceColumn = "FITSESSIONRECID";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter2);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter3 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter3.ParameterName = "@PRODUCTCODE";
            @__Adapter_InsertCommand_Parameter3.Size = 25;
            @__Adapter_InsertCommand_Parameter3.IsNullable = true;
            @__Adapter_InsertCommand_Parameter3.SourceColumn = "PRODUCTCODE";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter3);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter4 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter4.ParameterName = "@EARSIDE";
            @__Adapter_InsertCommand_Parameter4.DbType = global::System.Data.DbType.Int16;
            @__Adapter_InsertCommand_Parameter4.Size = 2;
            @__Adapter_InsertCommand_Parameter4.IsNullable = true;
            @__Adapter_InsertCommand_Parameter4.SourceColumn = "EARSIDE";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter4);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter5 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter5.ParameterName = "@PRODUCTNAME";
            @__Adapter_InsertCommand_Parameter5.Size = 25;
            @__Adapter_InsertCommand_Parameter5.IsNullable = true;
            @__Adapter_InsertCommand_Parameter5.SourceColumn = "PRODUCTNAME";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter5);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter6 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter6.ParameterName = "@SERIALNUM";
            @__Adapter_InsertCommand_Parameter6.Size = 12;
            @__Adapter_InsertCommand_Parameter6.IsNullable = true;
            @__Adapter_InsertCommand_Parameter6.SourceColumn = "SERIALNUM";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter6);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter7 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter7.ParameterName = "@MAXMEMORIES";
            @__Adapter_InsertCommand_Parameter7.DbType = global::System.Data.DbType.Int16;
            @__Adapter_InsertCommand_Parameter7.Size = 2;
            @__Adapter_InsertCommand_Parameter7.IsNullable = true;
            @__Adapter_InsertCommand_Parameter7.SourceColumn = "MAXMEMORIES";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter7);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter8 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter8.ParameterName = "@AUTOFITENV1";
            @__Adapter_InsertCommand_Parameter8.DbType = global::System.Data.DbType.Int16;
            @__Adapter_InsertCommand_Parameter8.Size = 2;
            @__Adapter_InsertCommand_Parameter8.IsNullable = true;
            @__Adapter_InsertCommand_Parameter8.SourceColumn = "AUTOFITENV1";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter8);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter9 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter9.ParameterName = "@AUTOFITENV2";
            @__Adapter_InsertCommand_Parameter9.DbType = global::System.Data.DbType.Int16;
            @__Adapter_InsertCommand_Parameter9.Size = 2;
            @__Adapter_InsertCommand_Parameter9.IsNullable = true;
            @__Adapter_InsertCommand_Parameter9.SourceColumn = "AUTOFITENV2";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter9);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter10 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter10.ParameterName = "@AUTOFITENV3";
            @__Adapter_InsertCommand_Parameter10.DbType = global::System.Data.DbType.Int16;
            @__Adapter_InsertCommand_Parameter10.Size = 2;
            @__Adapter_InsertCommand_Parameter10.IsNullable = true;
            @__Adapter_InsertCommand_Parameter10.SourceColumn = "AUTOFITENV3";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter10);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter11 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter11.ParameterName = "@AUTOFITENV4";
            @__Adapter_InsertCommand_Parameter11.DbType = global::System.Data.DbType.Int16;
            @__Adapter_InsertCommand_Parameter11.Size = 2;
            @__Adapter_InsertCommand_Parameter11.IsNullable = true;
            @__Adapter_InsertCommand_Parameter11.SourceColumn = "AUTOFITENV4";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter11);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter12 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter12.ParameterName = "@AUTOFITENV5";
            @__Adapter_InsertCommand_Parameter12.DbType = global::System.Data.DbType.Int16;
            @__Adapter_InsertCommand_Parameter12.Size = 2;
            @__Adapter_InsertCommand_Parameter12.IsNullable = true;
            @__Adapter_InsertCommand_Parameter12.SourceColumn = "AUTOFITENV5";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter12);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter13 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter13.ParameterName = "@PARAMSDATAFORMAT";
            @__Adapter_InsertCommand_Parameter13.DbType = global::System.Data.DbType.Int16;
            @__Adapter_InsertCommand_Parameter13.Size = 2;
            @__Adapter_InsertCommand_Parameter13.IsNullable = true;
            @__Adapter_InsertCommand_Parameter13.SourceColumn = "PARAMSDATAFORMAT";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter13);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter14 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter14.ParameterName = "@PARAMSCONFIG";
            @__Adapter_InsertCommand_Parameter14.DbType = global::System.Data.DbType.Binary;
            @__Adapter_InsertCommand_Parameter14.Size = 2147483647;
            @__Adapter_InsertCommand_Parameter14.IsNullable = true;
            @__Adapter_InsertCommand_Parameter14.SourceColumn = "PARAMSCONFIG";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter14);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter15 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter15.ParameterName = "@PARAMSCUSTOM";
            @__Adapter_InsertCommand_Parameter15.DbType = global::System.Data.DbType.Binary;
            @__Adapter_InsertCommand_Parameter15.Size = 2147483647;
            @__Adapter_InsertCommand_Parameter15.IsNullable = true;
            @__Adapter_InsertCommand_Parameter15.SourceColumn = "PARAMSCUSTOM";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter15);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_InsertCommand_Parameter16 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_InsertCommand_Parameter16.ParameterName = "@PARAMSMEMORY";
            @__Adapter_InsertCommand_Parameter16.DbType = global::System.Data.DbType.Binary;
            @__Adapter_InsertCommand_Parameter16.Size = 2147483647;
            @__Adapter_InsertCommand_Parameter16.IsNullable = true;
            @__Adapter_InsertCommand_Parameter16.SourceColumn = "PARAMSMEMORY";
            this._adapter.InsertCommand.Parameters.Add(@__Adapter_InsertCommand_Parameter16);
            this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = @"UPDATE ""INSTRUMENTPARAMS"" SET ""RECID"" = @RECID, ""FITSESSIONRECID"" = @FITSESSIONRECID, ""PRODUCTCODE"" = @PRODUCTCODE, ""EARSIDE"" = @EARSIDE, ""PRODUCTNAME"" = @PRODUCTNAME, ""SERIALNUM"" = @SERIALNUM, ""MAXMEMORIES"" = @MAXMEMORIES, ""AUTOFITENV1"" = @AUTOFITENV1, ""AUTOFITENV2"" = @AUTOFITENV2, ""AUTOFITENV3"" = @AUTOFITENV3, ""AUTOFITENV4"" = @AUTOFITENV4, ""AUTOFITENV5"" = @AUTOFITENV5, ""PARAMSDATAFORMAT"" = @PARAMSDATAFORMAT, ""PARAMSCONFIG"" = @PARAMSCONFIG, ""PARAMSCUSTOM"" = @PARAMSCUSTOM, ""PARAMSMEMORY"" = @PARAMSMEMORY WHERE ((""RECID"" = @Original_RECID) AND (""FITSESSIONRECID"" = @Original_FITSESSIONRECID) AND (""PRODUCTCODE"" = @Original_PRODUCTCODE) AND (""EARSIDE"" = @Original_EARSIDE) AND (""PRODUCTNAME"" = @Original_PRODUCTNAME) AND (""SERIALNUM"" = @Original_SERIALNUM) AND (""MAXMEMORIES"" = @Original_MAXMEMORIES) AND (""AUTOFITENV1"" = @Original_AUTOFITENV1) AND (""AUTOFITENV2"" = @Original_AUTOFITENV2) AND (""AUTOFITENV3"" = @Original_AUTOFITENV3) AND (""AUTOFITENV4"" = @Original_AUTOFITENV4) AND (""AUTOFITENV5"" = @Original_AUTOFITENV5) AND (""PARAMSDATAFORMAT"" = @Original_PARAMSDATAFORMAT))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter1 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter1.ParameterName = "@RECID";
            @__Adapter_UpdateCommand_Parameter1.DbType = global::System.Data.DbType.Int32;
            @__Adapter_UpdateCommand_Parameter1.Size = 4;
            @__Adapter_UpdateCommand_Parameter1.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter1.SourceColumn = "RECID";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter1);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter2 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter2.ParameterName = "@FITSESSIONRECID";
            @__Adapter_UpdateCommand_Parameter2.DbType = global::System.Data.DbType.Int32;
            @__Adapter_UpdateCommand_Parameter2.Size = 4;
            @__Adapter_UpdateCommand_Parameter2.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter2.SourceColumn = "FITSESSIONRECID";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter2);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter3 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter3.ParameterName = "@PRODUCTCODE";
            @__Adapter_UpdateCommand_Parameter3.Size = 25;
            @__Adapter_UpdateCommand_Parameter3.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter3.SourceColumn = "PRODUCTCODE";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter3);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter4 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter4.ParameterName = "@EARSIDE";
            @__Adapter_UpdateCommand_Parameter4.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter4.Size = 2;
            @__Adapter_UpdateCommand_Parameter4.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter4.SourceColumn = "EARSIDE";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter4);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter5 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter5.ParameterName = "@PRODUCTNAME";
            @__Adapter_UpdateCommand_Parameter5.Size = 25;
            @__Adapter_UpdateCommand_Parameter5.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter5.SourceColumn = "PRODUCTNAME";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter5);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter6 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter6.ParameterName = "@SERIALNUM";
            @__Adapter_UpdateCommand_Parameter6.Size = 12;
            @__Adapter_UpdateCommand_Parameter6.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter6.SourceColumn = "SERIALNUM";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter6);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter7 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter7.ParameterName = "@MAXMEMORIES";
            @__Adapter_UpdateCommand_Parameter7.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter7.Size = 2;
            @__Adapter_UpdateCommand_Parameter7.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter7.SourceColumn = "MAXMEMORIES";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter7);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter8 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter8.ParameterName = "@AUTOFITENV1";
            @__Adapter_UpdateCommand_Parameter8.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter8.Size = 2;
            @__Adapter_UpdateCommand_Parameter8.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter8.SourceColumn = "AUTOFITENV1";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter8);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter9 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter9.ParameterName = "@AUTOFITENV2";
            @__Adapter_UpdateCommand_Parameter9.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter9.Size = 2;
            @__Adapter_UpdateCommand_Parameter9.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter9.SourceColumn = "AUTOFITENV2";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter9);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter10 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter10.ParameterName = "@AUTOFITENV3";
            @__Adapter_UpdateCommand_Parameter10.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter10.Size = 2;
            @__Adapter_UpdateCommand_Parameter10.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter10.SourceColumn = "AUTOFITENV3";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter10);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter11 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter11.ParameterName = "@AUTOFITENV4";
            @__Adapter_UpdateCommand_Parameter11.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter11.Size = 2;
            @__Adapter_UpdateCommand_Parameter11.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter11.SourceColumn = "AUTOFITENV4";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter11);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter12 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter12.ParameterName = "@AUTOFITENV5";
            @__Adapter_UpdateCommand_Parameter12.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter12.Size = 2;
            @__Adapter_UpdateCommand_Parameter12.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter12.SourceColumn = "AUTOFITENV5";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter12);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter13 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter13.ParameterName = "@PARAMSDATAFORMAT";
            @__Adapter_UpdateCommand_Parameter13.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter13.Size = 2;
            @__Adapter_UpdateCommand_Parameter13.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter13.SourceColumn = "PARAMSDATAFORMAT";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter13);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter14 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter14.ParameterName = "@PARAMSCONFIG";
            @__Adapter_UpdateCommand_Parameter14.DbType = global::System.Data.DbType.Binary;
            @__Adapter_UpdateCommand_Parameter14.Size = 2147483647;
            @__Adapter_UpdateCommand_Parameter14.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter14.SourceColumn = "PARAMSCONFIG";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter14);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter15 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter15.ParameterName = "@PARAMSCUSTOM";
            @__Adapter_UpdateCommand_Parameter15.DbType = global::System.Data.DbType.Binary;
            @__Adapter_UpdateCommand_Parameter15.Size = 2147483647;
            @__Adapter_UpdateCommand_Parameter15.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter15.SourceColumn = "PARAMSCUSTOM";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter15);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter16 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter16.ParameterName = "@PARAMSMEMORY";
            @__Adapter_UpdateCommand_Parameter16.DbType = global::System.Data.DbType.Binary;
            @__Adapter_UpdateCommand_Parameter16.Size = 2147483647;
            @__Adapter_UpdateCommand_Parameter16.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter16.SourceColumn = "PARAMSMEMORY";
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter16);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter17 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter17.ParameterName = "@Original_RECID";
            @__Adapter_UpdateCommand_Parameter17.DbType = global::System.Data.DbType.Int32;
            @__Adapter_UpdateCommand_Parameter17.Size = 4;
            @__Adapter_UpdateCommand_Parameter17.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter17.SourceColumn = "RECID";
            @__Adapter_UpdateCommand_Parameter17.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter17);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter18 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter18.ParameterName = "@Original_FITSESSIONRECID";
            @__Adapter_UpdateCommand_Parameter18.DbType = global::System.Data.DbType.Int32;
            @__Adapter_UpdateCommand_Parameter18.Size = 4;
            @__Adapter_UpdateCommand_Parameter18.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter18.SourceColumn = "FITSESSIONRECID";
            @__Adapter_UpdateCommand_Parameter18.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter18);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter19 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter19.ParameterName = "@Original_PRODUCTCODE";
            @__Adapter_UpdateCommand_Parameter19.Size = 25;
            @__Adapter_UpdateCommand_Parameter19.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter19.SourceColumn = "PRODUCTCODE";
            @__Adapter_UpdateCommand_Parameter19.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter19);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter20 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter20.ParameterName = "@Original_EARSIDE";
            @__Adapter_UpdateCommand_Parameter20.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter20.Size = 2;
            @__Adapter_UpdateCommand_Parameter20.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter20.SourceColumn = "EARSIDE";
            @__Adapter_UpdateCommand_Parameter20.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter20);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter21 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter21.ParameterName = "@Original_PRODUCTNAME";
            @__Adapter_UpdateCommand_Parameter21.Size = 25;
            @__Adapter_UpdateCommand_Parameter21.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter21.SourceColumn = "PRODUCTNAME";
            @__Adapter_UpdateCommand_Parameter21.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter21);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter22 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter22.ParameterName = "@Original_SERIALNUM";
            @__Adapter_UpdateCommand_Parameter22.Size = 12;
            @__Adapter_UpdateCommand_Parameter22.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter22.SourceColumn = "SERIALNUM";
            @__Adapter_UpdateCommand_Parameter22.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter22);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter23 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter23.ParameterName = "@Original_MAXMEMORIES";
            @__Adapter_UpdateCommand_Parameter23.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter23.Size = 2;
            @__Adapter_UpdateCommand_Parameter23.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter23.SourceColumn = "MAXMEMORIES";
            @__Adapter_UpdateCommand_Parameter23.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter23);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter24 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter24.ParameterName = "@Original_AUTOFITENV1";
            @__Adapter_UpdateCommand_Parameter24.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter24.Size = 2;
            @__Adapter_UpdateCommand_Parameter24.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter24.SourceColumn = "AUTOFITENV1";
            @__Adapter_UpdateCommand_Parameter24.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter24);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter25 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter25.ParameterName = "@Original_AUTOFITENV2";
            @__Adapter_UpdateCommand_Parameter25.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter25.Size = 2;
            @__Adapter_UpdateCommand_Parameter25.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter25.SourceColumn = "AUTOFITENV2";
            @__Adapter_UpdateCommand_Parameter25.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter25);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter26 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter26.ParameterName = "@Original_AUTOFITENV3";
            @__Adapter_UpdateCommand_Parameter26.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter26.Size = 2;
            @__Adapter_UpdateCommand_Parameter26.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter26.SourceColumn = "AUTOFITENV3";
            @__Adapter_UpdateCommand_Parameter26.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter26);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter27 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter27.ParameterName = "@Original_AUTOFITENV4";
            @__Adapter_UpdateCommand_Parameter27.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter27.Size = 2;
            @__Adapter_UpdateCommand_Parameter27.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter27.SourceColumn = "AUTOFITENV4";
            @__Adapter_UpdateCommand_Parameter27.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter27);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter28 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter28.ParameterName = "@Original_AUTOFITENV5";
            @__Adapter_UpdateCommand_Parameter28.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter28.Size = 2;
            @__Adapter_UpdateCommand_Parameter28.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter28.SourceColumn = "AUTOFITENV5";
            @__Adapter_UpdateCommand_Parameter28.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter28);
            global::FirebirdSql.Data.FirebirdClient.FbParameter @__Adapter_UpdateCommand_Parameter29 = new global::FirebirdSql.Data.FirebirdClient.FbParameter();
            @__Adapter_UpdateCommand_Parameter29.ParameterName = "@Original_PARAMSDATAFORMAT";
            @__Adapter_UpdateCommand_Parameter29.DbType = global::System.Data.DbType.Int16;
            @__Adapter_UpdateCommand_Parameter29.Size = 2;
            @__Adapter_UpdateCommand_Parameter29.IsNullable = true;
            @__Adapter_UpdateCommand_Parameter29.SourceColumn = "PARAMSDATAFORMAT";
            @__Adapter_UpdateCommand_Parameter29.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(@__Adapter_UpdateCommand_Parameter29);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::FirebirdSql.Data.FirebirdClient.FbConnection();
            this._connection.ConnectionString = Properties.Settings.Default.ezFIT5DB_localhost;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[1];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SELECT \"RECID\", \"FITSESSIONRECID\", \"PRODUCTCODE\", \"EARSIDE\", \"PRODUCTNAME\", \"S" +
                "ERIALNUM\", \"MAXMEMORIES\", \"AUTOFITENV1\", \"AUTOFITENV2\", \"AUTOFITENV3\", \"AUTOFITENV4" +
                "\", \"AUTOFITENV5\", \"PARAMSDATAFORMAT\", \"PARAMSCONFIG\", \"PARAMSCUSTOM\", \"PARAMSMEMO" +
                "RY\" FROM \"INSTRUMENTPARAMS\"";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(datasetEzFIT5DB.INSTRUMENTPARAMSDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual datasetEzFIT5DB.INSTRUMENTPARAMSDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            datasetEzFIT5DB.INSTRUMENTPARAMSDataTable dataTable = new datasetEzFIT5DB.INSTRUMENTPARAMSDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(datasetEzFIT5DB.INSTRUMENTPARAMSDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(datasetEzFIT5DB dataSet) {
            return this.Adapter.Update(dataSet, "INSTRUMENTPARAMS");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(int Original_RECID, int Original_FITSESSIONRECID, string Original_PRODUCTCODE, short Original_EARSIDE, string Original_PRODUCTNAME, string Original_SERIALNUM, short Original_MAXMEMORIES, short Original_AUTOFITENV1, short Original_AUTOFITENV2, short Original_AUTOFITENV3, short Original_AUTOFITENV4, short Original_AUTOFITENV5, short Original_PARAMSDATAFORMAT) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((int)(Original_RECID));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((int)(Original_FITSESSIONRECID));
            if ((Original_PRODUCTCODE == null)) {
                throw new global::System.ArgumentNullException("Original_PRODUCTCODE");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((string)(Original_PRODUCTCODE));
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((short)(Original_EARSIDE));
            if ((Original_PRODUCTNAME == null)) {
                throw new global::System.ArgumentNullException("Original_PRODUCTNAME");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((string)(Original_PRODUCTNAME));
            }
            if ((Original_SERIALNUM == null)) {
                throw new global::System.ArgumentNullException("Original_SERIALNUM");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((string)(Original_SERIALNUM));
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = ((short)(Original_MAXMEMORIES));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = ((short)(Original_AUTOFITENV1));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[8])).Value = ((short)(Original_AUTOFITENV2));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[9])).Value = ((short)(Original_AUTOFITENV3));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[10])).Value = ((short)(Original_AUTOFITENV4));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[11])).Value = ((short)(Original_AUTOFITENV5));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.DeleteCommand.Parameters[12])).Value = ((short)(Original_PARAMSDATAFORMAT));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
                if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                            != global::System.Data.ConnectionState.Open)) {
                    this.Adapter.DeleteCommand.Connection.Open();
                }
            try {
                int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(int RECID, int FITSESSIONRECID, string PRODUCTCODE, short EARSIDE, string PRODUCTNAME, string SERIALNUM, short MAXMEMORIES, short AUTOFITENV1, short AUTOFITENV2, short AUTOFITENV3, short AUTOFITENV4, short AUTOFITENV5, short PARAMSDATAFORMAT, byte[] PARAMSCONFIG, byte[] PARAMSCUSTOM, byte[] PARAMSMEMORY) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((int)(RECID));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((int)(FITSESSIONRECID));
            if ((PRODUCTCODE == null)) {
                throw new global::System.ArgumentNullException("PRODUCTCODE");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((string)(PRODUCTCODE));
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((short)(EARSIDE));
            if ((PRODUCTNAME == null)) {
                throw new global::System.ArgumentNullException("PRODUCTNAME");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((string)(PRODUCTNAME));
            }
            if ((SERIALNUM == null)) {
                throw new global::System.ArgumentNullException("SERIALNUM");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((string)(SERIALNUM));
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((short)(MAXMEMORIES));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((short)(AUTOFITENV1));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((short)(AUTOFITENV2));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((short)(AUTOFITENV3));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = ((short)(AUTOFITENV4));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = ((short)(AUTOFITENV5));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = ((short)(PARAMSDATAFORMAT));
            if ((PARAMSCONFIG == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = ((byte[])(PARAMSCONFIG));
            }
            if ((PARAMSCUSTOM == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = ((byte[])(PARAMSCUSTOM));
            }
            if ((PARAMSMEMORY == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = ((byte[])(PARAMSMEMORY));
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
                if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                            != global::System.Data.ConnectionState.Open)) {
                    this.Adapter.InsertCommand.Connection.Open();
                }
            try {
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(int RECID, int FITSESSIONRECID, string PRODUCTCODE, short EARSIDE, string PRODUCTNAME, string SERIALNUM, short MAXMEMORIES, short AUTOFITENV1, short AUTOFITENV2, short AUTOFITENV3, short AUTOFITENV4, short AUTOFITENV5, short PARAMSDATAFORMAT, byte[] PARAMSCONFIG, byte[] PARAMSCUSTOM, byte[] PARAMSMEMORY, int Original_RECID, int Original_FITSESSIONRECID, string Original_PRODUCTCODE, short Original_EARSIDE, string Original_PRODUCTNAME, string Original_SERIALNUM, short Original_MAXMEMORIES, short Original_AUTOFITENV1, short Original_AUTOFITENV2, short Original_AUTOFITENV3, short Original_AUTOFITENV4, short Original_AUTOFITENV5, short Original_PARAMSDATAFORMAT) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((int)(RECID));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((int)(FITSESSIONRECID));
            if ((PRODUCTCODE == null)) {
                throw new global::System.ArgumentNullException("PRODUCTCODE");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((string)(PRODUCTCODE));
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((short)(EARSIDE));
            if ((PRODUCTNAME == null)) {
                throw new global::System.ArgumentNullException("PRODUCTNAME");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((string)(PRODUCTNAME));
            }
            if ((SERIALNUM == null)) {
                throw new global::System.ArgumentNullException("SERIALNUM");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((string)(SERIALNUM));
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((short)(MAXMEMORIES));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((short)(AUTOFITENV1));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((short)(AUTOFITENV2));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((short)(AUTOFITENV3));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((short)(AUTOFITENV4));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((short)(AUTOFITENV5));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((short)(PARAMSDATAFORMAT));
            if ((PARAMSCONFIG == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((byte[])(PARAMSCONFIG));
            }
            if ((PARAMSCUSTOM == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((byte[])(PARAMSCUSTOM));
            }
            if ((PARAMSMEMORY == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = ((byte[])(PARAMSMEMORY));
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = ((int)(Original_RECID));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = ((int)(Original_FITSESSIONRECID));
            if ((Original_PRODUCTCODE == null)) {
                throw new global::System.ArgumentNullException("Original_PRODUCTCODE");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = ((string)(Original_PRODUCTCODE));
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = ((short)(Original_EARSIDE));
            if ((Original_PRODUCTNAME == null)) {
                throw new global::System.ArgumentNullException("Original_PRODUCTNAME");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = ((string)(Original_PRODUCTNAME));
            }
            if ((Original_SERIALNUM == null)) {
                throw new global::System.ArgumentNullException("Original_SERIALNUM");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = ((string)(Original_SERIALNUM));
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = ((short)(Original_MAXMEMORIES));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = ((short)(Original_AUTOFITENV1));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[24])).Value = ((short)(Original_AUTOFITENV2));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[25])).Value = ((short)(Original_AUTOFITENV3));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[26])).Value = ((short)(Original_AUTOFITENV4));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[27])).Value = ((short)(Original_AUTOFITENV5));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[28])).Value = ((short)(Original_PARAMSDATAFORMAT));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
                if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                            != global::System.Data.ConnectionState.Open)) {
                    this.Adapter.UpdateCommand.Connection.Open();
                }
            try {
                int returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(int RECID, string PRODUCTNAME, string SERIALNUM, short MAXMEMORIES, short AUTOFITENV1, short AUTOFITENV2, short AUTOFITENV3, short AUTOFITENV4, short AUTOFITENV5, short PARAMSDATAFORMAT, byte[] PARAMSCONFIG, byte[] PARAMSCUSTOM, byte[] PARAMSMEMORY, int Original_RECID, int Original_FITSESSIONRECID, string Original_PRODUCTCODE, short Original_EARSIDE, string Original_PRODUCTNAME, string Original_SERIALNUM, short Original_MAXMEMORIES, short Original_AUTOFITENV1, short Original_AUTOFITENV2, short Original_AUTOFITENV3, short Original_AUTOFITENV4, short Original_AUTOFITENV5, short Original_PARAMSDATAFORMAT) {
            return this.Update(RECID, Original_FITSESSIONRECID, Original_PRODUCTCODE, Original_EARSIDE, PRODUCTNAME, SERIALNUM, MAXMEMORIES, AUTOFITENV1, AUTOFITENV2, AUTOFITENV3, AUTOFITENV4, AUTOFITENV5, PARAMSDATAFORMAT, PARAMSCONFIG, PARAMSCUSTOM, PARAMSMEMORY, Original_RECID, Original_FITSESSIONRECID, Original_PRODUCTCODE, Original_EARSIDE, Original_PRODUCTNAME, Original_SERIALNUM, Original_MAXMEMORIES, Original_AUTOFITENV1, Original_AUTOFITENV2, Original_AUTOFITENV3, Original_AUTOFITENV4, Original_AUTOFITENV5, Original_PARAMSDATAFORMAT);
        }
    }
}

#pragma warning restore 1591
