/*
 * Defines two typed tables of the datasetEzFIT5DB DataSet. VERSIONDataTable holds a NUMBER and a
 * BUILD column and adds a typed count and a typed row indexer. PATIENTDataTable builds its columns
 * with their null and length rules, creates PATIENTRow objects, and raises typed events after each
 * base row event. The public constructor must run BeginInit, InitClass and EndInit in that order.
 * The private column fields set during initialization are shared with the column properties that
 * return them. A static schema method supplies the XML type used when a table is serialized,
 * adding the DataSet's schema to the caller's schema set only once.
 */
namespace JALTENIX.App.Database {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class datasetEzFIT5DB : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class VERSIONDataTable : global::System.Data.TypedTableBase<VERSIONRow> {
            
            /// <summary>
            /// Backing field returned unchanged by NUMBERColumn; no constructor in this class
            /// assigns it directly, so it holds whatever InitClass or InitVars sets.
            /// </summary>
            private global::System.Data.DataColumn columnNUMBER;
            
            /// <summary>
            /// Backing field for BUILDColumn, set the same way as columnNUMBER.
            /// </summary>
            private global::System.Data.DataColumn columnBUILD;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public VERSIONDataTable() {
                // The table is looked up by this name in its DataSet's Tables collection and
                // written under it in XML; it is set before InitClass so columns are added to an
                // already named table.
                this.TableName = "VERSION";
                // BeginInit and EndInit bracket InitClass so the table defers its
                // initialization-time processing until every column and constraint exists; leaving
                // out EndInit would leave the table in its initializing state.
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal VERSIONDataTable(global::System.Data.DataTable table) {
                // Copies table-level settings from an existing table; no columns are created here.
                // Both table and table.DataSet must be non-null, because every condition below
                // reads the DataSet and a null one throws NullReferenceException.
                this.TableName = table.TableName;
                // Each of these three settings is copied only when the source table overrides its
                // DataSet's value; when they match, leaving it unset lets this table keep
                // following the DataSet it later joins. Example: CaseSensitive true in a DataSet
                // with false is copied, true in a DataSet with true is not.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their ToString text, the culture name, so two
                // CultureInfo objects for the same culture count as equal and nothing is copied.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied unconditionally, with no comparison
                // against the DataSet.
                this.Prefix = table.Prefix;
                // MinimumCapacity is the number of row slots the table reserves up front; copying
                // it gives this table the same initial sizing as the source.
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected VERSIONDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                // Runs after base has restored the table from the serialization stream, so
                // InitVars sees the restored columns rather than an empty table.
                this.InitVars();
            }
            
            /// <summary>
            /// Gives callers the column object itself for Select expressions, DataRow indexers or
            /// constraints without a lookup by name; it returns null while columnNUMBER is
            /// unassigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn NUMBERColumn {
                get {
                    return this.columnNUMBER;
                }
            }
            
            /// <summary>
            /// Returns columnBUILD unchanged, with the same null behaviour as NUMBERColumn.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn BUILDColumn {
                get {
                    return this.columnBUILD;
                }
            }
            
