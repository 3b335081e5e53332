using System;
using System.Windows.Forms;

using Evdania.Business.Framework.Configuration;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Einstellungen Kommandozeile
    /// </summary>
    public partial class UCEinstellungenKommandozeile : UserControl, ISettingsUserControl
    {
        private bool m_bLoaded;

        #region Konstruktor

        public UCEinstellungenKommandozeile()
        {
            InitializeComponent();
        }

        #endregion

        #region ISettingsUserControl

        /// <summary>
        /// Liefert den Programmnamen
        /// </summary>
        /// <returns>Programmname</returns>
        public string GetProgName()
        {
            return string.Empty;
        }

        /// <summary>
        /// Einstellungen speichern.
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            bool bResult = true;
            // Once the page has been loaded, both values are written into Cfg before saving, so they
            // stay in memory even when Cfg.Save throws.
            if (m_bLoaded)
            {
                Cfg.Extran.SuppressCSVOutput = chkAlteAusgabe.Checked;
                Cfg.Extran.WaitOnExit = chkWaitOnExit.Checked;
            }
            try
            {
                Cfg.Save();
            }
            catch (Exception ex)
            {
                bResult = false;
                MessageBox.Show(ex.Message);
            }
            return bResult;
        }

        /// <summary>
        /// Ueberprueft Benutzereingabe
        /// </summary>
        /// <returns></returns>
        public bool Check()
        {
            return true;
        }

        #endregion

        private void UCEinstellungenKommandozeile_Load(object sender, EventArgs e)
        {
            // 
            // chkAlteAusgabe
            // 
            this.chkAlteAusgabe.Checked = Cfg.Extran.SuppressCSVOutput;
            // 
            // chkWaitOnExit
            // 
            this.chkWaitOnExit.Checked = Cfg.Extran.WaitOnExit;
            m_bLoaded = true;
        }
    }
}
