using System;
using System.Collections.Specialized;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Provides access to user specific preferences regarding availability and sources of online services.
    /// </summary>
    public class OnlinedienstEinstellungen
    {
        /// <summary>
        /// Use the persistent tile cache option for map services.
        /// </summary>
        public bool UsePersistentTileCaching
        {
            // Each setter in this class writes the value and saves the user settings file
            // immediately.
            get => Properties.Settings.Default.WebMapsUsePersistentTileCaching;
            set
            {
                Properties.Settings.Default.WebMapsUsePersistentTileCaching = value;
                Save();
            }
        }

        /// <summary>
        /// Duration in minutes until a refresh of the tiles in to cache will be triggered.<br/>
        /// Only applicable when using persistent tile caching with online map services.<br/>
        /// Only effective when CacheDuration not specified in server response.
        /// <see cref="UsePersistentTileCaching"/>
        /// </summary>
        public int TileCachingDuration
        {
            get => Properties.Settings.Default.WebMapsTileCachingDuration;
            set
            {
                Properties.Settings.Default.WebMapsTileCachingDuration = value;
                Save();
            }
        }

        /// <summary>
        /// List of (user specified) urls to use when connection is available, otherwise the list is limitted to hard wired ones.
        /// </summary>
        public StringCollection WMSWithDSGVOUserConsent
        {
            // This returns the stored collection itself. Adding or removing entries is not
            // persisted until Save is called.
            get => Properties.Settings.Default.WMSWithDSGVOUserConsent;
            // This is only assigned by the constructor, to replace a missing collection.
            private set
            {
                Properties.Settings.Default.WMSWithDSGVOUserConsent = value;
                Save();
            }
        }

        /// <summary>
        /// List of (user specified) urls to use when connection is available, otherwise the list is limitted to hard wired ones.
        /// </summary>
        public StringCollection WFSWithDSGVOUserConsent
        {
            get => Properties.Settings.Default.WFSWithDSGVOUserConsent;
            private set
            {
                Properties.Settings.Default.WFSWithDSGVOUserConsent = value;
                Save();
            }
        }

        /// <summary>
        /// Information whether user has given consent to use services from 'Starkregenbibliothek'.
        /// </summary>
        public bool StarkregenBibliothekHasUserConsent
        {
            get => Properties.Settings.Default.StarkregenBibliothekHasUserConsent;
            set
            {
                Properties.Settings.Default.StarkregenBibliothekHasUserConsent = value;
                Save();
            }
        }

        /// <summary>
        /// Saves all properties of Properties.Settings.Default, not only those exposed here.
        /// </summary>
        public void Save()
        {
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// A static accessor providing quick, thread safe access to settings for online services.
        /// </summary>
        public static OnlinedienstEinstellungen Instance
        {
            // Lazy in its default mode runs the constructor exactly once, even with concurrent
            // first access.
            get { return lazy.Value; }
        }

        private OnlinedienstEinstellungen()
        {
            // Null collections are replaced by empty ones and saved, so first access may write the
            // settings file. Callers can add entries without a null check.
            if (WMSWithDSGVOUserConsent == null)
                WMSWithDSGVOUserConsent = new StringCollection();

            if (WFSWithDSGVOUserConsent == null)
                WFSWithDSGVOUserConsent = new StringCollection();
        }

        private static readonly Lazy<OnlinedienstEinstellungen> lazy = new Lazy<OnlinedienstEinstellungen>(() => new OnlinedienstEinstellungen());
    }
}
