namespace JALTENIX.App.Database.datasetEzFIT5DBTableAdapters {
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    public partial class PATIENTTableAdapter : global::System.ComponentModel.Component {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(int PATIENTRECID, string PATIENTID, string LASTNAME, string FIRSTNAME, string MIDDLENAME, string PREFIX, string ADDRESS1, string ADDRESS2, string ADDRESS3, string CITY, string STATEPROV, string POSTALCODE, string COUNTRY, string PHONEHOME, string PHONEWORK, string PHONEMOBILE, string FAX, string EMAIL, string WEBSITE, string ALTADDRESS1, string ALTADDRESS2, string ALTADDRESS3, string ALTCITY, string ALTSTATEPROV, string ALTPOSTALCODE, string ALTCOUNTRY, string ALTPHONEHOME, string ALTPHONEWORK, string ALTPHONEMOBILE, string ALTFAX, string ALTEMAIL, string ALTWEBSITE, string ICEADDRESS1, string ICEADDRESS2, string ICEADDRESS3, string ICECITY, string ICESTATEPROV, string ICEPOSTALCODE, string ICECOUNTRY, string ICEPHONEHOME, string ICEPHONEWORK, string ICEPHONEMOBILE, string ICEFAX, string ICEEMAIL, string ICEWEBSITE, short GENDER, System.DateTime BIRTHDATE, string NATIONALHEALTHID, string OCCUPATION, string PHYSICIAN, string REFERRAL, string INSURANCE1, string INSURANCE1NUM, string INSURANCE2, string INSURANCE2NUM, string OTHER, string CLIENTGROUP, string PRODUCTINUSETYPE, string PRODUCTINUSEORIGIN, string RECMODIFIEDBY, System.DateTime RECMODIFIEDDATETIME, string NOTES, int Original_PATIENTRECID, string Original_PATIENTID, string Original_LASTNAME, string Original_FIRSTNAME, string Original_MIDDLENAME, string Original_PREFIX, string Original_ADDRESS1, string Original_ADDRESS2, string Original_ADDRESS3, string Original_CITY, string Original_STATEPROV, string Original_POSTALCODE, string Original_COUNTRY, string Original_PHONEHOME, string Original_PHONEWORK, string Original_PHONEMOBILE, string Original_FAX, string Original_EMAIL, string Original_WEBSITE, string Original_ALTADDRESS1, string Original_ALTADDRESS2, string Original_ALTADDRESS3, string Original_ALTCITY, string Original_ALTSTATEPROV, string Original_ALTPOSTALCODE, string Original_ALTCOUNTRY, string Original_ALTPHONEHOME, string Original_ALTPHONEWORK, string Original_ALTPHONEMOBILE, string Original_ALTFAX, string Original_ALTEMAIL, string Original_ALTWEBSITE, string Original_ICEADDRESS1, string Original_ICEADDRESS2, string Original_ICEADDRESS3, string Original_ICECITY, string Original_ICESTATEPROV, string Original_ICEPOSTALCODE, string Original_ICECOUNTRY, string Original_ICEPHONEHOME, string Original_ICEPHONEWORK, string Original_ICEPHONEMOBILE, string Original_ICEFAX, string Original_ICEEMAIL, string Original_ICEWEBSITE, short Original_GENDER, System.DateTime Original_BIRTHDATE, string Original_NATIONALHEALTHID, string Original_OCCUPATION, string Original_PHYSICIAN, string Original_REFERRAL, string Original_INSURANCE1, string Original_INSURANCE1NUM, string Original_INSURANCE2, string Original_INSURANCE2NUM, string Original_OTHER, string Original_CLIENTGROUP, string Original_PRODUCTINUSETYPE, string Original_PRODUCTINUSEORIGIN, string Original_RECMODIFIEDBY, System.DateTime Original_RECMODIFIEDDATETIME) {
            ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((int)(PATIENTRECID));
            if ((PATIENTID == null)) {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((string)(PATIENTID));
            }
            if ((LASTNAME == null)) {
                throw new global::System.ArgumentNullException("LASTNAME");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((string)(LASTNAME));
            }
            if ((FIRSTNAME == null)) {
                throw new global::System.ArgumentNullException("FIRSTNAME");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((string)(FIRSTNAME));
            }
            if ((MIDDLENAME == null)) {
                throw new global::System.ArgumentNullException("MIDDLENAME");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((string)(MIDDLENAME));
            }
            if ((PREFIX == null)) {
                throw new global::System.ArgumentNullException("PREFIX");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((string)(PREFIX));
            }
            if ((ADDRESS1 == null)) {
                throw new global::System.ArgumentNullException("ADDRESS1");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((string)(ADDRESS1));
            }
            if ((ADDRESS2 == null)) {
                throw new global::System.ArgumentNullException("ADDRESS2");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((string)(ADDRESS2));
            }
            if ((ADDRESS3 == null)) {
                throw new global::System.ArgumentNullException("ADDRESS3");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((string)(ADDRESS3));
            }
            if ((CITY == null)) {
                throw new global::System.ArgumentNullException("CITY");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((string)(CITY));
            }
            if ((STATEPROV == null)) {
                throw new global::System.ArgumentNullException("STATEPROV");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((string)(STATEPROV));
            }
            if ((POSTALCODE == null)) {
                throw new global::System.ArgumentNullException("POSTALCODE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((string)(POSTALCODE));
            }
            if ((COUNTRY == null)) {
                throw new global::System.ArgumentNullException("COUNTRY");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((string)(COUNTRY));
            }
            if ((PHONEHOME == null)) {
                throw new global::System.ArgumentNullException("PHONEHOME");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((string)(PHONEHOME));
            }
            if ((PHONEWORK == null)) {
                throw new global::System.ArgumentNullException("PHONEWORK");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((string)(PHONEWORK));
            }
            if ((PHONEMOBILE == null)) {
                throw new global::System.ArgumentNullException("PHONEMOBILE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = ((string)(PHONEMOBILE));
            }
            if ((FAX == null)) {
                throw new global::System.ArgumentNullException("FAX");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = ((string)(FAX));
            }
            if ((EMAIL == null)) {
                throw new global::System.ArgumentNullException("EMAIL");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = ((string)(EMAIL));
            }
            if ((WEBSITE == null)) {
                throw new global::System.ArgumentNullException("WEBSITE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = ((string)(WEBSITE));
            }
            if ((ALTADDRESS1 == null)) {
                throw new global::System.ArgumentNullException("ALTADDRESS1");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = ((string)(ALTADDRESS1));
            }
            if ((ALTADDRESS2 == null)) {
                throw new global::System.ArgumentNullException("ALTADDRESS2");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = ((string)(ALTADDRESS2));
            }
            if ((ALTADDRESS3 == null)) {
                throw new global::System.ArgumentNullException("ALTADDRESS3");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = ((string)(ALTADDRESS3));
            }
            if ((ALTCITY == null)) {
                throw new global::System.ArgumentNullException("ALTCITY");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = ((string)(ALTCITY));
            }
            if ((ALTSTATEPROV == null)) {
                throw new global::System.ArgumentNullException("ALTSTATEPROV");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = ((string)(ALTSTATEPROV));
            }
            if ((ALTPOSTALCODE == null)) {
                throw new global::System.ArgumentNullException("ALTPOSTALCODE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[24])).Value = ((string)(ALTPOSTALCODE));
            }
            if ((ALTCOUNTRY == null)) {
                throw new global::System.ArgumentNullException("ALTCOUNTRY");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[25])).Value = ((string)(ALTCOUNTRY));
            }
            if ((ALTPHONEHOME == null)) {
                throw new global::System.ArgumentNullException("ALTPHONEHOME");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[26])).Value = ((string)(ALTPHONEHOME));
            }
            if ((ALTPHONEWORK == null)) {
                throw new global::System.ArgumentNullException("ALTPHONEWORK");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[27])).Value = ((string)(ALTPHONEWORK));
            }
            if ((ALTPHONEMOBILE == null)) {
                throw new global::System.ArgumentNullException("ALTPHONEMOBILE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[28])).Value = ((string)(ALTPHONEMOBILE));
            }
            if ((ALTFAX == null)) {
                throw new global::System.ArgumentNullException("ALTFAX");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[29])).Value = ((string)(ALTFAX));
            }
            if ((ALTEMAIL == null)) {
                throw new global::System.ArgumentNullException("ALTEMAIL");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[30])).Value = ((string)(ALTEMAIL));
            }
            if ((ALTWEBSITE == null)) {
                throw new global::System.ArgumentNullException("ALTWEBSITE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[31])).Value = ((string)(ALTWEBSITE));
            }
            if ((ICEADDRESS1 == null)) {
                throw new global::System.ArgumentNullException("ICEADDRESS1");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[32])).Value = ((string)(ICEADDRESS1));
            }
            if ((ICEADDRESS2 == null)) {
                throw new global::System.ArgumentNullException("ICEADDRESS2");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[33])).Value = ((string)(ICEADDRESS2));
            }
            if ((ICEADDRESS3 == null)) {
                throw new global::System.ArgumentNullException("ICEADDRESS3");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[34])).Value = ((string)(ICEADDRESS3));
            }
            if ((ICECITY == null)) {
                throw new global::System.ArgumentNullException("ICECITY");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[35])).Value = ((string)(ICECITY));
            }
            if ((ICESTATEPROV == null)) {
                throw new global::System.ArgumentNullException("ICESTATEPROV");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[36])).Value = ((string)(ICESTATEPROV));
            }
            if ((ICEPOSTALCODE == null)) {
                throw new global::System.ArgumentNullException("ICEPOSTALCODE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[37])).Value = ((string)(ICEPOSTALCODE));
            }
            if ((ICECOUNTRY == null)) {
                throw new global::System.ArgumentNullException("ICECOUNTRY");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[38])).Value = ((string)(ICECOUNTRY));
            }
            if ((ICEPHONEHOME == null)) {
                throw new global::System.ArgumentNullException("ICEPHONEHOME");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[39])).Value = ((string)(ICEPHONEHOME));
            }
            if ((ICEPHONEWORK == null)) {
                throw new global::System.ArgumentNullException("ICEPHONEWORK");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[40])).Value = ((string)(ICEPHONEWORK));
            }
            if ((ICEPHONEMOBILE == null)) {
                throw new global::System.ArgumentNullException("ICEPHONEMOBILE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[41])).Value = ((string)(ICEPHONEMOBILE));
            }
            if ((ICEFAX == null)) {
                throw new global::System.ArgumentNullException("ICEFAX");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[42])).Value = ((string)(ICEFAX));
            }
            if ((ICEEMAIL == null)) {
                throw new global::System.ArgumentNullException("ICEEMAIL");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[43])).Value = ((string)(ICEEMAIL));
            }
            if ((ICEWEBSITE == null)) {
                throw new global::System.ArgumentNullException("ICEWEBSITE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[44])).Value = ((string)(ICEWEBSITE));
            }
            ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[45])).Value = ((short)(GENDER));
            ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[46])).Value = ((System.DateTime)(BIRTHDATE));
            if ((NATIONALHEALTHID == null)) {
                throw new global::System.ArgumentNullException("NATIONALHEALTHID");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[47])).Value = ((string)(NATIONALHEALTHID));
            }
            if ((OCCUPATION == null)) {
                throw new global::System.ArgumentNullException("OCCUPATION");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[48])).Value = ((string)(OCCUPATION));
            }
            if ((PHYSICIAN == null)) {
                throw new global::System.ArgumentNullException("PHYSICIAN");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[49])).Value = ((string)(PHYSICIAN));
            }
            if ((REFERRAL == null)) {
                throw new global::System.ArgumentNullException("REFERRAL");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[50])).Value = ((string)(REFERRAL));
            }
            if ((INSURANCE1 == null)) {
                throw new global::System.ArgumentNullException("INSURANCE1");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[51])).Value = ((string)(INSURANCE1));
            }
            if ((INSURANCE1NUM == null)) {
                throw new global::System.ArgumentNullException("INSURANCE1NUM");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[52])).Value = ((string)(INSURANCE1NUM));
            }
            if ((INSURANCE2 == null)) {
                throw new global::System.ArgumentNullException("INSURANCE2");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[53])).Value = ((string)(INSURANCE2));
            }
            if ((INSURANCE2NUM == null)) {
                throw new global::System.ArgumentNullException("INSURANCE2NUM");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[54])).Value = ((string)(INSURANCE2NUM));
            }
            if ((OTHER == null)) {
                throw new global::System.ArgumentNullException("OTHER");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[55])).Value = ((string)(OTHER));
            }
            if ((CLIENTGROUP == null)) {
                throw new global::System.ArgumentNullException("CLIENTGROUP");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[56])).Value = ((string)(CLIENTGROUP));
            }
            if ((PRODUCTINUSETYPE == null)) {
                throw new global::System.ArgumentNullException("PRODUCTINUSETYPE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[57])).Value = ((string)(PRODUCTINUSETYPE));
            }
            if ((PRODUCTINUSEORIGIN == null)) {
                throw new global::System.ArgumentNullException("PRODUCTINUSEORIGIN");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[58])).Value = ((string)(PRODUCTINUSEORIGIN));
            }
            if ((RECMODIFIEDBY == null)) {
                throw new global::System.ArgumentNullException("RECMODIFIEDBY");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[59])).Value = ((string)(RECMODIFIEDBY));
            }
            ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[60])).Value = ((System.DateTime)(RECMODIFIEDDATETIME));
            if ((NOTES == null)) {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[61])).Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[61])).Value = ((string)(NOTES));
            }
            ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[62])).Value = ((int)(Original_PATIENTRECID));
            if ((Original_PATIENTID == null)) {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[63])).Value = ((object)(1));
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[64])).Value = global::System.DBNull.Value;
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[63])).Value = ((object)(0));
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[64])).Value = ((string)(Original_PATIENTID));
            }
            if ((Original_LASTNAME == null)) {
                throw new global::System.ArgumentNullException("Original_LASTNAME");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[65])).Value = ((string)(Original_LASTNAME));
            }
            if ((Original_FIRSTNAME == null)) {
                throw new global::System.ArgumentNullException("Original_FIRSTNAME");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[66])).Value = ((string)(Original_FIRSTNAME));
            }
            if ((Original_MIDDLENAME == null)) {
                throw new global::System.ArgumentNullException("Original_MIDDLENAME");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[67])).Value = ((string)(Original_MIDDLENAME));
            }
            if ((Original_PREFIX == null)) {
                throw new global::System.ArgumentNullException("Original_PREFIX");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[68])).Value = ((string)(Original_PREFIX));
            }
            if ((Original_ADDRESS1 == null)) {
                throw new global::System.ArgumentNullException("Original_ADDRESS1");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[69])).Value = ((string)(Original_ADDRESS1));
            }
            if ((Original_ADDRESS2 == null)) {
                throw new global::System.ArgumentNullException("Original_ADDRESS2");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[70])).Value = ((string)(Original_ADDRESS2));
            }
            if ((Original_ADDRESS3 == null)) {
                throw new global::System.ArgumentNullException("Original_ADDRESS3");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[71])).Value = ((string)(Original_ADDRESS3));
            }
            if ((Original_CITY == null)) {
                throw new global::System.ArgumentNullException("Original_CITY");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[72])).Value = ((string)(Original_CITY));
            }
            if ((Original_STATEPROV == null)) {
                throw new global::System.ArgumentNullException("Original_STATEPROV");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[73])).Value = ((string)(Original_STATEPROV));
            }
            if ((Original_POSTALCODE == null)) {
                throw new global::System.ArgumentNullException("Original_POSTALCODE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[74])).Value = ((string)(Original_POSTALCODE));
            }
            if ((Original_COUNTRY == null)) {
                throw new global::System.ArgumentNullException("Original_COUNTRY");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[75])).Value = ((string)(Original_COUNTRY));
            }
            if ((Original_PHONEHOME == null)) {
                throw new global::System.ArgumentNullException("Original_PHONEHOME");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[76])).Value = ((string)(Original_PHONEHOME));
            }
            if ((Original_PHONEWORK == null)) {
                throw new global::System.ArgumentNullException("Original_PHONEWORK");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[77])).Value = ((string)(Original_PHONEWORK));
            }
            if ((Original_PHONEMOBILE == null)) {
                throw new global::System.ArgumentNullException("Original_PHONEMOBILE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[78])).Value = ((string)(Original_PHONEMOBILE));
            }
            if ((Original_FAX == null)) {
                throw new global::System.ArgumentNullException("Original_FAX");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[79])).Value = ((string)(Original_FAX));
            }
            if ((Original_EMAIL == null)) {
                throw new global::System.ArgumentNullException("Original_EMAIL");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[80])).Value = ((string)(Original_EMAIL));
            }
            if ((Original_WEBSITE == null)) {
                throw new global::System.ArgumentNullException("Original_WEBSITE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[81])).Value = ((string)(Original_WEBSITE));
            }
            if ((Original_ALTADDRESS1 == null)) {
                throw new global::System.ArgumentNullException("Original_ALTADDRESS1");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[82])).Value = ((string)(Original_ALTADDRESS1));
            }
            if ((Original_ALTADDRESS2 == null)) {
                throw new global::System.ArgumentNullException("Original_ALTADDRESS2");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[83])).Value = ((string)(Original_ALTADDRESS2));
            }
            if ((Original_ALTADDRESS3 == null)) {
                throw new global::System.ArgumentNullException("Original_ALTADDRESS3");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[84])).Value = ((string)(Original_ALTADDRESS3));
            }
            if ((Original_ALTCITY == null)) {
                throw new global::System.ArgumentNullException("Original_ALTCITY");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[85])).Value = ((string)(Original_ALTCITY));
            }
            if ((Original_ALTSTATEPROV == null)) {
                throw new global::System.ArgumentNullException("Original_ALTSTATEPROV");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[86])).Value = ((string)(Original_ALTSTATEPROV));
            }
            if ((Original_ALTPOSTALCODE == null)) {
                throw new global::System.ArgumentNullException("Original_ALTPOSTALCODE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[87])).Value = ((string)(Original_ALTPOSTALCODE));
            }
            if ((Original_ALTCOUNTRY == null)) {
                throw new global::System.ArgumentNullException("Original_ALTCOUNTRY");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[88])).Value = ((string)(Original_ALTCOUNTRY));
            }
            if ((Original_ALTPHONEHOME == null)) {
                throw new global::System.ArgumentNullException("Original_ALTPHONEHOME");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[89])).Value = ((string)(Original_ALTPHONEHOME));
            }
            if ((Original_ALTPHONEWORK == null)) {
                throw new global::System.ArgumentNullException("Original_ALTPHONEWORK");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[90])).Value = ((string)(Original_ALTPHONEWORK));
            }
            if ((Original_ALTPHONEMOBILE == null)) {
                throw new global::System.ArgumentNullException("Original_ALTPHONEMOBILE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[91])).Value = ((string)(Original_ALTPHONEMOBILE));
            }
            if ((Original_ALTFAX == null)) {
                throw new global::System.ArgumentNullException("Original_ALTFAX");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[92])).Value = ((string)(Original_ALTFAX));
            }
            if ((Original_ALTEMAIL == null)) {
                throw new global::System.ArgumentNullException("Original_ALTEMAIL");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[93])).Value = ((string)(Original_ALTEMAIL));
            }
            if ((Original_ALTWEBSITE == null)) {
                throw new global::System.ArgumentNullException("Original_ALTWEBSITE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[94])).Value = ((string)(Original_ALTWEBSITE));
            }
            if ((Original_ICEADDRESS1 == null)) {
                throw new global::System.ArgumentNullException("Original_ICEADDRESS1");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[95])).Value = ((string)(Original_ICEADDRESS1));
            }
            if ((Original_ICEADDRESS2 == null)) {
                throw new global::System.ArgumentNullException("Original_ICEADDRESS2");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[96])).Value = ((string)(Original_ICEADDRESS2));
            }
            if ((Original_ICEADDRESS3 == null)) {
                throw new global::System.ArgumentNullException("Original_ICEADDRESS3");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[97])).Value = ((string)(Original_ICEADDRESS3));
            }
            if ((Original_ICECITY == null)) {
                throw new global::System.ArgumentNullException("Original_ICECITY");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[98])).Value = ((string)(Original_ICECITY));
            }
            if ((Original_ICESTATEPROV == null)) {
                throw new global::System.ArgumentNullException("Original_ICESTATEPROV");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[99])).Value = ((string)(Original_ICESTATEPROV));
            }
            if ((Original_ICEPOSTALCODE == null)) {
                throw new global::System.ArgumentNullException("Original_ICEPOSTALCODE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[100])).Value = ((string)(Original_ICEPOSTALCODE));
            }
            if ((Original_ICECOUNTRY == null)) {
                throw new global::System.ArgumentNullException("Original_ICECOUNTRY");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[101])).Value = ((string)(Original_ICECOUNTRY));
            }
            if ((Original_ICEPHONEHOME == null)) {
                throw new global::System.ArgumentNullException("Original_ICEPHONEHOME");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[102])).Value = ((string)(Original_ICEPHONEHOME));
            }
            if ((Original_ICEPHONEWORK == null)) {
                throw new global::System.ArgumentNullException("Original_ICEPHONEWORK");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[103])).Value = ((string)(Original_ICEPHONEWORK));
            }
            if ((Original_ICEPHONEMOBILE == null)) {
                throw new global::System.ArgumentNullException("Original_ICEPHONEMOBILE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[104])).Value = ((string)(Original_ICEPHONEMOBILE));
            }
            if ((Original_ICEFAX == null)) {
                throw new global::System.ArgumentNullException("Original_ICEFAX");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[105])).Value = ((string)(Original_ICEFAX));
            }
            if ((Original_ICEEMAIL == null)) {
                throw new global::System.ArgumentNullException("Original_ICEEMAIL");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[106])).Value = ((string)(Original_ICEEMAIL));
            }
            if ((Original_ICEWEBSITE == null)) {
                throw new global::System.ArgumentNullException("Original_ICEWEBSITE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[107])).Value = ((string)(Original_ICEWEBSITE));
            }
            ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[108])).Value = ((short)(Original_GENDER));
            ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[109])).Value = ((System.DateTime)(Original_BIRTHDATE));
            if ((Original_NATIONALHEALTHID == null)) {
                throw new global::System.ArgumentNullException("Original_NATIONALHEALTHID");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[110])).Value = ((string)(Original_NATIONALHEALTHID));
            }
            if ((Original_OCCUPATION == null)) {
                throw new global::System.ArgumentNullException("Original_OCCUPATION");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[111])).Value = ((string)(Original_OCCUPATION));
            }
            if ((Original_PHYSICIAN == null)) {
                throw new global::System.ArgumentNullException("Original_PHYSICIAN");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[112])).Value = ((string)(Original_PHYSICIAN));
            }
            if ((Original_REFERRAL == null)) {
                throw new global::System.ArgumentNullException("Original_REFERRAL");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[113])).Value = ((string)(Original_REFERRAL));
            }
            if ((Original_INSURANCE1 == null)) {
                throw new global::System.ArgumentNullException("Original_INSURANCE1");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[114])).Value = ((string)(Original_INSURANCE1));
            }
            if ((Original_INSURANCE1NUM == null)) {
                throw new global::System.ArgumentNullException("Original_INSURANCE1NUM");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[115])).Value = ((string)(Original_INSURANCE1NUM));
            }
            if ((Original_INSURANCE2 == null)) {
                throw new global::System.ArgumentNullException("Original_INSURANCE2");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[116])).Value = ((string)(Original_INSURANCE2));
            }
            if ((Original_INSURANCE2NUM == null)) {
                throw new global::System.ArgumentNullException("Original_INSURANCE2NUM");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[117])).Value = ((string)(Original_INSURANCE2NUM));
            }
            if ((Original_OTHER == null)) {
                throw new global::System.ArgumentNullException("Original_OTHER");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[118])).Value = ((string)(Original_OTHER));
            }
            if ((Original_CLIENTGROUP == null)) {
                throw new global::System.ArgumentNullException("Original_CLIENTGROUP");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[119])).Value = ((string)(Original_CLIENTGROUP));
            }
            if ((Original_PRODUCTINUSETYPE == null)) {
                throw new global::System.ArgumentNullException("Original_PRODUCTINUSETYPE");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[120])).Value = ((string)(Original_PRODUCTINUSETYPE));
            }
            if ((Original_PRODUCTINUSEORIGIN == null)) {
                throw new global::System.ArgumentNullException("Original_PRODUCTINUSEORIGIN");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[121])).Value = ((string)(Original_PRODUCTINUSEORIGIN));
            }
            if ((Original_RECMODIFIEDBY == null)) {
                throw new global::System.ArgumentNullException("Original_RECMODIFIEDBY");
            }
            else {
                ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[122])).Value = ((string)(Original_RECMODIFIEDBY));
            }
            ((System.Data.Common.DbParameter)(this.Adapter.UpdateCommand.Parameters[123])).Value = ((System.DateTime)(Original_RECMODIFIEDDATETIME));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = ((int)(this.Adapter.UpdateCommand.ExecuteNonQuery()));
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
