/*
 * Builds groups (GruppeDO) in the EvdaniaSystem from a two-tab dialog. The Kanalart tab fills a
 * group with the pipes (RohrDO), HRegler and QRegler of one channel type, or of Mischwasser,
 * Schmutzwasser and Regenwasser into three suffixed groups, optionally followed by Aussengebiete.
 * The other tab collects all edges and nodes that are not exactly RohrDO or SchachtDO, plus
 * neighbouring pipes and shafts. Both buttons check the name, ask before overwriting an existing
 * group, then delete and recreate it by name. The active tab is identified through the page Tag
 * set in the constructor, and a successful Kanalart run makes closing return OK.
 */
using Evdania.Extran.Data.DataObjects;
using System;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using System.Collections.Generic;
using Evdania.Business.Framework;
using System.Linq;
using System.ComponentModel;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core.Assistenten
{
	public partial class FrmGruppenAssistent : FrmBasis
	{
		/// <summary>
		/// Values are stored in the tab page Tags and read back by GetActiveTab; index 0 is the
		/// Kanalart page because the designer adds it first.
		/// </summary>
		private enum GruppenAssiTabs
		{
			KanalArtGruppenAss = 0,
			SonderBauGrupppenAss = 1,
		}

		/// <summary>
		/// The Tags must be set before anything calls GetActiveTab. The final call brings the
		/// Aussengebiete checkbox in line with the initial state of the connected-elements
		/// checkbox.
		/// </summary>
		public FrmGruppenAssistent(Evdania.Business.Framework.EvdaniaSystem evdaniaSystem)
		{
			InitializeComponent();
			m_ExtranSystem = evdaniaSystem;

			// add TAB page ids
			tabCtl.TabPages[0].Tag = (int)GruppenAssiTabs.KanalArtGruppenAss;
			tabCtl.TabPages[1].Tag = (int)GruppenAssiTabs.SonderBauGrupppenAss;
			FillComboKanalArt();
			UpdateCheckboxAussengebiet();
		}
		
		private void FillComboKanalArt()
		{
			// Expects the catalog to hold an enum entry named EKanalart; its value pairs become
			// the combo items, and their Wert is later cast to EKanalart in the create handler.
			IList<TypEnumWertepaar> liste = EditorManager.Manager.Katalog.Enum.Find(beb=>beb.Name.Equals("EKanalart")).Wertepaar;
			this.cmbKanalArt.DataSource = liste;
			this.cmbKanalArt.ValueMember = "Wert";
			this.cmbKanalArt.DisplayMember = "DisplayName";
		}

		/// <summary>
		/// Returns null for a tab value not handled by the switch.
		/// </summary>
		TextBox GetGroupNameTextBox()
		{
			TextBox textbox = null;
			switch (GetActiveTab())
			{
				case GruppenAssiTabs.KanalArtGruppenAss:
					textbox = txtNameGroppeKA;

					break;
				case GruppenAssiTabs.SonderBauGrupppenAss:
					textbox = txtNameSOBAU;
					break;
			}

			return textbox;
		}

		/// <summary>
		/// Returns true when the target name is free. With all channel types checked, the name
		/// "Nord" is tested as "Nord_MW", "Nord_RW" and "Nord_SW"; the non-short-circuit |
		/// evaluates all three and any existing one gives false. bOk is only reached for an
		/// unhandled tab.
		/// </summary>
		bool ValidateInput()
		{
			TextBox txt = GetGroupNameTextBox();
			bool bOk = true;

			switch (GetActiveTab())
			{
				case GruppenAssiTabs.KanalArtGruppenAss:
                    if (chkAlleKanalarten.Checked)
                    {
                        return !(GroupExists(txt.Text + MW_Ext) | GroupExists(txt.Text + RW_Ext) | GroupExists(txt.Text + SW_Ext));
                    }
                    return !GroupExists(txt.Text);

				case GruppenAssiTabs.SonderBauGrupppenAss:
					return !GroupExists(txt.Text);
				default:
					break;

			}

			return bOk;

		}


		/// <summary>
		/// Calls GetByName with false only to look the name up; the create methods pass true after
		/// deleting and treat a null result as failure.
		/// </summary>
		bool GroupExists(string strName)
		{
			GruppeDO grppe = m_ExtranSystem.GetByName<GruppeDO>(strName, false);
			if (grppe == null)
			{
				return false;
			}

			return true;
		}

		GruppenAssiTabs GetActiveTab()
		{
			// The Tag holds a boxed int, so it is turned into text and parsed back before the cast
			// to the enum.
			return (GruppenAssiTabs)int.Parse(this.tabCtl.TabPages[this.tabCtl.SelectedIndex].Tag.ToString());
		}

		private void cmdCreateSoBauGruppe_Click(object sender, EventArgs e)
		{
			
			TextBox txt = GetGroupNameTextBox();

			if (string.IsNullOrEmpty(txt.Text))
			{
				MessageBox.Show(Resources.NameEingeben, Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// This tab accepts at most 29 characters, while the Kanalart tab accepts up to 30.
			if (txt.Text.Length >= 30)
			{
				MessageBox.Show(Resources.GruppeNameZuLang, Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			GruppenAssiTabs gruppenAssiTab = GetActiveTab();

			// Answering Yes continues, and the create method then deletes the existing group of
			// that name before rebuilding it.
			if (!ValidateInput())
			{
				if (MessageBox.Show(Resources.GruppeNameExistiertSchon, string.Empty, MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
			}

			Cursor = Cursors.WaitCursor;

			bool bGruppeErstellt = false;
			try
			{
				// create group
				bGruppeErstellt = CreateSonderBauwerkGruppe(txtNameSOBAU.Text);
			}
			catch (Exception eBeb)
			{
				Cursor = Cursors.Default;
				MessageBox.Show(eBeb.Message);
			}

			Cursor = Cursors.Default;

			if (bGruppeErstellt)
			{
				MessageBox.Show(Resources.ToolBeendet);
			}
		}

        private void cmdCreateKaGruppe_Click(object sender, EventArgs e)
        {
			
            TextBox txt = GetGroupNameTextBox();

			if (string.IsNullOrEmpty(txt.Text))
			{
				MessageBox.Show(Resources.NameEingeben, Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

            // With all channel types, the longest suffix is added to the length: a 27-character
            // name gives 30 and passes, a 28-character name gives 31 and is rejected.
            int len = txt.Text.Length;
            if (chkAlleKanalarten.Checked)
            {
                len += Math.Max(MW_Ext.Length, Math.Max(SW_Ext.Length, RW_Ext.Length));
            }

			if (len > 30)
			{
				MessageBox.Show(chkAlleKanalarten.Checked ? Resources.GruppenNameWirdZuLang : Resources.GruppeNameZuLang, Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (!ValidateInput())
			{
				if (MessageBox.Show(Resources.GruppeNameExistiertSchon, string.Empty, MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
			}
			
			Cursor = Cursors.WaitCursor;

			bool bGruppeErstellt = false;
			try
			{
				
				// The area checkbox drives both MitFlaechen and MitEinzugsflaechen.
				VorgabenAddElemTypenToGruppe builderVorgabenAddObj = new VorgabenAddElemTypenToGruppe() 
				{ 
					MitAngeschlElementen = chkMitAngschlElementen.Checked,
					MitFlaechen = chkMitAngschlFlaechen.Checked,
					MitEinzugsflaechen = chkMitAngschlFlaechen.Checked,
					MitAussengebieten = chkMitAussengebieten.Checked,
					MitEinzeleinleitern = chkMitEEL.Checked
				};

                var tb = txtNameGroppeKA;
                if (chkAlleKanalarten.Checked)
                {
                    // The && chain stops at the first false result, so a failed Mischwasser group
                    // prevents the other two; groups already built stay in place.
                    bGruppeErstellt = CreateKanalArtGruppe(tb.Text + MW_Ext, EKanalart.Mischwasser, builderVorgabenAddObj) &&
                                      CreateKanalArtGruppe(tb.Text + SW_Ext, EKanalart.Schmutzwasser, builderVorgabenAddObj) &&
                                      CreateKanalArtGruppe(tb.Text + RW_Ext, EKanalart.Regenwasser, builderVorgabenAddObj);
                }
                else
                {
                    // If no combo item is selected, no group is built and the flag stays false
                    // without any message.
                    var item = cmbKanalArt.SelectedItem as TypEnumWertepaar;
					
                    if (item != null)
                    {
                        // get item selected
                        try
                        {
                            EKanalart kanalart = (EKanalart) item.Wert;
                            bGruppeErstellt = CreateKanalArtGruppe(tb.Text, kanalart, builderVorgabenAddObj);
                        }
                        catch (Exception eBeb)
                        {
                            Evdania.IO.Logger.Log.Message(eBeb);
                        }
                    }
                }
                // Clears the name after every attempt that did not throw, whether or not a group
                // was created.
                tb.Text = string.Empty;
			}
			catch (Exception eBeb)
			{
				Cursor = Cursors.Default;
				MessageBox.Show(eBeb.Message);
			}
			
			Cursor = Cursors.Default;
			if (bGruppeErstellt)
			{
				MessageBox.Show(Resources.ToolBeendet);
                // Marks the session so that closing the dialog reports OK.
                excecuted = true;
			}
        }

		/// <summary>
		/// Starts from every entity whose exact type is not RohrDO or SchachtDO but that is a
		/// KanteDO or KnotenDO, then adds their neighbours. Only entities that are EvdaniaObjektDO
		/// are offered to the group. Exceptions are shown and reported as false.
		/// </summary>
		bool CreateSonderBauwerkGruppe(string strName)
		{
			try
			{

				// in gruppe speichern
				GruppeDO grppe = this.m_ExtranSystem.GetByName<GruppeDO>(strName, false);
				if (grppe != null)
				{
					grppe.Delete();// bestehende Gruppen von Benutzer überschreiben
					grppe = null;
				}

				grppe = this.m_ExtranSystem.GetByName<GruppeDO>(strName, true);
				if (grppe == null)
				{
					return false;
				}
				// Uses exact type comparison, so a subclass of RohrDO or SchachtDO is not excluded
				// by the first two conditions.
				List<IBusinessEntity> objectToAdd = this.m_ExtranSystem.GetEnum<IBusinessEntity>(r => r.GetType() != typeof (RohrDO) && r.GetType() != typeof(SchachtDO) && (r is KanteDO || r is KnotenDO)).ToList();

				List<IBusinessEntity> deps = new List<IBusinessEntity>();
				foreach (IBusinessEntity item in objectToAdd)
				{
					if (item is KanteDO)
					{
						AddDepsKante(item as KanteDO, deps);
					}
					else if (item is KnotenDO)
					{
						AddDepsKnoten(item as KnotenDO, deps);
					}
				}
				// Neighbours go into a separate list and are appended after the loop, because
				// objectToAdd is being enumerated. The same neighbour can be collected more than
				// once.
				objectToAdd.AddRange(deps);

				foreach (IBusinessEntity item in objectToAdd)
				{
					EvdaniaObjektDO itwhobj = item as EvdaniaObjektDO;
					if (itwhobj != null)
					{
						grppe.TryAddEntity(itwhobj);
					}
				}
				return true;
			}
			catch (Exception eBeb)
			{
				MessageBox.Show(eBeb.Message);
				return false;

			}
		}

		/// <summary>
		/// Adds every pipe referenced by the node, then the pipe's other end when that end is
		/// exactly a SchachtDO. The other end is SchachtUntenRef unless that is this node, in which
		/// case it is SchachtObenRef.
		/// </summary>
		void AddDepsKnoten(KnotenDO knot, List<IBusinessEntity> listDeps)
		{
			var haltungen = knot.ListRefs.Where(k => k.GetType() == typeof(RohrDO));
			listDeps.AddRange(haltungen);
			foreach (var isw in haltungen)
			{
				RohrDO edge = isw as RohrDO;
				KnotenDO endKn = null;
				if (edge.SchachtUntenRef != knot)
					endKn = edge.SchachtUntenRef;
				else
					endKn = edge.SchachtObenRef;

				if (endKn != null && endKn.GetType() == typeof(SchachtDO))
					listDeps.Add(endKn);

			}
		}

		/// <summary>
		/// For each end of the edge that is set, adds the end node itself, every other pipe at that
		/// node and that pipe's far shaft, reaching one step beyond each end. The edge itself is
		/// excluded from the pipes.
		/// </summary>
		void AddDepsKante(KanteDO kant, List<IBusinessEntity> listDeps)
		{
		    if (kant.SchachtObenRef != null)
		    {
                listDeps.Add(kant.SchachtObenRef);
		        var andereHaltung =
		            kant.SchachtObenRef.ListRefs.Where(k => k.GetType() == typeof (RohrDO) && !(k == kant));
		        foreach (var isw in andereHaltung)
		        {
		            listDeps.Add(isw);
		            RohrDO edge = isw as RohrDO;
		            KnotenDO endKn = null;
		            if (edge.SchachtUntenRef != kant.SchachtObenRef)
		                endKn = edge.SchachtUntenRef;
		            else
		                endKn = edge.SchachtObenRef;

		            if (endKn != null && endKn.GetType() == typeof (SchachtDO))
		                listDeps.Add(endKn);
		        }
		    }

		    if (kant.SchachtUntenRef != null)
		    {
                listDeps.Add(kant.SchachtUntenRef);
                var andereHaltung =
                    kant.SchachtUntenRef.ListRefs.Where(k => k.GetType() == typeof(RohrDO) && !(k == kant));
                foreach (var isw in andereHaltung)
                {
                    listDeps.Add(isw);
                    RohrDO edge = isw as RohrDO;
                    KnotenDO endKn = null;
                    if (edge.SchachtUntenRef != kant.SchachtUntenRef)
                        endKn = edge.SchachtUntenRef;
                    else
                        endKn = edge.SchachtObenRef;

                    if (endKn != null && endKn.GetType() == typeof (SchachtDO))
                        listDeps.Add(endKn);
                }
		    }
		}

        /// <summary>
        /// Adds pipes, then HRegler, then QRegler whose Kanalart matches, each through
        /// ExecuteAddElementsAusListe with a copy of the options. MitAussengebieten is forced off
        /// in that copy, so Aussengebiete are handled only at the end against the finished
        /// contents.
        /// </summary>
        bool CreateKanalArtGruppe(string strName, EKanalart kanalart, VorgabenAddElemTypenToGruppe vorgabenAddElemTypes)
        {
            try
            {

                // in gruppe speichern
                GruppeDO grppe = this.m_ExtranSystem.GetByName<GruppeDO>(strName, false);
                if (grppe != null)
                {
                    grppe.Delete(); // bestehende Gruppen von Benutzer überschreiben
                    grppe = null;
                }

                grppe = this.m_ExtranSystem.GetByName<GruppeDO>(strName, true);

                if (grppe == null)
                {
                    return false;
                }

                // first add all Kanäle
                VorgabenAddElemTypenToGruppe builderVorgabenAddObj = new VorgabenAddElemTypenToGruppe()
                {
                    MitFlaechen = vorgabenAddElemTypes.MitFlaechen,
                    MitEinzugsflaechen = vorgabenAddElemTypes.MitEinzugsflaechen,
                    MitAngeschlElementen = vorgabenAddElemTypes.MitAngeschlElementen,
                    MitEinzeleinleitern = vorgabenAddElemTypes.MitEinzeleinleitern,
                    MitAussengebieten = false // add later after edges nodes and controlling objects
				};

                var haltungen = new BindingList<IBusinessEntity>(this.m_ExtranSystem.GetEnum<IBusinessEntity>(r =>
                    r.GetType() == typeof(RohrDO) && (r as RohrDO).Kanalart == kanalart).ToList());
                grppe.ExecuteAddElementsAusListe(haltungen, builderVorgabenAddObj);

                // then add all hreglern with matching Kanalart
                var hRegler = new BindingList<IBusinessEntity>(this.m_ExtranSystem.GetEnum<IBusinessEntity>(r =>
                    r.GetType() == typeof(HReglerDO) && (r as HReglerDO).Kanalart == kanalart).ToList());
                grppe.ExecuteAddElementsAusListe(hRegler, builderVorgabenAddObj);

                //  then add all qregler with matching Kanalart
                var qRegler = new BindingList<IBusinessEntity>(this.m_ExtranSystem.GetEnum<IBusinessEntity>(r =>
                    r.GetType() == typeof(QReglerDO) && (r as QReglerDO).Kanalart == kanalart).ToList());
                grppe.ExecuteAddElementsAusListe(qRegler, builderVorgabenAddObj);

                //  then add all aussengebiete with existing ags
                if (vorgabenAddElemTypes.MitAussengebieten)
                {
                    // Snapshot of the group after the three earlier steps; an Aussengebiet is
                    // added only when its SchachtRef is one of these elements.
                    var allAddedElems = grppe.GetElementListe();
                    var allAussengeiebete = this.m_ExtranSystem.GetEnum<IBusinessEntity>(r =>
                        r.GetType() == typeof(AussengebietDO)).ToList();

                    foreach (var knoten in allAussengeiebete)
                    {
                        if (knoten is AussengebietDO)
                        {
                            var ag = knoten as AussengebietDO;

                            // add all aussengebiete who have an agRef in current group
                            if (ag.SchachtRef != null &&
                                allAddedElems.Where(elem => elem == ag.SchachtRef).Any())
                            {
                                grppe.TryAddEntity(ag);
                            }
                            
                        }
                    }



                }
                return true;
            }
            catch (Exception eBeb)
            {
                MessageBox.Show(eBeb.Message);
                return false;

            }
        }

		private void chkAlleKanalarten_CheckedChanged(object sender, EventArgs e)
		{
			EnableKanalartControls(((CheckBox)sender).Checked);
		}

		/// <summary>
		/// With all channel types, the combo is disabled and the label changes because the entered
		/// name then serves as a prefix for three groups.
		/// </summary>
		void EnableKanalartControls(bool enable)
		{
			bool checkAlleKanäle = enable;
			this.lblKanalart.Enabled = this.cmbKanalArt.Enabled = !checkAlleKanäle;

			if (checkAlleKanäle)
			{
				lblNameGruppe.Text = Resources.GruppeEinfaerbenKaPrefix;
			}
			else
			{
				lblNameGruppe.Text = Resources.GruppeEinfaerbenKaName;
				
			}

		}
        /// <summary>
        /// Set only after a successful Kanalart creation, and read when the dialog is closed.
        /// </summary>
        bool excecuted = false;
		private Evdania.Business.Framework.EvdaniaSystem m_ExtranSystem;
        /// <summary>
        /// All three suffixes are three characters long, which the length check in the Kanalart
        /// handler relies on.
        /// </summary>
        private const string MW_Ext = "_MW";
        private const string RW_Ext = "_RW";
        private const string SW_Ext = "_SW";

        /// <summary>
        /// Setting DialogResult closes the modal dialog; Cancel is returned unless a Kanalart group
        /// was created in this session.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = excecuted ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.GruppenAssistent);
        }

		
		private void chkMitAngschlElementen_CheckedChanged(object sender, EventArgs e)
		{
			this.UpdateCheckboxAussengebiet();
		}

		/// <summary>
		/// Aussengebiete can only be chosen together with connected elements; clearing that option
		/// also unchecks and disables the Aussengebiete box.
		/// </summary>
		void UpdateCheckboxAussengebiet()
		{
			if (this.chkMitAngschlElementen.Checked == false)
			{
				this.chkMitAussengebieten.Enabled = false;
				this.chkMitAussengebieten.Checked = false;
			}
			else
			{
				this.chkMitAussengebieten.Enabled = true;
			}
		}
	}
}
