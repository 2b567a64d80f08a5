namespace JALTENIX.App.Database.datasetEzFIT5DBTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class AUDIOMETRYTableAdapter : global::System.ComponentModel.Component {
        
        /// <summary>
        ///Update rows in top-level table.
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(int AUDIOMETRYRECID, int MEDICALHISTRECID, System.DateTime AUDIOMETRYDATE, string DESCRIPTION, string SPEECHTESTUNITS, short SPEECHTESTSRTLEFT, short SPEECHTESTSRTRIGHT, short SPEECHTESTSRTBINAURAL, short SPEECHTESTSRTMASKLEFT, short SPEECHTESTSRTMASKRIGHT, short SPEECHTESTMCLLEFT, short SPEECHTESTMCLRIGHT, short SPEECHTESTMCLBINAURAL, short SPEECHTESTMCLMASKLEFT, short SPEECHTESTMCLMASKRIGHT, short SPEECHTESTUCLLEFT, short SPEECHTESTUCLRIGHT, short SPEECHTESTUCLBINAURAL, short SPEECHOPTIMIZERBUMPLEFT, short SPEECHOPTIMIZERBUMPRIGHT, short SPEECHOPTIMIZERBUMPBINAURAL, short SPEECHOPTIMIZERTILTLEFT, short SPEECHOPTIMIZERTILTRIGHT, short SPEECHOPTIMIZERTILTBINAURAL, short SPEECHOPTIMIZERGAINLEFT, short SPEECHOPTIMIZERGAINRIGHT, short SPEECHOPTIMIZERGAINBINAURAL, short WORDRECOGPERCENTLEFT, short WORDRECOGPERCENTRIGHT, short WORDRECOGPERCENTBINAURAL, short WORDRECOGSTIMLEFT, short WORDRECOGSTIMRIGHT, short WORDRECOGSTIMBINAURAL, short WORDRECOGMASKLEFT, short WORDRECOGMASKRIGHT, short WORDRECOGNOISEPERCENTLEFT, short WORDRECOGNOISEPERCENTRIGHT, short WORDRECOGNOISEPERCENTBINAURAL, short WORDRECOGNOISESTIMLEFT, short WORDRECOGNOISESTIMRIGHT, short WORDRECOGNOISESTIMBINAURAL, short WORDRECOGNOISEMASKLEFT, short WORDRECOGNOISEMASKRIGHT, string PREVINSTRUMENTTECH, string USEREXPERIENCELEVEL, string INSTWEARRECURRENCE, string AVGNOISEENVIRONMENT, string PRESCRIPTIONTYPE, string ENVIRONMENTRANKINGMEM1, string ENVIRONMENTRANKINGMEM2, string ENVIRONMENTRANKINGMEM3, string ENVIRONMENTRANKINGMEM4, string NOTES, int Original_AUDIOMETRYRECID, int Original_MEDICALHISTRECID, System.DateTime Original_AUDIOMETRYDATE, string Original_DESCRIPTION, string Original_SPEECHTESTUNITS, short Original_SPEECHTESTSRTLEFT, short Original_SPEECHTESTSRTRIGHT, short Original_SPEECHTESTSRTBINAURAL, short Original_SPEECHTESTSRTMASKLEFT, short Original_SPEECHTESTSRTMASKRIGHT, short Original_SPEECHTESTMCLLEFT, short Original_SPEECHTESTMCLRIGHT, short Original_SPEECHTESTMCLBINAURAL, short Original_SPEECHTESTMCLMASKLEFT, short Original_SPEECHTESTMCLMASKRIGHT, short Original_SPEECHTESTUCLLEFT, short Original_SPEECHTESTUCLRIGHT, short Original_SPEECHTESTUCLBINAURAL, short Original_SPEECHOPTIMIZERBUMPLEFT, short Original_SPEECHOPTIMIZERBUMPRIGHT, short Original_SPEECHOPTIMIZERBUMPBINAURAL, short Original_SPEECHOPTIMIZERTILTLEFT, short Original_SPEECHOPTIMIZERTILTRIGHT, short Original_SPEECHOPTIMIZERTILTBINAURAL, short Original_SPEECHOPTIMIZERGAINLEFT, short Original_SPEECHOPTIMIZERGAINRIGHT, short Original_SPEECHOPTIMIZERGAINBINAURAL, short Original_WORDRECOGPERCENTLEFT, short Original_WORDRECOGPERCENTRIGHT, short Original_WORDRECOGPERCENTBINAURAL, short Original_WORDRECOGSTIMLEFT, short Original_WORDRECOGSTIMRIGHT, short Original_WORDRECOGSTIMBINAURAL, short Original_WORDRECOGMASKLEFT, short Original_WORDRECOGMASKRIGHT, short Original_WORDRECOGNOISEPERCENTLEFT, short Original_WORDRECOGNOISEPERCENTRIGHT, short Original_WORDRECOGNOISEPERCENTBINAURAL, short Original_WORDRECOGNOISESTIMLEFT, short Original_WORDRECOGNOISESTIMRIGHT, short Original_WORDRECOGNOISESTIMBINAURAL, short Original_WORDRECOGNOISEMASKLEFT, short Original_WORDRECOGNOISEMASKRIGHT, string Original_PREVINSTRUMENTTECH, string Original_USEREXPERIENCELEVEL, string Original_INSTWEARRECURRENCE, string Original_AVGNOISEENVIRONMENT, string Original_PRESCRIPTIONTYPE, string Original_ENVIRONMENTRANKINGMEM1, string Original_ENVIRONMENTRANKINGMEM2, string Original_ENVIRONMENTRANKINGMEM3, string Original_ENVIRONMENTRANKINGMEM4) {
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((int)(AUDIOMETRYRECID));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((int)(MEDICALHISTRECID));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((System.DateTime)(AUDIOMETRYDATE));
            if ((DESCRIPTION == null)) {
                throw new global::System.ArgumentNullException("DESCRIPTION");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((string)(DESCRIPTION));
            }
            if ((SPEECHTESTUNITS == null)) {
                throw new global::System.ArgumentNullException("SPEECHTESTUNITS");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((string)(SPEECHTESTUNITS));
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((short)(SPEECHTESTSRTLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((short)(SPEECHTESTSRTRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((short)(SPEECHTESTSRTBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((short)(SPEECHTESTSRTMASKLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((short)(SPEECHTESTSRTMASKRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((short)(SPEECHTESTMCLLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((short)(SPEECHTESTMCLRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((short)(SPEECHTESTMCLBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((short)(SPEECHTESTMCLMASKLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((short)(SPEECHTESTMCLMASKRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = ((short)(SPEECHTESTUCLLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = ((short)(SPEECHTESTUCLRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = ((short)(SPEECHTESTUCLBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = ((short)(SPEECHOPTIMIZERBUMPLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = ((short)(SPEECHOPTIMIZERBUMPRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = ((short)(SPEECHOPTIMIZERBUMPBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = ((short)(SPEECHOPTIMIZERTILTLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = ((short)(SPEECHOPTIMIZERTILTRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = ((short)(SPEECHOPTIMIZERTILTBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[24])).Value = ((short)(SPEECHOPTIMIZERGAINLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[25])).Value = ((short)(SPEECHOPTIMIZERGAINRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[26])).Value = ((short)(SPEECHOPTIMIZERGAINBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[27])).Value = ((short)(WORDRECOGPERCENTLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[28])).Value = ((short)(WORDRECOGPERCENTRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[29])).Value = ((short)(WORDRECOGPERCENTBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[30])).Value = ((short)(WORDRECOGSTIMLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[31])).Value = ((short)(WORDRECOGSTIMRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[32])).Value = ((short)(WORDRECOGSTIMBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[33])).Value = ((short)(WORDRECOGMASKLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[34])).Value = ((short)(WORDRECOGMASKRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[35])).Value = ((short)(WORDRECOGNOISEPERCENTLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[36])).Value = ((short)(WORDRECOGNOISEPERCENTRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[37])).Value = ((short)(WORDRECOGNOISEPERCENTBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[38])).Value = ((short)(WORDRECOGNOISESTIMLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[39])).Value = ((short)(WORDRECOGNOISESTIMRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[40])).Value = ((short)(WORDRECOGNOISESTIMBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[41])).Value = ((short)(WORDRECOGNOISEMASKLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[42])).Value = ((short)(WORDRECOGNOISEMASKRIGHT));
            if ((PREVINSTRUMENTTECH == null)) {
                throw new global::System.ArgumentNullException("PREVINSTRUMENTTECH");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[43])).Value = ((string)(PREVINSTRUMENTTECH));
            }
            if ((USEREXPERIENCELEVEL == null)) {
                throw new global::System.ArgumentNullException("USEREXPERIENCELEVEL");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[44])).Value = ((string)(USEREXPERIENCELEVEL));
            }
            if ((INSTWEARRECURRENCE == null)) {
                throw new global::System.ArgumentNullException("INSTWEARRECURRENCE");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[45])).Value = ((string)(INSTWEARRECURRENCE));
            }
            if ((AVGNOISEENVIRONMENT == null)) {
                throw new global::System.ArgumentNullException("AVGNOISEENVIRONMENT");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[46])).Value = ((string)(AVGNOISEENVIRONMENT));
            }
            if ((PRESCRIPTIONTYPE == null)) {
                throw new global::System.ArgumentNullException("PRESCRIPTIONTYPE");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[47])).Value = ((string)(PRESCRIPTIONTYPE));
            }
            if ((ENVIRONMENTRANKINGMEM1 == null)) {
                throw new global::System.ArgumentNullException("ENVIRONMENTRANKINGMEM1");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[48])).Value = ((string)(ENVIRONMENTRANKINGMEM1));
            }
            if ((ENVIRONMENTRANKINGMEM2 == null)) {
                throw new global::System.ArgumentNullException("ENVIRONMENTRANKINGMEM2");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[49])).Value = ((string)(ENVIRONMENTRANKINGMEM2));
            }
            if ((ENVIRONMENTRANKINGMEM3 == null)) {
                throw new global::System.ArgumentNullException("ENVIRONMENTRANKINGMEM3");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[50])).Value = ((string)(ENVIRONMENTRANKINGMEM3));
            }
            if ((ENVIRONMENTRANKINGMEM4 == null)) {
                throw new global::System.ArgumentNullException("ENVIRONMENTRANKINGMEM4");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[51])).Value = ((string)(ENVIRONMENTRANKINGMEM4));
            }
            if ((NOTES == null)) {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[52])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[52])).Value = ((string)(NOTES));
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[53])).Value = ((int)(Original_AUDIOMETRYRECID));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[54])).Value = ((int)(Original_MEDICALHISTRECID));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[55])).Value = ((System.DateTime)(Original_AUDIOMETRYDATE));
            if ((Original_DESCRIPTION == null)) {
                throw new global::System.ArgumentNullException("Original_DESCRIPTION");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[56])).Value = ((string)(Original_DESCRIPTION));
            }
            if ((Original_SPEECHTESTUNITS == null)) {
                throw new global::System.ArgumentNullException("Original_SPEECHTESTUNITS");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[57])).Value = ((string)(Original_SPEECHTESTUNITS));
            }
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[58])).Value = ((short)(Original_SPEECHTESTSRTLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[59])).Value = ((short)(Original_SPEECHTESTSRTRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[60])).Value = ((short)(Original_SPEECHTESTSRTBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[61])).Value = ((short)(Original_SPEECHTESTSRTMASKLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[62])).Value = ((short)(Original_SPEECHTESTSRTMASKRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[63])).Value = ((short)(Original_SPEECHTESTMCLLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[64])).Value = ((short)(Original_SPEECHTESTMCLRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[65])).Value = ((short)(Original_SPEECHTESTMCLBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[66])).Value = ((short)(Original_SPEECHTESTMCLMASKLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[67])).Value = ((short)(Original_SPEECHTESTMCLMASKRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[68])).Value = ((short)(Original_SPEECHTESTUCLLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[69])).Value = ((short)(Original_SPEECHTESTUCLRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[70])).Value = ((short)(Original_SPEECHTESTUCLBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[71])).Value = ((short)(Original_SPEECHOPTIMIZERBUMPLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[72])).Value = ((short)(Original_SPEECHOPTIMIZERBUMPRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[73])).Value = ((short)(Original_SPEECHOPTIMIZERBUMPBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[74])).Value = ((short)(Original_SPEECHOPTIMIZERTILTLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[75])).Value = ((short)(Original_SPEECHOPTIMIZERTILTRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[76])).Value = ((short)(Original_SPEECHOPTIMIZERTILTBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[77])).Value = ((short)(Original_SPEECHOPTIMIZERGAINLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[78])).Value = ((short)(Original_SPEECHOPTIMIZERGAINRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[79])).Value = ((short)(Original_SPEECHOPTIMIZERGAINBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[80])).Value = ((short)(Original_WORDRECOGPERCENTLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[81])).Value = ((short)(Original_WORDRECOGPERCENTRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[82])).Value = ((short)(Original_WORDRECOGPERCENTBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[83])).Value = ((short)(Original_WORDRECOGSTIMLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[84])).Value = ((short)(Original_WORDRECOGSTIMRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[85])).Value = ((short)(Original_WORDRECOGSTIMBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[86])).Value = ((short)(Original_WORDRECOGMASKLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[87])).Value = ((short)(Original_WORDRECOGMASKRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[88])).Value = ((short)(Original_WORDRECOGNOISEPERCENTLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[89])).Value = ((short)(Original_WORDRECOGNOISEPERCENTRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[90])).Value = ((short)(Original_WORDRECOGNOISEPERCENTBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[91])).Value = ((short)(Original_WORDRECOGNOISESTIMLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[92])).Value = ((short)(Original_WORDRECOGNOISESTIMRIGHT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[93])).Value = ((short)(Original_WORDRECOGNOISESTIMBINAURAL));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[94])).Value = ((short)(Original_WORDRECOGNOISEMASKLEFT));
            ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[95])).Value = ((short)(Original_WORDRECOGNOISEMASKRIGHT));
            if ((Original_PREVINSTRUMENTTECH == null)) {
                throw new global::System.ArgumentNullException("Original_PREVINSTRUMENTTECH");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[96])).Value = ((string)(Original_PREVINSTRUMENTTECH));
            }
            if ((Original_USEREXPERIENCELEVEL == null)) {
                throw new global::System.ArgumentNullException("Original_USEREXPERIENCELEVEL");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[97])).Value = ((string)(Original_USEREXPERIENCELEVEL));
            }
            if ((Original_INSTWEARRECURRENCE == null)) {
                throw new global::System.ArgumentNullException("Original_INSTWEARRECURRENCE");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[98])).Value = ((string)(Original_INSTWEARRECURRENCE));
            }
            if ((Original_AVGNOISEENVIRONMENT == null)) {
                throw new global::System.ArgumentNullException("Original_AVGNOISEENVIRONMENT");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[99])).Value = ((string)(Original_AVGNOISEENVIRONMENT));
            }
            if ((Original_PRESCRIPTIONTYPE == null)) {
                throw new global::System.ArgumentNullException("Original_PRESCRIPTIONTYPE");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[100])).Value = ((string)(Original_PRESCRIPTIONTYPE));
            }
            if ((Original_ENVIRONMENTRANKINGMEM1 == null)) {
                throw new global::System.ArgumentNullException("Original_ENVIRONMENTRANKINGMEM1");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[101])).Value = ((string)(Original_ENVIRONMENTRANKINGMEM1));
            }
            if ((Original_ENVIRONMENTRANKINGMEM2 == null)) {
                throw new global::System.ArgumentNullException("Original_ENVIRONMENTRANKINGMEM2");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[102])).Value = ((string)(Original_ENVIRONMENTRANKINGMEM2));
            }
            if ((Original_ENVIRONMENTRANKINGMEM3 == null)) {
                throw new global::System.ArgumentNullException("Original_ENVIRONMENTRANKINGMEM3");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[103])).Value = ((string)(Original_ENVIRONMENTRANKINGMEM3));
            }
            if ((Original_ENVIRONMENTRANKINGMEM4 == null)) {
                throw new global::System.ArgumentNullException("Original_ENVIRONMENTRANKINGMEM4");
            }
            else {
                ((global::FirebirdSql.Data.FirebirdClient.FbParameter)(this.Adapter.UpdateCommand.Parameters[104])).Value = ((string)(Original_ENVIRONMENTRANKINGMEM4));
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}

#pragma warning restore 1591
