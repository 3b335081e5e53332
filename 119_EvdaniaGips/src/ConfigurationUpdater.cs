// Written for the build from its callers (MapObjectConfigManager.UpdateConfigs, GipsMap.CreateNewMapElement when a structure's point
// configuration has no polygon layer): the updates of a project's object configurations to the GIPS versions 8.51 and
// 8.71, which no file held. The standard configurations of structures (BauwerkDO) get their polygon layer
// (layer + _POLY, which CheckCreateLayer creates for them) and connection layer (layer + _CONN) from nowhere else, and
// MapPoint/MapBauwerk draw a structure's polygon and its connection lines only when these are set; which of the two
// belongs to which version is not told by any file (README 119). A configuration's entries already set stay; a project
// last opened with the version or later is left as it is.
namespace Evdania.Gips
{
    using Evdania.Extran.Data.DataObjects;
    using global::Gips.Interface;

    internal static class ConfigurationUpdater
    {
        public static void UpdateConfiguration851(ExtranSystem daten, GipsMap netz, int? lastOpenedGipsVersion = null)
        {
            if (lastOpenedGipsVersion >= 851)
                return;
            foreach (var config in daten.GetList<GipsPointConfigurationDO>(IsStructureConfig))
                if (string.IsNullOrEmpty(config.LayerPolygon))
                    config.LayerPolygon = config.Layer + GipsLayer.Postfix_POLY;
        }

        public static void UpdateConfiguration871(ExtranSystem daten, GipsMap netz, int? lastOpenedGipsVersion = null)
        {
            if (lastOpenedGipsVersion >= 871)
                return;
            foreach (var config in daten.GetList<GipsPointConfigurationDO>(IsStructureConfig))
                if (string.IsNullOrEmpty(config.LayerConnection))
                    config.LayerConnection = config.Layer + GipsLayer.Postfix_CONN;
        }

        private static bool IsStructureConfig(GipsPointConfigurationDO config) =>
            config.Objekttyp == Gips7Classes.BauwerkDO && !string.IsNullOrEmpty(config.Layer);
    }
}
