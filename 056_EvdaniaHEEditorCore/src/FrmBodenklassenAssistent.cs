/*
 * Dialog that builds soil classes (Bodenklassen) from a chosen parameter set (Parametersatz). Load
 * fills the merge-option combo, and Shown fills the list from BodenklasseDO.GetParametersaetze.
 * Selecting "HYSTEM6" enables the initial water content field. Execute checks the input, maps the
 * combo to an EMergeOption and calls BodenklasseDO.Create. Any successful run makes Close return
 * OK instead of Cancel.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using System;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class FrmBodenklassenAssistent : FrmBasis
    {
        /// <summary>
        /// Set after a successful Create and never reset, so one success in a session is enough for
        /// Close to report OK.
        /// </summary>
        private bool m_hasCalcuated;
        private EvdaniaSystem extranSystem;

        public FrmBodenklassenAssistent(EvdaniaSystem evdaniaSystem)
        {
            InitializeComponent();
            extranSystem = evdaniaSystem;
            
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog.
            this.DialogResult = m_hasCalcuated ? DialogResult.OK : DialogResult.Cancel;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.BodenklassenAssistent);
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            if (lvBodenklassen.SelectedItems.Count == 0)
            {
                MessageBox.Show(this, Resources.BodenKlasseSatzWaehlen);
                return;
            }
            // The default also covers SelectedIndex -1. The case numbers follow the order in which
            // Load adds the items.
            EMergeOption mergeOption = EMergeOption.UpdateAppend;
            switch (cbOption.SelectedIndex)
            {
                case 0:
                    mergeOption = EMergeOption.UpdateAppend;
                    break;
                case 1:
                    mergeOption = EMergeOption.NurAnlegen;
                    break;
                case 2:
                    mergeOption = EMergeOption.NurAendern;
                    break;
            }
            ListViewItem defaultItem = lvBodenklassen.SelectedItems[0];

            // Stays 0.0 whenever the field is disabled, which is every set other than "HYSTEM6".
            double startW = 0.0;
            if (txtWStart.Enabled)
            {
                if (!double.TryParse(txtWStart.Text, out startW))
                {
                    MessageBox.Show(Resources.KeinAnfangswassergehalt);
                    return;
                }
                // The input is a percentage, 0 to 100 inclusive. For example, 35 passes and
                // becomes 0.35 at the division below.
                if (startW < 0 || startW > 100)
                {
                    MessageBox.Show(string.Format(Resources.AnfangswassergehaltBereich, startW));
                    return;
                }
                startW = startW / 100.0;
            }

            // The Tag of every list item is the Parametersatz set in the Shown handler, so the
            // cast gives back the selected set.
            var createdByHint = string.Format(Resources.CreatedByAssiBodenCustom, ((Parametersatz)defaultItem.Tag).Name);
            if (BodenklasseDO.Create(extranSystem, ((Parametersatz)defaultItem.Tag).Name, startW, mergeOption, createdByHint))
            {
                m_hasCalcuated = true;
                MessageBox.Show(this, Resources.AktionErfolgreich);
            }
            else
            {
                MessageBox.Show(this, Resources.AktionFehlgeschlagen);
            }
        }

        private void FrmBodenklassenAssistent_Shown(object sender, EventArgs e)
        {
            // Runs on Shown, after Load. Each item shows the set's name and keeps the set itself
            // in Tag.
            foreach (Parametersatz bkt in BodenklasseDO.GetParametersaetze())
            {
                ListViewItem itm = new ListViewItem(bkt.Name);
                itm.Tag = bkt;
                lvBodenklassen.Items.Add(itm);
            }
        }

        private void FrmBodenklassenAssistent_Load(object sender, EventArgs e)
        {
            cbOption.Items.Add(Resources.ImportOptionNeuUpdate);
            cbOption.Items.Add(Resources.ImportOptionNurNeu);
            cbOption.Items.Add(Resources.ImportOptionNurUpdate);
            // Preselecting index 0 makes UpdateAppend the default option.
            cbOption.SelectedIndex = 0;
        }

        private void lvBodenklassen_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The name must match "HYSTEM6" exactly, since == is an ordinal, case-sensitive
            // comparison. With no selection the field is disabled, and Execute then skips parsing.
            if (lvBodenklassen.SelectedItems.Count > 0 && (lvBodenklassen.SelectedItems[0].Tag as Parametersatz).Name == "HYSTEM6")
            {
                txtWStart.Enabled = true;
            }
            else 
            {
                txtWStart.Enabled = false;
            }
        }
    }
}
