namespace JALTENIX.App.Database.datasetEzFIT5DBTableAdapters {
    public partial class PATIENTTableAdapter : global::System.ComponentModel.Component {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(int PATIENTRECID, string PATIENTID, string LASTNAME, string FIRSTNAME, string MIDDLENAME, string PREFIX, string ADDRESS1, string ADDRESS2, string ADDRESS3, string CITY, string STATEPROV, string POSTALCODE, string COUNTRY, string PHONEHOME, string PHONEWORK, string PHONEMOBILE, string FAX, string EMAIL, string WEBSITE, string ALTADDRESS1, string ALTADDRESS2, string ALTADDRESS3, string ALTCITY, string ALTSTATEPROV, string ALTPOSTALCODE, string ALTCOUNTRY, string ALTPHONEHOME, string ALTPHONEWORK, string ALTPHONEMOBILE, string ALTFAX, string ALTEMAIL, string ALTWEBSITE, string ICEADDRESS1, string ICEADDRESS2, string ICEADDRESS3, string ICECITY, string ICESTATEPROV, string ICEPOSTALCODE, string ICECOUNTRY, string ICEPHONEHOME, string ICEPHONEWORK, string ICEPHONEMOBILE, string ICEFAX, string ICEEMAIL, string ICEWEBSITE, short GENDER, System.DateTime BIRTHDATE, string NATIONALHEALTHID, string OCCUPATION, string PHYSICIAN, string REFERRAL, string INSURANCE1, string INSURANCE1NUM, string INSURANCE2, string INSURANCE2NUM, string OTHER, string CLIENTGROUP, string PRODUCTINUSETYPE, string PRODUCTINUSEORIGIN, string RECMODIFIEDBY, System.DateTime RECMODIFIEDDATETIME, string NOTES) {
            ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((int)(PATIENTRECID));
            if ((PATIENTID == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(PATIENTID));
            }
            if ((LASTNAME == null)) {
                throw new global::System.ArgumentNullException("LASTNAME");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((string)(LASTNAME));
            }
            if ((FIRSTNAME == null)) {
                throw new global::System.ArgumentNullException("FIRSTNAME");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((string)(FIRSTNAME));
            }
            if ((MIDDLENAME == null)) {
                throw new global::System.ArgumentNullException("MIDDLENAME");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((string)(MIDDLENAME));
            }
            if ((PREFIX == null)) {
                throw new global::System.ArgumentNullException("PREFIX");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((string)(PREFIX));
            }
            if ((ADDRESS1 == null)) {
                throw new global::System.ArgumentNullException("ADDRESS1");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((string)(ADDRESS1));
            }
            if ((ADDRESS2 == null)) {
                throw new global::System.ArgumentNullException("ADDRESS2");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((string)(ADDRESS2));
            }
            if ((ADDRESS3 == null)) {
                throw new global::System.ArgumentNullException("ADDRESS3");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((string)(ADDRESS3));
            }
            if ((CITY == null)) {
                throw new global::System.ArgumentNullException("CITY");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((string)(CITY));
            }
            if ((STATEPROV == null)) {
                throw new global::System.ArgumentNullException("STATEPROV");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = ((string)(STATEPROV));
            }
            if ((POSTALCODE == null)) {
                throw new global::System.ArgumentNullException("POSTALCODE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = ((string)(POSTALCODE));
            }
            if ((COUNTRY == null)) {
                throw new global::System.ArgumentNullException("COUNTRY");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[12])).Value = ((string)(COUNTRY));
            }
            if ((PHONEHOME == null)) {
                throw new global::System.ArgumentNullException("PHONEHOME");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[13])).Value = ((string)(PHONEHOME));
            }
            if ((PHONEWORK == null)) {
                throw new global::System.ArgumentNullException("PHONEWORK");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[14])).Value = ((string)(PHONEWORK));
            }
            if ((PHONEMOBILE == null)) {
                throw new global::System.ArgumentNullException("PHONEMOBILE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[15])).Value = ((string)(PHONEMOBILE));
            }
            if ((FAX == null)) {
                throw new global::System.ArgumentNullException("FAX");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[16])).Value = ((string)(FAX));
            }
            if ((EMAIL == null)) {
                throw new global::System.ArgumentNullException("EMAIL");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[17])).Value = ((string)(EMAIL));
            }
            if ((WEBSITE == null)) {
                throw new global::System.ArgumentNullException("WEBSITE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[18])).Value = ((string)(WEBSITE));
            }
            if ((ALTADDRESS1 == null)) {
                throw new global::System.ArgumentNullException("ALTADDRESS1");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[19])).Value = ((string)(ALTADDRESS1));
            }
            if ((ALTADDRESS2 == null)) {
                throw new global::System.ArgumentNullException("ALTADDRESS2");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[20])).Value = ((string)(ALTADDRESS2));
            }
            if ((ALTADDRESS3 == null)) {
                throw new global::System.ArgumentNullException("ALTADDRESS3");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[21])).Value = ((string)(ALTADDRESS3));
            }
            if ((ALTCITY == null)) {
                throw new global::System.ArgumentNullException("ALTCITY");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[22])).Value = ((string)(ALTCITY));
            }
            if ((ALTSTATEPROV == null)) {
                throw new global::System.ArgumentNullException("ALTSTATEPROV");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[23])).Value = ((string)(ALTSTATEPROV));
            }
            if ((ALTPOSTALCODE == null)) {
                throw new global::System.ArgumentNullException("ALTPOSTALCODE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[24])).Value = ((string)(ALTPOSTALCODE));
            }
            if ((ALTCOUNTRY == null)) {
                throw new global::System.ArgumentNullException("ALTCOUNTRY");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[25])).Value = ((string)(ALTCOUNTRY));
            }
            if ((ALTPHONEHOME == null)) {
                throw new global::System.ArgumentNullException("ALTPHONEHOME");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[26])).Value = ((string)(ALTPHONEHOME));
            }
            if ((ALTPHONEWORK == null)) {
                throw new global::System.ArgumentNullException("ALTPHONEWORK");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[27])).Value = ((string)(ALTPHONEWORK));
            }
            if ((ALTPHONEMOBILE == null)) {
                throw new global::System.ArgumentNullException("ALTPHONEMOBILE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[28])).Value = ((string)(ALTPHONEMOBILE));
            }
            if ((ALTFAX == null)) {
                throw new global::System.ArgumentNullException("ALTFAX");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[29])).Value = ((string)(ALTFAX));
            }
            if ((ALTEMAIL == null)) {
                throw new global::System.ArgumentNullException("ALTEMAIL");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[30])).Value = ((string)(ALTEMAIL));
            }
            if ((ALTWEBSITE == null)) {
                throw new global::System.ArgumentNullException("ALTWEBSITE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[31])).Value = ((string)(ALTWEBSITE));
            }
            if ((ICEADDRESS1 == null)) {
                throw new global::System.ArgumentNullException("ICEADDRESS1");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[32])).Value = ((string)(ICEADDRESS1));
            }
            if ((ICEADDRESS2 == null)) {
                throw new global::System.ArgumentNullException("ICEADDRESS2");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[33])).Value = ((string)(ICEADDRESS2));
            }
            if ((ICEADDRESS3 == null)) {
                throw new global::System.ArgumentNullException("ICEADDRESS3");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[34])).Value = ((string)(ICEADDRESS3));
            }
            if ((ICECITY == null)) {
                throw new global::System.ArgumentNullException("ICECITY");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[35])).Value = ((string)(ICECITY));
            }
            if ((ICESTATEPROV == null)) {
                throw new global::System.ArgumentNullException("ICESTATEPROV");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[36])).Value = ((string)(ICESTATEPROV));
            }
            if ((ICEPOSTALCODE == null)) {
                throw new global::System.ArgumentNullException("ICEPOSTALCODE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[37])).Value = ((string)(ICEPOSTALCODE));
            }
            if ((ICECOUNTRY == null)) {
                throw new global::System.ArgumentNullException("ICECOUNTRY");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[38])).Value = ((string)(ICECOUNTRY));
            }
            if ((ICEPHONEHOME == null)) {
                throw new global::System.ArgumentNullException("ICEPHONEHOME");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[39])).Value = ((string)(ICEPHONEHOME));
            }
            if ((ICEPHONEWORK == null)) {
                throw new global::System.ArgumentNullException("ICEPHONEWORK");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[40])).Value = ((string)(ICEPHONEWORK));
            }
            if ((ICEPHONEMOBILE == null)) {
                throw new global::System.ArgumentNullException("ICEPHONEMOBILE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[41])).Value = ((string)(ICEPHONEMOBILE));
            }
            if ((ICEFAX == null)) {
                throw new global::System.ArgumentNullException("ICEFAX");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[42])).Value = ((string)(ICEFAX));
            }
            if ((ICEEMAIL == null)) {
                throw new global::System.ArgumentNullException("ICEEMAIL");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[43])).Value = ((string)(ICEEMAIL));
            }
            if ((ICEWEBSITE == null)) {
                throw new global::System.ArgumentNullException("ICEWEBSITE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[44])).Value = ((string)(ICEWEBSITE));
            }
            ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[45])).Value = ((short)(GENDER));
            ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[46])).Value = ((System.DateTime)(BIRTHDATE));
            if ((NATIONALHEALTHID == null)) {
                throw new global::System.ArgumentNullException("NATIONALHEALTHID");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[47])).Value = ((string)(NATIONALHEALTHID));
            }
            if ((OCCUPATION == null)) {
                throw new global::System.ArgumentNullException("OCCUPATION");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[48])).Value = ((string)(OCCUPATION));
            }
            if ((PHYSICIAN == null)) {
                throw new global::System.ArgumentNullException("PHYSICIAN");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[49])).Value = ((string)(PHYSICIAN));
            }
            if ((REFERRAL == null)) {
                throw new global::System.ArgumentNullException("REFERRAL");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[50])).Value = ((string)(REFERRAL));
            }
            if ((INSURANCE1 == null)) {
                throw new global::System.ArgumentNullException("INSURANCE1");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[51])).Value = ((string)(INSURANCE1));
            }
            if ((INSURANCE1NUM == null)) {
                throw new global::System.ArgumentNullException("INSURANCE1NUM");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[52])).Value = ((string)(INSURANCE1NUM));
            }
            if ((INSURANCE2 == null)) {
                throw new global::System.ArgumentNullException("INSURANCE2");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[53])).Value = ((string)(INSURANCE2));
            }
            if ((INSURANCE2NUM == null)) {
                throw new global::System.ArgumentNullException("INSURANCE2NUM");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[54])).Value = ((string)(INSURANCE2NUM));
            }
            if ((OTHER == null)) {
                throw new global::System.ArgumentNullException("OTHER");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[55])).Value = ((string)(OTHER));
            }
            if ((CLIENTGROUP == null)) {
                throw new global::System.ArgumentNullException("CLIENTGROUP");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[56])).Value = ((string)(CLIENTGROUP));
            }
            if ((PRODUCTINUSETYPE == null)) {
                throw new global::System.ArgumentNullException("PRODUCTINUSETYPE");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[57])).Value = ((string)(PRODUCTINUSETYPE));
            }
            if ((PRODUCTINUSEORIGIN == null)) {
                throw new global::System.ArgumentNullException("PRODUCTINUSEORIGIN");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[58])).Value = ((string)(PRODUCTINUSEORIGIN));
            }
            if ((RECMODIFIEDBY == null)) {
                throw new global::System.ArgumentNullException("RECMODIFIEDBY");
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[59])).Value = ((string)(RECMODIFIEDBY));
            }
            ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[60])).Value = ((System.DateTime)(RECMODIFIEDDATETIME));
            if ((NOTES == null)) {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[61])).Value = global::System.DBNull.Value;
            }
            else {
                ((global::System.Data.Common.DbParameter)(this.Adapter.InsertCommand.Parameters[61])).Value = ((string)(NOTES));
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
