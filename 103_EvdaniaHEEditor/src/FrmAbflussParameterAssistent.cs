/*
 * Collects runoff parameters in one of two modes chosen by the radio buttons and turns them into
 * standard parameter sets. Only the two tabs for the active mode are shown. On execute, the
 * visible fields are parsed with the current culture into a HysParParametersatzDO, which is
 * checked through its Error text. The set, a mode-specific evaporation object and the typed prefix
 * are then passed to AbflussParameterDO.CreateStandardParametersaetze. The soil class list is
 * loaded once in the constructor, fills both combo boxes in the same order, and is later indexed
 * by combo position when a class is picked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;
using System.Globalization;
using Evdania.HE_Editor.Properties;

namespace Evdania.HE_Editor
{
    public partial class FrmAbflussParameterAssistent : Form
    {
        /// <summary>
        /// Kept in the same order as the items of both combo boxes, so a combo index is also an
        /// index into this list.
        /// </summary>
        private List<BodenklasseDO> bodenklassen;
        private EvdaniaSystem m_ExtranSystem;

        public FrmAbflussParameterAssistent(EvdaniaSystem evdaniaSystem)
        {
            InitializeComponent();

            m_ExtranSystem = evdaniaSystem;

            // string.Format without a provider uses the current culture, so the preset reads "0,7"
            // under comma-decimal cultures and parses back with the same culture in ParseDouble.
            txtBenetzungsverlustU2.Text = string.Format("{0}", 0.7);

            InitTabs();
            // Must run after m_ExtranSystem is set. Setting the first combo's SelectedIndex here
            // already fires its change handler, which fills the water content boxes.
            InitBodenklassen();
        }

        /// <summary>
        /// Rebuilds the tab control from scratch each time, so calling it repeatedly for the same
        /// mode gives the same two pages.
        /// </summary>
        private void InitTabs()
        {
            tabControl1.SuspendLayout();
            tabControl1.TabPages.Clear();

            if(rbEinzelereignis.Checked)
            {
                tabControl1.TabPages.Add(tabBefestigt1);
                tabControl1.TabPages.Add(tabUnbefestigt1);
            }
            else
            {
                tabControl1.TabPages.Add(tabBefestigt2);
                tabControl1.TabPages.Add(tabUnbefestigt2);
            }

            tabControl1.ResumeLayout();
        }

        private void InitBodenklassen()
        {
            bodenklassen = m_ExtranSystem.GetList<BodenklasseDO>();
            // When the system has no soil classes, defaults are created and the list is read
            // again, so the combo boxes are not left empty.
            if (bodenklassen == null || bodenklassen.Count == 0)
            {
                BodenklasseDO.CreateDefault(m_ExtranSystem, 0.4348);
                bodenklassen = m_ExtranSystem.GetList<BodenklasseDO>();
            }

            foreach (var bodenklasse in bodenklassen)
            {
                cbBodenklasseD1.Items.Add(bodenklasse.Name);
                cbBodenklasseD2.Items.Add(bodenklasse.Name);
            }
            // Preselects index 1 only when there are at least two entries, and index 3 only when
            // there are at least four; otherwise the box stays unselected.
            if (cbBodenklasseD1.Items.Count > 1)
            {
                cbBodenklasseD1.SelectedIndex = 1;
            }
            if (cbBodenklasseD2.Items.Count > 3)
            {
                cbBodenklasseD2.SelectedIndex = 3;
            }
        }

        /// <summary>
        /// Both failure paths throw InvalidCastException with a resource message naming the field
        /// by its label text, so btnExecute can show it directly. For example, "abc" makes
        /// Double.Parse fail, and that failure is rethrown in this form.
        /// </summary>
        private double ParseDouble(string text, CultureInfo ci, string bezeichnung)
        {
            if (string.IsNullOrEmpty(text))
            {
                throw new InvalidCastException(string.Format(Resources.AbflussAssiWertEingeben, bezeichnung));
            }

            double doubleValue = Double.NaN;
            try
            {
                doubleValue = Double.Parse(text, ci);
            }
            catch
            {
                throw new InvalidCastException(string.Format(Resources.AbflussAssiWertFalschesFormat, text, bezeichnung));
            }
            return doubleValue;
        }

        /// <summary>
        /// Parsing stops at the first bad field. Nothing is created and the form stays open,
        /// whether the failure comes from a thrown exception or from a non-empty Error text.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            bool success = true;

            try
            {
                var parametersatz = new HysParParametersatzDO();

                var verdunstung = default(VerdunstungDO);
                // User input is parsed with the regional culture, so "0,7" and "0.7" are read
                // differently depending on the regional format setting.
                var ci = CultureInfo.CurrentCulture;

                if (rbEinzelereignis.Checked)
                {
                    parametersatz.Modellansatz = Evdania.Extran.Data.DataObjects.HystemParametersatzDO.EHystemModellAnsatz.HYSTEM;
                    verdunstung = VerdunstungDO.CreateOhneVerdunstung(m_ExtranSystem);

                    parametersatz.BenetzungsverlustU = ParseDouble(txtBenetzungsverlustU1.Text, ci, lblBenetzungsverlustU1.Text);
                    parametersatz.MuldenverlustU = ParseDouble(txtMuldenverlustU1.Text, ci, lblMuldenverlustU1.Text);
                    parametersatz.AbflusswirksamerAnteilAnfU = ParseDouble(txtAbflusswirksamerAnteilAnfU1.Text, ci, lblAbflusswirksamerAnteilAnfU1.Text);
                    parametersatz.AbflusswirksamerAnteilEndeU = ParseDouble(txtAbflusswirksamerAnteilEndeU1.Text, ci, lblAbflusswirksamerAnteilEndeU1.Text);
                    parametersatz.BodenklasseD = BodenklasseDO.GetByName(cbBodenklasseD1.SelectedItem.ToString());
                    parametersatz.MuldenverlustD = ParseDouble(txtMuldenverlustD1.Text, ci, lblMuldenverlustD1.Text);
                    parametersatz.AnfangswassergehaltD = ParseDouble(txtAnfangswassergehaltD1.Text, ci, lblAnfangswassergehaltD1.Text);
                    // The field is entered as a percentage and stored as a fraction, e.g. 25
                    // becomes 0.25.
                    parametersatz.AnteilFlaecheDurchlaessig = ParseDouble(txtAnteilFlaecheDurchlaessig.Text, ci, lblAnteilFlaecheDurchlaessig.Text) / 100;

                }
                else
                {
                    parametersatz.Modellansatz = Evdania.Extran.Data.DataObjects.HystemParametersatzDO.EHystemModellAnsatz.HYSTEMEXTRAN;
                    verdunstung = VerdunstungDO.CreateStandardVerdunstung(m_ExtranSystem);

                    parametersatz.BenetzungsverlustU = ParseDouble(txtBenetzungsverlustU2.Text, ci, lblBenetzungsverlustU2.Text);
                    parametersatz.MuldenverlustU = ParseDouble(txtMuldenverlustU2.Text, ci, lblMuldenverlustU2.Text);
                    parametersatz.AbflusswirksamerAnteilAnfU = ParseDouble(txtAbflusswirksamerAnteilAnfU2.Text, ci, lblAbflusswirksamerAnteilAnfU2.Text);
                    parametersatz.AbflusswirksamerAnteilEndeU = ParseDouble(txtAbflusswirksamerAnteilEndeU2.Text, ci, lblAbflusswirksamerAnteilEndeU2.Text);
                    parametersatz.MuldenauffuellgradU = ParseDouble(txtMuldenauffuellgradU2.Text, ci, lblMuldenauffuellgradU2.Text);
                    parametersatz.VerdunstungsfaktorU = ParseDouble(txtVerdunstungsfaktorU2.Text, ci, lblVerdunstungsfaktorU2.Text);
                    parametersatz.BodenklasseD = BodenklasseDO.GetByName(cbBodenklasseD2.SelectedItem.ToString());
                    parametersatz.MuldenverlustD = ParseDouble(txtMuldenverlustD2.Text, ci, lblMuldenverlustD2.Text);
                    parametersatz.AbflusswirksamerAnteilEndeD = ParseDouble(txtAbflusswirksamerAnteilEndeD2.Text, ci, lblAbflusswirksamerAnteilEndeD2.Text);
                }

                // Checked only after every field has been assigned, so the rules behind Error see
                // the complete set.
                var error = parametersatz.Error;
                if(error.Length > 0)
                {
                    MessageBox.Show(error);
                    return;
                }

                AbflussParameterDO.CreateStandardParametersaetze(m_ExtranSystem, parametersatz, verdunstung, txtPrefix.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                success = false;
            }

            // Only after the parameter sets were created is the parameter dialog opened by type
            // name, and this form closed afterwards.
            if (success)
            {
                EditorManager.MainWindow.ShowDialog("Evdania.HE_Editor.FrmAbflussParameter");
                Close();
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, so one switch runs it twice; the rebuild gives
        /// the same tabs either way.
        /// </summary>
        private void rbEinzelereignis_CheckedChanged(object sender, EventArgs e)
        {
            InitTabs();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(Evdania.Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.AbflussparameterAssistent);
        }

        /// <summary>
        /// Relies on the list and combo order matching. The initial water content is the saturation
        /// value times 0.4348, e.g. 0.4 gives 0.17392. The values are written with the current
        /// culture, so ParseDouble reads them back unchanged.
        /// </summary>
        private void cbBodenklasseD1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(bodenklassen[cbBodenklasseD1.SelectedIndex].Saettigungswassergehalt != null)
            {
                txtSaettigungswassergehalt.Text = bodenklassen[cbBodenklasseD1.SelectedIndex].Saettigungswassergehalt.ToString();
                txtAnfangswassergehaltD1.Text = (bodenklassen[cbBodenklasseD1.SelectedIndex].Saettigungswassergehalt * 0.4348).ToString();
            }
            else
            {
                txtSaettigungswassergehalt.Text = "";
                txtAnfangswassergehaltD1.Text = "";
            }
        }
    }
}
