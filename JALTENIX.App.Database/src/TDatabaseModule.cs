/*
 * Writes a Firebird connection string into the running program's config file, and creates typed
 * datasets and fills them through generated table adapters. GetPatientTable loads patient rows
 * into a new dataset and returns just that table. The three GetNext…RecID methods each fill a
 * procedure-named table and read an integer id from its first row. Every call builds its own
 * dataset, so calls share no state.
 */
using System;
using System.Configuration;
namespace JALTENIX.App.Database
{
   public enum TFbDatabaseServerType { TCPIP, Embedded} // 2 possible values, Integer datatype on .NET side
   //Local Datadase Embedded, hostName = ""
   //Remote Database TCPIP, hostName = IP Address, i.e., "192.168.1.10" without the double quotes

   public static class TDatabaseModule
   {


      public static void SetupConnectionString(string servername, string dbpath)
      {
         // Opens the executable's own .config file with no per-user layer, so the saved entry goes
         // into the application-wide file.
         System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

         /// Get count of connectionstring
         int count = ConfigurationManager.ConnectionStrings.Count;

         /// Add our new connection string to
         /// ConnectionStringSettingsCollection

         string connName = "ezFIT5DB_localhost";
         ConnectionStringSettings mySettings = new ConnectionStringSettings(
            connName,
            String.Format(
                "character set=NONE;data source={0};initial catalog={1};user id=SYSDBA;password=masterkey;dialect=3", servername, dbpath),
            "FirebirdSql.Data.FirebirdClient");
         ConnectionStringsSection connStrings = config.ConnectionStrings;
         connStrings.ConnectionStrings.Add(mySettings);

         /// Save to the application config file

         config.Save(ConfigurationSaveMode.Modified);
      }


      public static datasetEzFIT5DB GetDataSet()
      {
         return new datasetEzFIT5DB();
      }

      /// <summary>
      /// Only the PATIENT table is returned, and it still belongs to the new dataset through its
      /// DataSet property.
      /// </summary>
      public static datasetEzFIT5DB.PATIENTDataTable GetPatientTable()
      {
         datasetEzFIT5DB dsEzFit5DB = new datasetEzFIT5DB();
         datasetEzFIT5DBTableAdapters.PATIENTTableAdapter tapPatient = new datasetEzFIT5DBTableAdapters.PATIENTTableAdapter();
         tapPatient.Fill(dsEzFit5DB.PATIENT);
         return dsEzFit5DB.PATIENT;
      }

      public static int GetNextPatientRecID()
      {
         datasetEzFIT5DB dsEzFit5DB = new datasetEzFIT5DB();
         JALTENIX.App.Database.datasetEzFIT5DBTableAdapters.PROC_GET_PATIENTRECIDTableAdapter tap = new datasetEzFIT5DBTableAdapters.PROC_GET_PATIENTRECIDTableAdapter();
         tap.Fill(dsEzFit5DB.PROC_GET_PATIENTRECID);
         // Rows[0] throws IndexOutOfRangeException when the fill returned no rows; any rows after
         // the first are ignored.
         datasetEzFIT5DB.PROC_GET_PATIENTRECIDRow row = (datasetEzFIT5DB.PROC_GET_PATIENTRECIDRow)(dsEzFit5DB.PROC_GET_PATIENTRECID.Rows[0]);

         return row.PATIENTRECID;
      } 
      
      /// <summary>
      /// Follows the same fill-and-read-first-row steps as GetNextPatientRecID.
      /// </summary>
      public static int GetNextFittingSessionRecID()
      {
         datasetEzFIT5DB dsEzFit5DB = new datasetEzFIT5DB();
         JALTENIX.App.Database.datasetEzFIT5DBTableAdapters.PROC_GET_FITSESSIONRECIDTableAdapter tap = new datasetEzFIT5DBTableAdapters.PROC_GET_FITSESSIONRECIDTableAdapter();
         tap.Fill(dsEzFit5DB.PROC_GET_FITSESSIONRECID);
         datasetEzFIT5DB.PROC_GET_FITSESSIONRECIDRow row = (datasetEzFIT5DB.PROC_GET_FITSESSIONRECIDRow)(dsEzFit5DB.PROC_GET_FITSESSIONRECID.Rows[0]);

         return row.FITSESSIONRECID;
      }

      public static int GetNextInstrumentParamsRecID()
      {
         datasetEzFIT5DB dsEzFit5DB = new datasetEzFIT5DB();
         JALTENIX.App.Database.datasetEzFIT5DBTableAdapters.PROC_GET_INSTPARAMSRECIDTableAdapter tap = new datasetEzFIT5DBTableAdapters.PROC_GET_INSTPARAMSRECIDTableAdapter();
         tap.Fill(dsEzFit5DB.PROC_GET_INSTPARAMSRECID);
         datasetEzFIT5DB.PROC_GET_INSTPARAMSRECIDRow row = (datasetEzFIT5DB.PROC_GET_INSTPARAMSRECIDRow)(dsEzFit5DB.PROC_GET_INSTPARAMSRECID.Rows[0]);

         return row.INSTRUMENTPARAMSRECID;
      }

   }
}
