/*
 * Edits one pipe record (RohrDO) in a tabbed dialog built on the shared object form, which
 * supplies currentEntity, bindingSource1 and the extension handling. Init wires the child list and
 * pipe controls to the current record, shows the loss extension only as a tab, and binds the
 * Individualkonzept checkbox. That checkbox switches between two mutually exclusive panels: the
 * individual-concept panel and the plain loss-coefficient panel. The same panel sync runs in Init,
 * on checkbox change and on record navigation. The buttons run calculations on currentEntity,
 * mostly through ExtranSimulationManager.CheckRohr, and show any exception in a message box
 * instead of letting it escape.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using System.Linq;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    public partial class FrmHaltung : ObjectRohrDO
    {
        public FrmHaltung()
        {
            InitializeComponent();
        }

        #region Init Window
        protected override void Init()
        {
            base.Init();
            // Both attached lists get the same bindingSource1 as the rest of the form, so they
            // follow the same current record.
            ucListeAngeschlFlaechen1.Init(currentEntity, ExtranSystem, bindingSource1);
            this.ucListeAngeschlEEinleiter.Init(currentEntity, ExtranSystem, bindingSource1);
            if (currentEntity != null)
            {
                currentEntity.BerechneGesamtflaeche();
            }

            // The loss extension is shown unconditionally, but whether the long-term extension is
            // shown depends on GetDoShowExtensions.
            ShowExtension("HaltungVerlustExt", true);
            ShowExtension("HaltungLangzeitExt", GetDoShowExtensions());
            // entfernen die Extension, damit es nicht im Menü Extension sichtbar ist.
            mapExtensions.Remove("HaltungVerlustExt");
            // Menü Extensions wird neue gebaut.
            BuildExtensionMenue();

            // The panel state below is derived from Checked right after this binding is added, so
            // the binding must come first.
            chkIndividualkonzept.DataBindings.Add(new Binding("Checked", bindingSource1, "Individualkonzept"));
            panelIndividualkonzept.Enabled = chkIndividualkonzept.Checked;
            panelVerlustbeiwerte.Enabled = !chkIndividualkonzept.Checked;
            // Only EvdaniaUserControl children get a back colour. Labels and buttons just follow
            // the panel's Enabled flag.
            foreach (Control control in panelIndividualkonzept.Controls)
            {
                if (control is EvdaniaUserControl)
                {
                    (control as EvdaniaUserControl).SetControlBackColor(chkIndividualkonzept.Checked ? EvdaniaUserControl.NotOptionalColor : EvdaniaUserControl.DisabledBackColor);
                }
            }


            // Runs after the panel setup so the Regenspende controls end in the state set by the
            // Bebauungsklasse rule.
            InitBebauungsklasse();


            ucRohr1.Init(true, bindingSource1);
        }
        #endregion

        #region eigene Methoden
        /// <summary>
        /// Re-evaluated after Init, on every enable pass, on navigation and whenever
        /// Bebauungsklasse changes, so the Regenspende state always tracks the current record.
        /// </summary>
        private void InitBebauungsklasse()
        {
            if (currentEntity != null)
            {
                RohrDO rohr = currentEntity;

                //wenn keine Berechnung der Hydrogramme, dann "Regenspende Häufigkeit" ausgrauen
                ucRegenspende.Enabled = false;
                this.lbRegenspende2.Enabled = false;

                // Only the enum's default (zero) value re-enables the controls. For example, with
                // value 0 both become enabled, while any other value keeps both disabled. With no
                // current record, nothing is changed.
                switch (rohr.HaltungLangzeitExt_Bebauungsklasse)
                {
                    case default(EBebauungsklasse):
                        ucRegenspende.Enabled = true;
                        this.lbRegenspende2.Enabled = true;
                        break;
                }
            }
        }
        #endregion

        #region Event-Methoden
        /// <summary>
        /// Fires both for user clicks and when the binding pushes a new record's value, keeping the
        /// panels consistent either way.
        /// </summary>
        private void chkIndividualkonzept_CheckedChanged(object sender, EventArgs e)
        {
            panelIndividualkonzept.Enabled = chkIndividualkonzept.Checked;
            panelVerlustbeiwerte.Enabled = !chkIndividualkonzept.Checked;
            foreach (Control control in panelIndividualkonzept.Controls)
            {
                if (control is EvdaniaUserControl)
                {
                    (control as EvdaniaUserControl).SetControlBackColor(chkIndividualkonzept.Checked ? EvdaniaUserControl.NotOptionalColor : EvdaniaUserControl.DisabledBackColor);
                }
            }
        }

        private void chkIndividualkonzept_Click(object sender, EventArgs e)
        {
        }
        #endregion


        #region Neu angelegte Methoden
        /// <summary>
        /// Lets the base enable or disable controls first. The entity push and the Bebauungsklasse
        /// rule then run afterwards, so their Enabled values override the base's.
        /// </summary>
        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);

            ucKanteProfil1.EntityChanged(currentEntity);
            ucRohr1.EntityChanged(currentEntity);
            InitBebauungsklasse();
        }

        /// <summary>
        /// After the base moves to another record, the total area is recomputed and every child
        /// control is handed the new entity. The panel state is then reapplied to match that
        /// record's checkbox.
        /// </summary>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            if (currentEntity != null)
            {
                currentEntity.BerechneGesamtflaeche();
            }
            ucKanteProfil1.EntityChanged(currentEntity);
            ucRohr1.EntityChanged(currentEntity);

            ucListeAngeschlFlaechen1.EntityChanged(currentEntity);
            this.ucListeAngeschlEEinleiter.EntityChanged(currentEntity);

            panelIndividualkonzept.Enabled = chkIndividualkonzept.Checked;
            panelVerlustbeiwerte.Enabled = !chkIndividualkonzept.Checked;
            foreach (Control control in panelIndividualkonzept.Controls)
            {
                if (control is EvdaniaUserControl)
                {
                    (control as EvdaniaUserControl).SetControlBackColor(chkIndividualkonzept.Checked ? EvdaniaUserControl.NotOptionalColor : EvdaniaUserControl.DisabledBackColor);
                }
            }

            InitBebauungsklasse();
        }

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to KonstanterZuflussTezg bypass the base handler, but the checks below still
            // run for them.
            if (e.PropertyName != "KonstanterZuflussTezg")
            {
                base.OnEntityPropertyChanged(sender, e);
            }
            if (e.PropertyName == "HaltungLangzeitExt_Bebauungsklasse")
            {
                InitBebauungsklasse();
            }

            if (e.PropertyName == "Individualkonzept")
            {
                // Only switching the flag on forces Rauigkeitsansatz to true; switching it off
                // leaves Rauigkeitsansatz as it was.
                if (currentEntity.Individualkonzept)
                {
                    //prüft, ob Rauheitsansatz IKZ? und nimmt dann für Individualisierung die 1,5mm
                    currentEntity.Rauigkeitsansatz = true;
                }
            }
        }

        public override void ShowHelp()
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.HaltungenDefinieren);
        }

        private void cmdAnzEinzelrohr_Click(object sender, EventArgs e)
        {
            currentEntity.CalcAnzEinzelrohre();
        }

        private void cmdAnzRohrverb_Click(object sender, EventArgs e)
        {
            currentEntity.CalcAnzRohrVerbindungen();
        }

        private void cmdAnzHausanschluss_Click(object sender, EventArgs e)
        {
            // The count comes from the editor-wide settings rather than from the record.
            currentEntity.CalcAnzHausAnschl(EditorManager.Manager.Einstellungen.HaltungVerlust.AnzahlHausAnschluesse);
        }

        private void cmdAnzStrassenEinl_Click(object sender, EventArgs e)
        {
            currentEntity.CalcAnzStrassenAnschl(EditorManager.Manager.Einstellungen.HaltungVerlust.AnzahlStrassenAnschluesse);
        }

        private void cmdWinkelSchacht_Click(object sender, EventArgs e)
        {
            currentEntity.CalcWinkel();
        }

        private void cmdAnzahlAll_Click(object sender, EventArgs e)
        {
            // Same settings as the single-count buttons, passed together for the combined
            // calculation.
            currentEntity.CalcAllIndividualkonzeptAnzahl(EditorManager.Manager.Einstellungen.HaltungVerlust.AnzahlHausAnschluesse, EditorManager.Manager.Einstellungen.HaltungVerlust.AnzahlStrassenAnschluesse);
        }

        private void tab_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmdVerlustbeiwAll_Click(object sender, EventArgs e)
        {
            ExtranSimulationManager sim = new ExtranSimulationManager();

            try
            {
                // The current pipe is checked first, then the pipes attached to its upper shaft.
                sim.CheckRohr(currentEntity);

                //alle Haltungen aktualisieren, mit der die Haltung verbunden ist oberhalb
                //Andernfalls sind die Verluste Austrittsve oder Eintrittsverl in der aktuellen Haltung falsch.
                List<BusinessEntity> haltungen = currentEntity.SchachtObenRef.ListRefs.Where(n => n is RohrDO).Cast<BusinessEntity>().ToList();

                // The repair loop runs only when more than two pipes hang on the upper shaft; with
                // two or fewer, it goes straight to the loss calculation.
                if (haltungen.Count > 2)
                {
                    foreach (RohrDO rohr in haltungen)
                    {
                        // A pipe with a missing cross-section or full-flow discharge is rechecked,
                        // and the remaining tests are skipped for it.
                        if (rohr.Querschnitt == null || rohr.DurchflussVollfuellung == null)
                        {
                            sim.CheckRohr(rohr);
                            continue;
                        }
                        if (double.IsNaN(rohr.Rauigkeitsbeiwert))
                        {
                            // A missing (NaN) roughness gets a default of 1.5 when
                            // Rauigkeitsansatz is set, otherwise 10, before the check.
                            rohr.Rauigkeitsbeiwert = rohr.Rauigkeitsansatz ? 1.5 : 10;
                            sim.CheckRohr(rohr);
                            continue;
                        }
                        // Pipes with both values nonzero are taken as already computed. Only a
                        // zero in either value falls through to CheckRohr.
                        if (rohr.Querschnitt != 0 && rohr.DurchflussVollfuellung != 0)
                        {
                            continue;
                        }
                        sim.CheckRohr(rohr);
                    }
                }

                currentEntity.CalcAllVerlustbeiwerte();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, string.Empty);
            }
        }

        private void cmdRauheit_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // The cursor reset after the catch runs whether the calculation succeeds or fails,
                // since every exception is caught here.
                currentEntity.CalcBetrieblichRauheit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, string.Empty);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Repeats the wall-loss, roughness and optional junction-loss calculations until the
        /// full-flow velocity stops changing at two decimals.
        /// </summary>
        private void cmdSetzen_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            try
            {
                RohrDO rohr = currentEntity;
                ExtranSimulationManager sim = new ExtranSimulationManager();

                sim.CheckRohr(rohr);

                // -100 makes the first comparison nonzero for any realistic velocity, so the loop
                // body runs at least once.
                double velPrev = -100;
                // A missing velocity is treated as 0.
                double velNow = rohr.GeschwindigkeitVollfuellung == null ? 0 : (double)rohr.GeschwindigkeitVollfuellung;

                int counter = 0;

                // Example: a velocity of 1.234 before a pass and 1.236 after gives a difference of
                // -0.002. That rounds to 0.00, which ends the loop.
                while (Math.Round(velPrev - velNow, 2) != 0)
                {
                    // Checked before each pass with counter starting at 0, so at most four passes
                    // run even if the velocity never settles.
                    if (counter > 3)
                    {
                        break;
                    }
                    velPrev = velNow;
                    rohr.CalcVerlustbeiwRohrwand();
                    rohr.CalcBetrieblichRauheit();
                    if (rohr.HaltungVerlustExt_VerwendeVBWStroemungsZF)
                    {
                        rohr.CalcVerlBeiwStroemungszusamenfuehrung();
                    }
                    // The summed roughness is copied into the displayed roughness before the
                    // recheck, so CheckRohr sees the new value.
                    rohr.RauhigkeitAnzeige = rohr.HaltungVerlustExt_SummeRaubeiwert;

                    sim.CheckRohr(rohr);

                    velNow = rohr.GeschwindigkeitVollfuellung == null ? 0 : (double)rohr.GeschwindigkeitVollfuellung;
                    counter++;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, string.Empty);
            }
            this.Cursor = Cursors.Default;
        }

        #endregion


        /// <summary>
        /// Blendet die TabPage "Hyd. Zustand" abhängig von der Extension ein oder aus.
        /// </summary>
        protected override void ShowExtension(string name, bool OnOff)
        {
            // Only the long-term extension toggles a tab; every name, including this one, is still
            // passed to the base.
            if (name == "HaltungLangzeitExt")
            {
                // anzeigen
                if (OnOff)
                {
                    // The Contains test prevents a duplicate tab on repeated calls. A re-added
                    // page is appended as the last tab.
                    if (this.tab.TabPages.Contains(this.tabHydZustand) == false) this.tab.TabPages.Add(this.tabHydZustand);
                }
                // ausblenden
                else
                {
                    // Removing a page that is not currently in the collection has no effect, so
                    // hiding twice is harmless.
                    this.tab.TabPages.Remove(this.tabHydZustand);
                }
            }
            base.ShowExtension(name, OnOff);
        }

        private void ucListeAngeschlEEinleiter_Load(object sender, EventArgs e)
        {

        }
    }
}
