namespace Evdania.Extran.Data.Net.Properties
{
    /// <summary>
    /// Settings of the part: the OLE DB connection of the HE6 Access databases ({0} is the path of the .mdb).
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}")]
        public string OleDbConStringTemplate
        {
            get { return (string)this["OleDbConStringTemplate"]; }
        }
    }
}
