using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Base form that keeps its size, position and window state between sessions
    /// (FensterEinstellungen under the form's name).
    /// </summary>
    public class FrmSettingsBasis : FrmBasis
    {
        private FensterEinstellungen m_fensterEinstellungen;

        /// <summary>
        /// True in the designer: then nothing is read or stored.
        /// </summary>
        public bool InDesignModus
        {
            get { return DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            m_fensterEinstellungen = new FensterEinstellungen(this, Name);
            base.OnLoad(e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel && m_fensterEinstellungen != null)
                m_fensterEinstellungen.Save();
        }
    }
}
