/*
 * A two-page wizard dialog that creates single dischargers (EinzeleinleiterDO) on a list of pipes.
 * The constructor builds both pages on the shared EvdaniaSystem, shows Page1 in the panel and
 * initialises it right away. The Next and Previous buttons forward to currentPage, which other
 * code must set. ErstelleEinzeinleiter reads the source type and its values from Page1, and the
 * pipe list and distribution settings from Page2. It then splits a total across the pipes, either
 * in proportion to length or evenly. For each pipe it creates a new, uniquely named discharger and
 * places it on that pipe.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.HE_Editor
{
    public partial class FrmEinleiterAssistent : Form
    {
        #region Properties
        /// <summary>
        /// The system both pages and GetEinleiter use to look up and create objects.
        /// </summary>
        private EvdaniaSystem m_extranSystem;
        #endregion

        #region public members

        public System.Windows.Forms.Button NextButton
        { get { return btnNext; } }

        public System.Windows.Forms.Button PrevButton
        { get { return btnPrevious; } }

        #endregion

        #region public fields

        /// <summary>
        /// This stays null until set elsewhere; the Next and Previous handlers call it without a
        /// check.
        /// </summary>
        internal ucPageBase currentPage = null;
        internal UCEinleiterAisstent1 Page1 = null;
        internal UCEinleiterAisstent2 Page2 = null;

        #endregion

        public FrmEinleiterAssistent(EvdaniaSystem extranSystem)
        {
            InitializeComponent();
            this.m_extranSystem = extranSystem;
            this.Page1 = new UCEinleiterAisstent1(this.m_extranSystem);
            this.Page2 = new UCEinleiterAisstent2(this.m_extranSystem);
            // Only Page1 goes into the panel here; Page2 is created but not added by this
            // constructor.
            this.panelInhalt.Controls.Add(this.Page1);
            // die Formularreferenz und den Aufruf der Page1-Init führe ich schon hier aus
            // und muss sie nicht im Load durchführen, 
            // den den nur ausführen kann, wenn das Formular gezeigt wird!
            // Ansonsten würde das Laden der Zeitmuster danach stattfinden
            // statt davor, wodurch keine Vorbelegung erstellt werden könnte
            this.Page1.Formular = this; 
            this.Page1.Init();
        }

        private void FrmEinleiterAssistent_Shown(object sender, EventArgs e)
        {
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            this.currentPage.Next();
        }

        /// <summary>
        /// Returns false only when an exception was caught, shown and logged. It returns true
        /// otherwise, even when the source type matches no case and nothing is created. The
        /// end-of-performance log runs in both cases.
        /// </summary>
        public bool ErstelleEinzeinleiter()
        {
            bool retVal = true;
            DateTime startZeit;
            HelperClassGeneral.LogStartPerformanceIntern("Erstellung Einzeleinleiter gestartet ", out startZeit);
            try
            {
                UCEinleiterAisstent1 page1 = this.Page1;
                UCEinleiterAisstent2 page2 = this.Page2;

                List<RohrDO> selectedRohrObjekte = page2.RohrListe;
                EHerkunft actHerkunft = page1.Herkunft;
                // Only these three source types create dischargers; any other value falls through
                // and leaves the model unchanged.
                switch (actHerkunft)
                {
                    case EHerkunft.Zufluss:
                        this.CreateEinleiterDirekt(selectedRohrObjekte, page1.Abwasserart, page1.Gesamtzufluss,
                            page1.Zeitmuster, page2.Verteilung, page2.AnzahlHaltungen, page2.GesamtLaenge);
                        break;
                    case EHerkunft.Einwohner:
                        this.CreateEinleiterEinwohner(selectedRohrObjekte, page1.Abwasserart, page1.Einwohner, page1.Wasserverbrauch,
                            page1.StundenMittel, page1.Fremdwasserzuschlag, page1.Zeitmuster, page2.Verteilung, page2.AnzahlHaltungen,
                            page2.GesamtLaenge);
                        break;
                    case EHerkunft.Frischwasser:
                        this.CreateEinleiterFrischwasser(selectedRohrObjekte, page1.Abwasserart, page1.Frischwasser,
                            page1.Abrechnungszeitraum, page1.Abzug, page1.Zeitmuster, page2.Verteilung, page2.AnzahlHaltungen,
                            page2.GesamtLaenge);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Evdania.IO.Logger.Log.Message(ex);
                retVal = false;
            }
            HelperClassGeneral.LogEndPerformanceIntern("Erstellung Einzeleinleiter beendet ", startZeit);
            return retVal;
        }

        /// <summary>
        /// Splits the fresh-water amount over the pipes. Example: 1200 over 3 pipes gives 400 each;
        /// with a total length of 600 the rate is 2 per metre, so a 150 m pipe gets 300. The count
        /// and total length come from Page2, not from the list itself. Billing period and deduction
        /// are copied unchanged to every discharger.
        /// </summary>
        private void CreateEinleiterFrischwasser(List<RohrDO> liste, EAbwasserArt AbwasserArt, double dFrischwasser, int iAbrZeitraum, int iAbzug, string strZeitmuster, EVerteilung Verteilung, long lAnzRohre, double dSummLaenge)
        {
            double dFwProMeter = 0.0;
            double dFwProRohr = 0.0;
            // A count or total length of zero leaves the matching share at 0 instead of dividing
            // by zero.
            if (lAnzRohre > 0)
            {
                dFwProRohr = dFrischwasser / lAnzRohre;
            }

            if (dSummLaenge > 0.0)
            {
                dFwProMeter = dFrischwasser / dSummLaenge;
            }

            foreach (RohrDO rohr in liste)
            {
                EinzeleinleiterDO einleiter = this.GetEinleiter(rohr);
                einleiter.Herkunft = EHerkunft.Frischwasser;
                einleiter.Abwasserart = AbwasserArt;
                einleiter.Zeitmuster = strZeitmuster;
                einleiter.Abrechnungszeitraum = iAbrZeitraum;
                einleiter.Abzug = iAbzug;
                einleiter.Kommentar = Resources.VomEinleiterAssistentErzeugt;
                einleiter.StrasseRef = rohr.StrasseRef;
                // Any distribution other than length-proportional gives every pipe the same share.
                if (Verteilung == EVerteilung.Laengenproportional)
                {
                    einleiter.Frischwasserverbrauch = ((double)rohr.Laenge) * dFwProMeter;
                }
                else
                {
                    einleiter.Frischwasserverbrauch = dFwProRohr;
                }
                this.SetEinleiterPosition(rohr, einleiter);
            }
        }

        /// <summary>
        /// Copies the point the pipe returns from GetEinleiterKoordinaten(5.0, false) into the
        /// discharger's coordinates.
        /// </summary>
        private void SetEinleiterPosition(RohrDO rohr, EinzeleinleiterDO einleiter)
        {
            System.Drawing.PointF punkt = rohr.GetEinleiterKoordinaten(5.0, false);
            einleiter.XKoordinate = punkt.X;
            einleiter.YKoordinate = punkt.Y;
        }

        /// <summary>
        /// Only the number of inhabitants is split; water use, hourly mean and the extra-water
        /// surcharge are copied unchanged. Shares can be fractional, e.g. 10 inhabitants over 3
        /// pipes gives about 3.33 each.
        /// </summary>
        private void CreateEinleiterEinwohner(List<RohrDO> liste, EAbwasserArt AbwasserArt, long lEinwohner, double dWasserverbrauch, int iStundenMittel, double dFwZuschlag, string strZeitmuster, EVerteilung Verteilung, long lAnzRohre, double dSummLaenge)
        {
            double dEinwohnerProMeter = 0.0;
            double dEinwohnerProRohr = 0.0;
            if (lAnzRohre > 0)
            {
                dEinwohnerProRohr = ((double)lEinwohner) / lAnzRohre;
            }

            if (dSummLaenge > 0.0)
            {
                // A long divided by a double is a floating-point division, so there is no integer
                // truncation here.
                dEinwohnerProMeter = lEinwohner / dSummLaenge;
            }

            foreach (RohrDO rohr in liste)
            {
                EinzeleinleiterDO einleiter = this.GetEinleiter(rohr);
                einleiter.Herkunft = EHerkunft.Einwohner;
                einleiter.Abwasserart = AbwasserArt;
                einleiter.Zeitmuster = strZeitmuster;
                einleiter.Stundenmittel = iStundenMittel;
                einleiter.Fremdwasserzuschlag = dFwZuschlag;
                einleiter.Wasserverbrauch = dWasserverbrauch;
                einleiter.Kommentar = Resources.VomEinleiterAssistentErzeugt;
                einleiter.StrasseRef = rohr.StrasseRef;
                if (Verteilung == EVerteilung.Laengenproportional)
                {
                    einleiter.Einwohner = ((double)rohr.Laenge) * dEinwohnerProMeter;
                }
                else
                {
                    einleiter.Einwohner = dEinwohnerProRohr;
                }
                this.SetEinleiterPosition(rohr, einleiter);
            }
        }

        /// <summary>
        /// The inflow share is written to both Zufluss and ZuflussModell, so the two start out
        /// equal.
        /// </summary>
        private void CreateEinleiterDirekt(List<RohrDO> liste, EAbwasserArt AbwasserArt, double dZufluss, string strZeitmuster, EVerteilung Verteilung, long lAnzRohre, double dSummLaenge)
        {
            double dZuflussProMeter = 0.0;
            double dZuflussProRohr = 0.0;
            if (lAnzRohre > 0)
            {
                dZuflussProRohr = dZufluss / lAnzRohre;
            }

            if (dSummLaenge > 0.0)
            {
                dZuflussProMeter = dZufluss / dSummLaenge;
            }

            foreach (RohrDO rohr in liste)
            {
                EinzeleinleiterDO einleiter = this.GetEinleiter(rohr);
                einleiter.Herkunft = EHerkunft.Zufluss;
                einleiter.Abwasserart = AbwasserArt;
                einleiter.Zeitmuster = strZeitmuster;
                einleiter.Kommentar = Resources.VomEinleiterAssistentErzeugt;
                einleiter.StrasseRef = rohr.StrasseRef;
                if (Verteilung == EVerteilung.Laengenproportional)
                {
                    einleiter.Zufluss = einleiter.ZuflussModell = ((double)rohr.Laenge * dZuflussProMeter);
                }
                else
                {
                    einleiter.Zufluss = einleiter.ZuflussModell = dZuflussProRohr;
                }
                this.SetEinleiterPosition(rohr, einleiter);
            }
        }

        /// <summary>
        /// Suche nach einem Einzeleinleiter am Rohr anhand des Rohrnamens
        /// </summary>
        /// <param name="rohr">Das Rohr, für welchen der Einzeleinleiters ermittelt 
        /// oder erstellt werden soll</param>
        /// <returns>Einzeleinleiter-Referenz</returns>
        private EinzeleinleiterDO GetEinleiter(RohrDO rohr)
        {
            EinzeleinleiterDO retVal = null;
            // Names take the form pipe name + "_EEL" + a counter starting at 1.
            string strRohrname = rohr.Name + "_EEL";
            // Only dischargers already referenced by this pipe are checked for name clashes.
            List<BusinessEntity> einleiten = rohr.ListRefs.Where(d => d is EinzeleinleiterDO).ToList();
            bool blExist = true;
            int index = 1;
            // Tries suffixes 1, 2, … until a name is free. For pipe "R7" holding "R7_EEL1" and
            // "R7_EEL2", the result is "R7_EEL3". An existing discharger is never returned; a new
            // one is always made.
            while (blExist)
            {
                string strName = strRohrname + index.ToString();
                var vorhandener = einleiten.Find(el => el.Name == strName);
                if (vorhandener == null)
                {
                    blExist = false;
                    //Einzeleinleiter wird als GUID Element erstellt (id == null) und wird somit 
                    //sofort beim Speichern in die Datenbank geschrieben und muss somit nicht
                    //explizit der Liste hinzugefügt werden
                    retVal = this.m_extranSystem.GetByName<EinzeleinleiterDO>(strName, true);
                    // Links the new discharger back to its pipe.
                    retVal.RohrRef = rohr;
                }
                index++;
            }
            return retVal;
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            this.currentPage.Previous();
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Answering No keeps the wizard open with nothing changed.
            if (MessageBox.Show(this, Properties.Resources.FrageWirklichAbbrechen, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            // The dialog result is set before closing so the caller of ShowDialog sees Cancel.
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Closes without asking and without setting DialogResult.
        /// </summary>
        public void CloseAssistant()
        {
            this.Close();
        }

        private void FrmEinleiterAssistent_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help file at this wizard's topic id.
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile,
                HelpNavigator.TopicId, Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.EinzeleinleiterAssistent);
        }
    }
}
