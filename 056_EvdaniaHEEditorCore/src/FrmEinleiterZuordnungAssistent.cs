/*
 * Dialog that automatically assigns single inlets to pipes, using a maximum distance, pipe and
 * inlet group filters, channel kinds, a transport-pipe exclusion, an origin filter and an
 * only-unassigned switch. On OK, AutomZuordnungEELs collects pipes and inlets through the filter
 * chains and passes both lists to EelZuordnungsBuilder. It then writes each returned pairing into
 * the inlet's RohrRef and raises Calculated with the changed inlets. The constructor fills the
 * combo boxes, and each setting is read live from its control when the assignment runs.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Gui;
using Evdania.Gui.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class FrmEinleiterZuordnungAssistent : FrmBasis
    {
        /// <summary>
        /// These settings are read from the controls on each access, so the filters use whatever is
        /// shown at the time of the call.
        /// </summary>
        private double MaxDistance { get { return (double)numMaxDist.Value; } }
        private bool NurUnzugeordnete { get { return chkOverrideZuordnungen.Checked; } }
        /// <summary>
        /// This is null when nothing is selected or the blank entry is chosen, which turns the
        /// group filter off.
        /// </summary>
        private GruppeDO HaltungsGruppe { get { return (cmboGrpHaltung.SelectedItem as ComboBoxItemGruppe)?.Tag as GruppeDO; } }
        private GruppeDO EELGruppe { get { return ((cmboGrpEEL.SelectedItem as ComboBoxItemGruppe)?.Tag as GruppeDO); } }
        /// <summary>
        /// Casts the item's Tag back to the enum; the blank entry has a null Tag, which gives null
        /// and means there is no origin filter.
        /// </summary>
        private EHerkunft? EelHerkunft { get { return (EHerkunft?)(cmboHerkunft.SelectedItem as ComboBoxItemGruppe)?.Tag; } }

        private bool DoMW { get { return chkMW.Checked; } }
        private bool DoSW { get { return chkSW.Checked; } }
        private bool DoRW { get { return chkRW.Checked; } }
        private bool TransportKanaeleIgnorieren { get { return chkTransport.Checked; } }

        private EvdaniaSystem m_extranSystem;
        public event AssistantCalculatedEventHandler Calculated;


        public FrmEinleiterZuordnungAssistent(EvdaniaSystem extranSystem)
        {
            InitializeComponent();
            // Hides the first child control of the numeric field, which in WinForms is its up/down
            // button pair, so the distance is typed in.
            numMaxDist.Controls[0].Visible = false;
            m_extranSystem = extranSystem;
            InitGrpEELCombo();
            InitGrpHaltungenCombo();
            InitEELHerkunft();
        }

        /// <summary>
        /// Lists every EHerkunft value and then appends a blank entry whose null Tag stands for any
        /// origin.
        /// </summary>
        private void InitEELHerkunft()
        {
            foreach (var herkunft in Enum.GetValues(typeof(EHerkunft)))
            {
                var item = new ComboBoxItemGruppe(herkunft.ToString(), herkunft);
                cmboHerkunft.Items.Add(item);
            }
            cmboHerkunft.DisplayMember = "Name";
            var empty = new ComboBoxItemGruppe("", null);
            cmboHerkunft.Items.Add(empty);
        }

        /// <summary>
        /// Offers only groups that hold at least one pipe; the blank last entry means all pipes.
        /// </summary>
        private void InitGrpHaltungenCombo()
        {
            var gruppeList = GetGruppenWithHaltungen();
            foreach (var gruppe in gruppeList)
            {
                var item = new ComboBoxItemGruppe(gruppe.Name, gruppe);
                cmboGrpHaltung.Items.Add(item);
            }
            cmboGrpHaltung.DisplayMember = "Name";
            var empty = new ComboBoxItemGruppe("", null);
            cmboGrpHaltung.Items.Add(empty);
        }

        private List<GruppeDO> GetGruppenWithHaltungen()
        {
            var ret = new List<GruppeDO>();
            foreach (GruppeDO gruppe in m_extranSystem.GetEnum<GruppeDO>())
            {
                if (gruppe.GetElementListe().Any(elem => elem is RohrDO))
                {
                    ret.Add(gruppe);
                }

            }
            return ret;
        }

        private void InitGrpEELCombo()
        {
            var gruppeList = GetGruppenWithEEL();
            foreach (var gruppe in gruppeList)
            {
                var item = new ComboBoxItemGruppe(gruppe.Name, gruppe);
                cmboGrpEEL.Items.Add(item);
            }
            cmboGrpEEL.DisplayMember = "Name";
            var empty = new ComboBoxItemGruppe("", null);
            cmboGrpEEL.Items.Add(empty);
        }

        private List<GruppeDO> GetGruppenWithEEL()
        {
            var ret = new List<GruppeDO>();
            foreach (GruppeDO gruppe in m_extranSystem.GetEnum<GruppeDO>())
            {
                if (gruppe.GetElementListe().Any(elem => elem is EinzeleinleiterDO))
                {
                    ret.Add(gruppe);
                }
            }
            return ret;
        }

        protected virtual void OnCalculated(EventArgs e)
        {
            // Checks for subscribers first, because invoking an event that has none attached would
            // throw.
            if (Calculated != null)
                Calculated(this, e);
        }

        private void FrmEinleiterAssistent_Shown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Berechnet eine einfache Eelzuordnung.
        /// </summary>
        /// <remarks>Diese Zuordnung validert nicht; dies könnte dazu führen, dass
        /// eine Haltung zugeordnet wird, die nicht mit den Kriterien, welche für die Validierung gelten, konform ist.</remarks>
        /// <returns> TRUE - die Zuordnung wurde durchgeführt (maximale Entfernung größer 0).</returns>
        public bool AutomZuordnungEELs(out int anzahlEelGesamt, out int anzahlEelZugewiesen)
        {
            // The outputs are zeroed first so that they are defined when the method returns false
            // for a distance of zero or less; the field starts at 100.
            anzahlEelGesamt = anzahlEelZugewiesen = 0;
            if (MaxDistance <= 0) return false;

            var zuordnungsBuilder = new EelZuordnungsBuilder(MaxDistance, NurUnzugeordnete);
            // Results come back keyed by inlet ID, and the builder fills the two counts that the
            // OK message shows.
            var results = zuordnungsBuilder.FindEFAssignmentPartner(GetHaltungenForZuordnung(), GetEELForZuordnung(), out anzahlEelGesamt, out anzahlEelZugewiesen);
            var changedEELList = UpdateModelFromResults(results);
            // This is raised even when no inlet changed; the changed inlets travel as the event
            // argument's new object.
            OnCalculated(new AddingNewEventArgs(changedEELList));
            return true;
        }

        private List<RohrDO> GetHaltungenForZuordnung()
        {
            var rohre = m_extranSystem.GetEnum<RohrDO>().ToList();
            // The group filter runs before the kind filter, and a null group keeps all pipes.
            if (HaltungsGruppe != null)
                rohre = GruppenFilterRohre(rohre, HaltungsGruppe);
            rohre = FilterRohre(rohre, DoMW, DoSW, DoRW, TransportKanaeleIgnorieren);
            return rohre;
        }

        private List<RohrDO> GruppenFilterRohre(List<RohrDO> rohre, GruppeDO gruppe)
        {
            var ret = new List<RohrDO>();
            foreach (var rohr in rohre)
            {
                if (gruppe.Contains(rohr))
                    ret.Add(rohr);
            }
            return ret;
        }

        private List<RohrDO> FilterRohre(List<RohrDO> rohre, bool doMW, bool doSW, bool doRW, bool transportKanaeleIgnorieren)
        {
            // With all three kinds on and transport pipes allowed, the same list is returned
            // unfiltered, and only in this case do pipes of any other Kanalart stay in.
            if ((doMW && doSW) && doRW && !transportKanaeleIgnorieren) return rohre;

            List<RohrDO> ret = new List<RohrDO>();
            // Example: with only MW on and transport ignored, a non-transport Mischwasser pipe is
            // kept, a Mischwasser transport pipe is dropped, and every Schmutzwasser or
            // Regenwasser pipe is dropped.
            ret.AddRange(rohre.Where(r => !(r.Transporthaltung && transportKanaeleIgnorieren) && (((r.Kanalart == EKanalart.Mischwasser) && doMW) || ((r.Kanalart == EKanalart.Schmutzwasser) && doSW) || ((r.Kanalart == EKanalart.Regenwasser) && doRW))));

            return ret;
        }

        private List<EinzeleinleiterDO> GetEELForZuordnung()
        {
            var eels = m_extranSystem.GetEnum<EinzeleinleiterDO>().ToList();
            var ret = eels;
            if (EELGruppe != null)
                ret = GruppenFilterEEL(eels, EELGruppe);
            // The filters run in the order group, assignment, origin, and each returns a new list
            // except the assignment filter when it is off.
            ret = ZuordnungsFilterEel(ret, NurUnzugeordnete);
            if (EelHerkunft != null)
                ret = HerkunftFilterEel(ret, EelHerkunft);
            return ret;
        }

        private List<EinzeleinleiterDO> GruppenFilterEEL(IEnumerable<EinzeleinleiterDO> eels, GruppeDO gruppe)
        {
            var ret = new List<EinzeleinleiterDO>();
            foreach (var eel in eels)
            {
                if (gruppe.Contains(eel))
                    ret.Add(eel);
            }
            return ret;
        }

        private List<EinzeleinleiterDO> ZuordnungsFilterEel(List<EinzeleinleiterDO> eels, bool nurUnzugeordnete)
        {
            // When this is off, inlets that already have a pipe stay in and may be reassigned.
            if (!nurUnzugeordnete) return eels;

            var ret = new List<EinzeleinleiterDO>();
            foreach (var eel in eels)
            {
                if (eel.RohrRef == null)
                {
                    ret.Add(eel);
                }
            }
            return ret;
        }

        private List<EinzeleinleiterDO> HerkunftFilterEel(IEnumerable<EinzeleinleiterDO> eels, EHerkunft? herkunft)
        {
            var ret = new List<EinzeleinleiterDO>();
            foreach (var eel in eels)
            {
                // Requires a non-null herkunft; the only caller checks EelHerkunft before calling.
                if (eel.Herkunft == herkunft.Value)
                {
                    ret.Add(eel);
                }
            }
            return ret;
        }

        /// <summary>
        /// Führt die EL/Haltungs-Zuordnung durch.
        /// </summary>
        private List<EinzeleinleiterDO> UpdateModelFromResults(Dictionary<int, EelZuordnungResult> results)
        {
            var ret = new List<EinzeleinleiterDO>();
            foreach (var result in results)
            {
                // Each key is an inlet ID and each value holds the chosen pipe ID; pairs whose IDs
                // no longer resolve are skipped.
                var eel = m_extranSystem.GetById<EinzeleinleiterDO>(result.Key);
                if (eel == null)
                    continue;

                var haltung = m_extranSystem.GetById<RohrDO>(result.Value.HaltungsID);
                if (haltung == null)
                    continue;

                // Overwrites any earlier pipe reference, and only inlets that were actually
                // changed end up in the returned list.
                eel.RohrRef = haltung;
                ret.Add(eel);
            }

            return ret;
        }

        private void btnSchließen_Click(object sender, EventArgs e)
        {
            // The designer also makes this the form's Cancel button with DialogResult Cancel, so
            // pressing Escape closes the form as well.
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.EinzeleinleiterZuordnungsAssistent);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int eelGesamt, eelZugewiesen;
            // The dialog stays open after the message, so the assignment can be run again with
            // other settings.
            if (AutomZuordnungEELs(out eelGesamt, out eelZugewiesen))
                MessageBox.Show($"Die Zuordnung von Einzeleinleitern war erfolgreich. Von {eelGesamt} Einzeleinleitern wurden {eelZugewiesen} zugeordnet.");
            else
                MessageBox.Show("Nicht erfolgreich.");
        }
    }
}