            /// <summary>
            /// Browsable(false) keeps this property out of designer property grids.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    // Counts every entry in Rows, so rows marked Deleted but not yet removed by
                    // AcceptChanges are still included.
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public VERSIONRow this[int index] {
                get {
                    // An index outside 0 to Count-1 makes Rows throw IndexOutOfRangeException, and
                    // a row that is not a VERSIONRow makes the cast throw InvalidCastException.
                    return ((VERSIONRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// A field-like event, null while nobody subscribes, so code that raises it must test
            /// for null first, as the PATIENT table's row event overrides do for their events.
            /// </summary>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public event VERSIONRowChangeEventHandler VERSIONRowChanging;
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PATIENTDataTable : global::System.Data.TypedTableBase<PATIENTRow> {
            /// <summary>
            /// Builds the whole PATIENT schema in one pass: each column is created and added to
            /// Columns in a fixed order that sets its ordinal, then the key constraint and the
            /// per-column null and length rules are applied. It must run only once per table,
            /// because adding a second column with the same name throws DuplicateNameException.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]            
            private void InitClass() {
                // PATIENTRECID is the only int column and becomes the key below;
                // MappingType.Element means each value is written as a child element, not an
                // attribute, when the table is saved as XML.
                this.columnPATIENTRECID = new global::System.Data.DataColumn("PATIENTRECID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPATIENTRECID);
                // PATIENTID is a string column; unlike the other strings it is later given only a
                // length limit, so it may hold DBNull.
                this.columnPATIENTID = new global::System.Data.DataColumn("PATIENTID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPATIENTID);
                this.columnLASTNAME = new global::System.Data.DataColumn("LASTNAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLASTNAME);
                this.columnFIRSTNAME = new global::System.Data.DataColumn("FIRSTNAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFIRSTNAME);
                this.columnMIDDLENAME = new global::System.Data.DataColumn("MIDDLENAME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMIDDLENAME);
                this.columnPREFIX = new global::System.Data.DataColumn("PREFIX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPREFIX);
                this.columnADDRESS1 = new global::System.Data.DataColumn("ADDRESS1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnADDRESS1);
                this.columnADDRESS2 = new global::System.Data.DataColumn("ADDRESS2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnADDRESS2);
                this.columnADDRESS3 = new global::System.Data.DataColumn("ADDRESS3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnADDRESS3);
                this.columnCITY = new global::System.Data.DataColumn("CITY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCITY);
                this.columnSTATEPROV = new global::System.Data.DataColumn("STATEPROV", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSTATEPROV);
                this.columnPOSTALCODE = new global::System.Data.DataColumn("POSTALCODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOSTALCODE);
                this.columnCOUNTRY = new global::System.Data.DataColumn("COUNTRY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCOUNTRY);
                this.columnPHONEHOME = new global::System.Data.DataColumn("PHONEHOME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPHONEHOME);
                this.columnPHONEWORK = new global::System.Data.DataColumn("PHONEWORK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPHONEWORK);
                this.columnPHONEMOBILE = new global::System.Data.DataColumn("PHONEMOBILE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPHONEMOBILE);
                this.columnFAX = new global::System.Data.DataColumn("FAX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFAX);
                this.columnEMAIL = new global::System.Data.DataColumn("EMAIL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEMAIL);
                this.columnWEBSITE = new global::System.Data.DataColumn("WEBSITE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWEBSITE);
                // The ALT block repeats the primary contact columns with the same types, and later
                // with the same length limits.
                this.columnALTADDRESS1 = new global::System.Data.DataColumn("ALTADDRESS1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnALTADDRESS1);
                this.columnALTADDRESS2 = new global::System.Data.DataColumn("ALTADDRESS2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnALTADDRESS2);
                this.columnALTADDRESS3 = new global::System.Data.DataColumn("ALTADDRESS3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnALTADDRESS3);
                this.columnALTCITY = new global::System.Data.DataColumn("ALTCITY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnALTCITY);
                this.columnALTSTATEPROV = new global::System.Data.DataColumn("ALTSTATEPROV", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnALTSTATEPROV);
                this.columnALTPOSTALCODE = new global::System.Data.DataColumn("ALTPOSTALCODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnALTPOSTALCODE);
                this.columnALTCOUNTRY = new global::System.Data.DataColumn("ALTCOUNTRY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnALTCOUNTRY);
                this.columnALTPHONEHOME = new global::System.Data.DataColumn("ALTPHONEHOME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnALTPHONEHOME);
                this.columnALTPHONEWORK = new global::System.Data.DataColumn("ALTPHONEWORK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnALTPHONEWORK);
                this.columnALTPHONEMOBILE = new global::System.Data.DataColumn("ALTPHONEMOBILE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnALTPHONEMOBILE);
                this.columnALTFAX = new global::System.Data.DataColumn("ALTFAX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnALTFAX);
                this.columnALTEMAIL = new global::System.Data.DataColumn("ALTEMAIL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnALTEMAIL);
                this.columnALTWEBSITE = new global::System.Data.DataColumn("ALTWEBSITE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnALTWEBSITE);
                // The ICE block has the same shape again, so the three contact blocks stay
                // parallel in order and rules.
                this.columnICEADDRESS1 = new global::System.Data.DataColumn("ICEADDRESS1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnICEADDRESS1);
                this.columnICEADDRESS2 = new global::System.Data.DataColumn("ICEADDRESS2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnICEADDRESS2);
                this.columnICEADDRESS3 = new global::System.Data.DataColumn("ICEADDRESS3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnICEADDRESS3);
                this.columnICECITY = new global::System.Data.DataColumn("ICECITY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnICECITY);
                this.columnICESTATEPROV = new global::System.Data.DataColumn("ICESTATEPROV", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnICESTATEPROV);
                this.columnICEPOSTALCODE = new global::System.Data.DataColumn("ICEPOSTALCODE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnICEPOSTALCODE);
                this.columnICECOUNTRY = new global::System.Data.DataColumn("ICECOUNTRY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnICECOUNTRY);
                this.columnICEPHONEHOME = new global::System.Data.DataColumn("ICEPHONEHOME", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnICEPHONEHOME);
                this.columnICEPHONEWORK = new global::System.Data.DataColumn("ICEPHONEWORK", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnICEPHONEWORK);
                this.columnICEPHONEMOBILE = new global::System.Data.DataColumn("ICEPHONEMOBILE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnICEPHONEMOBILE);
                this.columnICEFAX = new global::System.Data.DataColumn("ICEFAX", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnICEFAX);
                this.columnICEEMAIL = new global::System.Data.DataColumn("ICEEMAIL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnICEEMAIL);
                this.columnICEWEBSITE = new global::System.Data.DataColumn("ICEWEBSITE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnICEWEBSITE);
                // GENDER is a short and BIRTHDATE a DateTime, so neither gets a MaxLength below,
                // since that limit applies only to string columns.
                this.columnGENDER = new global::System.Data.DataColumn("GENDER", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGENDER);
                this.columnBIRTHDATE = new global::System.Data.DataColumn("BIRTHDATE", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBIRTHDATE);
                this.columnNATIONALHEALTHID = new global::System.Data.DataColumn("NATIONALHEALTHID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNATIONALHEALTHID);
                this.columnOCCUPATION = new global::System.Data.DataColumn("OCCUPATION", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOCCUPATION);
                this.columnPHYSICIAN = new global::System.Data.DataColumn("PHYSICIAN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPHYSICIAN);
                this.columnREFERRAL = new global::System.Data.DataColumn("REFERRAL", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnREFERRAL);
                this.columnINSURANCE1 = new global::System.Data.DataColumn("INSURANCE1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINSURANCE1);
                this.columnINSURANCE1NUM = new global::System.Data.DataColumn("INSURANCE1NUM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINSURANCE1NUM);
                this.columnINSURANCE2 = new global::System.Data.DataColumn("INSURANCE2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINSURANCE2);
                this.columnINSURANCE2NUM = new global::System.Data.DataColumn("INSURANCE2NUM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnINSURANCE2NUM);
                this.columnOTHER = new global::System.Data.DataColumn("OTHER", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOTHER);
                this.columnCLIENTGROUP = new global::System.Data.DataColumn("CLIENTGROUP", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCLIENTGROUP);
                this.columnPRODUCTINUSETYPE = new global::System.Data.DataColumn("PRODUCTINUSETYPE", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRODUCTINUSETYPE);
                this.columnPRODUCTINUSEORIGIN = new global::System.Data.DataColumn("PRODUCTINUSEORIGIN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPRODUCTINUSEORIGIN);
                this.columnRECMODIFIEDBY = new global::System.Data.DataColumn("RECMODIFIEDBY", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRECMODIFIEDBY);
                // RECMODIFIEDDATETIME is the second DateTime column; like BIRTHDATE it is later
                // made non-null with no length limit.
                this.columnRECMODIFIEDDATETIME = new global::System.Data.DataColumn("RECMODIFIEDDATETIME", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRECMODIFIEDDATETIME);
                // NOTES is added last, so it has the highest ordinal of all the columns.
                this.columnNOTES = new global::System.Data.DataColumn("NOTES", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNOTES);
                // The third argument marks this constraint as the primary key, so the table's
                // PrimaryKey becomes PATIENTRECID and Rows.Find can look rows up by that int.
                // While EnforceConstraints is on, adding a second row with PATIENTRECID 5 when one
                // already exists throws ConstraintException.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPATIENTRECID}, true));
                // A null key value is rejected when the row is added, so every new row needs a
                // PATIENTRECID before Rows.Add.
                this.columnPATIENTRECID.AllowDBNull = false;
                this.columnPATIENTRECID.Unique = true;
                // A string longer than MaxLength is rejected with ArgumentException when assigned:
                // a 14-character PATIENTID fails and a 13-character one is accepted. AllowDBNull
                // is left at its default of true here.
                this.columnPATIENTID.MaxLength = 13;
                // Columns with AllowDBNull false start as DBNull in a row from NewPATIENTRow, so
                // each of them must be given a value before the row is added, or
                // NoNullAllowedException is thrown. LASTNAME also rejects any value over 40
                // characters, so 41 characters fails.
                this.columnLASTNAME.AllowDBNull = false;
                this.columnLASTNAME.MaxLength = 40;
                this.columnFIRSTNAME.AllowDBNull = false;
                this.columnFIRSTNAME.MaxLength = 25;
                this.columnMIDDLENAME.AllowDBNull = false;
                this.columnMIDDLENAME.MaxLength = 25;
                this.columnPREFIX.AllowDBNull = false;
                this.columnPREFIX.MaxLength = 15;
                this.columnADDRESS1.AllowDBNull = false;
                // Address lines, city and website fields all share the 255-character limit.
                this.columnADDRESS1.MaxLength = 255;
                this.columnADDRESS2.AllowDBNull = false;
                this.columnADDRESS2.MaxLength = 255;
                this.columnADDRESS3.AllowDBNull = false;
                this.columnADDRESS3.MaxLength = 255;
                this.columnCITY.AllowDBNull = false;
                this.columnCITY.MaxLength = 255;
                this.columnSTATEPROV.AllowDBNull = false;
                // State or province is capped at 100 characters and postal code at 30 in all three
                // contact blocks.
                this.columnSTATEPROV.MaxLength = 100;
                this.columnPOSTALCODE.AllowDBNull = false;
                this.columnPOSTALCODE.MaxLength = 30;
                this.columnCOUNTRY.AllowDBNull = false;
                this.columnCOUNTRY.MaxLength = 40;
                this.columnPHONEHOME.AllowDBNull = false;
                // All phone and fax fields are capped at 20 characters; a 21-character number is
                // rejected on assignment.
                this.columnPHONEHOME.MaxLength = 20;
                this.columnPHONEWORK.AllowDBNull = false;
                this.columnPHONEWORK.MaxLength = 20;
                this.columnPHONEMOBILE.AllowDBNull = false;
                this.columnPHONEMOBILE.MaxLength = 20;
                this.columnFAX.AllowDBNull = false;
                this.columnFAX.MaxLength = 20;
                this.columnEMAIL.AllowDBNull = false;
                // Email fields are capped at 50 characters in each contact block.
                this.columnEMAIL.MaxLength = 50;
                this.columnWEBSITE.AllowDBNull = false;
                this.columnWEBSITE.MaxLength = 255;
                // The ALT limits mirror the primary ones field for field, and the ICE limits
                // further down do the same; changing one block's limit without the other two makes
                // the blocks accept different lengths.
                this.columnALTADDRESS1.AllowDBNull = false;
                this.columnALTADDRESS1.MaxLength = 255;
                this.columnALTADDRESS2.AllowDBNull = false;
                this.columnALTADDRESS2.MaxLength = 255;
                this.columnALTADDRESS3.AllowDBNull = false;
                this.columnALTADDRESS3.MaxLength = 255;
                this.columnALTCITY.AllowDBNull = false;
                this.columnALTCITY.MaxLength = 255;
                this.columnALTSTATEPROV.AllowDBNull = false;
                this.columnALTSTATEPROV.MaxLength = 100;
                this.columnALTPOSTALCODE.AllowDBNull = false;
                this.columnALTPOSTALCODE.MaxLength = 30;
                this.columnALTCOUNTRY.AllowDBNull = false;
                this.columnALTCOUNTRY.MaxLength = 40;
                this.columnALTPHONEHOME.AllowDBNull = false;
                this.columnALTPHONEHOME.MaxLength = 20;
                this.columnALTPHONEWORK.AllowDBNull = false;
                this.columnALTPHONEWORK.MaxLength = 20;
                this.columnALTPHONEMOBILE.AllowDBNull = false;
                this.columnALTPHONEMOBILE.MaxLength = 20;
                this.columnALTFAX.AllowDBNull = false;
                this.columnALTFAX.MaxLength = 20;
                this.columnALTEMAIL.AllowDBNull = false;
                this.columnALTEMAIL.MaxLength = 50;
                this.columnALTWEBSITE.AllowDBNull = false;
                this.columnALTWEBSITE.MaxLength = 255;
                this.columnICEADDRESS1.AllowDBNull = false;
                this.columnICEADDRESS1.MaxLength = 255;
                this.columnICEADDRESS2.AllowDBNull = false;
                this.columnICEADDRESS2.MaxLength = 255;
                this.columnICEADDRESS3.AllowDBNull = false;
                this.columnICEADDRESS3.MaxLength = 255;
                this.columnICECITY.AllowDBNull = false;
                this.columnICECITY.MaxLength = 255;
                this.columnICESTATEPROV.AllowDBNull = false;
                this.columnICESTATEPROV.MaxLength = 100;
                this.columnICEPOSTALCODE.AllowDBNull = false;
                this.columnICEPOSTALCODE.MaxLength = 30;
                this.columnICECOUNTRY.AllowDBNull = false;
                this.columnICECOUNTRY.MaxLength = 40;
                this.columnICEPHONEHOME.AllowDBNull = false;
                this.columnICEPHONEHOME.MaxLength = 20;
                this.columnICEPHONEWORK.AllowDBNull = false;
                this.columnICEPHONEWORK.MaxLength = 20;
                this.columnICEPHONEMOBILE.AllowDBNull = false;
                this.columnICEPHONEMOBILE.MaxLength = 20;
                this.columnICEFAX.AllowDBNull = false;
                this.columnICEFAX.MaxLength = 20;
                this.columnICEEMAIL.AllowDBNull = false;
                this.columnICEEMAIL.MaxLength = 50;
                this.columnICEWEBSITE.AllowDBNull = false;
                this.columnICEWEBSITE.MaxLength = 255;
                // GENDER and BIRTHDATE only forbid DBNull; any short or DateTime value is
                // accepted.
                this.columnGENDER.AllowDBNull = false;
                this.columnBIRTHDATE.AllowDBNull = false;
                // NATIONALHEALTHID is non-null and capped at 20 characters; the remaining text
                // fields up to RECMODIFIEDBY are non-null and capped at 30.
                this.columnNATIONALHEALTHID.AllowDBNull = false;
                this.columnNATIONALHEALTHID.MaxLength = 20;
                this.columnOCCUPATION.AllowDBNull = false;
                this.columnOCCUPATION.MaxLength = 30;
                this.columnPHYSICIAN.AllowDBNull = false;
                this.columnPHYSICIAN.MaxLength = 30;
                this.columnREFERRAL.AllowDBNull = false;
                this.columnREFERRAL.MaxLength = 30;
                this.columnINSURANCE1.AllowDBNull = false;
                this.columnINSURANCE1.MaxLength = 30;
                this.columnINSURANCE1NUM.AllowDBNull = false;
                this.columnINSURANCE1NUM.MaxLength = 30;
                this.columnINSURANCE2.AllowDBNull = false;
                this.columnINSURANCE2.MaxLength = 30;
                this.columnINSURANCE2NUM.AllowDBNull = false;
                this.columnINSURANCE2NUM.MaxLength = 30;
                this.columnOTHER.AllowDBNull = false;
                this.columnOTHER.MaxLength = 30;
                this.columnCLIENTGROUP.AllowDBNull = false;
                this.columnCLIENTGROUP.MaxLength = 30;
                this.columnPRODUCTINUSETYPE.AllowDBNull = false;
                this.columnPRODUCTINUSETYPE.MaxLength = 30;
                this.columnPRODUCTINUSEORIGIN.AllowDBNull = false;
                this.columnPRODUCTINUSEORIGIN.MaxLength = 30;
                this.columnRECMODIFIEDBY.AllowDBNull = false;
                this.columnRECMODIFIEDBY.MaxLength = 30;
                // RECMODIFIEDDATETIME must hold a DateTime before the row is added.
                this.columnRECMODIFIEDDATETIME.AllowDBNull = false;
                // 2147483647 is int.MaxValue, so NOTES has no practical length limit; it also
                // keeps the default AllowDBNull, which makes it and PATIENTID the only columns
                // that may hold DBNull.
                this.columnNOTES.MaxLength = 2147483647;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public PATIENTRow NewPATIENTRow() {
                // NewRow calls NewRowFromBuilder, which creates a PATIENTRow, so the cast holds;
                // the row is detached until it is passed to Rows.Add.
                return ((PATIENTRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // The base DataTable calls this for every row it creates, including rows loaded
                // from data, so every row in this table is a PATIENTRow.
                return new PATIENTRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                // Reports the row class to the base DataTable so that row arrays it builds are
                // typed as PATIENTRow.
                return typeof(PATIENTRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                // The base call comes first so that the untyped RowChanged handlers run before the
                // typed ones; the typed event is skipped when nobody subscribes.
                base.OnRowChanged(e);
                if ((this.PATIENTRowChanged != null)) {
                    this.PATIENTRowChanged(this, new PATIENTRowChangeEvent(((PATIENTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                // Raised before the change is applied, so an exception thrown by a handler of
                // either event stops the change.
                base.OnRowChanging(e);
                if ((this.PATIENTRowChanging != null)) {
                    this.PATIENTRowChanging(this, new PATIENTRowChangeEvent(((PATIENTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                // The typed event receives the same row and action as the base event, cast to
                // PATIENTRow.
                base.OnRowDeleted(e);
                if ((this.PATIENTRowDeleted != null)) {
                    this.PATIENTRowDeleted(this, new PATIENTRowChangeEvent(((PATIENTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                // Raised before the deletion, so a handler that throws here stops the row from
                // being deleted.
                base.OnRowDeleting(e);
                if ((this.PATIENTRowDeleting != null)) {
                    this.PATIENTRowDeleting(this, new PATIENTRowChangeEvent(((PATIENTRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemovePATIENTRow(PATIENTRow row) {
                // Rows.Remove takes the row out of the table outright instead of marking it
                // Deleted as DataRow.Delete does, so no deletion remains recorded in the table's
                // changes.
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                // Used through XmlSchemaProvider to describe the table to XML serialization: the
                // returned type is a sequence holding an inline schema and a diffgram, tagged with
                // the DataSet namespace and the table type name. The DataSet's own schema is added
                // to xs only when an identical one is not already there.
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A new DataSet is built on every call only to read its Namespace and schema, so
                // each call pays for constructing all of its tables.
                datasetEzFIT5DB ds = new datasetEzFIT5DB();
                // The first wildcard allows zero or more elements from the XML Schema namespace,
                // validated laxly, which makes room for an inline schema.
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                // The second wildcard takes elements from the diffgram namespace exactly once,
                // since MinOccurs is 1 and MaxOccurs stays at its default of 1.
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // Both attributes carry fixed values, so serialized data must name this DataSet's
                // namespace and the PATIENTDataTable type.
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "PATIENTDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // Existing schemas for the same target namespace are compared against this schema
                // before anything is added to xs.
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        // The DataSet's schema is written to s1 once and reused for every
                        // comparison below.
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // s2 is emptied before each candidate, so bytes from an earlier,
                            // longer schema never linger at its end.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Only schemas of equal byte length are compared byte by byte; a
                            // 100-byte s1 and a 98-byte s2 are skipped without reading either
                            // stream.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // Advances both streams together, stopping at the end of s1 or at
                                // the first read where the bytes differ.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // s1 having been read to its end counts as a match, so the method
                                // returns without adding the schema to xs again.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // Both streams are closed on every path, including the early return from
                        // inside the loop.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when xs has no schema for this namespace or none compared equal, so the
                // schema is added once and later calls with the same xs find it and return early.
                xs.Add(dsSchema);
                return type;
            }
        }
    }
}
#pragma warning restore 1591
