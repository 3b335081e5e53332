/*
 * Settings page for map tile caching that edits the shared TiledMapEinstellungen instance
 * directly. Load copies the current values into the radio buttons and the duration list, and each
 * control's change handler writes back at once. Because changes apply immediately, Save has
 * nothing left to store and returns true. The clear button empties the tile cache folder under the
 * user's application data path.
 */
using System;
using System.Windows.Forms;
using Evdania.HE_Editor.Core.Properties;
using Evdania.Gis.WebMaps;
using System.IO;
using Evdania.Gis.Base;

namespace Evdania.HE_Editor.Core
{
    public partial class UCEinstellungenOnlinedienste : UserControl, Evdania.Gui.Controls.ISettingsUserControl 
    {
        private readonly TiledMapEinstellungen _wmsEinstellungen;
        private bool m_bWasLoaded;

        public UCEinstellungenOnlinedienste()
        {
            InitializeComponent();

            _wmsEinstellungen = TiledMapEinstellungen.Instance;
            
        }

        #region IUsercontrol

        public string GetProgName()
        {
            return string.Empty;
        }

        public bool Check()
        {
            if (!m_bWasLoaded) return true;

            return true;
        }

        public bool Save()
        {

            return true;
        }

        #endregion

        private void UCEinstellungenOnlinedienste_Load(object sender, EventArgs e)
        {
            m_bWasLoaded = true;
            
            if(_wmsEinstellungen.UsePersistentTileCaching)
            {
                rbPersistentCache.Checked = true;
            }
            else
            {
                rbOnlyMemoryCache.Checked = true;
            }
            // Durations other than 1, 5, 10 and 30 leave the list without a selection. Setting
            // SelectedIndex here also fires comboBox1_SelectedIndexChanged, which writes the value
            // back.
            switch (_wmsEinstellungen.TileCachingDuration)
            {
                case 1:
                    comboBox1.SelectedIndex = 0;
                    break;
                case 5:
                    comboBox1.SelectedIndex = 1;
                    break;
                case 10:
                    comboBox1.SelectedIndex = 2;
                    break;
                case 30:
                    comboBox1.SelectedIndex = 3;
                    break;
            }
        }

        private void cmdClearCache_Click(object sender, EventArgs e)
        {
            // Only subdirectories are deleted, recursively, so files directly in TileCache stay.
            // The first error ends the loop without a message and leaves the remaining directories
            // in place.
            string path = Path.Combine(Application.UserAppDataPath, "TileCache");
            if (!Directory.Exists(path))
                return;

            try
            {
                foreach (var d in Directory.EnumerateDirectories(path))
                {
                    Directory.Delete(d, true);
                }
            }
            catch { }
        }

        private void rbOnlyMemoryCache_CheckedChanged(object sender, EventArgs e)
        {
            // Each radio handler acts only for the button that became checked, since unchecking
            // the other one also raises CheckedChanged.
            if (!rbOnlyMemoryCache.Checked)
                return;

            _wmsEinstellungen.UsePersistentTileCaching = false;
        }

        private void rbPersistentCache_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbPersistentCache.Checked)
                return;

            _wmsEinstellungen.UsePersistentTileCaching = true;
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            int duration;
            // The duration is parsed from the selected item's text, so only items whose text is a
            // whole number change the setting.
            if (!int.TryParse(comboBox1.Text, out duration))
                return;

            _wmsEinstellungen.TileCachingDuration = duration;
        }
    }
}
