using System;
using Evdania.Gis.WebMaps.Properties;

namespace Evdania.Gis.WebMaps
{
    /// <summary>
    /// Settings for Tiled Map Layer (OpenStreetMap, etc.)
    /// </summary>
    public class TiledMapEinstellungen
    {
        /// <summary>
        /// Define if the Tiles from OpenStreetMap, etc. should be cached
        /// </summary>
        public bool UsePersistentTileCaching
        {
            // Reads and writes go straight to Settings.Default, so the class holds no state of its
            // own; a value set here is shared with every other reader of that setting.
            get => Settings.Default.UsePersistentTileCaching;
            set => Settings.Default.UsePersistentTileCaching = value;
        }

        /// <summary>
        /// The duration of persistent caching
        /// </summary>
        public int TileCachingDuration
        {
            // No range check is made here, so zero or negative values are passed on to the stored
            // setting unchanged.
            get => Settings.Default.TileCachingDuration;
            set => Settings.Default.TileCachingDuration = value;
        }

        /// <summary>
        /// Lazy instance, created on first access
        /// </summary>
        private static readonly Lazy<TiledMapEinstellungen> lazy =
            new Lazy<TiledMapEinstellungen>(() => new TiledMapEinstellungen());

        /// <summary>
        /// Private so that Instance is the only way to get an object.
        /// </summary>
        private TiledMapEinstellungen() { }

        /// <summary>
        /// Thread-safe singleton instance
        /// </summary>
        public static TiledMapEinstellungen Instance => lazy.Value;
    }
}
