using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Dialog zum Setzen von globalen Einstellungen
    /// </summary>
    public partial class FrmEinstellungen : FrmBasis
    {
        #region Felder

        private UCEinstellungenAllgemein   m_ucAllg          = new UCEinstellungenAllgemein();
        private UCEinstellungenNetzansicht m_ucNetzView;
        private UCEinstellungenUpdate      m_ucUpdate;
        private UCEinstellungenKommandozeile m_ucKommandozeile = new UCEinstellungenKommandozeile();
        private UCEinstellungenIndividualkonzept m_ucIndividualKonz = new UCEinstellungenIndividualkonzept();

        /// <summary>
        /// The order of this list is the order in which btnOK_Click checks and saves the pages.
        /// </summary>
        private List<ISettingsUserControl> m_Pages = new List<ISettingsUserControl>();

        #endregion

        /// <summary>
        /// Initialisiert eine neue Instanz der FrmEinstellungen Klasse.
        /// Zusätzlich werden Einstellungen für die Netzansicht
        /// übergeben.
        /// </summary>
        /// <param name="netzansichtEinstellungen">Einstellungen zur Netzansicht</param>
        /// <param name="editorEinstellungen"></param>
        public FrmEinstellungen(
            ProduktabhaengigeEinstellung netzansichtEinstellungen,
            EditorEinstellungen editorEinstellungen)
        {
            InitializeComponent();
            // The update page gets the update URL from the application settings.
            m_ucUpdate = new UCEinstellungenUpdate(Properties.Settings.Default.UpdateURL);
            // The network view page gets the passed settings plus a default structure.
            m_ucNetzView = new UCEinstellungenNetzansicht(netzansichtEinstellungen, 
              HelperClass.GetDefaultNetzansichtSettingsStructur());

            // Both pages share the same EditorEinstellungen instance, so changes on one page are
            // visible on the other.
            m_ucIndividualKonz.EditorEinst = editorEinstellungen;
            m_ucAllg.EditorEinst = editorEinstellungen;

            m_Pages.AddRange(new ISettingsUserControl[]
            {
              m_ucAllg, 
              m_ucNetzView, 
              m_ucKommandozeile, 
              m_ucIndividualKonz, 
              m_ucUpdate
            });
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der FrmEinstellungen Klasse.
        /// </summary>
        public FrmEinstellungen()
        {
            InitializeComponent();
            m_ucNetzView = null;
            m_ucUpdate = new UCEinstellungenUpdate(Properties.Settings.Default.UpdateURL);
            m_Pages.AddRange(new ISettingsUserControl[] 
            { 
                m_ucAllg, 
                m_ucKommandozeile, 
                m_ucIndividualKonz, 
                m_ucUpdate
            });
        }

        /// <summary>
        /// Fügt nach dem anzeigen die Knoten zum TreeView hinzu
        /// und aktiviert den ersten Knoten
        /// </summary>
        private void FrmEinstellungen_Shown(object sender, EventArgs e)
        {
            tvKategorie.Nodes.Add(Properties.Resources.EinstAllgemein);

            // The network view node is added only when its page exists, so the tree can have four
            // or five nodes.
            if (m_ucNetzView != null)
            {
                tvKategorie.Nodes.Add(Properties.Resources.EinstNetzansicht);
            }

            tvKategorie.Nodes.Add(Properties.Resources.EinstKommandozeile);
            tvKategorie.Nodes.Add(Properties.Resources.EinstIndividualKonzept);
            tvKategorie.Nodes.Add(Properties.Resources.EinstUpdate);

            // Selecting node 0 raises AfterSelect, which shows the general page in panelMain.
            tvKategorie.SelectedNode = tvKategorie.Nodes[0];
            tvKategorie.Focus();
        }

        /// <summary>
        /// Behandelt das Wechseln des aktiven Knoten
        /// im TreeView
        /// </summary>
        /// <param name="sender">Instanz die das Ereignis auslöste</param>
        /// <param name="e">TreeViewEventArgs</param>
        private void tvKategorie_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Pages are matched by node text against the resource strings. Any text not matched
            // here falls through to the update page.
            if (e.Node.Text == Properties.Resources.EinstAllgemein)
            {
                AktiviereControl(m_ucAllg);
            }
            else if (e.Node.Text == Properties.Resources.EinstNetzansicht)
            {
                AktiviereControl(m_ucNetzView);
            }
            else if (e.Node.Text == Properties.Resources.EinstKommandozeile)
            {
                AktiviereControl(m_ucKommandozeile);
            }
            else if (e.Node.Text == Properties.Resources.EinstIndividualKonzept)
            {
                AktiviereControl(m_ucIndividualKonz);
            }
            else
            {
                AktiviereControl(m_ucUpdate);
            }
        }

        /// <summary>
        /// Aktiviert das angegebene Control
        /// </summary>
        /// <param name="uc"></param>
        private void AktiviereControl(UserControl uc)
        {
            // Layout is suspended so that clearing the panel and adding the page cause a single
            // layout pass.
            SuspendLayout();
            panelMain.Controls.Clear();
            panelMain.Controls.Add(uc);
            ResumeLayout();
        }

        /// <summary>
        /// Behandelt den Klick auf die OK-Button des Dialog
        /// und speichert die Einstellungen ab
        /// </summary>
        /// <param name="sender">Instanz die das Ereignis auslöste</param>
        /// <param name="e">EventArgs</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Pages are checked and saved one after another. The first failed check stops the loop
            // and leaves the dialog open. Pages before it in the list are already saved by then.
            foreach (ISettingsUserControl iPage in m_Pages)
            {
                if (!iPage.Check())
                {
                    return;
                }

                iPage.Save();
            }

            // DialogResult is set to OK only after every page has passed its check and been saved.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Behandelt den Klick auf die Abbrechen-Button des Dialog
        /// </summary>
        /// <param name="sender">Instanz die das Ereignis auslöste</param>
        /// <param name="e">EventArgs</param>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult leaves the result at its default, so the caller
            // sees no OK.
            Close();
        }

        /// <summary>
        /// Behandelt den Klick auf die Hilfe-Button des Dialog
        /// </summary>
        /// <param name="sender">Instanz die das Ereignis auslöste</param>
        /// <param name="e">EventArgs</param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile,
                HelpNavigator.TopicId, EvdaniaHelpTopicId.Einstellungen);
        }
    }
}
