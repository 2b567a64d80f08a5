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
    public partial class PATIENTTableAdapter : global::System.ComponentModel.Component {
        
#region Methods
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitAdapter() {
            this._adapter = new global::FirebirdSql.Data.FirebirdClient.FbDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "PATIENT";
            tableMapping.ColumnMappings.Add("PATIENTRECID", "PATIENTRECID");
            tableMapping.ColumnMappings.Add("PATIENTID", "PATIENTID");
            tableMapping.ColumnMappings.Add("LASTNAME", "LASTNAME");
            tableMapping.ColumnMappings.Add("FIRSTNAME", "FIRSTNAME");
            tableMapping.ColumnMappings.Add("MIDDLENAME", "MIDDLENAME");
            tableMapping.ColumnMappings.Add("PREFIX", "PREFIX");
            tableMapping.ColumnMappings.Add("ADDRESS1", "ADDRESS1");
            tableMapping.ColumnMappings.Add("ADDRESS2", "ADDRESS2");
            tableMapping.ColumnMappings.Add("ADDRESS3", "ADDRESS3");
            tableMapping.ColumnMappings.Add("CITY", "CITY");
            tableMapping.ColumnMappings.Add("STATEPROV", "STATEPROV");
            tableMapping.ColumnMappings.Add("POSTALCODE", "POSTALCODE");
            tableMapping.ColumnMappings.Add("COUNTRY", "COUNTRY");
            tableMapping.ColumnMappings.Add("PHONEHOME", "PHONEHOME");
            tableMapping.ColumnMappings.Add("PHONEWORK", "PHONEWORK");
            tableMapping.ColumnMappings.Add("PHONEMOBILE", "PHONEMOBILE");
            tableMapping.ColumnMappings.Add("FAX", "FAX");
            tableMapping.ColumnMappings.Add("EMAIL", "EMAIL");
            tableMapping.ColumnMappings.Add("WEBSITE", "WEBSITE");
            tableMapping.ColumnMappings.Add("ALTADDRESS1", "ALTADDRESS1");
            tableMapping.ColumnMappings.Add("ALTADDRESS2", "ALTADDRESS2");
            tableMapping.ColumnMappings.Add("ALTADDRESS3", "ALTADDRESS3");
            tableMapping.ColumnMappings.Add("ALTCITY", "ALTCITY");
            tableMapping.ColumnMappings.Add("ALTSTATEPROV", "ALTSTATEPROV");
            tableMapping.ColumnMappings.Add("ALTPOSTALCODE", "ALTPOSTALCODE");
            tableMapping.ColumnMappings.Add("ALTCOUNTRY", "ALTCOUNTRY");
            tableMapping.ColumnMappings.Add("ALTPHONEHOME", "ALTPHONEHOME");
            tableMapping.ColumnMappings.Add("ALTPHONEWORK", "ALTPHONEWORK");
            tableMapping.ColumnMappings.Add("ALTPHONEMOBILE", "ALTPHONEMOBILE");
            tableMapping.ColumnMappings.Add("ALTFAX", "ALTFAX");
            tableMapping.ColumnMappings.Add("ALTEMAIL", "ALTEMAIL");
            tableMapping.ColumnMappings.Add("ALTWEBSITE", "ALTWEBSITE");
            tableMapping.ColumnMappings.Add("ICEADDRESS1", "ICEADDRESS1");
            tableMapping.ColumnMappings.Add("ICEADDRESS2", "ICEADDRESS2");
            tableMapping.ColumnMappings.Add("ICEADDRESS3", "ICEADDRESS3");
            tableMapping.ColumnMappings.Add("ICECITY", "ICECITY");
            tableMapping.ColumnMappings.Add("ICESTATEPROV", "ICESTATEPROV");
            tableMapping.ColumnMappings.Add("ICEPOSTALCODE", "ICEPOSTALCODE");
            tableMapping.ColumnMappings.Add("ICECOUNTRY", "ICECOUNTRY");
            tableMapping.ColumnMappings.Add("ICEPHONEHOME", "ICEPHONEHOME");
            tableMapping.ColumnMappings.Add("ICEPHONEWORK", "ICEPHONEWORK");
            tableMapping.ColumnMappings.Add("ICEPHONEMOBILE", "ICEPHONEMOBILE");
            tableMapping.ColumnMappings.Add("ICEFAX", "ICEFAX");
            tableMapping.ColumnMappings.Add("ICEEMAIL", "ICEEMAIL");
            tableMapping.ColumnMappings.Add("ICEWEBSITE", "ICEWEBSITE");
            tableMapping.ColumnMappings.Add("GENDER", "GENDER");
            tableMapping.ColumnMappings.Add("BIRTHDATE", "BIRTHDATE");
            tableMapping.ColumnMappings.Add("NATIONALHEALTHID", "NATIONALHEALTHID");
            tableMapping.ColumnMappings.Add("OCCUPATION", "OCCUPATION");
            tableMapping.ColumnMappings.Add("PHYSICIAN", "PHYSICIAN");
            tableMapping.ColumnMappings.Add("REFERRAL", "REFERRAL");
            tableMapping.ColumnMappings.Add("INSURANCE1", "INSURANCE1");
            tableMapping.ColumnMappings.Add("INSURANCE1NUM", "INSURANCE1NUM");
            tableMapping.ColumnMappings.Add("INSURANCE2", "INSURANCE2");
            tableMapping.ColumnMappings.Add("INSURANCE2NUM", "INSURANCE2NUM");
            tableMapping.ColumnMappings.Add("OTHER", "OTHER");
            tableMapping.ColumnMappings.Add("CLIENTGROUP", "CLIENTGROUP");
            tableMapping.ColumnMappings.Add("PRODUCTINUSETYPE", "PRODUCTINUSETYPE");
            tableMapping.ColumnMappings.Add("PRODUCTINUSEORIGIN", "PRODUCTINUSEORIGIN");
            tableMapping.ColumnMappings.Add("RECMODIFIEDBY", "RECMODIFIEDBY");
            tableMapping.ColumnMappings.Add("RECMODIFIEDDATETIME", "RECMODIFIEDDATETIME");
            tableMapping.ColumnMappings.Add("NOTES", "NOTES");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DELETE FROM \"PATIENT\" WHERE ((\"PATIENTRECID\" = @Original_PATIENTRECID) AND ((@IsN" +
                "ull_PATIENTID = 1 AND \"PATIENTID\" IS NULL) OR (\"PATIENTID\" = @Original_PATIENTID)) AND" +
                " (\"LASTNAME\" = @Original_LASTNAME) AND (\"FIRSTNAME\" = @Original_FIRSTNAME) AND (\"" +
                "MIDDLENAME\" = @Original_MIDDLENAME) AND (\"PREFIX\" = @Original_PREFIX) AND (\"ADDRE" +
                "SS1\" = @Original_ADDRESS1) AND (\"ADDRESS2\" = @Original_ADDRESS2) AND (\"ADDRESS3\" =" +
                " @Original_ADDRESS3) AND (\"CITY\" = @Original_CITY) AND (\"STATEPROV\" = @Original_S" +
                "TATEPROV) AND (\"POSTALCODE\" = @Original_POSTALCODE) AND (\"COUNTRY\" = @Original_COU" +
                "NTRY) AND (\"PHONEHOME\" = @Original_PHONEHOME) AND (\"PHONEWORK\" = @Original_PHONEWO" +
                "RK) AND (\"PHONEMOBILE\" = @Original_PHONEMOBILE) AND (\"FAX\" = @Original_FAX) AND (" +
                "\"EMAIL\" = @Original_EMAIL) AND (\"WEBSITE\" = @Original_WEBSITE) AND (\"ALTADDRESS" +
                "1\" = @Original_ALTADDRESS1) AND (\"ALTADDRESS2\" = @Original_ALTADDRESS2) AND (\"ALT" +
                "ADDRESS3\" = @Original_ALTADDRESS3) AND (\"ALTCITY\" = @Original_ALTCITY) AND (\"ALTS" +
                "TATEPROV\" = @Original_ALTSTATEPROV) AND (\"ALTPOSTALCODE\" = @Original_ALTPOSTALCODE" +
                ") AND (\"ALTCOUNTRY\" = @Original_ALTCOUNTRY) AND (\"ALTPHONEHOME\" = @Original_ALTPHON" +
                "EHOME) AND (\"ALTPHONEWORK\" = @Original_ALTPHONEWORK) AND (\"ALTPHONEMOBILE\" = @Orig" +
                "inal_ALTPHONEMOBILE) AND (\"ALTFAX\" = @Original_ALTFAX) AND (\"ALTEMAIL\" = @Original" +
                "_ALTEMAIL) AND (\"ALTWEBSITE\" = @Original_ALTWEBSITE) AND (\"ICEADDRESS1\" = @Original" +
                "_ICEADDRESS1) AND (\"ICEADDRESS2\" = @Original_ICEADDRESS2) AND (\"ICEADDRESS3\" = @Or" +
                "iginal_ICEADDRESS3) AND (\"ICECITY\" = @Original_ICECITY) AND (\"ICESTATEPROV\" = @Ori" +
                "ginal_ICESTATEPROV) AND (\"ICEPOSTALCODE\" = @Original_ICEPOSTALCODE) AND (\"ICECOUNTR" +
                "Y\" = @Original_ICECOUNTRY) AND (\"ICEPHONEHOME\" = @Original_ICEPHONEHOME) AND (\"ICEPH" +
                "ONEWORK\" = @Original_ICEPHONEWORK) AND (\"ICEPHONEMOBILE\" = @Original_ICEPHONEMOBILE" +
                ") AND (\"ICEFAX\" = @Original_ICEFAX) AND (\"ICEEMAIL\" = @Original_ICEEMAIL) AND (\"ICE" +
                "WEBSITE\" = @Original_ICEWEBSITE) AND (\"GENDER\" = @Original_GENDER) AND (\"BIRTHDATE\"" +
                " = @Original_BIRTHDATE) AND (\"NATIONALHEALTHID\" = @Original_NATIONALHEALTHID) AND (" +
                "\"OCCUPATION\" = @Original_OCCUPATION) AND (\"PHYSICIAN\" = @Original_PHYSICIAN) AND" +
                " (\"REFERRAL\" = @Original_REFERRAL) AND (\"INSURANCE1\" = @Original_INSURANCE1) AND " +
                "(\"INSURANCE1NUM\" = @Original_INSURANCE1NUM) AND (\"INSURANCE2\" = @Original_INSURANC" +
                "E2) AND (\"INSURANCE2NUM\" = @Original_INSURANCE2NUM) AND (\"OTHER\" = @Original_OTHER" +
                ") AND (\"CLIENTGROUP\" = @Original_CLIENTGROUP) AND (\"PRODUCTINUSETYPE\" = @Original_P" +
                "RODUCTINUSETYPE) AND (\"PRODUCTINUSEORIGIN\" = @Original_PRODUCTINUSEORIGIN) AND (\"REC" +
                "MODIFIEDBY\" = @Original_RECMODIFIEDBY) AND (\"RECMODIFIEDDATETIME\" = @Original_RECMO" +
                "DIFIEDDATETIME))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PATIENTRECID", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "PATIENTRECID", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@IsNull_PATIENTID", DbType = global::System.Data.DbType.Int32, Size = 13, IsNullable = true, SourceColumn = "PATIENTID", SourceVersion = global::System.Data.DataRowVersion.Original, SourceColumnNullMapping = true });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PATIENTID", Size = 13, IsNullable = true, SourceColumn = "PATIENTID", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_LASTNAME", Size = 40, IsNullable = true, SourceColumn = "LASTNAME", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_FIRSTNAME", Size = 25, IsNullable = true, SourceColumn = "FIRSTNAME", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_MIDDLENAME", Size = 25, IsNullable = true, SourceColumn = "MIDDLENAME", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PREFIX", Size = 15, IsNullable = true, SourceColumn = "PREFIX", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ADDRESS1", Size = 255, IsNullable = true, SourceColumn = "ADDRESS1", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ADDRESS2", Size = 255, IsNullable = true, SourceColumn = "ADDRESS2", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ADDRESS3", Size = 255, IsNullable = true, SourceColumn = "ADDRESS3", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_CITY", Size = 255, IsNullable = true, SourceColumn = "CITY", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_STATEPROV", Size = 100, IsNullable = true, SourceColumn = "STATEPROV", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_POSTALCODE", Size = 30, IsNullable = true, SourceColumn = "POSTALCODE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_COUNTRY", Size = 40, IsNullable = true, SourceColumn = "COUNTRY", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PHONEHOME", Size = 20, IsNullable = true, SourceColumn = "PHONEHOME", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PHONEWORK", Size = 20, IsNullable = true, SourceColumn = "PHONEWORK", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PHONEMOBILE", Size = 20, IsNullable = true, SourceColumn = "PHONEMOBILE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_FAX", Size = 20, IsNullable = true, SourceColumn = "FAX", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_EMAIL", Size = 50, IsNullable = true, SourceColumn = "EMAIL", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_WEBSITE", Size = 255, IsNullable = true, SourceColumn = "WEBSITE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTADDRESS1", Size = 255, IsNullable = true, SourceColumn = "ALTADDRESS1", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTADDRESS2", Size = 255, IsNullable = true, SourceColumn = "ALTADDRESS2", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTADDRESS3", Size = 255, IsNullable = true, SourceColumn = "ALTADDRESS3", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTCITY", Size = 255, IsNullable = true, SourceColumn = "ALTCITY", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTSTATEPROV", Size = 100, IsNullable = true, SourceColumn = "ALTSTATEPROV", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTPOSTALCODE", Size = 30, IsNullable = true, SourceColumn = "ALTPOSTALCODE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTCOUNTRY", Size = 40, IsNullable = true, SourceColumn = "ALTCOUNTRY", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTPHONEHOME", Size = 20, IsNullable = true, SourceColumn = "ALTPHONEHOME", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTPHONEWORK", Size = 20, IsNullable = true, SourceColumn = "ALTPHONEWORK", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTPHONEMOBILE", Size = 20, IsNullable = true, SourceColumn = "ALTPHONEMOBILE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTFAX", Size = 20, IsNullable = true, SourceColumn = "ALTFAX", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTEMAIL", Size = 50, IsNullable = true, SourceColumn = "ALTEMAIL", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTWEBSITE", Size = 255, IsNullable = true, SourceColumn = "ALTWEBSITE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEADDRESS1", Size = 255, IsNullable = true, SourceColumn = "ICEADDRESS1", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEADDRESS2", Size = 255, IsNullable = true, SourceColumn = "ICEADDRESS2", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEADDRESS3", Size = 255, IsNullable = true, SourceColumn = "ICEADDRESS3", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICECITY", Size = 255, IsNullable = true, SourceColumn = "ICECITY", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICESTATEPROV", Size = 100, IsNullable = true, SourceColumn = "ICESTATEPROV", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEPOSTALCODE", Size = 30, IsNullable = true, SourceColumn = "ICEPOSTALCODE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICECOUNTRY", Size = 40, IsNullable = true, SourceColumn = "ICECOUNTRY", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEPHONEHOME", Size = 20, IsNullable = true, SourceColumn = "ICEPHONEHOME", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEPHONEWORK", Size = 20, IsNullable = true, SourceColumn = "ICEPHONEWORK", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEPHONEMOBILE", Size = 20, IsNullable = true, SourceColumn = "ICEPHONEMOBILE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEFAX", Size = 20, IsNullable = true, SourceColumn = "ICEFAX", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEEMAIL", Size = 50, IsNullable = true, SourceColumn = "ICEEMAIL", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEWEBSITE", Size = 255, IsNullable = true, SourceColumn = "ICEWEBSITE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_GENDER", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "GENDER", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_BIRTHDATE", DbType = global::System.Data.DbType.DateTime, Size = 8, IsNullable = true, SourceColumn = "BIRTHDATE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_NATIONALHEALTHID", Size = 20, IsNullable = true, SourceColumn = "NATIONALHEALTHID", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_OCCUPATION", Size = 30, IsNullable = true, SourceColumn = "OCCUPATION", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PHYSICIAN", Size = 30, IsNullable = true, SourceColumn = "PHYSICIAN", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_REFERRAL", Size = 30, IsNullable = true, SourceColumn = "REFERRAL", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_INSURANCE1", Size = 30, IsNullable = true, SourceColumn = "INSURANCE1", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_INSURANCE1NUM", Size = 30, IsNullable = true, SourceColumn = "INSURANCE1NUM", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_INSURANCE2", Size = 30, IsNullable = true, SourceColumn = "INSURANCE2", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_INSURANCE2NUM", Size = 30, IsNullable = true, SourceColumn = "INSURANCE2NUM", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_OTHER", Size = 30, IsNullable = true, SourceColumn = "OTHER", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_CLIENTGROUP", Size = 30, IsNullable = true, SourceColumn = "CLIENTGROUP", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PRODUCTINUSETYPE", Size = 30, IsNullable = true, SourceColumn = "PRODUCTINUSETYPE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PRODUCTINUSEORIGIN", Size = 30, IsNullable = true, SourceColumn = "PRODUCTINUSEORIGIN", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_RECMODIFIEDBY", Size = 30, IsNullable = true, SourceColumn = "RECMODIFIEDBY", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.DeleteCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_RECMODIFIEDDATETIME", DbType = global::System.Data.DbType.DateTime, Size = 8, IsNullable = true, SourceColumn = "RECMODIFIEDDATETIME", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.InsertCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = @"INSERT INTO ""PATIENT"" (""PATIENTRECID"", ""PATIENTID"", ""LASTNAME"", ""FIRSTNAME"", ""MIDDLENAME"", ""PREFIX"", ""ADDRESS1"", ""ADDRESS2"", ""ADDRESS3"", ""CITY"", ""STATEPROV"", ""POSTALCODE"", ""COUNTRY"", ""PHONEHOME"", ""PHONEWORK"", ""PHONEMOBILE"", ""FAX"", ""EMAIL"", ""WEBSITE"", ""ALTADDRESS1"", ""ALTADDRESS2"", ""ALTADDRESS3"", ""ALTCITY"", ""ALTSTATEPROV"", ""ALTPOSTALCODE"", ""ALTCOUNTRY"", ""ALTPHONEHOME"", ""ALTPHONEWORK"", ""ALTPHONEMOBILE"", ""ALTFAX"", ""ALTEMAIL"", ""ALTWEBSITE"", ""ICEADDRESS1"", ""ICEADDRESS2"", ""ICEADDRESS3"", ""ICECITY"", ""ICESTATEPROV"", ""ICEPOSTALCODE"", ""ICECOUNTRY"", ""ICEPHONEHOME"", ""ICEPHONEWORK"", ""ICEPHONEMOBILE"", ""ICEFAX"", ""ICEEMAIL"", ""ICEWEBSITE"", ""GENDER"", ""BIRTHDATE"", ""NATIONALHEALTHID"", ""OCCUPATION"", ""PHYSICIAN"", ""REFERRAL"", ""INSURANCE1"", ""INSURANCE1NUM"", ""INSURANCE2"", ""INSURANCE2NUM"", ""OTHER"", ""CLIENTGROUP"", ""PRODUCTINUSETYPE"", ""PRODUCTINUSEORIGIN"", ""RECMODIFIEDBY"", ""RECMODIFIEDDATETIME"", ""NOTES"") VALUES (@PATIENTRECID, @PATIENTID, @LASTNAME, @FIRSTNAME, @MIDDLENAME, @PREFIX" +
                    ", @ADDRESS1, @ADDRESS2, @ADDRESS3, @CITY, @STATEPROV, @POSTALCODE, @COUNTRY, @PH" +
                    "ONEHOME, @PHONEWORK, @PHONEMOBILE, @FAX, @EMAIL, @WEBSITE, @ALTADDRESS1, @ALTADDRE" +
                    "SS2, @ALTADDRESS3, @ALTCITY, @ALTSTATEPROV, @ALTPOSTALCODE, @ALTCOUNTRY, @ALTPHONEH" +
                    "OME, @ALTPHONEWORK, @ALTPHONEMOBILE, @ALTFAX, @ALTEMAIL, @ALTWEBSITE, @ICEADDRESS1" +
                    ", @ICEADDRESS2, @ICEADDRESS3, @ICECITY, @ICESTATEPROV, @ICEPOSTALCODE, @ICECOUNTRY, " +
                    "@ICEPHONEHOME, @ICEPHONEWORK, @ICEPHONEMOBILE, @ICEFAX, @ICEEMAIL, @ICEWEBSITE, @GE" +
                    "NDER, @BIRTHDATE, @NATIONALHEALTHID, @OCCUPATION, @PHYSICIAN, @REFERRAL, @INSURANCE" +
                    "1, @INSURANCE1NUM, @INSURANCE2, @INSURANCE2NUM, @OTHER, @CLIENTGROUP, @PRODUCTINUS" +
                    "ETYPE, @PRODUCTINUSEORIGIN, @RECMODIFIEDBY, @RECMODIFIEDDATETIME, @NOTES)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PATIENTRECID", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "PATIENTRECID" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PATIENTID", Size = 13, IsNullable = true, SourceColumn = "PATIENTID" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@LASTNAME", Size = 40, IsNullable = true, SourceColumn = "LASTNAME" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@FIRSTNAME", Size = 25, IsNullable = true, SourceColumn = "FIRSTNAME" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@MIDDLENAME", Size = 25, IsNullable = true, SourceColumn = "MIDDLENAME" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PREFIX", Size = 15, IsNullable = true, SourceColumn = "PREFIX" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ADDRESS1", Size = 255, IsNullable = true, SourceColumn = "ADDRESS1" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ADDRESS2", Size = 255, IsNullable = true, SourceColumn = "ADDRESS2" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ADDRESS3", Size = 255, IsNullable = true, SourceColumn = "ADDRESS3" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@CITY", Size = 255, IsNullable = true, SourceColumn = "CITY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@STATEPROV", Size = 100, IsNullable = true, SourceColumn = "STATEPROV" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@POSTALCODE", Size = 30, IsNullable = true, SourceColumn = "POSTALCODE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@COUNTRY", Size = 40, IsNullable = true, SourceColumn = "COUNTRY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PHONEHOME", Size = 20, IsNullable = true, SourceColumn = "PHONEHOME" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PHONEWORK", Size = 20, IsNullable = true, SourceColumn = "PHONEWORK" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PHONEMOBILE", Size = 20, IsNullable = true, SourceColumn = "PHONEMOBILE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@FAX", Size = 20, IsNullable = true, SourceColumn = "FAX" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@EMAIL", Size = 50, IsNullable = true, SourceColumn = "EMAIL" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@WEBSITE", Size = 255, IsNullable = true, SourceColumn = "WEBSITE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTADDRESS1", Size = 255, IsNullable = true, SourceColumn = "ALTADDRESS1" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTADDRESS2", Size = 255, IsNullable = true, SourceColumn = "ALTADDRESS2" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTADDRESS3", Size = 255, IsNullable = true, SourceColumn = "ALTADDRESS3" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTCITY", Size = 255, IsNullable = true, SourceColumn = "ALTCITY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTSTATEPROV", Size = 100, IsNullable = true, SourceColumn = "ALTSTATEPROV" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTPOSTALCODE", Size = 30, IsNullable = true, SourceColumn = "ALTPOSTALCODE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTCOUNTRY", Size = 40, IsNullable = true, SourceColumn = "ALTCOUNTRY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTPHONEHOME", Size = 20, IsNullable = true, SourceColumn = "ALTPHONEHOME" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTPHONEWORK", Size = 20, IsNullable = true, SourceColumn = "ALTPHONEWORK" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTPHONEMOBILE", Size = 20, IsNullable = true, SourceColumn = "ALTPHONEMOBILE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTFAX", Size = 20, IsNullable = true, SourceColumn = "ALTFAX" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTEMAIL", Size = 50, IsNullable = true, SourceColumn = "ALTEMAIL" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTWEBSITE", Size = 255, IsNullable = true, SourceColumn = "ALTWEBSITE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEADDRESS1", Size = 255, IsNullable = true, SourceColumn = "ICEADDRESS1" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEADDRESS2", Size = 255, IsNullable = true, SourceColumn = "ICEADDRESS2" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEADDRESS3", Size = 255, IsNullable = true, SourceColumn = "ICEADDRESS3" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICECITY", Size = 255, IsNullable = true, SourceColumn = "ICECITY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICESTATEPROV", Size = 100, IsNullable = true, SourceColumn = "ICESTATEPROV" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEPOSTALCODE", Size = 30, IsNullable = true, SourceColumn = "ICEPOSTALCODE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICECOUNTRY", Size = 40, IsNullable = true, SourceColumn = "ICECOUNTRY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEPHONEHOME", Size = 20, IsNullable = true, SourceColumn = "ICEPHONEHOME" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEPHONEWORK", Size = 20, IsNullable = true, SourceColumn = "ICEPHONEWORK" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEPHONEMOBILE", Size = 20, IsNullable = true, SourceColumn = "ICEPHONEMOBILE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEFAX", Size = 20, IsNullable = true, SourceColumn = "ICEFAX" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEEMAIL", Size = 50, IsNullable = true, SourceColumn = "ICEEMAIL" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEWEBSITE", Size = 255, IsNullable = true, SourceColumn = "ICEWEBSITE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@GENDER", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "GENDER" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@BIRTHDATE", DbType = global::System.Data.DbType.DateTime, Size = 8, IsNullable = true, SourceColumn = "BIRTHDATE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@NATIONALHEALTHID", Size = 20, IsNullable = true, SourceColumn = "NATIONALHEALTHID" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@OCCUPATION", Size = 30, IsNullable = true, SourceColumn = "OCCUPATION" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PHYSICIAN", Size = 30, IsNullable = true, SourceColumn = "PHYSICIAN" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@REFERRAL", Size = 30, IsNullable = true, SourceColumn = "REFERRAL" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@INSURANCE1", Size = 30, IsNullable = true, SourceColumn = "INSURANCE1" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@INSURANCE1NUM", Size = 30, IsNullable = true, SourceColumn = "INSURANCE1NUM" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@INSURANCE2", Size = 30, IsNullable = true, SourceColumn = "INSURANCE2" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@INSURANCE2NUM", Size = 30, IsNullable = true, SourceColumn = "INSURANCE2NUM" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@OTHER", Size = 30, IsNullable = true, SourceColumn = "OTHER" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@CLIENTGROUP", Size = 30, IsNullable = true, SourceColumn = "CLIENTGROUP" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PRODUCTINUSETYPE", Size = 30, IsNullable = true, SourceColumn = "PRODUCTINUSETYPE" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PRODUCTINUSEORIGIN", Size = 30, IsNullable = true, SourceColumn = "PRODUCTINUSEORIGIN" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@RECMODIFIEDBY", Size = 30, IsNullable = true, SourceColumn = "RECMODIFIEDBY" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@RECMODIFIEDDATETIME", DbType = global::System.Data.DbType.DateTime, Size = 8, IsNullable = true, SourceColumn = "RECMODIFIEDDATETIME" });
            this._adapter.InsertCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@NOTES", Size = int.MaxValue, IsNullable = true, SourceColumn = "NOTES" });
            this._adapter.UpdateCommand = new global::FirebirdSql.Data.FirebirdClient.FbCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = "UPDATE \"PATIENT\" SET \"PATIENTRECID\" = @PATIENTRECID, \"PATIENTID\" = @PATIENTID" +
                ", \"LASTNAME\" = @LASTNAME, \"FIRSTNAME\" = @FIRSTNAME, \"MIDDLENAME\" = @MIDDLENAME, " +
                "\"PREFIX\" = @PREFIX, \"ADDRESS1\" = @ADDRESS1, \"ADDRESS2\" = @ADDRESS2, \"ADDRESS3\"" +
                " = @ADDRESS3, \"CITY\" = @CITY, \"STATEPROV\" = @STATEPROV, \"POSTALCODE\" = @POSTALCO" +
                "DE, \"COUNTRY\" = @COUNTRY, \"PHONEHOME\" = @PHONEHOME, \"PHONEWORK\" = @PHONEWORK, \"PHON" +
                "EMOBILE\" = @PHONEMOBILE, \"FAX\" = @FAX, \"EMAIL\" = @EMAIL, \"WEBSITE\" = @WEBSITE, \"ALTA" +
                "DDRESS1\" = @ALTADDRESS1, \"ALTADDRESS2\" = @ALTADDRESS2, \"ALTADDRESS3\" = @ALTADDRE" +
                "SS3, \"ALTCITY\" = @ALTCITY, \"ALTSTATEPROV\" = @ALTSTATEPROV, \"ALTPOSTALCODE\" = @ALTPOS" +
                "TALCODE, \"ALTCOUNTRY\" = @ALTCOUNTRY, \"ALTPHONEHOME\" = @ALTPHONEHOME, \"ALTPHONEWORK\" " +
                "= @ALTPHONEWORK, \"ALTPHONEMOBILE\" = @ALTPHONEMOBILE, \"ALTFAX\" = @ALTFAX, \"ALTEMAIL\" =" +
                " @ALTEMAIL, \"ALTWEBSITE\" = @ALTWEBSITE, \"ICEADDRESS1\" = @ICEADDRESS1, \"ICEADDRESS2\" =" +
                " @ICEADDRESS2, \"ICEADDRESS3\" = @ICEADDRESS3, \"ICECITY\" = @ICECITY, \"ICESTATEPROV\" =" +
                " @ICESTATEPROV, \"ICEPOSTALCODE\" = @ICEPOSTALCODE, \"ICECOUNTRY\" = @ICECOUNTRY, \"ICEPH" +
                "ONEHOME\" = @ICEPHONEHOME, \"ICEPHONEWORK\" = @ICEPHONEWORK, \"ICEPHONEMOBILE\" = @ICEPHON" +
                "EMOBILE, \"ICEFAX\" = @ICEFAX, \"ICEEMAIL\" = @ICEEMAIL, \"ICEWEBSITE\" = @ICEWEBSITE, \"GENDE" +
                "R\" = @GENDER, \"BIRTHDATE\" = @BIRTHDATE, \"NATIONALHEALTHID\" = @NATIONALHEALTHID, \"OCCUP" +
                "ATION\" = @OCCUPATION, \"PHYSICIAN\" = @PHYSICIAN, \"REFERRAL\" = @REFERRAL, \"INSURANCE1\" =" +
                " @INSURANCE1, \"INSURANCE1NUM\" = @INSURANCE1NUM, \"INSURANCE2\" = @INSURANCE2, \"INSURANC" +
                "E2NUM\" = @INSURANCE2NUM, \"OTHER\" = @OTHER, \"CLIENTGROUP\" = @CLIENTGROUP, \"PRODUCTINUSE" +
                "TYPE\" = @PRODUCTINUSETYPE, \"PRODUCTINUSEORIGIN\" = @PRODUCTINUSEORIGIN, \"RECMODIFIEDBY" +
                "\" = @RECMODIFIEDBY, \"RECMODIFIEDDATETIME\" = @RECMODIFIEDDATETIME, \"NOTES\" = @NOTES WHER" +
                "E ((\"PATIENTRECID\" = @Original_PATIENTRECID) AND ((@IsNull_PATIENTID = 1 AND \"PATIENT" +
                "ID\" IS NULL) OR (\"PATIENTID\" = @Original_PATIENTID)) AND (\"LASTNAME\" = @Original_LASTN" +
                "AME) AND (\"FIRSTNAME\" = @Original_FIRSTNAME) AND (\"MIDDLENAME\" = @Original_MIDDLENAM" +
                "E) AND (\"PREFIX\" = @Original_PREFIX) AND (\"ADDRESS1\" = @Original_ADDRESS1) AND (\"ADD" +
                "RESS2\" = @Original_ADDRESS2) AND (\"ADDRESS3\" = @Original_ADDRESS3) AND (\"CITY\" = @Orig" +
                "inal_CITY) AND (\"STATEPROV\" = @Original_STATEPROV) AND (\"POSTALCODE\" = @Original_PO" +
                "STALCODE) AND (\"COUNTRY\" = @Original_COUNTRY) AND (\"PHONEHOME\" = @Original_PHONEHOME" +
                ") AND (\"PHONEWORK\" = @Original_PHONEWORK) AND (\"PHONEMOBILE\" = @Original_PHONEMOBIL" +
                "E) AND (\"FAX\" = @Original_FAX) AND (\"EMAIL\" = @Original_EMAIL) AND (\"WEBSITE\" = @Or" +
                "iginal_WEBSITE) AND (\"ALTADDRESS1\" = @Original_ALTADDRESS1) AND (\"ALTADDRESS2\" = @Ori" +
                "ginal_ALTADDRESS2) AND (\"ALTADDRESS3\" = @Original_ALTADDRESS3) AND (\"ALTCITY\" = @Ori" +
                "ginal_ALTCITY) AND (\"ALTSTATEPROV\" = @Original_ALTSTATEPROV) AND (\"ALTPOSTALCODE\" = " +
                "@Original_ALTPOSTALCODE) AND (\"ALTCOUNTRY\" = @Original_ALTCOUNTRY) AND (\"ALTPHONEHOM" +
                "E\" = @Original_ALTPHONEHOME) AND (\"ALTPHONEWORK\" = @Original_ALTPHONEWORK) AND (\"ALTPH" +
                "ONEMOBILE\" = @Original_ALTPHONEMOBILE) AND (\"ALTFAX\" = @Original_ALTFAX) AND (\"ALTEMAIL" +
                "\" = @Original_ALTEMAIL) AND (\"ALTWEBSITE\" = @Original_ALTWEBSITE) AND (\"ICEADDRESS1\" " +
                "= @Original_ICEADDRESS1) AND (\"ICEADDRESS2\" = @Original_ICEADDRESS2) AND (\"ICEADDRESS" +
                "3\" = @Original_ICEADDRESS3) AND (\"ICECITY\" = @Original_ICECITY) AND (\"ICESTATEPROV\" " +
                "= @Original_ICESTATEPROV) AND (\"ICEPOSTALCODE\" = @Original_ICEPOSTALCODE) AND (\"ICECOU" +
                "NTRY\" = @Original_ICECOUNTRY) AND (\"ICEPHONEHOME\" = @Original_ICEPHONEHOME) AND (\"ICEP" +
                "HONEWORK\" = @Original_ICEPHONEWORK) AND (\"ICEPHONEMOBILE\" = @Original_ICEPHONEMOBILE" +
                ") AND (\"ICEFAX\" = @Original_ICEFAX) AND (\"ICEEMAIL\" = @Original_ICEEMAIL) AND (\"ICEWEB" +
                "SITE\" = @Original_ICEWEBSITE) AND (\"GENDER\" = @Original_GENDER) AND (\"BIRTHDATE\" = @Or" +
                "iginal_BIRTHDATE) AND (\"NATIONALHEALTHID\" = @Original_NATIONALHEALTHID) AND (\"OCCUPATIO" +
                "N\" = @Original_OCCUPATION) AND (\"PHYSICIAN\" = @Original_PHYSICIAN) AND (\"REFERRAL\" =" +
                " @Original_REFERRAL) AND (\"INSURANCE1\" = @Original_INSURANCE1) AND (\"INSURANCE1NUM\" =" +
                " @Original_INSURANCE1NUM) AND (\"INSURANCE2\" = @Original_INSURANCE2) AND (\"INSURANCE2N" +
                "UM\" = @Original_INSURANCE2NUM) AND (\"OTHER\" = @Original_OTHER) AND (\"CLIENTGROUP\" = @O" +
                "riginal_CLIENTGROUP) AND (\"PRODUCTINUSETYPE\" = @Original_PRODUCTINUSETYPE) AND (\"PRODUC" +
                "TINUSEORIGIN\" = @Original_PRODUCTINUSEORIGIN) AND (\"RECMODIFIEDBY\" = @Original_RECMODIF" +
                "IEDBY) AND (\"RECMODIFIEDDATETIME\" = @Original_RECMODIFIEDDATETIME))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PATIENTRECID", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "PATIENTRECID" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PATIENTID", Size = 13, IsNullable = true, SourceColumn = "PATIENTID" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@LASTNAME", Size = 40, IsNullable = true, SourceColumn = "LASTNAME" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@FIRSTNAME", Size = 25, IsNullable = true, SourceColumn = "FIRSTNAME" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@MIDDLENAME", Size = 25, IsNullable = true, SourceColumn = "MIDDLENAME" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PREFIX", Size = 15, IsNullable = true, SourceColumn = "PREFIX" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ADDRESS1", Size = 255, IsNullable = true, SourceColumn = "ADDRESS1" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ADDRESS2", Size = 255, IsNullable = true, SourceColumn = "ADDRESS2" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ADDRESS3", Size = 255, IsNullable = true, SourceColumn = "ADDRESS3" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@CITY", Size = 255, IsNullable = true, SourceColumn = "CITY" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@STATEPROV", Size = 100, IsNullable = true, SourceColumn = "STATEPROV" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@POSTALCODE", Size = 30, IsNullable = true, SourceColumn = "POSTALCODE" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@COUNTRY", Size = 40, IsNullable = true, SourceColumn = "COUNTRY" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PHONEHOME", Size = 20, IsNullable = true, SourceColumn = "PHONEHOME" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PHONEWORK", Size = 20, IsNullable = true, SourceColumn = "PHONEWORK" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PHONEMOBILE", Size = 20, IsNullable = true, SourceColumn = "PHONEMOBILE" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@FAX", Size = 20, IsNullable = true, SourceColumn = "FAX" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@EMAIL", Size = 50, IsNullable = true, SourceColumn = "EMAIL" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@WEBSITE", Size = 255, IsNullable = true, SourceColumn = "WEBSITE" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTADDRESS1", Size = 255, IsNullable = true, SourceColumn = "ALTADDRESS1" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTADDRESS2", Size = 255, IsNullable = true, SourceColumn = "ALTADDRESS2" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTADDRESS3", Size = 255, IsNullable = true, SourceColumn = "ALTADDRESS3" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTCITY", Size = 255, IsNullable = true, SourceColumn = "ALTCITY" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTSTATEPROV", Size = 100, IsNullable = true, SourceColumn = "ALTSTATEPROV" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTPOSTALCODE", Size = 30, IsNullable = true, SourceColumn = "ALTPOSTALCODE" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTCOUNTRY", Size = 40, IsNullable = true, SourceColumn = "ALTCOUNTRY" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTPHONEHOME", Size = 20, IsNullable = true, SourceColumn = "ALTPHONEHOME" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTPHONEWORK", Size = 20, IsNullable = true, SourceColumn = "ALTPHONEWORK" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTPHONEMOBILE", Size = 20, IsNullable = true, SourceColumn = "ALTPHONEMOBILE" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTFAX", Size = 20, IsNullable = true, SourceColumn = "ALTFAX" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTEMAIL", Size = 50, IsNullable = true, SourceColumn = "ALTEMAIL" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ALTWEBSITE", Size = 255, IsNullable = true, SourceColumn = "ALTWEBSITE" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEADDRESS1", Size = 255, IsNullable = true, SourceColumn = "ICEADDRESS1" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEADDRESS2", Size = 255, IsNullable = true, SourceColumn = "ICEADDRESS2" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEADDRESS3", Size = 255, IsNullable = true, SourceColumn = "ICEADDRESS3" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICECITY", Size = 255, IsNullable = true, SourceColumn = "ICECITY" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICESTATEPROV", Size = 100, IsNullable = true, SourceColumn = "ICESTATEPROV" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEPOSTALCODE", Size = 30, IsNullable = true, SourceColumn = "ICEPOSTALCODE" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICECOUNTRY", Size = 40, IsNullable = true, SourceColumn = "ICECOUNTRY" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEPHONEHOME", Size = 20, IsNullable = true, SourceColumn = "ICEPHONEHOME" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEPHONEWORK", Size = 20, IsNullable = true, SourceColumn = "ICEPHONEWORK" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEPHONEMOBILE", Size = 20, IsNullable = true, SourceColumn = "ICEPHONEMOBILE" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEFAX", Size = 20, IsNullable = true, SourceColumn = "ICEFAX" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEEMAIL", Size = 50, IsNullable = true, SourceColumn = "ICEEMAIL" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@ICEWEBSITE", Size = 255, IsNullable = true, SourceColumn = "ICEWEBSITE" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@GENDER", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "GENDER" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@BIRTHDATE", DbType = global::System.Data.DbType.DateTime, Size = 8, IsNullable = true, SourceColumn = "BIRTHDATE" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@NATIONALHEALTHID", Size = 20, IsNullable = true, SourceColumn = "NATIONALHEALTHID" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@OCCUPATION", Size = 30, IsNullable = true, SourceColumn = "OCCUPATION" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PHYSICIAN", Size = 30, IsNullable = true, SourceColumn = "PHYSICIAN" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@REFERRAL", Size = 30, IsNullable = true, SourceColumn = "REFERRAL" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@INSURANCE1", Size = 30, IsNullable = true, SourceColumn = "INSURANCE1" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@INSURANCE1NUM", Size = 30, IsNullable = true, SourceColumn = "INSURANCE1NUM" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@INSURANCE2", Size = 30, IsNullable = true, SourceColumn = "INSURANCE2" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@INSURANCE2NUM", Size = 30, IsNullable = true, SourceColumn = "INSURANCE2NUM" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@OTHER", Size = 30, IsNullable = true, SourceColumn = "OTHER" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@CLIENTGROUP", Size = 30, IsNullable = true, SourceColumn = "CLIENTGROUP" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PRODUCTINUSETYPE", Size = 30, IsNullable = true, SourceColumn = "PRODUCTINUSETYPE" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@PRODUCTINUSEORIGIN", Size = 30, IsNullable = true, SourceColumn = "PRODUCTINUSEORIGIN" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@RECMODIFIEDBY", Size = 30, IsNullable = true, SourceColumn = "RECMODIFIEDBY" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@RECMODIFIEDDATETIME", DbType = global::System.Data.DbType.DateTime, Size = 8, IsNullable = true, SourceColumn = "RECMODIFIEDDATETIME" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@NOTES", Size = int.MaxValue, IsNullable = true, SourceColumn = "NOTES" });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PATIENTRECID", DbType = global::System.Data.DbType.Int32, Size = 4, IsNullable = true, SourceColumn = "PATIENTRECID", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@IsNull_PATIENTID", DbType = global::System.Data.DbType.Int32, Size = 13, IsNullable = true, SourceColumn = "PATIENTID", SourceVersion = global::System.Data.DataRowVersion.Original, SourceColumnNullMapping = true });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PATIENTID", Size = 13, IsNullable = true, SourceColumn = "PATIENTID", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_LASTNAME", Size = 40, IsNullable = true, SourceColumn = "LASTNAME", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_FIRSTNAME", Size = 25, IsNullable = true, SourceColumn = "FIRSTNAME", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_MIDDLENAME", Size = 25, IsNullable = true, SourceColumn = "MIDDLENAME", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PREFIX", Size = 15, IsNullable = true, SourceColumn = "PREFIX", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ADDRESS1", Size = 255, IsNullable = true, SourceColumn = "ADDRESS1", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ADDRESS2", Size = 255, IsNullable = true, SourceColumn = "ADDRESS2", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ADDRESS3", Size = 255, IsNullable = true, SourceColumn = "ADDRESS3", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_CITY", Size = 255, IsNullable = true, SourceColumn = "CITY", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_STATEPROV", Size = 100, IsNullable = true, SourceColumn = "STATEPROV", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_POSTALCODE", Size = 30, IsNullable = true, SourceColumn = "POSTALCODE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_COUNTRY", Size = 40, IsNullable = true, SourceColumn = "COUNTRY", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PHONEHOME", Size = 20, IsNullable = true, SourceColumn = "PHONEHOME", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PHONEWORK", Size = 20, IsNullable = true, SourceColumn = "PHONEWORK", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PHONEMOBILE", Size = 20, IsNullable = true, SourceColumn = "PHONEMOBILE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_FAX", Size = 20, IsNullable = true, SourceColumn = "FAX", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_EMAIL", Size = 50, IsNullable = true, SourceColumn = "EMAIL", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_WEBSITE", Size = 255, IsNullable = true, SourceColumn = "WEBSITE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTADDRESS1", Size = 255, IsNullable = true, SourceColumn = "ALTADDRESS1", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTADDRESS2", Size = 255, IsNullable = true, SourceColumn = "ALTADDRESS2", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTADDRESS3", Size = 255, IsNullable = true, SourceColumn = "ALTADDRESS3", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTCITY", Size = 255, IsNullable = true, SourceColumn = "ALTCITY", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTSTATEPROV", Size = 100, IsNullable = true, SourceColumn = "ALTSTATEPROV", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTPOSTALCODE", Size = 30, IsNullable = true, SourceColumn = "ALTPOSTALCODE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTCOUNTRY", Size = 40, IsNullable = true, SourceColumn = "ALTCOUNTRY", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTPHONEHOME", Size = 20, IsNullable = true, SourceColumn = "ALTPHONEHOME", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTPHONEWORK", Size = 20, IsNullable = true, SourceColumn = "ALTPHONEWORK", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTPHONEMOBILE", Size = 20, IsNullable = true, SourceColumn = "ALTPHONEMOBILE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTFAX", Size = 20, IsNullable = true, SourceColumn = "ALTFAX", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTEMAIL", Size = 50, IsNullable = true, SourceColumn = "ALTEMAIL", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ALTWEBSITE", Size = 255, IsNullable = true, SourceColumn = "ALTWEBSITE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEADDRESS1", Size = 255, IsNullable = true, SourceColumn = "ICEADDRESS1", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEADDRESS2", Size = 255, IsNullable = true, SourceColumn = "ICEADDRESS2", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEADDRESS3", Size = 255, IsNullable = true, SourceColumn = "ICEADDRESS3", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICECITY", Size = 255, IsNullable = true, SourceColumn = "ICECITY", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICESTATEPROV", Size = 100, IsNullable = true, SourceColumn = "ICESTATEPROV", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEPOSTALCODE", Size = 30, IsNullable = true, SourceColumn = "ICEPOSTALCODE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICECOUNTRY", Size = 40, IsNullable = true, SourceColumn = "ICECOUNTRY", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEPHONEHOME", Size = 20, IsNullable = true, SourceColumn = "ICEPHONEHOME", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEPHONEWORK", Size = 20, IsNullable = true, SourceColumn = "ICEPHONEWORK", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEPHONEMOBILE", Size = 20, IsNullable = true, SourceColumn = "ICEPHONEMOBILE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEFAX", Size = 20, IsNullable = true, SourceColumn = "ICEFAX", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEEMAIL", Size = 50, IsNullable = true, SourceColumn = "ICEEMAIL", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_ICEWEBSITE", Size = 255, IsNullable = true, SourceColumn = "ICEWEBSITE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_GENDER", DbType = global::System.Data.DbType.Int16, Size = 2, IsNullable = true, SourceColumn = "GENDER", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_BIRTHDATE", DbType = global::System.Data.DbType.DateTime, Size = 8, IsNullable = true, SourceColumn = "BIRTHDATE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_NATIONALHEALTHID", Size = 20, IsNullable = true, SourceColumn = "NATIONALHEALTHID", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_OCCUPATION", Size = 30, IsNullable = true, SourceColumn = "OCCUPATION", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PHYSICIAN", Size = 30, IsNullable = true, SourceColumn = "PHYSICIAN", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_REFERRAL", Size = 30, IsNullable = true, SourceColumn = "REFERRAL", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_INSURANCE1", Size = 30, IsNullable = true, SourceColumn = "INSURANCE1", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_INSURANCE1NUM", Size = 30, IsNullable = true, SourceColumn = "INSURANCE1NUM", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_INSURANCE2", Size = 30, IsNullable = true, SourceColumn = "INSURANCE2", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_INSURANCE2NUM", Size = 30, IsNullable = true, SourceColumn = "INSURANCE2NUM", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_OTHER", Size = 30, IsNullable = true, SourceColumn = "OTHER", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_CLIENTGROUP", Size = 30, IsNullable = true, SourceColumn = "CLIENTGROUP", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PRODUCTINUSETYPE", Size = 30, IsNullable = true, SourceColumn = "PRODUCTINUSETYPE", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_PRODUCTINUSEORIGIN", Size = 30, IsNullable = true, SourceColumn = "PRODUCTINUSEORIGIN", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_RECMODIFIEDBY", Size = 30, IsNullable = true, SourceColumn = "RECMODIFIEDBY", SourceVersion = global::System.Data.DataRowVersion.Original });
            this._adapter.UpdateCommand.Parameters.Add(new global::FirebirdSql.Data.FirebirdClient.FbParameter { ParameterName = "@Original_RECMODIFIEDDATETIME", DbType = global::System.Data.DbType.DateTime, Size = 8, IsNullable = true, SourceColumn = "RECMODIFIEDDATETIME", SourceVersion = global::System.Data.DataRowVersion.Original });
        }
        #endregion
    }
}

#pragma warning restore 1591
