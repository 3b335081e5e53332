using System.Configuration;

namespace Evdania.Extran.IsybauXML.Properties
{
    /// <summary>
    /// Anwendungseinstellungen: die Schema-Dateien der ISYBAU-Versionen ({0} = Ordner des Programms).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [ApplicationScopedSetting]
        [DefaultSettingValue("{0}/schema/IsybauXML2006.xsd")]
        public string IsyBau2006Schema => (string)this["IsyBau2006Schema"];

        [ApplicationScopedSetting]
        [DefaultSettingValue("{0}/schema/IsybauXML2006.xsd")]
        public string IsyBau2013Schema => (string)this["IsyBau2013Schema"];

        [ApplicationScopedSetting]
        [DefaultSettingValue("{0}/schema/IsybauXML2017.xsd")]
        public string IsyBau2017Schema => (string)this["IsyBau2017Schema"];

        [ApplicationScopedSetting]
        [DefaultSettingValue("{0}/schema/IsybauXML2017.xsd")]
        public string IsyBau2024Schema => (string)this["IsyBau2024Schema"];
    }
}
