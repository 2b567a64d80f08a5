/*
 * Reads and writes rows of the PATIENT table in a Firebird database through a typed data table.
 * InitConnection builds the connection from an application setting, and InitCommandCollection
 * builds a single SELECT on that connection. Fill and GetData both run that SELECT through the
 * shared Adapter: Fill loads into the caller's table and GetData into a new one. The Update
 * overloads hand changed rows, a row array, a single row or the dataset's PATIENT table to the
 * same Adapter, which decides per row what to send. Delete takes a different path: it binds
 * original column values one by one into the Adapter's DeleteCommand parameters, executes that
 * command directly, and opens and restores the connection itself.
 */
namespace JALTENIX.App.Database.datasetEzFIT5DBTableAdapters {
    

    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class PATIENTTableAdapter {

        /// <summary>
        /// Creates the Firebird connection object and assigns its connection string from the
        /// application setting ezFIT5DB_localhost, but does not open it. Code that executes a
        /// command directly, as Delete does, must open the connection itself. The data adapter
        /// opens and closes a closed connection on its own during Fill and Update.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitConnection() {
            // The cast to DbConnection sets the connection string through the base-class property.
            // Changing which setting is read here changes which database every command built on
            // this connection reaches.
            this._connection = new global::FirebirdSql.Data.FirebirdClient.FbConnection();
            ((global::System.Data.Common.DbConnection)(this._connection)).ConnectionString = global::JALTENIX.App.Database.Properties.Settings.Default.ezFIT5DB_localhost;
        }

