/*
 * Collects runoff parameters for one of three modes (single event, continuous, A102) and passes
 * them to AbflussParameterDO to create standard parameter sets. The constructor fills the form
 * defaults, builds the mode tabs and loads the soil classes into both combo boxes. The event and
 * continuous radio buttons both call InitTabs, which swaps the visible tab pages. btnExecute_Click
 * checks the soil class choice, copies the active tab into a HysParParametersatzDO, creates the
 * parameter sets and, on success, can open the parameter dialog. btnClose_Click cancels and
 * deletes any soil classes listed in m_FehlendeDefaultHystem6BodenKlassenNamen when
 * m_bodenklassenNeuErzeugt is set.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
	public partial class FrmAbflussParameterAssistent : FrmBasis
	{
		/// <summary>
		/// Read only by btnClose_Click, where it decides whether the names in
		/// m_FehlendeDefaultHystem6BodenKlassenNamen are deleted.
		/// </summary>
		private bool m_bodenklassenNeuErzeugt;
		private EvdaniaSystem m_ExtranSystem;
		/// <summary>
		/// Holds the classes in the same order they are added to both combo boxes, so a combo box
		/// SelectedIndex can index this list directly.
		/// </summary>
		private List<BodenklasseDO> m_bodenklassen = new List<BodenklasseDO>();
		private List<string> m_FehlendeDefaultHystem6BodenKlassenNamen = new List<string>();

		/// <summary>
		/// Initializes a new instance of the <see cref="FrmAbflussParameterAssistent"/> class.
		/// </summary>
		public FrmAbflussParameterAssistent(EvdaniaSystem evdaniaSystem)
		{
			// Must come first: every control field is null until InitializeComponent creates it.
			this.InitializeComponent();
			m_ExtranSystem = evdaniaSystem;
			txtBenetzungsverlustU2.DecimalValue = 0.7m;
			txtBenetzungsverlustU1.DecimalValue = 0.7m;
			txtMuldenverlustU1.DecimalValue = 1.8m;
			txtMuldenverlustU2.DecimalValue = 1.8m;
			txtAnfangswassergehaltD1.DecimalValue = 10.44m;
			// InitBodenklassen selects index 1 in cbBodenklasseD1, which fires
			// cbBodenklasseD1_SelectedIndexChanged and overwrites the 10.44 start value; that
			// default survives only when fewer than two soil classes exist.
			this.InitTabs();
			this.InitBodenklassen();
			ShowAbflussparameterAfterCreation = true;
		}

		/// <summary>
		/// Abflussparemeter nach dem anlegen anzeigen
		/// </summary>
		public bool ShowAbflussparameterAfterCreation { get; set; }

		/// <summary>
		/// Zeigt die Tabs passend zum gewählten Modellansatz an.
		/// </summary>
		private void InitTabs()
		{
			// The tab pages stay alive as fields after Clear, so each mode switch can add them
			// back.
			this.tabControl1.SuspendLayout();
			this.tabControl1.TabPages.Clear();
			txtPrefix.Enabled = true;
			// Every mode switch resets the prefix, so text the user typed is lost.
			txtPrefix.Text = "Pre.";
			if (rbEinzelereignis.Checked)
			{
				this.tabControl1.TabPages.Add(this.tabBefestigt1);
				this.tabControl1.TabPages.Add(this.tabUnbefestigt1);
			}
			else if (rbKontinuierlich.Checked)
			{
				this.tabControl1.TabPages.Add(this.tabBefestigt2);
				this.tabControl1.TabPages.Add(this.tabUnbefestigt2);
			}
			else
			{
				// Reached when rbA102 is checked; it has no handler of its own, but checking it
				// unchecks the other button, whose CheckedChanged calls InitTabs.
				this.tabControl1.TabPages.Add(this.tabA102);
				txtPrefix.Text = "A102 ";
				txtPrefix.Enabled = false;
			}
			this.tabControl1.ResumeLayout();
		}

		/// <summary>
		/// Erzeugt die Bodenklassen HYSTEM 6 und trägt alle Bodenklassen in die Auswahllisten ein.
		/// </summary>
		private void InitBodenklassen()
		{
			// The factor 0.4348 is the same one cbBodenklasseD1_SelectedIndexChanged uses to
			// derive the start water content.
			BodenklasseDO.Create(m_ExtranSystem, "HYSTEM6", 0.4348, default(EMergeOption), Resources.KommentarBodenklasseErzeugtVonAbflussparameterAssi);

			// erzeugte Bodenklasse selektieren und in die ComboBox eintragen
			m_bodenklassen = m_ExtranSystem.GetList<BodenklasseDO>();
            foreach (BodenklasseDO bk in m_bodenklassen)
			{
				cbBodenklasseD1.Items.Add(bk.Name);
				cbBodenklasseD2.Items.Add(bk.Name);
			}

            // voreingestellte Bodenklasse setzen
            if (cbBodenklasseD1.Items.Count > 1)
			{
				// Index 1 and index 3 are set only when that many entries exist; otherwise
				// SelectedIndex stays -1 and Execute refuses to run outside A102 mode.
				cbBodenklasseD1.SelectedIndex = 1;
			}
			if (cbBodenklasseD2.Items.Count > 3)
			{
				cbBodenklasseD2.SelectedIndex = 3;
			}
		}

		/// <summary>
		/// Prüft ob die Eingaben korrekt sind und erzeugt die Standard-Parametersätze.
		/// </summary>
		private void btnExecute_Click(object sender, EventArgs e)
		{
			// This reads cbBodenklasseD1 in every mode. The Text check rejects typed names that
			// are not in the list. In A102 mode it returns without a message.
			if ((cbBodenklasseD1.SelectedIndex == -1) || (!cbBodenklasseD1.Items.Contains(cbBodenklasseD1.Text)))
			{
                if (!rbA102.Checked)
                {
					 MessageBox.Show(Resources.KeineBodenklasseAusgewaehlt, Resources.KeineBodenklasseAusgewaehltTitel);
				}
				return;
			}
			// Stays true on the normal path and is set false only when an exception is caught.
			bool bIsError = true;
			try
			{
				// Parametersatz anlegen
				HysParParametersatzDO Hystem6EreignisParameterSatz = new HysParParametersatzDO();
				BodenklasseDO neueBodenklasse = null;

				if (rbEinzelereignis.Checked)
				{
					Hystem6EreignisParameterSatz.Modellansatz = HysParParametersatzDO.EHystemModellAnsatz.EREIGNIS;
					Hystem6EreignisParameterSatz.BenetzungsverlustU = (double)txtBenetzungsverlustU1.DecimalValue;
					Hystem6EreignisParameterSatz.BenetzungsverlustD = (double)tbBenVerlustUnbef1.DecimalValue;
					Hystem6EreignisParameterSatz.MuldenverlustU = (double)txtMuldenverlustU1.DecimalValue;
					Hystem6EreignisParameterSatz.MuldenverlustD = (double)tbMuldenverlustD1.DecimalValue;
					Hystem6EreignisParameterSatz.AbflusswirksamerAnteilAnfU = (double)txtAbflusswirksamerAnteilAnfU1.DecimalValue;
					Hystem6EreignisParameterSatz.AbflusswirksamerAnteilEndeU = (double)txtAbflusswirksamerAnteilEndeU1.DecimalValue;
					if (cbBodenklasseD1.SelectedItem != null)
					{
						Hystem6EreignisParameterSatz.BodenklasseD = BodenklasseDO.GetByName(cbBodenklasseD1.SelectedItem.ToString());
						var bn = cbBodenklasseD1.SelectedItem.ToString();
						// Looks the class up again in m_ExtranSystem. A null result throws, and
						// the catch below shows the message.
						neueBodenklasse = BodenklasseDO.GetByName(m_ExtranSystem, bn);
						if (neueBodenklasse == null)
						{
							throw new Exception(string.Format(Resources.BodenklasseExistiertNichtMehr, bn));
						}
					}
					Hystem6EreignisParameterSatz.AnfangswassergehaltD = (double)txtAnfangswassergehaltD1.DecimalValue;
					// The field takes a percentage, e.g. 25 becomes 0.25.
					Hystem6EreignisParameterSatz.AnteilFlaecheDurchlaessig = (double)txtAnteilFlaecheDurchlaessig.DecimalValue / 100;
				}
				else if (rbKontinuierlich.Checked)
				{
					Hystem6EreignisParameterSatz.Modellansatz = HysParParametersatzDO.EHystemModellAnsatz.KONTINUIERLICH;
					Hystem6EreignisParameterSatz.BenetzungsverlustU = (double)txtBenetzungsverlustU2.DecimalValue;
					Hystem6EreignisParameterSatz.BenetzungsverlustD = (double)tbBenVerlustUnbef2.DecimalValue;
					Hystem6EreignisParameterSatz.MuldenverlustU = (double)txtMuldenverlustU2.DecimalValue;
					Hystem6EreignisParameterSatz.MuldenverlustD = (double)tbMuldenverlustD2.DecimalValue;
					Hystem6EreignisParameterSatz.AbflusswirksamerAnteilAnfU = (double)txtAbflusswirksamerAnteilAnfU2.DecimalValue;
					Hystem6EreignisParameterSatz.AbflusswirksamerAnteilEndeU = (double)txtAbflusswirksamerAnteilEndeU2.DecimalValue;
					Hystem6EreignisParameterSatz.MuldenauffuellgradU = (double)txtMuldenauffuellgradU2.DecimalValue;
					if (cbBodenklasseD2.SelectedItem != null)
					{
						Hystem6EreignisParameterSatz.BodenklasseD = BodenklasseDO.GetByName(cbBodenklasseD2.SelectedItem.ToString());
						var bn = cbBodenklasseD2.SelectedItem.ToString(); 
						neueBodenklasse = BodenklasseDO.GetByName(m_ExtranSystem, bn);
						if (neueBodenklasse == null) 
						{
							throw new Exception(string.Format(Resources.BodenklasseExistiertNichtMehr, bn));
						}
					}
					Hystem6EreignisParameterSatz.AbflusswirksamerAnteilEndeD = (double)txtAbflusswirksamerAnteilEndeD2.DecimalValue;
				}
				else
				{
					// In A102 mode only the model approach is set, so the Error check below still
					// has a set to check; CreateStandardParametersaetzeA102 does not receive the
					// set.
					Hystem6EreignisParameterSatz.Modellansatz = HysParParametersatzDO.EHystemModellAnsatz.KONTINUIERLICH;
				}


				string sError = Hystem6EreignisParameterSatz.Error;
				// A non-empty Error keeps the dialog open and skips creation.
				if (sError.Length > 0)
				{
					MessageBox.Show(sError);
					return;
				}

				if (rbA102.Checked)
				{
					AbflussParameterDO.CreateStandardParametersaetzeA102(m_ExtranSystem, txtPrefix.Text, chkCreateStoffgroessen.Checked);
				}
				else
				{
					AbflussParameterDO.CreateStandardParametersaetze(m_ExtranSystem, Hystem6EreignisParameterSatz, txtPrefix.Text, neueBodenklasse);
				}


			}
			catch (Exception Ex)
			{
                MessageBox.Show(Ex.Message);
                // Clearing the flag keeps the form open and skips the follow-up dialog.
                bIsError = false;
			}

			if (bIsError)
			{
				if (ShowAbflussparameterAfterCreation)
				{
					if (EditorManager.Manager.IsFogPro)
					{
						// The using block disposes the created dialog after it is shown modally.
						using (Form f = EditorManager.Manager.CreateDialog(
							   "Evdania.HE_Editor.Core.FrmAbflussParameter"))
						{
							EditorManager.Manager.ShowModalDialog(f);
						}
					}
					else
					{
						EditorManager.Manager.ShowDialog("Evdania.HE_Editor.Core.FrmAbflussParameter");
					}
				}
				// On a modal form, setting DialogResult closes it; a non-modal form needs the
				// explicit Close.
				DialogResult = DialogResult.OK;
				if (!Modal)
				{
					this.Close();
				}
			}
		}

		/// <summary>
		/// Wenn EE-Parametersatz ausgewählt wird sollen die Tabs angepasst werden.
		/// </summary>
		private void rbEinzelereignis_CheckedChanged(object sender, EventArgs e)
		{
			this.InitTabs();
		}

		/// <summary>
		/// Beenden des Assistenten.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			// Same closing rule as in btnExecute_Click: modal forms close through DialogResult.
			DialogResult = DialogResult.Cancel;
            if (m_bodenklassenNeuErzeugt)
            {
	            foreach (string bkName in m_FehlendeDefaultHystem6BodenKlassenNamen)
	            {
		            // Deletes each listed class by looking it up by name in m_ExtranSystem.
		            m_ExtranSystem.Delete(m_ExtranSystem.GetByName<BodenklasseDO>(bkName)); 
	            }
            }
            if (!Modal)
            {
				this.Close();
			}
		}

		/// <summary>
		/// Zeigt die Hilfe zum Abflussparameter-Assistenten an.
		/// </summary>
		private void btnHelp_Click(object sender, EventArgs e)
		{
			EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.AbflussparameterAssistent);
		}

		/// <summary>
		/// Wenn die Bodenklasse geändert wird, sollen Sättigungswassergehalt und Anfangswassergehalt angepasst werden.
		/// </summary>
		private void cbBodenklasseD1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndex indexes m_bodenklassen because both hold the same order. Example: a
			// saturation content of 30 gives a start water content of 30 * 0.4348 = 13.044.
			if (m_bodenklassen[cbBodenklasseD1.SelectedIndex].Saettigungswassergehalt != null)
			{
				txtSaettigungswassergehalt.Text = m_bodenklassen[cbBodenklasseD1.SelectedIndex].Saettigungswassergehalt.Value.ToString();
				txtAnfangswassergehaltD1.Text = (m_bodenklassen[cbBodenklasseD1.SelectedIndex].Saettigungswassergehalt.Value * 0.4348).ToString();
			}
			else
			{
				// A class without a saturation content clears both fields instead of leaving the
				// previous class's values.
				txtSaettigungswassergehalt.Text = "";
				txtAnfangswassergehaltD1.Text= "";
			}
		}
	}
}
