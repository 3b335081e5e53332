using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    /// <summary>
    /// The settings page of the session's settings (081's FrmGipsEinstellungen, "Sitzung"); no part held it. Written
    /// from its caller over GipsManager's SitzungsEinstellungen: the settings shown to the user as name and value, a
    /// value given as text and converted to the stored value's type on saving.
    /// </summary>
    public class UCEinstellungenSession : UserControl, ISettingsUserControl
    {
        private readonly DataGridView grid;

        public UCEinstellungenSession()
        {
            grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
            grid.Columns.Add("Name", "Name");
            grid.Columns.Add("Wert", "Wert");
            grid.Columns[0].ReadOnly = true;
            grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Controls.Add(grid);
            foreach (KeyValuePair<string, object> setting in Settings?.GetGUIVisibleSettings() ?? new Dictionary<string, object>())
                grid.Rows.Add(setting.Key, Convert.ToString(setting.Value));
        }

        private static SitzungsEinstellungen Settings => GipsManager.Manager?.Sitzungseinstellungen;

        public string GetProgName()
        {
            return Resources.EinstSession;
        }

        /// <summary>Takes over the values; false when one does not convert to its setting's type.</summary>
        public bool Save()
        {
            if (Settings == null)
                return true;
            foreach (DataGridViewRow row in grid.Rows)
            {
                try
                {
                    Settings.SetSetting((string)row.Cells[0].Value, Convert.ToString(row.Cells[1].Value));
                }
                catch (ArgumentOutOfRangeException)
                {
                    return false;
                }
            }
            return true;
        }

        public bool Check()
        {
            return true;
        }
    }
}
