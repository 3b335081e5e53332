/*
 * Reads the IsyBau 2006, 2013 and 2017 schema settings from Properties.Settings.Default through
 * one lazily created instance, which callers reach through PublicSettings.Instance.
 */
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.IsybauXML
{
    public class PublicSettings
    {
        private static PublicSettings _instance;

        private PublicSettings()
        {
        }

        public static PublicSettings Instance
        {
            get
            {
                if( _instance == null)
                    _instance = new PublicSettings();
                return _instance;
            }
        }

        /// <summary>
        /// Each property reads the setting again on every access; nothing is cached here.
        /// </summary>
        public string IsyBau2013Schema => Properties.Settings.Default.IsyBau2013Schema;
        public string IsyBau2006Schema => Properties.Settings.Default.IsyBau2006Schema;
        public string IsyBau2017Schema => Properties.Settings.Default.IsyBau2017Schema;
    }
}