        /// <summary>
        /// Builds the array of query commands, which holds exactly one command. Index 0 is the
        /// SELECT that both Fill and GetData assign to the adapter, so adding another query means
        /// growing the array and choosing its index explicitly.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitCommandCollection() {
            // The array has a fixed size of one, so reading index 1 or higher from it would throw
            // IndexOutOfRangeException.
            this._commandCollection = new global::FirebirdSql.Data.FirebirdClient.FbCommand[1];
            // The text set below selects 62 columns from PATIENT with no WHERE clause, so Fill and
            // GetData always load the whole table, and an empty table yields no rows rather than
            // an error.
            this._commandCollection[0] = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            // The names are double-quoted, so Firebird matches each one exactly as written in
            // upper case. The first literal is verbatim and escapes quotes by doubling them, while
            // the later two use backslash escapes. The column name PRODUCTINUSETYPE is split
            // across the second and third literals, so any edit must keep the pieces joining into
            // valid SQL.
            this._commandCollection[0].Connection = this.Connection;
            ((global::System.Data.Common.DbCommand)(this._commandCollection[0])).CommandText = @"SELECT ""PATIENTRECID"", ""PATIENTID"", ""LASTNAME"", ""FIRSTNAME"", ""MIDDLENAME"", ""PREFIX"", ""ADDRESS1"", ""ADDRESS2"", ""ADDRESS3"", ""CITY"", ""STATEPROV"", ""POSTALCODE"", ""COUNTRY"", ""PHONEHOME"", ""PHONEWORK"", ""PHONEMOBILE"", ""FAX"", ""EMAIL"", ""WEBSITE"", ""ALTADDRESS1"", ""ALTADDRESS2"", ""ALTADDRESS3"", ""ALTCITY"", ""ALTSTATEPROV"", ""ALTPOSTALCODE"", ""ALTCOUNTRY""" +
                ", \"ALTPHONEHOME\", \"ALTPHONEWORK\", \"ALTPHONEMOBILE\", \"ALTFAX\", \"ALTEMAIL\", \"ALTWEBSITE\", \"ICEADDRESS1\", \"ICEADDRESS2\", \"ICEADDRESS3\", \"ICECITY\", \"ICESTATEPROV\", \"ICEPOSTALCODE\", \"ICECOUNTRY\", \"ICEPHONEHOME\", \"ICEPHONEWORK\", \"ICEPHONEMOBILE\", \"ICEFAX\", \"ICEEMAIL\", \"ICEWEBSITE\", \"GENDER\", \"BIRTHDATE\", \"NATIONALHEALTHID\", \"OCCUPATION\", \"PHYSICIAN\", \"REFERRAL\", \"INSURANCE1\", \"INSURANCE1NUM\", \"INSURANCE2\", \"INSURANCE2NUM\", \"OTHER\", \"CLIENTGROUP\", \"PRODUCTINUSETYP" +
                "E\", \"PRODUCTINUSEORIGIN\", \"RECMODIFIEDBY\", \"RECMODIFIEDDATETIME\", \"NOTES\" FROM \"PATIENT\"";
            ((global::System.Data.Common.DbCommand)(this._commandCollection[0])).CommandType = global::System.Data.CommandType.Text;
        }

        /// <summary>
        /// Loads every PATIENT row into the caller's table and returns the count the adapter
        /// reports for rows added or refreshed. If the table defines a primary key and
        /// ClearBeforeFill is false, rows whose key matches an incoming row are refreshed rather
        /// than duplicated. An empty PATIENT table returns 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(datasetEzFIT5DB.PATIENTDataTable dataTable) {
            // Setting SelectCommand on each call ties Fill to query 0, whatever the shared
            // Adapter's SelectCommand held before.
            this.Adapter.SelectCommand = this.CommandCollection[0];
            // Clearing first makes the table mirror the database. For example, a table holding 5
            // rows, filled from a PATIENT table of 3 rows, ends with 3 rows and Fill returns 3.
            // Without the clear, old rows that match no incoming row stay in the table.
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            // Adapter.Fill opens a closed connection for the read and returns it to closed
            // afterwards, so callers need not open the connection first.
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }

        /// <summary>
        /// Returns a fresh table on each call, so ClearBeforeFill plays no part here and the row
        /// count from the adapter is discarded. When PATIENT has no rows, the caller gets an empty
        /// table, not null.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual global::JALTENIX.App.Database.datasetEzFIT5DB.PATIENTDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            global::JALTENIX.App.Database.datasetEzFIT5DB.PATIENTDataTable dataTable = new global::JALTENIX.App.Database.datasetEzFIT5DB.PATIENTDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }

        /// <summary>
        /// Sends each added, modified or deleted row of the table through the Adapter's insert,
        /// update or delete command, chosen by the row's RowState. It returns the number of rows
        /// the adapter reports as updated. Unchanged rows are skipped, so a table with no pending
        /// changes returns 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(datasetEzFIT5DB.PATIENTDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }

        /// <summary>
        /// Works like the table overload, but locates the rows by the source table name PATIENT
        /// inside the dataset. The adapter's table mapping for that name decides which DataTable is
        /// written.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::JALTENIX.App.Database.datasetEzFIT5DB dataSet) {
            return this.Adapter.Update(dataSet, "PATIENT");
        }

        /// <summary>
        /// Wraps the single row in a one-element array so it takes the same row-array path as the
        /// next overload. A row whose RowState is Unchanged sends nothing and yields 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }

        /// <summary>
        /// Writes only the rows given, in array order. If a row fails and the Adapter's
        /// ContinueUpdateOnError is not set, the exception stops the batch, and rows processed
        /// before it have already been sent.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }

        /// <summary>
        /// Deletes by original column values passed one per argument rather than through a DataRow,
        /// and returns the affected-row count from ExecuteNonQuery. Parameter 0 takes PATIENTRECID.
        /// From LASTNAME on, each column sits one index past its zero-based position in the SELECT,
        /// because PATIENTID uses two slots. NOTES, the last selected column, has no argument here.
        /// The value-typed arguments (the record id, GENDER, BIRTHDATE and RECMODIFIEDDATETIME)
        /// cannot be null and are bound without a check. The method changes no local DataTable.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Delete(int Original_PATIENTRECID, string Original_PATIENTID, string Original_LASTNAME, string Original_FIRSTNAME, string Original_MIDDLENAME, string Original_PREFIX, string Original_ADDRESS1, string Original_ADDRESS2, string Original_ADDRESS3, string Original_CITY, string Original_STATEPROV, string Original_POSTALCODE, string Original_COUNTRY, string Original_PHONEHOME, string Original_PHONEWORK, string Original_PHONEMOBILE, string Original_FAX, string Original_EMAIL, string Original_WEBSITE, string Original_ALTADDRESS1, string Original_ALTADDRESS2, string Original_ALTADDRESS3, string Original_ALTCITY, string Original_ALTSTATEPROV, string Original_ALTPOSTALCODE, string Original_ALTCOUNTRY, string Original_ALTPHONEHOME, string Original_ALTPHONEWORK, string Original_ALTPHONEMOBILE, string Original_ALTFAX, string Original_ALTEMAIL, string Original_ALTWEBSITE, string Original_ICEADDRESS1, string Original_ICEADDRESS2, string Original_ICEADDRESS3, string Original_ICECITY, string Original_ICESTATEPROV, string Original_ICEPOSTALCODE, string Original_ICECOUNTRY, string Original_ICEPHONEHOME, string Original_ICEPHONEWORK, string Original_ICEPHONEMOBILE, string Original_ICEFAX, string Original_ICEEMAIL, string Original_ICEWEBSITE, short Original_GENDER, System.DateTime Original_BIRTHDATE, string Original_NATIONALHEALTHID, string Original_OCCUPATION, string Original_PHYSICIAN, string Original_REFERRAL, string Original_INSURANCE1, string Original_INSURANCE1NUM, string Original_INSURANCE2, string Original_INSURANCE2NUM, string Original_OTHER, string Original_CLIENTGROUP, string Original_PRODUCTINUSETYPE, string Original_PRODUCTINUSEORIGIN, string Original_RECMODIFIEDBY, System.DateTime Original_RECMODIFIEDDATETIME) {
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((int)(Original_PATIENTRECID));
            // PATIENTID is the only text argument accepted as null. Parameter 1 carries a 1/0 flag
            // telling whether the original value was null, and parameter 2 carries either DBNull
            // or the value. So a null id binds 1 and DBNull, while "A1" binds 0 and "A1".
            if ((Original_PATIENTID == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((object)(1));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((object)(0));
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((string)(Original_PATIENTID));
            }
            // Every remaining text argument must be non-null. The checks run in parameter order,
            // and the first null argument throws ArgumentNullException naming it, so the command
            // is never executed. Parameters assigned before the throw keep their new values on the
            // shared DeleteCommand; for example, a null Original_CITY leaves parameters 0 through
            // 9 already set.
            if ((Original_LASTNAME == null)) {
                throw new global::System.ArgumentNullException("Original_LASTNAME");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((string)(Original_LASTNAME));
            }
            // FIRSTNAME is column 3 in the SELECT and so binds to parameter 4, following the
            // one-slot offset introduced by PATIENTID's extra flag.
            if ((Original_FIRSTNAME == null)) {
                throw new global::System.ArgumentNullException("Original_FIRSTNAME");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((string)(Original_FIRSTNAME));
            }
            if ((Original_MIDDLENAME == null)) {
                throw new global::System.ArgumentNullException("Original_MIDDLENAME");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((string)(Original_MIDDLENAME));
            }
            if ((Original_PREFIX == null)) {
                throw new global::System.ArgumentNullException("Original_PREFIX");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = ((string)(Original_PREFIX));
            }
            if ((Original_ADDRESS1 == null)) {
                throw new global::System.ArgumentNullException("Original_ADDRESS1");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = ((string)(Original_ADDRESS1));
            }
            if ((Original_ADDRESS2 == null)) {
                throw new global::System.ArgumentNullException("Original_ADDRESS2");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[8])).Value = ((string)(Original_ADDRESS2));
            }
            if ((Original_ADDRESS3 == null)) {
                throw new global::System.ArgumentNullException("Original_ADDRESS3");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[9])).Value = ((string)(Original_ADDRESS3));
            }
            if ((Original_CITY == null)) {
                throw new global::System.ArgumentNullException("Original_CITY");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[10])).Value = ((string)(Original_CITY));
            }
            if ((Original_STATEPROV == null)) {
                throw new global::System.ArgumentNullException("Original_STATEPROV");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[11])).Value = ((string)(Original_STATEPROV));
            }
            if ((Original_POSTALCODE == null)) {
                throw new global::System.ArgumentNullException("Original_POSTALCODE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[12])).Value = ((string)(Original_POSTALCODE));
            }
            if ((Original_COUNTRY == null)) {
                throw new global::System.ArgumentNullException("Original_COUNTRY");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[13])).Value = ((string)(Original_COUNTRY));
            }
            // The primary contact block runs from PHONEHOME, column 13 at parameter 14, through
            // WEBSITE, column 18 at parameter 19, under the same null rule.
            if ((Original_PHONEHOME == null)) {
                throw new global::System.ArgumentNullException("Original_PHONEHOME");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[14])).Value = ((string)(Original_PHONEHOME));
            }
            if ((Original_PHONEWORK == null)) {
                throw new global::System.ArgumentNullException("Original_PHONEWORK");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[15])).Value = ((string)(Original_PHONEWORK));
            }
            if ((Original_PHONEMOBILE == null)) {
                throw new global::System.ArgumentNullException("Original_PHONEMOBILE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[16])).Value = ((string)(Original_PHONEMOBILE));
            }
            if ((Original_FAX == null)) {
                throw new global::System.ArgumentNullException("Original_FAX");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[17])).Value = ((string)(Original_FAX));
            }
            if ((Original_EMAIL == null)) {
                throw new global::System.ArgumentNullException("Original_EMAIL");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[18])).Value = ((string)(Original_EMAIL));
            }
            if ((Original_WEBSITE == null)) {
                throw new global::System.ArgumentNullException("Original_WEBSITE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[19])).Value = ((string)(Original_WEBSITE));
            }
            // The ALT block, columns 19 through 31, binds to parameters 20 through 32, with a null
            // in any of them throwing before execution.
            if ((Original_ALTADDRESS1 == null)) {
                throw new global::System.ArgumentNullException("Original_ALTADDRESS1");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[20])).Value = ((string)(Original_ALTADDRESS1));
            }
            if ((Original_ALTADDRESS2 == null)) {
                throw new global::System.ArgumentNullException("Original_ALTADDRESS2");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[21])).Value = ((string)(Original_ALTADDRESS2));
            }
            if ((Original_ALTADDRESS3 == null)) {
                throw new global::System.ArgumentNullException("Original_ALTADDRESS3");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[22])).Value = ((string)(Original_ALTADDRESS3));
            }
            if ((Original_ALTCITY == null)) {
                throw new global::System.ArgumentNullException("Original_ALTCITY");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[23])).Value = ((string)(Original_ALTCITY));
            }
            if ((Original_ALTSTATEPROV == null)) {
                throw new global::System.ArgumentNullException("Original_ALTSTATEPROV");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[24])).Value = ((string)(Original_ALTSTATEPROV));
            }
            if ((Original_ALTPOSTALCODE == null)) {
                throw new global::System.ArgumentNullException("Original_ALTPOSTALCODE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[25])).Value = ((string)(Original_ALTPOSTALCODE));
            }
            if ((Original_ALTCOUNTRY == null)) {
                throw new global::System.ArgumentNullException("Original_ALTCOUNTRY");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[26])).Value = ((string)(Original_ALTCOUNTRY));
            }
            if ((Original_ALTPHONEHOME == null)) {
                throw new global::System.ArgumentNullException("Original_ALTPHONEHOME");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[27])).Value = ((string)(Original_ALTPHONEHOME));
            }
            if ((Original_ALTPHONEWORK == null)) {
                throw new global::System.ArgumentNullException("Original_ALTPHONEWORK");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[28])).Value = ((string)(Original_ALTPHONEWORK));
            }
            if ((Original_ALTPHONEMOBILE == null)) {
                throw new global::System.ArgumentNullException("Original_ALTPHONEMOBILE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[29])).Value = ((string)(Original_ALTPHONEMOBILE));
            }
            if ((Original_ALTFAX == null)) {
                throw new global::System.ArgumentNullException("Original_ALTFAX");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[30])).Value = ((string)(Original_ALTFAX));
            }
            if ((Original_ALTEMAIL == null)) {
                throw new global::System.ArgumentNullException("Original_ALTEMAIL");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[31])).Value = ((string)(Original_ALTEMAIL));
            }
            if ((Original_ALTWEBSITE == null)) {
                throw new global::System.ArgumentNullException("Original_ALTWEBSITE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[32])).Value = ((string)(Original_ALTWEBSITE));
            }
            // The ICE block, columns 32 through 44, binds to parameters 33 through 45 in the same
            // way.
            if ((Original_ICEADDRESS1 == null)) {
                throw new global::System.ArgumentNullException("Original_ICEADDRESS1");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[33])).Value = ((string)(Original_ICEADDRESS1));
            }
            if ((Original_ICEADDRESS2 == null)) {
                throw new global::System.ArgumentNullException("Original_ICEADDRESS2");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[34])).Value = ((string)(Original_ICEADDRESS2));
            }
            if ((Original_ICEADDRESS3 == null)) {
                throw new global::System.ArgumentNullException("Original_ICEADDRESS3");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[35])).Value = ((string)(Original_ICEADDRESS3));
            }
            if ((Original_ICECITY == null)) {
                throw new global::System.ArgumentNullException("Original_ICECITY");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[36])).Value = ((string)(Original_ICECITY));
            }
            if ((Original_ICESTATEPROV == null)) {
                throw new global::System.ArgumentNullException("Original_ICESTATEPROV");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[37])).Value = ((string)(Original_ICESTATEPROV));
            }
            if ((Original_ICEPOSTALCODE == null)) {
                throw new global::System.ArgumentNullException("Original_ICEPOSTALCODE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[38])).Value = ((string)(Original_ICEPOSTALCODE));
            }
            if ((Original_ICECOUNTRY == null)) {
                throw new global::System.ArgumentNullException("Original_ICECOUNTRY");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[39])).Value = ((string)(Original_ICECOUNTRY));
            }
            if ((Original_ICEPHONEHOME == null)) {
                throw new global::System.ArgumentNullException("Original_ICEPHONEHOME");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[40])).Value = ((string)(Original_ICEPHONEHOME));
            }
            if ((Original_ICEPHONEWORK == null)) {
                throw new global::System.ArgumentNullException("Original_ICEPHONEWORK");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[41])).Value = ((string)(Original_ICEPHONEWORK));
            }
            if ((Original_ICEPHONEMOBILE == null)) {
                throw new global::System.ArgumentNullException("Original_ICEPHONEMOBILE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[42])).Value = ((string)(Original_ICEPHONEMOBILE));
            }
            if ((Original_ICEFAX == null)) {
                throw new global::System.ArgumentNullException("Original_ICEFAX");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[43])).Value = ((string)(Original_ICEFAX));
            }
            if ((Original_ICEEMAIL == null)) {
                throw new global::System.ArgumentNullException("Original_ICEEMAIL");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[44])).Value = ((string)(Original_ICEEMAIL));
            }
            // After this check, GENDER and BIRTHDATE go to parameters 46 and 47 with no null
            // check, because short and DateTime values cannot be null. A default DateTime is bound
            // exactly as passed.
            if ((Original_ICEWEBSITE == null)) {
                throw new global::System.ArgumentNullException("Original_ICEWEBSITE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[45])).Value = ((string)(Original_ICEWEBSITE));
            }
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[46])).Value = ((short)(Original_GENDER));
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[47])).Value = ((System.DateTime)(Original_BIRTHDATE));
            // NATIONALHEALTHID, column 47, resumes the checked text run at parameter 48.
            if ((Original_NATIONALHEALTHID == null)) {
                throw new global::System.ArgumentNullException("Original_NATIONALHEALTHID");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[48])).Value = ((string)(Original_NATIONALHEALTHID));
            }
            if ((Original_OCCUPATION == null)) {
                throw new global::System.ArgumentNullException("Original_OCCUPATION");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[49])).Value = ((string)(Original_OCCUPATION));
            }
            if ((Original_PHYSICIAN == null)) {
                throw new global::System.ArgumentNullException("Original_PHYSICIAN");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[50])).Value = ((string)(Original_PHYSICIAN));
            }
            if ((Original_REFERRAL == null)) {
                throw new global::System.ArgumentNullException("Original_REFERRAL");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[51])).Value = ((string)(Original_REFERRAL));
            }
            // The insurance fields, columns 51 through 54, bind to parameters 52 through 55, so
            // both the name and number of each must be non-null even when one is unused.
            if ((Original_INSURANCE1 == null)) {
                throw new global::System.ArgumentNullException("Original_INSURANCE1");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[52])).Value = ((string)(Original_INSURANCE1));
            }
            if ((Original_INSURANCE1NUM == null)) {
                throw new global::System.ArgumentNullException("Original_INSURANCE1NUM");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[53])).Value = ((string)(Original_INSURANCE1NUM));
            }
            if ((Original_INSURANCE2 == null)) {
                throw new global::System.ArgumentNullException("Original_INSURANCE2");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[54])).Value = ((string)(Original_INSURANCE2));
            }
            if ((Original_INSURANCE2NUM == null)) {
                throw new global::System.ArgumentNullException("Original_INSURANCE2NUM");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[55])).Value = ((string)(Original_INSURANCE2NUM));
            }
            if ((Original_OTHER == null)) {
                throw new global::System.ArgumentNullException("Original_OTHER");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[56])).Value = ((string)(Original_OTHER));
            }
            // CLIENTGROUP, PRODUCTINUSETYPE and PRODUCTINUSEORIGIN, columns 56 through 58, bind to
            // parameters 57 through 59.
            if ((Original_CLIENTGROUP == null)) {
                throw new global::System.ArgumentNullException("Original_CLIENTGROUP");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[57])).Value = ((string)(Original_CLIENTGROUP));
            }
            if ((Original_PRODUCTINUSETYPE == null)) {
                throw new global::System.ArgumentNullException("Original_PRODUCTINUSETYPE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[58])).Value = ((string)(Original_PRODUCTINUSETYPE));
            }
            if ((Original_PRODUCTINUSEORIGIN == null)) {
                throw new global::System.ArgumentNullException("Original_PRODUCTINUSEORIGIN");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[59])).Value = ((string)(Original_PRODUCTINUSEORIGIN));
            }
            // RECMODIFIEDBY at parameter 60 is the last checked argument. RECMODIFIEDDATETIME then
            // goes unchecked to parameter 61, the final slot, so the DeleteCommand needs at least
            // 62 parameters or this indexing throws.
            if ((Original_RECMODIFIEDBY == null)) {
                throw new global::System.ArgumentNullException("Original_RECMODIFIEDBY");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[60])).Value = ((string)(Original_RECMODIFIEDBY));
            }
            ((global::System.Data.Common.DbParameter)(this.Adapter.DeleteCommand.Parameters[61])).Value = ((System.DateTime)(Original_RECMODIFIEDDATETIME));
            // The state is read before opening so that the finally block can tell whether this
            // method opened the connection.
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            // The bitwise test treats any state that includes the Open flag as open, and opens the
            // connection in every other case. If Open fails, the exception propagates before the
            // try block, so there is nothing to close.
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            try {
                // ExecuteNonQuery returns the number of rows the database reports as affected, so
                // 0 means no row was deleted.
                int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                // Only a connection that was Closed on entry is closed again. Because this runs in
                // the finally block, it happens even when the delete throws. A connection the
                // caller already had open stays open for the caller's later use.
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
    }
}
