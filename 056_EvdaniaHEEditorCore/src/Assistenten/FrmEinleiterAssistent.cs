/*
 * Runs a two-page wizard that creates EinzeleinleiterDO objects along a list of pipes. The
 * constructor builds both pages and shows the first, and the Next and Previous buttons forward to
 * whatever page currentPage holds. ErstelleEinzeinleiter reads the inputs from both pages and
 * picks one of three lazy creation methods by origin. It collects their results into a list,
 * raises Calculated with that list and reports created and skipped counts, which the creation
 * methods accumulate in shared fields while the list is filled. CloseAssistant maps the outcome of
 * that call onto the dialog result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Data;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.IO;

namespace Evdania.HE_Editor.Core.Assistenten
{
    public partial class FrmEinleiterAssistent : FrmBasis
    {

        /// <summary>
        /// Raised once at the end of each ErstelleEinzeinleiter call, with an AddingNewEventArgs
        /// whose NewObject is the list of created objects.
        /// </summary>
        public event AssistantCalculatedEventHandler Calculated;

        /// <summary>
        /// Passed to both pages and used by GetEinleiter to obtain the new objects by name.
        /// </summary>
        private EvdaniaSystem m_extranSystem;


        internal ucPageBase currentPage;
        internal UCEinleiterAisstent1 Page1;

        internal UCEinleiterAisstent2 Page2;

        /// <summary>
        /// False until ErstelleEinzeinleiter finishes. It then holds whether that run caught no
        /// exception, and CloseAssistant turns it into OK or Cancel.
        /// </summary>
        private bool hasCalculated;

        /// <summary>
        /// Only Page1 is placed in the panel and gets a back reference to the form before Init
        /// runs. Page2 is created but not added here, yet ErstelleEinzeinleiter reads its pipe list
        /// and totals.
        /// </summary>
        public FrmEinleiterAssistent(EvdaniaSystem extranSystem)
        {
            InitializeComponent();
            m_extranSystem = extranSystem;
            this.Page1 = new UCEinleiterAisstent1 (m_extranSystem);
             this.Page2 = new UCEinleiterAisstent2(m_extranSystem);
             this.panelInhalt.Controls.Add(Page1);
             Page1.Formular = this;
             Page1.Init();
        }


        protected virtual void OnCalculated(EventArgs e)
        {
            if (Calculated != null)
            {
                Calculated(this, e);
            }
        }

        private void FrmEinleiterAssistent_Shown(object sender, EventArgs e)
        {

        }

        public Button NextButton
        {
            get { return btnNext; }
        }

        public Button PrevButton
        {
            get { return btnPrevious; }
        }



        private void btnNext_Click(object sender, EventArgs e)
        {
            currentPage.Next();
        }

        /// <summary>
        /// Reset at the start of each ErstelleEinzeinleiter call and incremented by the creation
        /// iterators as they are enumerated.
        /// </summary>
        private int anzahlNichtErzeugt;
        private int anzahlErzeugt;

        /// <summary>
        /// Returns false only when an exception was caught, after showing and logging its message.
        /// In both cases Calculated is raised and the counts are copied out. An origin not handled
        /// by the switch leaves the list empty and returns true with both counts at zero.
        /// </summary>
        public bool ErstelleEinzeinleiter(out int erzeugt, out int nichtErzeugt, out bool twEinzugsgebiet)
        {
            bool erfolgreich = true;
            DateTime startTime;
            HelperClassGeneral.LogStartPerformanceIntern("Erstellung Einzeleinleiter gestartet ", out startTime);
            List<EinzeleinleiterDO> liste = new List<EinzeleinleiterDO>();
            erzeugt = 0;
            nichtErzeugt = 0;
            twEinzugsgebiet = false;
            // Paired with NotifyImportBeendet below, which also runs after a caught exception
            // because the catch block does not rethrow.
            m_extranSystem.NotifyImportStartet();

            try
            {
                UCEinleiterAisstent1 pagedata1 = Page1;

                UCEinleiterAisstent2 pagedata2 = Page2;
                List<RohrDO> rohrliste = pagedata2.RohrListe;

                EAbwasserArt AbwasserArt = pagedata1.Abwasserart;

                EHerkunft herkunft = pagedata1.Herkunft;

                double dGesamtzufluss = pagedata1.Gesamtzufluss;
                string strZeitmuster = pagedata1.Zeitmuster;


                double dFrischwasser = pagedata1.Frischwasser;
                int    iAbrZeitraum  = pagedata1.Abrechnungszeitraum;
                int    iAbzug        = pagedata1.Abzug;


                anzahlNichtErzeugt = 0;
                anzahlErzeugt      = 0;

                // The pipe count and total length are taken from Page2 as given, not recomputed
                // from rohrliste, and serve as divisors for the even and the length-proportional
                // split.
                long lAnzRohre             = pagedata2.AnzahlHaltungen;
                double dGesamtLaenge       = pagedata2.GesamtLaenge;
                EVerteilung Verteilung     = pagedata2.Verteilung; ;
                switch (herkunft)
                {
                    case EHerkunft.Direkt:
                    
                        // The creation methods are iterators, so nothing is created and the
                        // counters do not move until AddRange enumerates them here.
                        liste.AddRange(CreateEinleiterDirekt(rohrliste, AbwasserArt, dGesamtzufluss, strZeitmuster, Verteilung, lAnzRohre, dGesamtLaenge));
                        break;
                    case EHerkunft.Einwohner:
                    
                        liste.AddRange(CreateEinleiterEinwohner(rohrliste, AbwasserArt, pagedata1.Einwohner, pagedata1.Wasserverbrauch, pagedata1.StundenMittel, pagedata1.Fremdwasserzuschlag, strZeitmuster, Verteilung, lAnzRohre, dGesamtLaenge, pagedata1.IsEinwohner, pagedata1.Einwohnerdichte));
                        // True only for this origin and only when IsEinwohner is false, meaning
                        // values come from each pipe's Einzugsgebiet times the density.
                        twEinzugsgebiet = !pagedata1.IsEinwohner;
                        break;
                    case EHerkunft.Frischwasserverbrauch:
                    
                        liste.AddRange(CreateEinleiterFrischwasser(rohrliste, AbwasserArt, dFrischwasser, iAbrZeitraum, iAbzug, strZeitmuster, Verteilung, lAnzRohre, dGesamtLaenge));
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Logger.Log.Message(ex);
                erfolgreich = false;
            }
            m_extranSystem.NotifyImportBeendet(false);

            HelperClassGeneral.LogEndPerformanceIntern("Erstellung Einzeleinleiter beendet ", startTime);

            OnCalculated(new AddingNewEventArgs(liste));

            hasCalculated = erfolgreich;
            erzeugt       = anzahlErzeugt;
            nichtErzeugt  = anzahlNichtErzeugt;



            return erfolgreich;
        }

        /// <summary>
        /// Splits the fresh-water volume over the pipes either evenly or in proportion to pipe
        /// length. Example: 1200 over 4 pipes gives 300 each. With a total length of 600 the rate
        /// is 2 per metre, so a 150 m pipe also gets 300. A zero pipe count or zero total length
        /// leaves the matching rate at 0.
        /// </summary>
        private IEnumerable<EinzeleinleiterDO> CreateEinleiterFrischwasser(List<RohrDO> liste, EAbwasserArt AbwasserArt, 
            double dFrischwasser, int iAbrZeitraum, int iAbzug, string strZeitmuster, EVerteilung Verteilung, 
            long lAnzRohre, double dSummLaenge)
        {
            double dFrischwasserPerMeter = 0;
            double dFrischwasserPerRohr = 0;
            if (lAnzRohre > 0)
            {
                dFrischwasserPerRohr = dFrischwasser / lAnzRohre;
            }
            if (dSummLaenge > 0)
            {
                dFrischwasserPerMeter = dFrischwasser / dSummLaenge;
            }
            foreach (RohrDO RohrData in liste)
            {
                double dFw;
                if (Verteilung == EVerteilung.Laengenproportional)
                    dFw = RohrData.Laenge * dFrischwasserPerMeter;
                else
                    dFw = dFrischwasserPerRohr;
                // A pipe whose share is zero or negative, such as a zero-length pipe in length
                // mode, gets no object and counts as not created.
                if (dFw > 0)
                {
                    anzahlErzeugt++;
                    EinzeleinleiterDO eingabe = GetEinleiter(RohrData);
                    eingabe.Herkunft = EHerkunft.Frischwasserverbrauch;
                    eingabe.Abwasserart = AbwasserArt;

                    eingabe.Zeitmuster = strZeitmuster;
                    eingabe.Abrechnungszeitraum = iAbrZeitraum;
                    eingabe.Abzug = iAbzug;
                    eingabe.Kommentar = Properties.Resources.VomEinleiterAssistentErzeugt;

                    eingabe.StrasseRef = RohrData.StrasseRef;
                    eingabe.Frischwasserverbrauch = dFw;
                    SetEinleiterPosition(RohrData, eingabe);
                    eingabe.BerechneZuflussModell();
                    yield return eingabe;
                }
                else
                {
                    anzahlNichtErzeugt++;
                }
            }
        }

        /// <summary>
        /// Copies the point that the pipe computes for the object into the object's X and Y
        /// coordinates.
        /// </summary>
        private void SetEinleiterPosition(RohrDO rohr, EinzeleinleiterDO einleiter)
        {
            PointF koordinaten = rohr.GetEinleiterKoordinaten(5.0, false);
         
            einleiter.XKoordinate = koordinaten.X;
            
            // The network view's handler is attached only around the Y assignment. Any
            // PropertyChanged raised while Y is set reaches it, but the earlier X assignment does
            // not, and after detaching, later changes on the object no longer reach it.
            if (EditorManager.Manager.NetzansichtOwner != null)
            {
                einleiter.PropertyChanged += EditorManager.Manager.NetzansichtOwner.aPropertyChangedEventHandler;
            }

            einleiter.YKoordinate = koordinaten.Y;
          
            if (EditorManager.Manager.NetzansichtOwner != null)
            {
                einleiter.PropertyChanged -= EditorManager.Manager.NetzansichtOwner.aPropertyChangedEventHandler;
            }
        }

        /// <summary>
        /// Spreads a population count over the pipes like the fresh-water method. When bEinwohner
        /// is false, it ignores lEinwohner and the distribution mode and uses each pipe's
        /// Einzugsgebiet times dEinwohnerdichte instead. Example: 500 over 5 pipes gives 100 each,
        /// and an Einzugsgebiet of 2.5 at density 40 also gives 100.
        /// </summary>
        private IEnumerable<EinzeleinleiterDO> CreateEinleiterEinwohner(List<RohrDO> liste, EAbwasserArt AbwasserArt, 
            long lEinwohner, double dWasserverbrauch, int iStundenMittel, double dFwZuschlag, 
            string strZeitmuster, EVerteilung Verteilung, long lAnzRohre, double dSummLaenge, bool bEinwohner, 
            double dEinwohnerdichte)
        {
            double dEinwPerMeter = 0;
            double dEinwPerRohr = 0;
            if (lAnzRohre > 0)
            {
                // The cast forces floating-point division; two longs would divide as integers, so
                // 7 over 2 pipes gives 3.5 rather than 3.
                dEinwPerRohr = lEinwohner / (double)lAnzRohre;
            }
            if (dSummLaenge > 0)
            {
                dEinwPerMeter = lEinwohner / dSummLaenge;
            }
            foreach (RohrDO RohrData in liste)
            {
                double dWert;
                if (!bEinwohner)
                {
                    dWert = RohrData.Einzugsgebiet * dEinwohnerdichte;
                }
                else if (Verteilung == EVerteilung.Laengenproportional)
                {
                    dWert = RohrData.Laenge * dEinwPerMeter;
                }
                else
                {
                    dWert = dEinwPerRohr;
                }
                // A pipe with no population share, such as one with zero Einzugsgebiet in density
                // mode, is skipped and counted as not created.
                if (dWert > 0)
                {
                    anzahlErzeugt++;
                    EinzeleinleiterDO eingabe = GetEinleiter(RohrData);
                    eingabe.Herkunft = EHerkunft.Einwohner;
                    eingabe.Einwohner = dWert;
                    eingabe.Abwasserart = AbwasserArt;
                    eingabe.Zeitmuster = strZeitmuster;
                    eingabe.Stundenmittel = iStundenMittel;
                    eingabe.Fremdwasserzuschlag = dFwZuschlag;
                    eingabe.Wasserverbrauch = dWasserverbrauch;
                    eingabe.Kommentar = Properties.Resources.VomEinleiterAssistentErzeugt;
                    eingabe.StrasseRef = RohrData.StrasseRef;
                    eingabe.BerechneZuflussModell();
                    SetEinleiterPosition(RohrData, eingabe);
                    yield return eingabe;
                }
                else
                {
                    anzahlNichtErzeugt++;
                }
            }
        }

        /// <summary>
        /// Splits a direct inflow over the pipes and rounds each share to four decimals, using
        /// Math.Round's default midpoint-to-even rule. Example: 1 over 3 pipes gives 0.3333 each.
        /// </summary>
        private IEnumerable<EinzeleinleiterDO> CreateEinleiterDirekt(List<RohrDO> liste, EAbwasserArt AbwasserArt, 
            double dZufluss, string strZeitmuster, EVerteilung Verteilung, long lAnzRohre, double dSummLaenge)
        {
            double dZuflussPerMeter = 0;
            double dZuflussPerRohr = 0;
            if (lAnzRohre > 0)
            {
                dZuflussPerRohr = Math.Round(dZufluss / lAnzRohre, 4);
            }
            if (dSummLaenge > 0)
            {
                dZuflussPerMeter = dZufluss / dSummLaenge;
            }
            foreach (RohrDO RohrData in liste)
            {
                double dZ;
                // In length mode the product is rounded, so a share below 0.00005 becomes 0 and
                // the pipe counts as not created.
                if (Verteilung == EVerteilung.Laengenproportional)
                    dZ = Math.Round(RohrData.Laenge * dZuflussPerMeter, 4);
                else
                    dZ = dZuflussPerRohr;
                if (dZ > 0)
                {
                    anzahlErzeugt++;
                    EinzeleinleiterDO eingabe = GetEinleiter(RohrData);
                    eingabe.Herkunft = EHerkunft.Direkt;
                    eingabe.Abwasserart = AbwasserArt;
                    eingabe.Zeitmuster = strZeitmuster;
                    eingabe.Kommentar = Properties.Resources.VomEinleiterAssistentErzeugt;
                    eingabe.StrasseRef = RohrData.StrasseRef;
                    eingabe.ZuflussDirekt = dZ;
                    eingabe.BerechneZuflussModell();
                    SetEinleiterPosition(RohrData, eingabe);
                    yield return eingabe;
                }
                else
                {
                    anzahlNichtErzeugt++;
                }
            }
        }

        /// <summary>
        /// Picks the first name of the form pipe name + "_EEL" + counter, starting at 1, that no
        /// EinzeleinleiterDO among the pipe's references uses yet. Example: for pipe H12 already
        /// referencing H12_EEL1 and H12_EEL2, the new name is H12_EEL3. The object under that name
        /// is obtained from the system and linked back to the pipe via RohrRef.
        /// </summary>
        private EinzeleinleiterDO GetEinleiter(RohrDO rohr)
        {
            EinzeleinleiterDO einleiter = null;
            string strEELName = rohr.Name + "_EEL";
            List<IBusinessEntity> eiprefs = rohr.ListRefs.Where(d => d is EinzeleinleiterDO).ToList();

            //check if we already have a EEL with the name
            bool addone = true;
            int i = 1;
            // Ends as soon as a free name is found, which happens after at most one more step than
            // there are referenced objects.
            while (addone)
            {
                //add new connection Einleiter
                string strName = strEELName + i.ToString();
                if (eiprefs.Find(el => el.Name == strName) == null)
                {
                    addone = false;
                    einleiter = m_extranSystem.GetByName<EinzeleinleiterDO>(strName, true);
                    einleiter.RohrRef = rohr;
                }
                i++;
            }
            return einleiter;
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            currentPage.Previous();
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
          // Answering No leaves the wizard open and unchanged.
          if (MessageBox.Show(this, Properties.Resources.FrageWirklichAbbrechen, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
          {
            return;
          }

          this.DialogResult = DialogResult.Cancel;

          // A modal form closes by itself once DialogResult is set, so Close is needed only when
          // the form is shown modeless.
          if (!this.Modal)
          {
            this.Close();
          }
        }

        /// <summary>
        /// Reports OK only after a successful ErstelleEinzeinleiter call and Cancel otherwise, then
        /// closes the same way as the abort button.
        /// </summary>
        public void CloseAssistant()
        {
          DialogResult = hasCalculated ? DialogResult.OK : DialogResult.Cancel;

            if (!this.Modal)
          {
            this.Close();
          }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.EinzeleinleiterAssistent);
        }
    }

    /// <summary>
    /// Takes a snapshot of a button's visibility, enabled state and text, which Restore writes back
    /// to a button.
    /// </summary>
    internal class ButtonState
    {
        private bool m_bVisible;
        private bool m_bEnabled;

        private String m_strText;

        public void Save(Button btn)
        {
            m_bVisible = btn.Visible;
            m_bEnabled = btn.Enabled;
            m_strText = btn.Text;

           
        }
        /// <summary>
        /// Called without an earlier Save, it writes false, false and null, the field defaults.
        /// </summary>
        public void Restore(Button btn)
        {
            btn.Visible = m_bVisible;
            btn.Enabled = m_bEnabled;
            btn.Text = m_strText;
        }
    }
}
