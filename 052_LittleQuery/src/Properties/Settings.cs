using System.Collections.Specialized;
using System.Configuration;

namespace LittleQuery.Properties
{
    /// <summary>
    /// The user settings of LittleQuery, kept between runs.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [UserScopedSetting, DefaultSettingValue("10")]
        public float FontSize { get => (float)this[nameof(FontSize)]; set => this[nameof(FontSize)] = value; }

        [UserScopedSetting, DefaultSettingValue("9")]
        public float FontSizeGrid { get => (float)this[nameof(FontSizeGrid)]; set => this[nameof(FontSizeGrid)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AutoCommit { get => (bool)this[nameof(AutoCommit)]; set => this[nameof(AutoCommit)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool CommitOnExit { get => (bool)this[nameof(CommitOnExit)]; set => this[nameof(CommitOnExit)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool StopOnError { get => (bool)this[nameof(StopOnError)]; set => this[nameof(StopOnError)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowExecutionTime { get => (bool)this[nameof(ShowExecutionTime)]; set => this[nameof(ShowExecutionTime)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowRowCount { get => (bool)this[nameof(ShowRowCount)]; set => this[nameof(ShowRowCount)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Maximized { get => (bool)this[nameof(Maximized)]; set => this[nameof(Maximized)] = value; }

        [UserScopedSetting, DefaultSettingValue("1")]
        public int Tabs { get => (int)this[nameof(Tabs)]; set => this[nameof(Tabs)] = value; }

        [UserScopedSetting, DefaultSettingValue("10")]
        public int MaxMRU { get => (int)this[nameof(MaxMRU)]; set => this[nameof(MaxMRU)] = value; }

        /// <summary>Most recently used databases, newest first; null until the first one is opened.</summary>
        [UserScopedSetting]
        public StringCollection MRU { get => (StringCollection)this[nameof(MRU)]; set => this[nameof(MRU)] = value; }
    }
}
