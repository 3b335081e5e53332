// Settings of the tile cache (written for the build: the settings class was missing; the names
// and types are the ones TiledMapEinstellungen reads and writes, user-scoped as the UI changes them).
namespace Evdania.Gis.WebMaps.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UsePersistentTileCaching
        {
            get { return ((bool)(this["UsePersistentTileCaching"])); }
            set { this["UsePersistentTileCaching"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int TileCachingDuration
        {
            get { return ((int)(this["TileCachingDuration"])); }
            set { this["TileCachingDuration"] = value; }
        }
    }
}
