/*
 * Exposes the project's default settings instance through the general ApplicationSettingsBase
 * type.
 */
using System.Configuration;
using Props = Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    public static class SettingsProvider
    {
        public static ApplicationSettingsBase Settings => Props.Settings.Default;
    }
}
