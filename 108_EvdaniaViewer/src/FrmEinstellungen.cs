/*
 * A settings dialog: the tree on the left lists categories, and selecting one shows the matching
 * settings page in panelMain. The general page comes first, then one network view page per program
 * name, skipping names that contain "MESSDATEN". OK checks and saves the pages in turn before
 * closing.
 */
using Evdania.Gui.Controls;
using Evdania.Viewer.Core;
using Evdania.IO.Logger;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evdania.Viewer
{
    public partial class FrmEinstellungen : Form
    {
        public FrmEinstellungen()
        {
            // Created first because the SelectedNode assignment at the end raises AfterSelect,
            // which reads this list.
            m_Pages = new List<ISettingsUserControl>();
            InitializeComponent();

            //Kategorie: Allgemein
            tvKategorie.Nodes.Add(Properties.Resources.EinstAllgemein);
            m_Pages.Add(new UCSettingViewerAllgemein(Properties.Resources.EinstAllgemein));

            //Netzansicht
            ProduktabhaengigeEinstellung defaultNetzansichtSettings = ViewerManager.Manager.CreateProduktabhaengigeEinstellung();
            List<string> progNames = HelperClass.GetProgramNames();
            ProduktabhaengigeEinstellung prodEinstSettings;
            Exception exception;
            foreach (var progName in progNames)
            {
                if (!progName.Contains("MESSDATEN"))
                {
                    tvKategorie.Nodes.Add(progName);
                    // If loading fails, the error is logged and the page starts from settings
                    // built from the defaults instead.
                    ProduktabhaengigeEinstellung.Load(progName, out prodEinstSettings, out exception);
                    if (exception != null)
                    {
                        Logger.Log.Message(exception);
                        prodEinstSettings = new ProduktabhaengigeEinstellung(progName, defaultNetzansichtSettings);
                    }
                    m_Pages.Add(new UCEinstellungenNetzansicht(prodEinstSettings, defaultNetzansichtSettings, progName));
                }
            }
            // Selects the general node, which through AfterSelect puts its page into panelMain.
            tvKategorie.SelectedNode = tvKategorie.Nodes[0];
        }

        private List<ISettingsUserControl> m_Pages;

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (var page in m_Pages)
            {
                // Pages are checked and saved one by one. The first failing Check stops the loop
                // and leaves the dialog open, while the pages before it are already saved.
                if (page.Check())
                    page.Save();
                else return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId.Einstellungen);
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tvKategorie_AfterSelect(object sender, TreeViewEventArgs e)
        {
            foreach (var page in m_Pages)
            {
                // Pages are matched to nodes by text, so a page's GetProgName must equal its
                // node's label.
                if (page.GetProgName() == e.Node.Text)
                {
                    AktiviereControl(page as UserControl);
                }
            }
        }

        private void AktiviereControl(UserControl uc)
        {
            SuspendLayout();
            // Clearing first keeps only one page in the panel at a time.
            panelMain.Controls.Clear();
            panelMain.Controls.Add(uc);
            ResumeLayout();
        }

        private void FrmEinstellungen_Shown(object sender, EventArgs e)
        {
            if (tvKategorie.Nodes.Count > 0)
                tvKategorie.Focus();
        }
    }
}
