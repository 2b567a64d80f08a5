namespace JALTENIX.App.Database.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.7.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// The connection string of the table adapters. It is the config file's connectionStrings
        /// entry "ezFIT5DB_localhost", the one TFbDatabase reads, so one entry serves both; the
        /// default below applies only when that entry is missing.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Charset=NONE;ServerType=0;DataSource=localhost;Database=C:\\ProgramData\\Welnedor\\ezFIT5\\ezfit5db.gdb;User=SYSDBA;Password=masterkey;Dialect=3")]
        public string ezFIT5DB_localhost {
            get {
                global::System.Configuration.ConnectionStringSettings lEntry = global::System.Configuration.ConfigurationManager.ConnectionStrings["ezFIT5DB_localhost"];
                return ((lEntry != null) ? lEntry.ConnectionString : ((string)(this["ezFIT5DB_localhost"])));
            }
        }
    }
}
