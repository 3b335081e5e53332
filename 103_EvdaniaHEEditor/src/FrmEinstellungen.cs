/*
 * Shows a settings dialog where a tree of category names selects which settings page appears in
 * the main panel. The constructors fill the page list, the Shown handler fills the tree, and each
 * tree selection swaps the single page shown. On OK, each page is checked and saved in list order.
 * The first failing check stops the loop and keeps the dialog open, with earlier pages already
 * saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Business.Framework;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Properties;


namespace Evdania.HE_Editor
{
	/// <summary>
	/// Dialog fuer die Programmeinstellungen.
	/// </summary>
	public class FrmEinstellungen : Form
	{
		private UCEinstellungenAllgemein m_ucAllg = new UCEinstellungenAllgemein();
		/// <summary>
		/// Stays null when the parameterless constructor is used; then no tree node is created for
		/// it and OK skips it.
		/// </summary>
		private UCEinstellungenNetzansicht m_ucNetzView;
		private UCEinstellungenUpdate m_ucUpdate = new UCEinstellungenUpdate();
        private UCEinstellungenKommandozeile m_ucKommandozeile = new UCEinstellungenKommandozeile();
		private UCEinstellungenIndividualkonzept m_ucIndividualKonz = new UCEinstellungenIndividualkonzept();

        /// <summary>
        /// Holds the pages in the order OK checks and saves them, and may contain a null entry for
        /// the network view page.
        /// </summary>
        private List<ISettingsUserControl> m_Pages = new List<ISettingsUserControl>();

        private IContainer components = null;
        private Panel pnFoot;
        private Button btnHelp;
        private Button btnAbort;
        private Button btnOK;
        private Panel panelMain;
        private TreeView tvKategorie;

		/// <summary>
		/// Initialisiert eine neue Instanz dieser Klasse.
		/// </summary>
		/// <param name="netzansichtEinstellungen"></param>
		/// <param name="editorEinstellungen"></param>
		public FrmEinstellungen(ProduktabhaengigeEinstellung netzansichtEinstellungen, EditorEinstellungen editorEinstellungen)
		{
			InitializeComponent();  // Form wird im Designer editiert

			// The page receives the passed settings together with a default structure from
			// HelperClass.
			m_ucNetzView = new UCEinstellungenNetzansicht(netzansichtEinstellungen, HelperClass.GetDefaultNetzansichtSettingsStructur());
			m_ucIndividualKonz.EditorEinst = editorEinstellungen;
			m_ucAllg.EditorEinst = editorEinstellungen;
            // This order fixes the save order in btnOK_Click, independent of the order of the tree
            // nodes.
            m_Pages.AddRange(new ISettingsUserControl[] { m_ucAllg, m_ucNetzView, m_ucKommandozeile, m_ucIndividualKonz, m_ucUpdate });
		}

		/// <summary>
		/// Initialisiert eine neue Instanz dieser Klasse.
		/// </summary>
		public FrmEinstellungen()
		{
			InitializeComponent();  // Form wird im Designer editiert

			m_ucNetzView = null;
            // The null network view entry is added as well, so btnOK_Click has to skip null
            // entries.
            m_Pages.AddRange(new ISettingsUserControl[] { m_ucAllg, m_ucNetzView, m_ucKommandozeile, m_ucIndividualKonz, m_ucUpdate });
		}

		/// <summary>
		/// Initialisiert die <see cref="TreeView"/> mit den eigentlichen Seiten bzw. Kategorien.
		/// </summary>
		private void FrmEinstellungen_Shown(object sender, EventArgs e)
		{
			tvKategorie.Nodes.Add(Resources.EinstAllgemein);
            // Without the network view page its node is left out, so the tree has four entries
            // instead of five.
            if (m_ucNetzView != null)
            {
            	tvKategorie.Nodes.Add(Resources.EinstNetzansicht);
            }
            tvKategorie.Nodes.Add(Resources.EinstKommandozeile);
            tvKategorie.Nodes.Add(Resources.EinstIndividualKonzept);
			tvKategorie.Nodes.Add(Resources.EinstUpdate);

			// Selecting the first node raises AfterSelect, which places the general page in
			// panelMain.
			tvKategorie.SelectedNode = tvKategorie.Nodes[0];
			tvKategorie.Focus();
		}

		/// <summary>
		/// Wird aufgerufen, wenn im <see cref="TreeView"/> ein Item ausgewaehlt wurde,
		/// laesst die entsprechende <see cref="UserControl"/> erscheinen.
		/// </summary>
		private void tvKategorie_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Pages are matched by comparing node text with the same resource strings used in
			// FrmEinstellungen_Shown, so both places must stay in step.
			if (e.Node.Text == Resources.EinstAllgemein)
			{
				AktiviereControl(m_ucAllg);
			}
			else if (e.Node.Text == Resources.EinstNetzansicht)
			{
				AktiviereControl(m_ucNetzView);
			}
            else if (e.Node.Text == Resources.EinstKommandozeile)
			{
                AktiviereControl(m_ucKommandozeile);
			}
		    else if (e.Node.Text == Resources.EinstIndividualKonzept)
		    {
                AktiviereControl(m_ucIndividualKonz);
		    }
			else
			{
				// Any text not matched above, including the update entry, shows the update page.
				AktiviereControl(m_ucUpdate);
			}
		}

		/// <summary>
		/// entfernt alle Controls aus panelMain und fuegt angegebene <see cref="UserControl"/> ein
		/// </summary>
		private void AktiviereControl(UserControl uc)
		{
			// Suspending layout lets removing the old page and adding the new one cause a single
			// layout pass.
			SuspendLayout();

			// Clearing takes the previous page out of the panel without disposing it, because the
			// page objects are kept in fields and reused on later selections.
			panelMain.Controls.Clear();
			panelMain.Controls.Add(uc);

			ResumeLayout();
		}

        /// <summary>
        /// Bestaetigungsbutton
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (ISettingsUserControl page in m_Pages)
            {
                if (page == null)
                {
                    continue;
                }

                // A failed check returns at once: pages before it are already saved, later pages
                // are neither checked nor saved, and the dialog stays open.
                if (page.Check() == true)
                {
                    page.Save();
                }
                else // Pruefung misslungen
                {
                    // Dialog darf nicht beendet werden
                    return;
                }
            }

            // Reached only when every non-null page passed its check and was saved.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Abbruchbutton
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Closes without calling Check or Save on any page.
            this.Close();
        }

        /// <summary>
        /// Hilfebutton
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId.Einstellungen);        
        }

        /// <summary>
        /// Gibt die verwendeten Ressourcen frei.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erzeugt und ordnet die Controls des Dialogs an.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmEinstellungen));
            this.pnFoot = new Panel();
            this.btnHelp = new Button();
            this.btnAbort = new Button();
            this.btnOK = new Button();
            this.panelMain = new Panel();
            this.tvKategorie = new TreeView();
            this.pnFoot.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnFoot
            // 
            this.pnFoot.Controls.Add(this.btnHelp);
            this.pnFoot.Controls.Add(this.btnAbort);
            this.pnFoot.Controls.Add(this.btnOK);
            resources.ApplyResources(this.pnFoot, "pnFoot");
            this.pnFoot.Name = "pnFoot";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new EventHandler(this.btnAbort_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // panelMain
            // 
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // tvKategorie
            // 
            resources.ApplyResources(this.tvKategorie, "tvKategorie");
            this.tvKategorie.HideSelection = false;
            this.tvKategorie.Name = "tvKategorie";
            this.tvKategorie.ShowNodeToolTips = true;
            this.tvKategorie.ShowRootLines = false;
            this.tvKategorie.AfterSelect += new TreeViewEventHandler(this.tvKategorie_AfterSelect);
            // 
            // FrmEinstellungen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tvKategorie);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.pnFoot);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEinstellungen";
            this.Shown += new EventHandler(this.FrmEinstellungen_Shown);
            this.pnFoot.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
