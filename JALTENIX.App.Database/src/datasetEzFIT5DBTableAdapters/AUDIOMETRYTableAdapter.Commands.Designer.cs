using System;

namespace JALTENIX.App.Database.datasetEzFIT5DBTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class AUDIOMETRYTableAdapter : global::System.ComponentModel.Component {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            this._connection = new global::FirebirdSql.Data.FirebirdClient.FbConnection();
            ((global::System.Data.Common.DbConnection)(this._connection)).ConnectionString = global::JALTENIX.App.Database.Properties.Settings.Default.ezFIT5DB_localhost;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[1];
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._commandCollection[0].Connection = this.Connection;
            ((global::System.Data.Common.DbCommand)(this._commandCollection[0])).CommandText = @"SELECT ""AUDIOMETRYRECID"", ""MEDICALHISTRECID"", ""AUDIOMETRYDATE"", ""DESCRIPTION"", ""SPEECHTESTUNITS"", ""SPEECHTESTSRTLEFT"", ""SPEECHTESTSRTRIGHT"", ""SPEECHTESTSRTBINAURAL"", ""SPEECHTESTSRTMASKLEFT"", ""SPEECHTESTSRTMASKRIGHT"", ""SPEECHTESTMCLLEFT"", ""SPEECHTESTMCLRIGHT"", ""SPEECHTESTMCLBINAURAL"", ""SPEECHTESTMCLMASKLEFT"", ""SPEECHTESTMCLMASKRIGHT"", ""SPEECHTESTUCLLEFT"", ""SPEECHTESTUCLRIGHT"", ""SPEECHTESTUCLBINAURAL"", ""SPEECHOPTIMIZERBUMPLEFT"", ""SPEECHOPTIMIZERBUMPRIGHT"", ""SPEECHOPTIMIZERBUMPBINAURAL"", ""SPEECHOPTIMIZERTILTLEFT"", ""SPEECHOPTIMIZERTILTRIGHT"", ""SPEECHOPTIMIZERTILTBINAURAL"", ""SPEECHOPTIMIZERGAINLEFT"", ""SPEECHOPTIMIZERGAINRIGHT"", ""SPEECHOPTIMIZERGAINBINAURAL"", ""WORDRECOGPERCENTLEFT"", ""WORDRECOGPERCENTRIGHT"", ""WORDRECOGPERCENTBINAURAL"", ""WORDRECOGSTIMLEFT"", ""WORDRECOGSTIMRIGHT"", ""WORDRECOGSTIMBINAURAL"", ""WORDRECOGMASKLEFT"", ""WORDRECOGMASKRIGHT"", ""WORDRECOGNOISEPERCENTLEFT"", ""WORDRECOGNOISEPERCENTRIGHT"", ""WORDRECOGNOISEPERCENTBINAURAL"", ""WORDRECOGNOISESTIMLEFT"", ""WORDRECOGNOISESTIMRIGHT"", ""WORDRECOGNOISESTIMBINAURAL"", ""WORDRECOGNOISEMASKLEFT"", ""WORDRECOGNOISEMASKRIGHT"", ""PREVINSTRUMENTTECH"", ""USEREXPERIENCELEVEL"", ""INSTWEARRECURRENCE"", ""AVGNOISEENVIRONMENT"", ""PRESCRIPTIONTYPE"", ""ENVIRONMENTRANKINGMEM1"", ""ENVIRONMENTRANKINGMEM2"", ""ENVIRONMENTRANKINGMEM3"", ""ENVIRONMENTRANKINGMEM4"", ""NOTES"" FROM ""AUDIOMETRY""";
            ((global::System.Data.Common.DbCommand)(this._commandCollection[0])).CommandType = global::System.Data.CommandType.Text;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(datasetEzFIT5DB.AUDIOMETRYDataTable dataTable) {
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
        public virtual datasetEzFIT5DB.AUDIOMETRYDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            datasetEzFIT5DB.AUDIOMETRYDataTable dataTable = new datasetEzFIT5DB.AUDIOMETRYDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(datasetEzFIT5DB.AUDIOMETRYDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(datasetEzFIT5DB dataSet) {
            return this.Adapter.Update(dataSet, "AUDIOMETRY");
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
        public virtual int Delete(int Original_AUDIOMETRYRECID, int Original_MEDICALHISTRECID, System.DateTime Original_AUDIOMETRYDATE, string Original_DESCRIPTION, string Original_SPEECHTESTUNITS, short Original_SPEECHTESTSRTLEFT, short Original_SPEECHTESTSRTRIGHT, short Original_SPEECHTESTSRTBINAURAL, short Original_SPEECHTESTSRTMASKLEFT, short Original_SPEECHTESTSRTMASKRIGHT, short Original_SPEECHTESTMCLLEFT, short Original_SPEECHTESTMCLRIGHT, short Original_SPEECHTESTMCLBINAURAL, short Original_SPEECHTESTMCLMASKLEFT, short Original_SPEECHTESTMCLMASKRIGHT, short Original_SPEECHTESTUCLLEFT, short Original_SPEECHTESTUCLRIGHT, short Original_SPEECHTESTUCLBINAURAL, short Original_SPEECHOPTIMIZERBUMPLEFT, short Original_SPEECHOPTIMIZERBUMPRIGHT, short Original_SPEECHOPTIMIZERBUMPBINAURAL, short Original_SPEECHOPTIMIZERTILTLEFT, short Original_SPEECHOPTIMIZERTILTRIGHT, short Original_SPEECHOPTIMIZERTILTBINAURAL, short Original_SPEECHOPTIMIZERGAINLEFT, short Original_SPEECHOPTIMIZERGAINRIGHT, short Original_SPEECHOPTIMIZERGAINBINAURAL, short Original_WORDRECOGPERCENTLEFT, short Original_WORDRECOGPERCENTRIGHT, short Original_WORDRECOGPERCENTBINAURAL, short Original_WORDRECOGSTIMLEFT, short Original_WORDRECOGSTIMRIGHT, short Original_WORDRECOGSTIMBINAURAL, short Original_WORDRECOGMASKLEFT, short Original_WORDRECOGMASKRIGHT, short Original_WORDRECOGNOISEPERCENTLEFT, short Original_WORDRECOGNOISEPERCENTRIGHT, short Original_WORDRECOGNOISEPERCENTBINAURAL, short Original_WORDRECOGNOISESTIMLEFT, short Original_WORDRECOGNOISESTIMRIGHT, short Original_WORDRECOGNOISESTIMBINAURAL, short Original_WORDRECOGNOISEMASKLEFT, short Original_WORDRECOGNOISEMASKRIGHT, string Original_PREVINSTRUMENTTECH, string Original_USEREXPERIENCELEVEL, string Original_INSTWEARRECURRENCE, string Original_AVGNOISEENVIRONMENT, string Original_PRESCRIPTIONTYPE, string Original_ENVIRONMENTRANKINGMEM1, string Original_ENVIRONMENTRANKINGMEM2, string Original_ENVIRONMENTRANKINGMEM3, string Original_ENVIRONMENTRANKINGMEM4) {
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((int)(Original_AUDIOMETRYRECID));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((int)(Original_MEDICALHISTRECID));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((System.DateTime)(Original_AUDIOMETRYDATE));
            if ((Original_DESCRIPTION == null)) {
                throw new global::System.ArgumentNullException("Original_DESCRIPTION");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((string)(Original_DESCRIPTION));
            }
            if ((Original_SPEECHTESTUNITS == null)) {
                throw new global::System.ArgumentNullException("Original_SPEECHTESTUNITS");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((string)(Original_SPEECHTESTUNITS));
            }
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((short)(Original_SPEECHTESTSRTLEFT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = ((short)(Original_SPEECHTESTSRTRIGHT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = ((short)(Original_SPEECHTESTSRTBINAURAL));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[8])).Value = ((short)(Original_SPEECHTESTSRTMASKLEFT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[9])).Value = ((short)(Original_SPEECHTESTSRTMASKRIGHT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[10])).Value = ((short)(Original_SPEECHTESTMCLLEFT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[11])).Value = ((short)(Original_SPEECHTESTMCLRIGHT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[12])).Value = ((short)(Original_SPEECHTESTMCLBINAURAL));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[13])).Value = ((short)(Original_SPEECHTESTMCLMASKLEFT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[14])).Value = ((short)(Original_SPEECHTESTMCLMASKRIGHT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[15])).Value = ((short)(Original_SPEECHTESTUCLLEFT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[16])).Value = ((short)(Original_SPEECHTESTUCLRIGHT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[17])).Value = ((short)(Original_SPEECHTESTUCLBINAURAL));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[18])).Value = ((short)(Original_SPEECHOPTIMIZERBUMPLEFT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[19])).Value = ((short)(Original_SPEECHOPTIMIZERBUMPRIGHT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[20])).Value = ((short)(Original_SPEECHOPTIMIZERBUMPBINAURAL));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[21])).Value = ((short)(Original_SPEECHOPTIMIZERTILTLEFT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[22])).Value = ((short)(Original_SPEECHOPTIMIZERTILTRIGHT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[23])).Value = ((short)(Original_SPEECHOPTIMIZERTILTBINAURAL));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[24])).Value = ((short)(Original_SPEECHOPTIMIZERGAINLEFT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[25])).Value = ((short)(Original_SPEECHOPTIMIZERGAINRIGHT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[26])).Value = ((short)(Original_SPEECHOPTIMIZERGAINBINAURAL));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[27])).Value = ((short)(Original_WORDRECOGPERCENTLEFT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[28])).Value = ((short)(Original_WORDRECOGPERCENTRIGHT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[29])).Value = ((short)(Original_WORDRECOGPERCENTBINAURAL));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[30])).Value = ((short)(Original_WORDRECOGSTIMLEFT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[31])).Value = ((short)(Original_WORDRECOGSTIMRIGHT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[32])).Value = ((short)(Original_WORDRECOGSTIMBINAURAL));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[33])).Value = ((short)(Original_WORDRECOGMASKLEFT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[34])).Value = ((short)(Original_WORDRECOGMASKRIGHT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[35])).Value = ((short)(Original_WORDRECOGNOISEPERCENTLEFT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[36])).Value = ((short)(Original_WORDRECOGNOISEPERCENTRIGHT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[37])).Value = ((short)(Original_WORDRECOGNOISEPERCENTBINAURAL));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[38])).Value = ((short)(Original_WORDRECOGNOISESTIMLEFT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[39])).Value = ((short)(Original_WORDRECOGNOISESTIMRIGHT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[40])).Value = ((short)(Original_WORDRECOGNOISESTIMBINAURAL));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[41])).Value = ((short)(Original_WORDRECOGNOISEMASKLEFT));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[42])).Value = ((short)(Original_WORDRECOGNOISEMASKRIGHT));
            if ((Original_PREVINSTRUMENTTECH == null)) {
                throw new global::System.ArgumentNullException("Original_PREVINSTRUMENTTECH");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[43])).Value = ((string)(Original_PREVINSTRUMENTTECH));
            }
            if ((Original_USEREXPERIENCELEVEL == null)) {
                throw new global::System.ArgumentNullException("Original_USEREXPERIENCELEVEL");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[44])).Value = ((string)(Original_USEREXPERIENCELEVEL));
            }
            if ((Original_INSTWEARRECURRENCE == null)) {
                throw new global::System.ArgumentNullException("Original_INSTWEARRECURRENCE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[45])).Value = ((string)(Original_INSTWEARRECURRENCE));
            }
            if ((Original_AVGNOISEENVIRONMENT == null)) {
                throw new global::System.ArgumentNullException("Original_AVGNOISEENVIRONMENT");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[46])).Value = ((string)(Original_AVGNOISEENVIRONMENT));
            }
            if ((Original_PRESCRIPTIONTYPE == null)) {
                throw new global::System.ArgumentNullException("Original_PRESCRIPTIONTYPE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[47])).Value = ((string)(Original_PRESCRIPTIONTYPE));
            }
            if ((Original_ENVIRONMENTRANKINGMEM1 == null)) {
                throw new global::System.ArgumentNullException("Original_ENVIRONMENTRANKINGMEM1");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[48])).Value = ((string)(Original_ENVIRONMENTRANKINGMEM1));
            }
            if ((Original_ENVIRONMENTRANKINGMEM2 == null)) {
                throw new global::System.ArgumentNullException("Original_ENVIRONMENTRANKINGMEM2");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[49])).Value = ((string)(Original_ENVIRONMENTRANKINGMEM2));
            }
            if ((Original_ENVIRONMENTRANKINGMEM3 == null)) {
                throw new global::System.ArgumentNullException("Original_ENVIRONMENTRANKINGMEM3");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[50])).Value = ((string)(Original_ENVIRONMENTRANKINGMEM3));
            }
            if ((Original_ENVIRONMENTRANKINGMEM4 == null)) {
                throw new global::System.ArgumentNullException("Original_ENVIRONMENTRANKINGMEM4");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[51])).Value = ((string)(Original_ENVIRONMENTRANKINGMEM4));
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}
