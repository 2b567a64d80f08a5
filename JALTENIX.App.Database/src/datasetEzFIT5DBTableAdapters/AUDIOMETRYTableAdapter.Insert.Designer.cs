#pragma warning disable 1591

namespace JALTENIX.App.Database.datasetEzFIT5DBTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class AUDIOMETRYTableAdapter : global::System.ComponentModel.Component {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Insert(int AUDIOMETRYRECID, int MEDICALHISTRECID, System.DateTime AUDIOMETRYDATE, string DESCRIPTION, string SPEECHTESTUNITS, short SPEECHTESTSRTLEFT, short SPEECHTESTSRTRIGHT, short SPEECHTESTSRTBINAURAL, short SPEECHTESTSRTMASKLEFT, short SPEECHTESTSRTMASKRIGHT, short SPEECHTESTMCLLEFT, short SPEECHTESTMCLRIGHT, short SPEECHTESTMCLBINAURAL, short SPEECHTESTMCLMASKLEFT, short SPEECHTESTMCLMASKRIGHT, short SPEECHTESTUCLLEFT, short SPEECHTESTUCLRIGHT, short SPEECHTESTUCLBINAURAL, short SPEECHOPTIMIZERBUMPLEFT, short SPEECHOPTIMIZERBUMPRIGHT, short SPEECHOPTIMIZERBUMPBINAURAL, short SPEECHOPTIMIZERTILTLEFT, short SPEECHOPTIMIZERTILTRIGHT, short SPEECHOPTIMIZERTILTBINAURAL, short SPEECHOPTIMIZERGAINLEFT, short SPEECHOPTIMIZERGAINRIGHT, short SPEECHOPTIMIZERGAINBINAURAL, short WORDRECOGPERCENTLEFT, short WORDRECOGPERCENTRIGHT, short WORDRECOGPERCENTBINAURAL, short WORDRECOGSTIMLEFT, short WORDRECOGSTIMRIGHT, short WORDRECOGSTIMBINAURAL, short WORDRECOGMASKLEFT, short WORDRECOGMASKRIGHT, short WORDRECOGNOISEPERCENTLEFT, short WORDRECOGNOISEPERCENTRIGHT, short WORDRECOGNOISEPERCENTBINAURAL, short WORDRECOGNOISESTIMLEFT, short WORDRECOGNOISESTIMRIGHT, short WORDRECOGNOISESTIMBINAURAL, short WORDRECOGNOISEMASKLEFT, short WORDRECOGNOISEMASKRIGHT, string PREVINSTRUMENTTECH, string USEREXPERIENCELEVEL, string INSTWEARRECURRENCE, string AVGNOISEENVIRONMENT, string PRESCRIPTIONTYPE, string ENVIRONMENTRANKINGMEM1, string ENVIRONMENTRANKINGMEM2, string ENVIRONMENTRANKINGMEM3, string ENVIRONMENTRANKINGMEM4, string NOTES) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((int)(AUDIOMETRYRECID));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((int)(MEDICALHISTRECID));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((System.DateTime)(AUDIOMETRYDATE));
            if ((DESCRIPTION == null)) {
                throw new global::System.ArgumentNullException("DESCRIPTION");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(DESCRIPTION));
            }
            if ((SPEECHTESTUNITS == null)) {
                throw new global::System.ArgumentNullException("SPEECHTESTUNITS");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((string)(SPEECHTESTUNITS));
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((short)(SPEECHTESTSRTLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((short)(SPEECHTESTSRTRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((short)(SPEECHTESTSRTBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((short)(SPEECHTESTSRTMASKLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((short)(SPEECHTESTSRTMASKRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = ((short)(SPEECHTESTMCLLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = ((short)(SPEECHTESTMCLRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = ((short)(SPEECHTESTMCLBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = ((short)(SPEECHTESTMCLMASKLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = ((short)(SPEECHTESTMCLMASKRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = ((short)(SPEECHTESTUCLLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[16])).Value = ((short)(SPEECHTESTUCLRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = ((short)(SPEECHTESTUCLBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = ((short)(SPEECHOPTIMIZERBUMPLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[19])).Value = ((short)(SPEECHOPTIMIZERBUMPRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[20])).Value = ((short)(SPEECHOPTIMIZERBUMPBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[21])).Value = ((short)(SPEECHOPTIMIZERTILTLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[22])).Value = ((short)(SPEECHOPTIMIZERTILTRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[23])).Value = ((short)(SPEECHOPTIMIZERTILTBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[24])).Value = ((short)(SPEECHOPTIMIZERGAINLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[25])).Value = ((short)(SPEECHOPTIMIZERGAINRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[26])).Value = ((short)(SPEECHOPTIMIZERGAINBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[27])).Value = ((short)(WORDRECOGPERCENTLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[28])).Value = ((short)(WORDRECOGPERCENTRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[29])).Value = ((short)(WORDRECOGPERCENTBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[30])).Value = ((short)(WORDRECOGSTIMLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[31])).Value = ((short)(WORDRECOGSTIMRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[32])).Value = ((short)(WORDRECOGSTIMBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[33])).Value = ((short)(WORDRECOGMASKLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[34])).Value = ((short)(WORDRECOGMASKRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[35])).Value = ((short)(WORDRECOGNOISEPERCENTLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[36])).Value = ((short)(WORDRECOGNOISEPERCENTRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[37])).Value = ((short)(WORDRECOGNOISEPERCENTBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[38])).Value = ((short)(WORDRECOGNOISESTIMLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[39])).Value = ((short)(WORDRECOGNOISESTIMRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[40])).Value = ((short)(WORDRECOGNOISESTIMBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[41])).Value = ((short)(WORDRECOGNOISEMASKLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[42])).Value = ((short)(WORDRECOGNOISEMASKRIGHT));
            if ((PREVINSTRUMENTTECH == null)) {
                throw new global::System.ArgumentNullException("PREVINSTRUMENTTECH");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[43])).Value = ((string)(PREVINSTRUMENTTECH));
            }
            if ((USEREXPERIENCELEVEL == null)) {
                throw new global::System.ArgumentNullException("USEREXPERIENCELEVEL");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[44])).Value = ((string)(USEREXPERIENCELEVEL));
            }
            if ((INSTWEARRECURRENCE == null)) {
                throw new global::System.ArgumentNullException("INSTWEARRECURRENCE");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[45])).Value = ((string)(INSTWEARRECURRENCE));
            }
            if ((AVGNOISEENVIRONMENT == null)) {
                throw new global::System.ArgumentNullException("AVGNOISEENVIRONMENT");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[46])).Value = ((string)(AVGNOISEENVIRONMENT));
            }
            if ((PRESCRIPTIONTYPE == null)) {
                throw new global::System.ArgumentNullException("PRESCRIPTIONTYPE");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[47])).Value = ((string)(PRESCRIPTIONTYPE));
            }
            if ((ENVIRONMENTRANKINGMEM1 == null)) {
                throw new global::System.ArgumentNullException("ENVIRONMENTRANKINGMEM1");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[48])).Value = ((string)(ENVIRONMENTRANKINGMEM1));
            }
            if ((ENVIRONMENTRANKINGMEM2 == null)) {
                throw new global::System.ArgumentNullException("ENVIRONMENTRANKINGMEM2");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[49])).Value = ((string)(ENVIRONMENTRANKINGMEM2));
            }
            if ((ENVIRONMENTRANKINGMEM3 == null)) {
                throw new global::System.ArgumentNullException("ENVIRONMENTRANKINGMEM3");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[50])).Value = ((string)(ENVIRONMENTRANKINGMEM3));
            }
            if ((ENVIRONMENTRANKINGMEM4 == null)) {
                throw new global::System.ArgumentNullException("ENVIRONMENTRANKINGMEM4");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[51])).Value = ((string)(ENVIRONMENTRANKINGMEM4));
            }
            if ((NOTES == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[52])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.InsertCommand.Parameters[52])).Value = ((string)(NOTES));
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}

#pragma warning restore 1591
