/*
 * Before single-run generation of a long-term parameter set, finds every shaft, storage shaft and
 * infiltration element that lacks either permitted frequency value, then hands generation to the
 * parent form. If any are found, a message names the single element or gives the count for each
 * type. On Yes it sets the building class to ltImport on each of them, and on No generation is
 * abandoned. Two radio buttons choose between an existing rain series and a typed new name, and
 * only the control for the chosen mode is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
    public partial class UCLzParamEAuswahlEinzel : EvdaniaControlContainer
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public UCLzParamEAuswahlEinzel()
        {
            InitializeComponent();
        }

        private void btnErzeugenEinzel_Click(object sender, EventArgs e)
        {
            // Without a current entity nothing is checked or generated.
            if (CurrentEntity == null)
            {
                return;
            }
            LangzeitParametersatzDO currentEntity = CurrentEntity as LangzeitParametersatzDO;

            // MODELLREGEN 36
	        // Die Bebauungsklasse gehört jetzt zu den Schachtdaten und muss unter Umständen dort anstatt im Parametersatz gesetzt werden.
            // Auch für Speicherschächte und Versickerungselemente muss ggf. die Bebauungsklasse gesetzt werden.
            List<SchachtDO> listSchaechte = CurrentEntity.EvdaniaSystem.GetList<SchachtDO>(delegate (SchachtDO s)
            {
                // An element qualifies when either frequency value is unset. The same test is
                // applied to all three types below.
                return (!(s.SchachtLangzeitExt_ZulUeberstauhaeufigkeit.HasValue) || !(s.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.HasValue));
            });
            List<SpeicherschachtDO> listSpeicherSchaechte = CurrentEntity.EvdaniaSystem.GetList<SpeicherschachtDO>(delegate (SpeicherschachtDO s)
            {
                return (!(s.SchachtLangzeitExt_ZulUeberstauhaeufigkeit.HasValue) || !(s.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.HasValue));
            });
            List<VersickerungselementDO> listVersickerungen = CurrentEntity.EvdaniaSystem.GetList<VersickerungselementDO>(delegate (VersickerungselementDO s)
            {
                return (!(s.SchachtLangzeitExt_ZulUeberstauhaeufigkeit.HasValue) || !(s.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.HasValue));
            });
            // One nonempty list is enough to show the prompt.
            if ((listSchaechte != null && listSchaechte.Count > 0) || (listSpeicherSchaechte != null && listSpeicherSchaechte.Count > 0) || (listVersickerungen != null && listVersickerungen.Count > 0))
            {
                StringBuilder fehlerMeldung = InitFehlermeldung();
                StringBuilder auswahl = new StringBuilder();
                // One element is named and two or more are reported by count. For example, one
                // shaft S1 and three infiltration elements give the shaft line with S1, a newline,
                // and then the infiltration line with 3.
                if (listSchaechte != null && listSchaechte.Count > 0) {
                    if (listSchaechte.Count == 1)
                    {
                        auswahl.Append(string.Format(Properties.Resources.LZInfoSchachtMissingVal_2, listSchaechte.First().Name));
                    }
                    else
                    {
                        auswahl.Append(string.Format(Properties.Resources.LZInfoSchaechteMissingVal_2, listSchaechte.Count.ToString()));
                    }
                }
                if (listSpeicherSchaechte != null && listSpeicherSchaechte.Count > 0) {
                    // The separator is added only after an earlier line, so the list never starts
                    // with a blank line.
                    if (auswahl.Length > 0)
                    {
                        auswahl.Append("\n");
                    }
                    if (listSpeicherSchaechte.Count == 1)
                    {
                        auswahl.Append(string.Format(Properties.Resources.LZInfoSpeicherschachtMissingVal_2, listSpeicherSchaechte.First().Name));
                    }
                    else
                    {
                        auswahl.Append(string.Format(Properties.Resources.LZInfoSpeicherschaechteMissingVal_2, listSpeicherSchaechte.Count.ToString()));
                    }
                }
                if (listVersickerungen != null && listVersickerungen.Count > 0) {
                    if (auswahl.Length > 0)
                    {
                        auswahl.Append("\n");
                    }
                    if (listVersickerungen.Count == 1)
                    {
                        auswahl.Append(string.Format(Properties.Resources.LZInfoVersickerungselementMissingVal_2, listVersickerungen.First().Name));
                    }
                    else
                    {
                        auswahl.Append(string.Format(Properties.Resources.LZInfoVersickerungselementeMissingVal_2, listVersickerungen.Count.ToString()));
                    }
                }

                fehlerMeldung.Append(auswahl);
                fehlerMeldung.Append("\n\n");
                fehlerMeldung.Append(Properties.Resources.LZFrageDefaultHaeufigkeitSetzen);
                // Only Yes continues, and the class is set on every listed element before
                // generation is called.
                if (MessageBox.Show(fehlerMeldung.ToString(), Properties.Resources.FehlendeDaten, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Cursor = Cursors.WaitCursor;
                    if (listSchaechte != null) {
                        foreach (SchachtDO s in listSchaechte)
                        {
                            s.SchachtLangzeitExt_Bebauungsklasse = EBebauungsklasse.ltImport;
                        }
                    }
                    if (listSpeicherSchaechte != null) {
                        foreach (SpeicherschachtDO s in listSpeicherSchaechte)
                        {
                            s.SchachtLangzeitExt_Bebauungsklasse = EBebauungsklasse.ltImport;
                        }
                    }
                    if (listVersickerungen != null) {
                        foreach (VersickerungselementDO s in listVersickerungen)
                        {
                            s.SchachtLangzeitExt_Bebauungsklasse = EBebauungsklasse.ltImport;
                        }
                    }
                    Cursor = Cursors.Default;
                }
                else
                {
                    // Declining stops here: Regenreihe is left unchanged and DoEinzelErzeugen is
                    // not called.
                    return;
                }
            }

            // In new-series mode the typed name becomes Regenreihe before generation. Otherwise
            // the value bound through ucRegenreihe is left as it is.
            if (rbRRneu.Checked)
            {
                currentEntity.Regenreihe = tbRegenreihe.Text;
            }
            (ParentForm as IFrmLangzeitParametersatz).DoEinzelErzeugen();
        }

        /// <summary>
        /// Gibt das Konstrukt für die Fehlermeldung bzgl. der fehlenden Häufigkeitsparameter für Modellregenszenario36 zurück (wurde in der btnErzeugenEinzel_Click-Methode ausgelagert).
        /// </summary>
        private StringBuilder InitFehlermeldung()
        {
            // The header is followed by a blank line, and the caller appends the per-type lines
            // and the question.
            StringBuilder fehlerMeldung = new StringBuilder();
            fehlerMeldung.Append(Properties.Resources.LZModellregenErz_DatenFehlen);
            fehlerMeldung.Append("\n\n");
            return fehlerMeldung;
        }

        /// <summary>
        /// Radio buttons in one container uncheck each other, so this also fires when
        /// rbRRueberschreiben is selected, keeping the visibility in step with both buttons.
        /// </summary>
        private void rbRRneu_CheckedChanged(object sender, EventArgs e)
        {
            SetRegenreiheControlsVisible();
        }

        /// <summary>
        /// Sets visibility of Regenreihe AppControl and its naming textbox.
        /// </summary>
        private void SetRegenreiheControlsVisible()
        {
            // Exactly one of the two is visible: the combo for an existing series or the textbox
            // for a new name.
            ucRegenreihe.Visible = !rbRRneu.Checked;
            tbRegenreihe.Visible = rbRRneu.Checked;
        }

        private void UCLzParamEAuswahlEinzel_VisibleChanged(object sender, EventArgs e)
        {
            // This runs each time the control becomes visible and marks the three inputs with
            // NotOptionalColor. Hiding the control does not reset the colour.
            if (Visible)
            {
                ucKostraDatensatzEinzel.BackColor = EvdaniaUserControl.NotOptionalColor;
                ucRegenreihe.BackColor = EvdaniaUserControl.NotOptionalColor;
                tbRegenreihe.BackColor = EvdaniaUserControl.NotOptionalColor;
            }
        }
    }
}
