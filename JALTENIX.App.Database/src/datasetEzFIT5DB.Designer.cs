#pragma warning disable 1591

namespace JALTENIX.App.Database {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("datasetEzFIT5DB")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class datasetEzFIT5DB : global::System.Data.DataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class AUDIOMETRYDataTable : global::System.Data.TypedTableBase<AUDIOMETRYRow> {
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public void AddAUDIOMETRYRow(AUDIOMETRYRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public AUDIOMETRYRow AddAUDIOMETRYRow(int AUDIOMETRYRECID, int MEDICALHISTRECID, System.DateTime AUDIOMETRYDATE, string DESCRIPTION, string SPEECHTESTUNITS, short SPEECHTESTSRTLEFT, short SPEECHTESTSRTRIGHT, short SPEECHTESTSRTBINAURAL, short SPEECHTESTSRTMASKLEFT, short SPEECHTESTSRTMASKRIGHT, short SPEECHTESTMCLLEFT, short SPEECHTESTMCLRIGHT, short SPEECHTESTMCLBINAURAL, short SPEECHTESTMCLMASKLEFT, short SPEECHTESTMCLMASKRIGHT, short SPEECHTESTUCLLEFT, short SPEECHTESTUCLRIGHT, short SPEECHTESTUCLBINAURAL, short SPEECHOPTIMIZERBUMPLEFT, short SPEECHOPTIMIZERBUMPRIGHT, short SPEECHOPTIMIZERBUMPBINAURAL, short SPEECHOPTIMIZERTILTLEFT, short SPEECHOPTIMIZERTILTRIGHT, short SPEECHOPTIMIZERTILTBINAURAL, short SPEECHOPTIMIZERGAINLEFT, short SPEECHOPTIMIZERGAINRIGHT, short SPEECHOPTIMIZERGAINBINAURAL, short WORDRECOGPERCENTLEFT, short WORDRECOGPERCENTRIGHT, short WORDRECOGPERCENTBINAURAL, short WORDRECOGSTIMLEFT, short WORDRECOGSTIMRIGHT, short WORDRECOGSTIMBINAURAL, short WORDRECOGMASKLEFT, short WORDRECOGMASKRIGHT, short WORDRECOGNOISEPERCENTLEFT, short WORDRECOGNOISEPERCENTRIGHT, short WORDRECOGNOISEPERCENTBINAURAL, short WORDRECOGNOISESTIMLEFT, short WORDRECOGNOISESTIMRIGHT, short WORDRECOGNOISESTIMBINAURAL, short WORDRECOGNOISEMASKLEFT, short WORDRECOGNOISEMASKRIGHT, string PREVINSTRUMENTTECH, string USEREXPERIENCELEVEL, string INSTWEARRECURRENCE, string AVGNOISEENVIRONMENT, string PRESCRIPTIONTYPE, string ENVIRONMENTRANKINGMEM1, string ENVIRONMENTRANKINGMEM2, string ENVIRONMENTRANKINGMEM3, string ENVIRONMENTRANKINGMEM4, string NOTES) {
                AUDIOMETRYRow rowAUDIOMETRYRow = ((AUDIOMETRYRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        AUDIOMETRYRECID,
                        MEDICALHISTRECID,
                        AUDIOMETRYDATE,
                        DESCRIPTION,
                        SPEECHTESTUNITS,
                        SPEECHTESTSRTLEFT,
                        SPEECHTESTSRTRIGHT,
                        SPEECHTESTSRTBINAURAL,
                        SPEECHTESTSRTMASKLEFT,
                        SPEECHTESTSRTMASKRIGHT,
                        SPEECHTESTMCLLEFT,
                        SPEECHTESTMCLRIGHT,
                        SPEECHTESTMCLBINAURAL,
                        SPEECHTESTMCLMASKLEFT,
                        SPEECHTESTMCLMASKRIGHT,
                        SPEECHTESTUCLLEFT,
                        SPEECHTESTUCLRIGHT,
                        SPEECHTESTUCLBINAURAL,
                        SPEECHOPTIMIZERBUMPLEFT,
                        SPEECHOPTIMIZERBUMPRIGHT,
                        SPEECHOPTIMIZERBUMPBINAURAL,
                        SPEECHOPTIMIZERTILTLEFT,
                        SPEECHOPTIMIZERTILTRIGHT,
                        SPEECHOPTIMIZERTILTBINAURAL,
                        SPEECHOPTIMIZERGAINLEFT,
                        SPEECHOPTIMIZERGAINRIGHT,
                        SPEECHOPTIMIZERGAINBINAURAL,
                        WORDRECOGPERCENTLEFT,
                        WORDRECOGPERCENTRIGHT,
                        WORDRECOGPERCENTBINAURAL,
                        WORDRECOGSTIMLEFT,
                        WORDRECOGSTIMRIGHT,
                        WORDRECOGSTIMBINAURAL,
                        WORDRECOGMASKLEFT,
                        WORDRECOGMASKRIGHT,
                        WORDRECOGNOISEPERCENTLEFT,
                        WORDRECOGNOISEPERCENTRIGHT,
                        WORDRECOGNOISEPERCENTBINAURAL,
                        WORDRECOGNOISESTIMLEFT,
                        WORDRECOGNOISESTIMRIGHT,
                        WORDRECOGNOISESTIMBINAURAL,
                        WORDRECOGNOISEMASKLEFT,
                        WORDRECOGNOISEMASKRIGHT,
                        PREVINSTRUMENTTECH,
                        USEREXPERIENCELEVEL,
                        INSTWEARRECURRENCE,
                        AVGNOISEENVIRONMENT,
                        PRESCRIPTIONTYPE,
                        ENVIRONMENTRANKINGMEM1,
                        ENVIRONMENTRANKINGMEM2,
                        ENVIRONMENTRANKINGMEM3,
                        ENVIRONMENTRANKINGMEM4,
                        NOTES};
                rowAUDIOMETRYRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowAUDIOMETRYRow);
                return rowAUDIOMETRYRow;
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public AUDIOMETRYRow FindByAUDIOMETRYRECID(int AUDIOMETRYRECID) {
                return ((AUDIOMETRYRow)(this.Rows.Find(new object[] {
                            AUDIOMETRYRECID})));
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            public override global::System.Data.DataTable Clone() {
                AUDIOMETRYDataTable cln = ((AUDIOMETRYDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new AUDIOMETRYDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnAUDIOMETRYRECID = base.Columns["AUDIOMETRYRECID"];
                this.columnMEDICALHISTRECID = base.Columns["MEDICALHISTRECID"];
                this.columnAUDIOMETRYDATE = base.Columns["AUDIOMETRYDATE"];
                this.columnDESCRIPTION = base.Columns["DESCRIPTION"];
                this.columnSPEECHTESTUNITS = base.Columns["SPEECHTESTUNITS"];
                this.columnSPEECHTESTSRTLEFT = base.Columns["SPEECHTESTSRTLEFT"];
                this.columnSPEECHTESTSRTRIGHT = base.Columns["SPEECHTESTSRTRIGHT"];
                this.columnSPEECHTESTSRTBINAURAL = base.Columns["SPEECHTESTSRTBINAURAL"];
                this.columnSPEECHTESTSRTMASKLEFT = base.Columns["SPEECHTESTSRTMASKLEFT"];
                this.columnSPEECHTESTSRTMASKRIGHT = base.Columns["SPEECHTESTSRTMASKRIGHT"];
                this.columnSPEECHTESTMCLLEFT = base.Columns["SPEECHTESTMCLLEFT"];
                this.columnSPEECHTESTMCLRIGHT = base.Columns["SPEECHTESTMCLRIGHT"];
                this.columnSPEECHTESTMCLBINAURAL = base.Columns["SPEECHTESTMCLBINAURAL"];
                this.columnSPEECHTESTMCLMASKLEFT = base.Columns["SPEECHTESTMCLMASKLEFT"];
                this.columnSPEECHTESTMCLMASKRIGHT = base.Columns["SPEECHTESTMCLMASKRIGHT"];
                this.columnSPEECHTESTUCLLEFT = base.Columns["SPEECHTESTUCLLEFT"];
                this.columnSPEECHTESTUCLRIGHT = base.Columns["SPEECHTESTUCLRIGHT"];
                this.columnSPEECHTESTUCLBINAURAL = base.Columns["SPEECHTESTUCLBINAURAL"];
                this.columnSPEECHOPTIMIZERBUMPLEFT = base.Columns["SPEECHOPTIMIZERBUMPLEFT"];
                this.columnSPEECHOPTIMIZERBUMPRIGHT = base.Columns["SPEECHOPTIMIZERBUMPRIGHT"];
                this.columnSPEECHOPTIMIZERBUMPBINAURAL = base.Columns["SPEECHOPTIMIZERBUMPBINAURAL"];
                this.columnSPEECHOPTIMIZERTILTLEFT = base.Columns["SPEECHOPTIMIZERTILTLEFT"];
                this.columnSPEECHOPTIMIZERTILTRIGHT = base.Columns["SPEECHOPTIMIZERTILTRIGHT"];
                this.columnSPEECHOPTIMIZERTILTBINAURAL = base.Columns["SPEECHOPTIMIZERTILTBINAURAL"];
                this.columnSPEECHOPTIMIZERGAINLEFT = base.Columns["SPEECHOPTIMIZERGAINLEFT"];
                this.columnSPEECHOPTIMIZERGAINRIGHT = base.Columns["SPEECHOPTIMIZERGAINRIGHT"];
                this.columnSPEECHOPTIMIZERGAINBINAURAL = base.Columns["SPEECHOPTIMIZERGAINBINAURAL"];
                this.columnWORDRECOGPERCENTLEFT = base.Columns["WORDRECOGPERCENTLEFT"];
                this.columnWORDRECOGPERCENTRIGHT = base.Columns["WORDRECOGPERCENTRIGHT"];
                this.columnWORDRECOGPERCENTBINAURAL = base.Columns["WORDRECOGPERCENTBINAURAL"];
                this.columnWORDRECOGSTIMLEFT = base.Columns["WORDRECOGSTIMLEFT"];
                this.columnWORDRECOGSTIMRIGHT = base.Columns["WORDRECOGSTIMRIGHT"];
                this.columnWORDRECOGSTIMBINAURAL = base.Columns["WORDRECOGSTIMBINAURAL"];
                this.columnWORDRECOGMASKLEFT = base.Columns["WORDRECOGMASKLEFT"];
                this.columnWORDRECOGMASKRIGHT = base.Columns["WORDRECOGMASKRIGHT"];
                this.columnWORDRECOGNOISEPERCENTLEFT = base.Columns["WORDRECOGNOISEPERCENTLEFT"];
                this.columnWORDRECOGNOISEPERCENTRIGHT = base.Columns["WORDRECOGNOISEPERCENTRIGHT"];
                this.columnWORDRECOGNOISEPERCENTBINAURAL = base.Columns["WORDRECOGNOISEPERCENTBINAURAL"];
                this.columnWORDRECOGNOISESTIMLEFT = base.Columns["WORDRECOGNOISESTIMLEFT"];
                this.columnWORDRECOGNOISESTIMRIGHT = base.Columns["WORDRECOGNOISESTIMRIGHT"];
                this.columnWORDRECOGNOISESTIMBINAURAL = base.Columns["WORDRECOGNOISESTIMBINAURAL"];
                this.columnWORDRECOGNOISEMASKLEFT = base.Columns["WORDRECOGNOISEMASKLEFT"];
                this.columnWORDRECOGNOISEMASKRIGHT = base.Columns["WORDRECOGNOISEMASKRIGHT"];
                this.columnPREVINSTRUMENTTECH = base.Columns["PREVINSTRUMENTTECH"];
                this.columnUSEREXPERIENCELEVEL = base.Columns["USEREXPERIENCELEVEL"];
                this.columnINSTWEARRECURRENCE = base.Columns["INSTWEARRECURRENCE"];
                this.columnAVGNOISEENVIRONMENT = base.Columns["AVGNOISEENVIRONMENT"];
                this.columnPRESCRIPTIONTYPE = base.Columns["PRESCRIPTIONTYPE"];
                this.columnENVIRONMENTRANKINGMEM1 = base.Columns["ENVIRONMENTRANKINGMEM1"];
                this.columnENVIRONMENTRANKINGMEM2 = base.Columns["ENVIRONMENTRANKINGMEM2"];
                this.columnENVIRONMENTRANKINGMEM3 = base.Columns["ENVIRONMENTRANKINGMEM3"];
                this.columnENVIRONMENTRANKINGMEM4 = base.Columns["ENVIRONMENTRANKINGMEM4"];
                this.columnNOTES = base.Columns["NOTES"];
            }

            private global::System.Data.DataColumn columnAUDIOMETRYRECID;
            
            private global::System.Data.DataColumn columnMEDICALHISTRECID;
            
            private global::System.Data.DataColumn columnAUDIOMETRYDATE;
            
            private global::System.Data.DataColumn columnDESCRIPTION;
            
            private global::System.Data.DataColumn columnSPEECHTESTUNITS;
            
            private global::System.Data.DataColumn columnSPEECHTESTSRTLEFT;
            
            private global::System.Data.DataColumn columnSPEECHTESTSRTRIGHT;
            
            private global::System.Data.DataColumn columnSPEECHTESTSRTBINAURAL;
            
            private global::System.Data.DataColumn columnSPEECHTESTSRTMASKLEFT;
            
            private global::System.Data.DataColumn columnSPEECHTESTSRTMASKRIGHT;
            
            private global::System.Data.DataColumn columnSPEECHTESTMCLLEFT;
            
            private global::System.Data.DataColumn columnSPEECHTESTMCLRIGHT;
            
            private global::System.Data.DataColumn columnSPEECHTESTMCLBINAURAL;
            
            private global::System.Data.DataColumn columnSPEECHTESTMCLMASKLEFT;
            
            private global::System.Data.DataColumn columnSPEECHTESTMCLMASKRIGHT;
            
            private global::System.Data.DataColumn columnSPEECHTESTUCLLEFT;
            
            private global::System.Data.DataColumn columnSPEECHTESTUCLRIGHT;
            
            private global::System.Data.DataColumn columnSPEECHTESTUCLBINAURAL;
            
            private global::System.Data.DataColumn columnSPEECHOPTIMIZERBUMPLEFT;
            
            private global::System.Data.DataColumn columnSPEECHOPTIMIZERBUMPRIGHT;
            
            private global::System.Data.DataColumn columnSPEECHOPTIMIZERBUMPBINAURAL;
            
            private global::System.Data.DataColumn columnSPEECHOPTIMIZERTILTLEFT;
            
            private global::System.Data.DataColumn columnSPEECHOPTIMIZERTILTRIGHT;
            
            private global::System.Data.DataColumn columnSPEECHOPTIMIZERTILTBINAURAL;
            
            private global::System.Data.DataColumn columnSPEECHOPTIMIZERGAINLEFT;
            
            private global::System.Data.DataColumn columnSPEECHOPTIMIZERGAINRIGHT;
            
            private global::System.Data.DataColumn columnSPEECHOPTIMIZERGAINBINAURAL;
            
            private global::System.Data.DataColumn columnWORDRECOGPERCENTLEFT;
            
            private global::System.Data.DataColumn columnWORDRECOGPERCENTRIGHT;
            
            private global::System.Data.DataColumn columnWORDRECOGPERCENTBINAURAL;
            
            private global::System.Data.DataColumn columnWORDRECOGSTIMLEFT;
            
            private global::System.Data.DataColumn columnWORDRECOGSTIMRIGHT;
            
            private global::System.Data.DataColumn columnWORDRECOGSTIMBINAURAL;
            
            private global::System.Data.DataColumn columnWORDRECOGMASKLEFT;
            
            private global::System.Data.DataColumn columnWORDRECOGMASKRIGHT;
            
            private global::System.Data.DataColumn columnWORDRECOGNOISEPERCENTLEFT;
            
            private global::System.Data.DataColumn columnWORDRECOGNOISEPERCENTRIGHT;
            
            private global::System.Data.DataColumn columnWORDRECOGNOISEPERCENTBINAURAL;
            
            private global::System.Data.DataColumn columnWORDRECOGNOISESTIMLEFT;
            
            private global::System.Data.DataColumn columnWORDRECOGNOISESTIMRIGHT;
            
            private global::System.Data.DataColumn columnWORDRECOGNOISESTIMBINAURAL;
            
            private global::System.Data.DataColumn columnWORDRECOGNOISEMASKLEFT;
            
            private global::System.Data.DataColumn columnWORDRECOGNOISEMASKRIGHT;
            
            private global::System.Data.DataColumn columnPREVINSTRUMENTTECH;
            
            private global::System.Data.DataColumn columnUSEREXPERIENCELEVEL;
            
            private global::System.Data.DataColumn columnINSTWEARRECURRENCE;
            
            private global::System.Data.DataColumn columnAVGNOISEENVIRONMENT;
            
            private global::System.Data.DataColumn columnPRESCRIPTIONTYPE;
            
            private global::System.Data.DataColumn columnENVIRONMENTRANKINGMEM1;
            
            private global::System.Data.DataColumn columnENVIRONMENTRANKINGMEM2;
            
            private global::System.Data.DataColumn columnENVIRONMENTRANKINGMEM3;
            
            private global::System.Data.DataColumn columnENVIRONMENTRANKINGMEM4;
            
            private global::System.Data.DataColumn columnNOTES;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event AUDIOMETRYRowChangeEventHandler AUDIOMETRYRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event AUDIOMETRYRowChangeEventHandler AUDIOMETRYRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event AUDIOMETRYRowChangeEventHandler AUDIOMETRYRowDeleted;
        }
    }
}

#pragma warning restore 1591
