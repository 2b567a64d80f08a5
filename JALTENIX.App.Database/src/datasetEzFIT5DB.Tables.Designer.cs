#pragma warning disable 1591

namespace JALTENIX.App.Database {
    
    
    public partial class datasetEzFIT5DB {
        
        private AUDIOMETRYDataTable tableAUDIOMETRY;
        
        private PATIENTDataTable tablePATIENT;
        
        private VERSIONDataTable tableVERSION;
        
        private AUDIOGRAMDataTable tableAUDIOGRAM;
        
        private INSTRUMENTPARAMSDataTable tableINSTRUMENTPARAMS;
        
        private PROC_GET_PATIENTRECIDDataTable tablePROC_GET_PATIENTRECID;
        
        private PROC_GET_FITSESSIONRECIDDataTable tablePROC_GET_FITSESSIONRECID;
        
        private PROC_GET_INSTPARAMSRECIDDataTable tablePROC_GET_INSTPARAMSRECID;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public datasetEzFIT5DB() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AUDIOMETRYDataTable AUDIOMETRY {
            get {
                return this.tableAUDIOMETRY;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PATIENTDataTable PATIENT {
            get {
                return this.tablePATIENT;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public VERSIONDataTable VERSION {
            get {
                return this.tableVERSION;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public AUDIOGRAMDataTable AUDIOGRAM {
            get {
                return this.tableAUDIOGRAM;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public INSTRUMENTPARAMSDataTable INSTRUMENTPARAMS {
            get {
                return this.tableINSTRUMENTPARAMS;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PROC_GET_PATIENTRECIDDataTable PROC_GET_PATIENTRECID {
            get {
                return this.tablePROC_GET_PATIENTRECID;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PROC_GET_FITSESSIONRECIDDataTable PROC_GET_FITSESSIONRECID {
            get {
                return this.tablePROC_GET_FITSESSIONRECID;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PROC_GET_INSTPARAMSRECIDDataTable PROC_GET_INSTPARAMSRECID {
            get {
                return this.tablePROC_GET_INSTPARAMSRECID;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "datasetEzFIT5DB";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/datasetEzFIT5DB.xsd";
            this.EnforceConstraints = true;
            this.tableAUDIOMETRY = new AUDIOMETRYDataTable();
            base.Tables.Add(this.tableAUDIOMETRY);
            this.tablePATIENT = new PATIENTDataTable();
            base.Tables.Add(this.tablePATIENT);
            this.tableVERSION = new VERSIONDataTable();
            base.Tables.Add(this.tableVERSION);
            this.tableAUDIOGRAM = new AUDIOGRAMDataTable();
            base.Tables.Add(this.tableAUDIOGRAM);
            this.tableINSTRUMENTPARAMS = new INSTRUMENTPARAMSDataTable();
            base.Tables.Add(this.tableINSTRUMENTPARAMS);
            this.tablePROC_GET_PATIENTRECID = new PROC_GET_PATIENTRECIDDataTable();
            base.Tables.Add(this.tablePROC_GET_PATIENTRECID);
            this.tablePROC_GET_FITSESSIONRECID = new PROC_GET_FITSESSIONRECIDDataTable();
            base.Tables.Add(this.tablePROC_GET_FITSESSIONRECID);
            this.tablePROC_GET_INSTPARAMSRECID = new PROC_GET_INSTPARAMSRECIDDataTable();
            base.Tables.Add(this.tablePROC_GET_INSTPARAMSRECID);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void AUDIOMETRYRowChangeEventHandler(object sender, AUDIOMETRYRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void PATIENTRowChangeEventHandler(object sender, PATIENTRowChangeEvent e);
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void VERSIONRowChangeEventHandler(object sender, VERSIONRowChangeEvent e);
        
        public partial class AUDIOMETRYDataTable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public AUDIOMETRYDataTable() {
                this.TableName = "AUDIOMETRY";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnAUDIOMETRYRECID = new global::System.Data.DataColumn("AUDIOMETRYRECID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAUDIOMETRYRECID);
                this.columnMEDICALHISTRECID = new global::System.Data.DataColumn("MEDICALHISTRECID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMEDICALHISTRECID);
                this.columnAUDIOMETRYDATE = new global::System.Data.DataColumn("AUDIOMETRYDATE", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAUDIOMETRYDATE);
                this.columnDESCRIPTION = new global::System.Data.DataColumn("DESCRIPTION", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDESCRIPTION);
                this.columnSPEECHTESTUNITS = new global::System.Data.DataColumn("SPEECHTESTUNITS", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHTESTUNITS);
                this.columnSPEECHTESTSRTLEFT = new global::System.Data.DataColumn("SPEECHTESTSRTLEFT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHTESTSRTLEFT);
                this.columnSPEECHTESTSRTRIGHT = new global::System.Data.DataColumn("SPEECHTESTSRTRIGHT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHTESTSRTRIGHT);
                this.columnSPEECHTESTSRTBINAURAL = new global::System.Data.DataColumn("SPEECHTESTSRTBINAURAL", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHTESTSRTBINAURAL);
                this.columnSPEECHTESTSRTMASKLEFT = new global::System.Data.DataColumn("SPEECHTESTSRTMASKLEFT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHTESTSRTMASKLEFT);
                this.columnSPEECHTESTSRTMASKRIGHT = new global::System.Data.DataColumn("SPEECHTESTSRTMASKRIGHT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHTESTSRTMASKRIGHT);
                this.columnSPEECHTESTMCLLEFT = new global::System.Data.DataColumn("SPEECHTESTMCLLEFT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHTESTMCLLEFT);
                this.columnSPEECHTESTMCLRIGHT = new global::System.Data.DataColumn("SPEECHTESTMCLRIGHT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHTESTMCLRIGHT);
                this.columnSPEECHTESTMCLBINAURAL = new global::System.Data.DataColumn("SPEECHTESTMCLBINAURAL", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHTESTMCLBINAURAL);
                this.columnSPEECHTESTMCLMASKLEFT = new global::System.Data.DataColumn("SPEECHTESTMCLMASKLEFT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHTESTMCLMASKLEFT);
                this.columnSPEECHTESTMCLMASKRIGHT = new global::System.Data.DataColumn("SPEECHTESTMCLMASKRIGHT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHTESTMCLMASKRIGHT);
                this.columnSPEECHTESTUCLLEFT = new global::System.Data.DataColumn("SPEECHTESTUCLLEFT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHTESTUCLLEFT);
                this.columnSPEECHTESTUCLRIGHT = new global::System.Data.DataColumn("SPEECHTESTUCLRIGHT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHTESTUCLRIGHT);
                this.columnSPEECHTESTUCLBINAURAL = new global::System.Data.DataColumn("SPEECHTESTUCLBINAURAL", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHTESTUCLBINAURAL);
                this.columnSPEECHOPTIMIZERBUMPLEFT = new global::System.Data.DataColumn("SPEECHOPTIMIZERBUMPLEFT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHOPTIMIZERBUMPLEFT);
                this.columnSPEECHOPTIMIZERBUMPRIGHT = new global::System.Data.DataColumn("SPEECHOPTIMIZERBUMPRIGHT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHOPTIMIZERBUMPRIGHT);
                this.columnSPEECHOPTIMIZERBUMPBINAURAL = new global::System.Data.DataColumn("SPEECHOPTIMIZERBUMPBINAURAL", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHOPTIMIZERBUMPBINAURAL);
                this.columnSPEECHOPTIMIZERTILTLEFT = new global::System.Data.DataColumn("SPEECHOPTIMIZERTILTLEFT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHOPTIMIZERTILTLEFT);
                this.columnSPEECHOPTIMIZERTILTRIGHT = new global::System.Data.DataColumn("SPEECHOPTIMIZERTILTRIGHT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHOPTIMIZERTILTRIGHT);
                this.columnSPEECHOPTIMIZERTILTBINAURAL = new global::System.Data.DataColumn("SPEECHOPTIMIZERTILTBINAURAL", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHOPTIMIZERTILTBINAURAL);
                this.columnSPEECHOPTIMIZERGAINLEFT = new global::System.Data.DataColumn("SPEECHOPTIMIZERGAINLEFT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHOPTIMIZERGAINLEFT);
                this.columnSPEECHOPTIMIZERGAINRIGHT = new global::System.Data.DataColumn("SPEECHOPTIMIZERGAINRIGHT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHOPTIMIZERGAINRIGHT);
                this.columnSPEECHOPTIMIZERGAINBINAURAL = new global::System.Data.DataColumn("SPEECHOPTIMIZERGAINBINAURAL", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPEECHOPTIMIZERGAINBINAURAL);
                this.columnWORDRECOGPERCENTLEFT = new global::System.Data.DataColumn("WORDRECOGPERCENTLEFT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGPERCENTLEFT);
                this.columnWORDRECOGPERCENTRIGHT = new global::System.Data.DataColumn("WORDRECOGPERCENTRIGHT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGPERCENTRIGHT);
                this.columnWORDRECOGPERCENTBINAURAL = new global::System.Data.DataColumn("WORDRECOGPERCENTBINAURAL", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGPERCENTBINAURAL);
                this.columnWORDRECOGSTIMLEFT = new global::System.Data.DataColumn("WORDRECOGSTIMLEFT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGSTIMLEFT);
                this.columnWORDRECOGSTIMRIGHT = new global::System.Data.DataColumn("WORDRECOGSTIMRIGHT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGSTIMRIGHT);
                this.columnWORDRECOGSTIMBINAURAL = new global::System.Data.DataColumn("WORDRECOGSTIMBINAURAL", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGSTIMBINAURAL);
                this.columnWORDRECOGMASKLEFT = new global::System.Data.DataColumn("WORDRECOGMASKLEFT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGMASKLEFT);
                this.columnWORDRECOGMASKRIGHT = new global::System.Data.DataColumn("WORDRECOGMASKRIGHT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGMASKRIGHT);
                this.columnWORDRECOGNOISEPERCENTLEFT = new global::System.Data.DataColumn("WORDRECOGNOISEPERCENTLEFT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGNOISEPERCENTLEFT);
                this.columnWORDRECOGNOISEPERCENTRIGHT = new global::System.Data.DataColumn("WORDRECOGNOISEPERCENTRIGHT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGNOISEPERCENTRIGHT);
                this.columnWORDRECOGNOISEPERCENTBINAURAL = new global::System.Data.DataColumn("WORDRECOGNOISEPERCENTBINAURAL", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGNOISEPERCENTBINAURAL);
                this.columnWORDRECOGNOISESTIMLEFT = new global::System.Data.DataColumn("WORDRECOGNOISESTIMLEFT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGNOISESTIMLEFT);
                this.columnWORDRECOGNOISESTIMRIGHT = new global::System.Data.DataColumn("WORDRECOGNOISESTIMRIGHT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGNOISESTIMRIGHT);
                this.columnWORDRECOGNOISESTIMBINAURAL = new global::System.Data.DataColumn("WORDRECOGNOISESTIMBINAURAL", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGNOISESTIMBINAURAL);
                this.columnWORDRECOGNOISEMASKLEFT = new global::System.Data.DataColumn("WORDRECOGNOISEMASKLEFT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGNOISEMASKLEFT);
                this.columnWORDRECOGNOISEMASKRIGHT = new global::System.Data.DataColumn("WORDRECOGNOISEMASKRIGHT", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWORDRECOGNOISEMASKRIGHT);
                this.columnPREVINSTRUMENTTECH = new global::System.Data.DataColumn("PREVINSTRUMENTTECH", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPREVINSTRUMENTTECH);
                this.columnUSEREXPERIENCELEVEL = new global::System.Data.DataColumn("USEREXPERIENCELEVEL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUSEREXPERIENCELEVEL);
                this.columnINSTWEARRECURRENCE = new global::System.Data.DataColumn("INSTWEARRECURRENCE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINSTWEARRECURRENCE);
                this.columnAVGNOISEENVIRONMENT = new global::System.Data.DataColumn("AVGNOISEENVIRONMENT", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnAVGNOISEENVIRONMENT);
                this.columnPRESCRIPTIONTYPE = new global::System.Data.DataColumn("PRESCRIPTIONTYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRESCRIPTIONTYPE);
                this.columnENVIRONMENTRANKINGMEM1 = new global::System.Data.DataColumn("ENVIRONMENTRANKINGMEM1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnENVIRONMENTRANKINGMEM1);
                this.columnENVIRONMENTRANKINGMEM2 = new global::System.Data.DataColumn("ENVIRONMENTRANKINGMEM2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnENVIRONMENTRANKINGMEM2);
                this.columnENVIRONMENTRANKINGMEM3 = new global::System.Data.DataColumn("ENVIRONMENTRANKINGMEM3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnENVIRONMENTRANKINGMEM3);
                this.columnENVIRONMENTRANKINGMEM4 = new global::System.Data.DataColumn("ENVIRONMENTRANKINGMEM4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnENVIRONMENTRANKINGMEM4);
                this.columnNOTES = new global::System.Data.DataColumn("NOTES", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNOTES);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnAUDIOMETRYRECID}, true));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AUDIOMETRYRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(AUDIOMETRYRow);
            }
        }
        
        public partial class PATIENTDataTable {
            
            private global::System.Data.DataColumn columnPATIENTRECID;
            
            private global::System.Data.DataColumn columnPATIENTID;
            
            private global::System.Data.DataColumn columnLASTNAME;
            
            private global::System.Data.DataColumn columnFIRSTNAME;
            
            private global::System.Data.DataColumn columnMIDDLENAME;
            
            private global::System.Data.DataColumn columnPREFIX;
            
            private global::System.Data.DataColumn columnADDRESS1;
            
            private global::System.Data.DataColumn columnADDRESS2;
            
            private global::System.Data.DataColumn columnADDRESS3;
            
            private global::System.Data.DataColumn columnCITY;
            
            private global::System.Data.DataColumn columnSTATEPROV;
            
            private global::System.Data.DataColumn columnPOSTALCODE;
            
            private global::System.Data.DataColumn columnCOUNTRY;
            
            private global::System.Data.DataColumn columnPHONEHOME;
            
            private global::System.Data.DataColumn columnPHONEWORK;
            
            private global::System.Data.DataColumn columnPHONEMOBILE;
            
            private global::System.Data.DataColumn columnFAX;
            
            private global::System.Data.DataColumn columnEMAIL;
            
            private global::System.Data.DataColumn columnWEBSITE;
            
            private global::System.Data.DataColumn columnALTADDRESS1;
            
            private global::System.Data.DataColumn columnALTADDRESS2;
            
            private global::System.Data.DataColumn columnALTADDRESS3;
            
            private global::System.Data.DataColumn columnALTCITY;
            
            private global::System.Data.DataColumn columnALTSTATEPROV;
            
            private global::System.Data.DataColumn columnALTPOSTALCODE;
            
            private global::System.Data.DataColumn columnALTCOUNTRY;
            
            private global::System.Data.DataColumn columnALTPHONEHOME;
            
            private global::System.Data.DataColumn columnALTPHONEWORK;
            
            private global::System.Data.DataColumn columnALTPHONEMOBILE;
            
            private global::System.Data.DataColumn columnALTFAX;
            
            private global::System.Data.DataColumn columnALTEMAIL;
            
            private global::System.Data.DataColumn columnALTWEBSITE;
            
            private global::System.Data.DataColumn columnICEADDRESS1;
            
            private global::System.Data.DataColumn columnICEADDRESS2;
            
            private global::System.Data.DataColumn columnICEADDRESS3;
            
            private global::System.Data.DataColumn columnICECITY;
            
            private global::System.Data.DataColumn columnICESTATEPROV;
            
            private global::System.Data.DataColumn columnICEPOSTALCODE;
            
            private global::System.Data.DataColumn columnICECOUNTRY;
            
            private global::System.Data.DataColumn columnICEPHONEHOME;
            
            private global::System.Data.DataColumn columnICEPHONEWORK;
            
            private global::System.Data.DataColumn columnICEPHONEMOBILE;
            
            private global::System.Data.DataColumn columnICEFAX;
            
            private global::System.Data.DataColumn columnICEEMAIL;
            
            private global::System.Data.DataColumn columnICEWEBSITE;
            
            private global::System.Data.DataColumn columnGENDER;
            
            private global::System.Data.DataColumn columnBIRTHDATE;
            
            private global::System.Data.DataColumn columnNATIONALHEALTHID;
            
            private global::System.Data.DataColumn columnOCCUPATION;
            
            private global::System.Data.DataColumn columnPHYSICIAN;
            
            private global::System.Data.DataColumn columnREFERRAL;
            
            private global::System.Data.DataColumn columnINSURANCE1;
            
            private global::System.Data.DataColumn columnINSURANCE1NUM;
            
            private global::System.Data.DataColumn columnINSURANCE2;
            
            private global::System.Data.DataColumn columnINSURANCE2NUM;
            
            private global::System.Data.DataColumn columnOTHER;
            
            private global::System.Data.DataColumn columnCLIENTGROUP;
            
            private global::System.Data.DataColumn columnPRODUCTINUSETYPE;
            
            private global::System.Data.DataColumn columnPRODUCTINUSEORIGIN;
            
            private global::System.Data.DataColumn columnRECMODIFIEDBY;
            
            private global::System.Data.DataColumn columnRECMODIFIEDDATETIME;
            
            private global::System.Data.DataColumn columnNOTES;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public PATIENTDataTable() {
                this.TableName = "PATIENT";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PATIENTRECIDColumn {
                get {
                    return this.columnPATIENTRECID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PATIENTIDColumn {
                get {
                    return this.columnPATIENTID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LASTNAMEColumn {
                get {
                    return this.columnLASTNAME;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FIRSTNAMEColumn {
                get {
                    return this.columnFIRSTNAME;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ADDRESS1Column {
                get {
                    return this.columnADDRESS1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ADDRESS2Column {
                get {
                    return this.columnADDRESS2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ADDRESS3Column {
                get {
                    return this.columnADDRESS3;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn CITYColumn {
                get {
                    return this.columnCITY;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn STATEPROVColumn {
                get {
                    return this.columnSTATEPROV;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn POSTALCODEColumn {
                get {
                    return this.columnPOSTALCODE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn COUNTRYColumn {
                get {
                    return this.columnCOUNTRY;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PHONEHOMEColumn {
                get {
                    return this.columnPHONEHOME;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PHONEWORKColumn {
                get {
                    return this.columnPHONEWORK;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PHONEMOBILEColumn {
                get {
                    return this.columnPHONEMOBILE;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn EMAILColumn {
                get {
                    return this.columnEMAIL;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn GENDERColumn {
                get {
                    return this.columnGENDER;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn BIRTHDATEColumn {
                get {
                    return this.columnBIRTHDATE;
                }
            }
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event PATIENTRowChangeEventHandler PATIENTRowChanging;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event PATIENTRowChangeEventHandler PATIENTRowChanged;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event PATIENTRowChangeEventHandler PATIENTRowDeleting;
            
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event PATIENTRowChangeEventHandler PATIENTRowDeleted;
        }
        
        public partial class VERSIONDataTable {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnNUMBER = new global::System.Data.DataColumn("NUMBER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNUMBER);
                this.columnBUILD = new global::System.Data.DataColumn("BUILD", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBUILD);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnNUMBER}, true));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnNUMBER = base.Columns["NUMBER"];
                this.columnBUILD = base.Columns["BUILD"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new VERSIONRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(VERSIONRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class AUDIOGRAMDataTable : global::System.Data.TypedTableBase<AUDIOGRAMRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public AUDIOGRAMDataTable() {
                this.TableName = "AUDIOGRAM";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("AUDIOGRAMRECID", typeof(int), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("AUDIOMETRYRECID", typeof(int), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("CONTENTTYPE", typeof(string), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("EARSIDE", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("STIMULUS0250", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("STIMULUS0500", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("STIMULUS0750", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("STIMULUS1000", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("STIMULUS1500", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("STIMULUS2000", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("STIMULUS3000", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("STIMULUS4000", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("STIMULUS6000", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("STIMULUS8000", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("MASKED0250", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("MASKED0500", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("MASKED0750", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("MASKED1000", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("MASKED1500", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("MASKED2000", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("MASKED3000", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("MASKED4000", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("MASKED6000", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("MASKED8000", typeof(short), null, global::System.Data.MappingType.Element));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                base.Columns["AUDIOGRAMRECID"]}, true));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AUDIOGRAMRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(AUDIOGRAMRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class INSTRUMENTPARAMSDataTable : global::System.Data.TypedTableBase<INSTRUMENTPARAMSRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public INSTRUMENTPARAMSDataTable() {
                this.TableName = "INSTRUMENTPARAMS";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("RECID", typeof(int), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("FITSESSIONRECID", typeof(int), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("PRODUCTCODE", typeof(string), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("EARSIDE", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("PRODUCTNAME", typeof(string), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("SERIALNUM", typeof(string), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("MAXMEMORIES", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("AUTOFITENV1", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("AUTOFITENV2", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("AUTOFITENV3", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("AUTOFITENV4", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("AUTOFITENV5", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("PARAMSDATAFORMAT", typeof(short), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("PARAMSCONFIG", typeof(byte[]), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("PARAMSCUSTOM", typeof(byte[]), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("PARAMSMEMORY", typeof(byte[]), null, global::System.Data.MappingType.Element));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                base.Columns["RECID"]}, true));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new INSTRUMENTPARAMSRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(INSTRUMENTPARAMSRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PROC_GET_PATIENTRECIDDataTable : global::System.Data.TypedTableBase<PROC_GET_PATIENTRECIDRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public PROC_GET_PATIENTRECIDDataTable() {
                this.TableName = "PROC_GET_PATIENTRECID";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("PATIENTRECID", typeof(int), null, global::System.Data.MappingType.Element));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PROC_GET_PATIENTRECIDRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(PROC_GET_PATIENTRECIDRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PROC_GET_FITSESSIONRECIDDataTable : global::System.Data.TypedTableBase<PROC_GET_FITSESSIONRECIDRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public PROC_GET_FITSESSIONRECIDDataTable() {
                this.TableName = "PROC_GET_FITSESSIONRECID";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("FITSESSIONRECID", typeof(int), null, global::System.Data.MappingType.Element));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PROC_GET_FITSESSIONRECIDRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(PROC_GET_FITSESSIONRECIDRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PROC_GET_INSTPARAMSRECIDDataTable : global::System.Data.TypedTableBase<PROC_GET_INSTPARAMSRECIDRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public PROC_GET_INSTPARAMSRECIDDataTable() {
                this.TableName = "PROC_GET_INSTPARAMSRECID";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                base.Columns.Add(new global::System.Data.DataColumn("INSTRUMENTPARAMSRECID", typeof(int), null, global::System.Data.MappingType.Element));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PROC_GET_INSTPARAMSRECIDRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(PROC_GET_INSTPARAMSRECIDRow);
            }
        }
    }
}

#pragma warning restore 1591
