/*
 * Binds a long-term parameter set (the LangzeitParametersatzDO held in CurrentEntity) to the
 * controls for picking a rain series and an event-selection method, and enables the series button
 * only when the entity is complete enough. InitRegenreihe shows the year range of the referenced
 * rain series. InitArtEreignisauswahl sets the radio buttons and enables just the inputs of the
 * stored method, then recomputes the button state through InitButtonErzeugen. Radio-button changes
 * write the chosen method back to the entity, and the button passes the work to the parent form.
 */
using Evdania.Extran.Data.DataObjects;
using System;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class UCLzParamEAuswahlSerie : Gui.Forms.EvdaniaControlContainer
    {
        public UCLzParamEAuswahlSerie()
        {
            InitializeComponent();
        }

        public void InitRegenreihe()
        {
            if (CurrentEntity != null)
            {
                LangzeitParametersatzDO lzParSatz = CurrentEntity as LangzeitParametersatzDO;
                if (lzParSatz.RegenreiheRef != null)
                {
                    // The plain text boxes show only the year parts of the series start and end,
                    // e.g. a series from 1995 to 2020 shows "1995" and "2020".
                    txtVon.Text = lzParSatz.RegenreiheRef.Regenbeginn.Year.ToString();
                    txtBis.Text = lzParSatz.RegenreiheRef.Regenende.Year.ToString();
                }
                else
                {
                    txtVon.Text = "";
                    txtBis.Text = "";
                }
                this.ucRegenreihe.BackColor = Gui.Forms.EvdaniaUserControl.NotOptionalColor;
            }
        }

        public void InitArtEreignisauswahl()
        {
            if (CurrentEntity != null)
            {
                LangzeitParametersatzDO lzParSatz = CurrentEntity as LangzeitParametersatzDO;

                // All four method-specific inputs are disabled first, so switching methods never
                // leaves a previous method's field enabled. Any method value not named in the
                // switch leaves all four disabled.
                this.ucUeberstauhaeufigkeit.Enabled = false;
                this.ucMindestregensumme.Enabled = false;
                this.ucKostraDatensatz.Enabled = false;
                this.ucMinWiederkehrzeit.Enabled = false;

                switch (lzParSatz.ArtEreignisauswahl)
                {
                    case EArtEreignisauswahl.Ueberstauhaeufigkeit:
                        this.ucUeberstauhaeufigkeit.Enabled = true;
                        // Setting Checked can raise ArtEreignisauswahl_CheckedChanged, which
                        // writes this same method back to the entity, so the round trip leaves it
                        // unchanged.
                        this.rbUeberstauhaeufigkeit.Checked = true;
                        break;

                    case EArtEreignisauswahl.Grenzwertmethode:
                        this.ucMindestregensumme.Enabled = true;
                        this.rbGrenzwertmethode.Checked = true;
                        break;

                    case EArtEreignisauswahl.KostraStatistik:
                        this.ucKostraDatensatz.Enabled = true;
                        this.ucMinWiederkehrzeit.Enabled = true;
                        this.rbKostraStatistik.Checked = true;
                        break;

                    default:
                        break;
                }

                // The button's enabled state depends on the method, so it is recomputed after the
                // method is shown.
                this.InitButtonErzeugen();
            }
        }


        /// <summary>
        /// Wired to all three radio buttons. It fires for both the button losing and the button
        /// gaining the check, and the if/else chain stores whichever is checked at that moment.
        /// </summary>
        private void ArtEreignisauswahl_CheckedChanged(object sender, EventArgs e)
        {
            if (CurrentEntity != null)
            {
                LangzeitParametersatzDO lzParSatz = CurrentEntity as LangzeitParametersatzDO;
                if (rbUeberstauhaeufigkeit.Checked)
                    lzParSatz.ArtEreignisauswahl = EArtEreignisauswahl.Ueberstauhaeufigkeit;
                else if (rbGrenzwertmethode.Checked)
                    lzParSatz.ArtEreignisauswahl = EArtEreignisauswahl.Grenzwertmethode;
                else if (rbKostraStatistik.Checked)
                    lzParSatz.ArtEreignisauswahl = EArtEreignisauswahl.KostraStatistik;
            }
        }

        public void InitButtonErzeugen()
        {
            if (CurrentEntity != null)
            {
                LangzeitParametersatzDO lzParSatz = CurrentEntity as LangzeitParametersatzDO;
                if (lzParSatz.RegenreiheRef != null)
                {
                    if (lzParSatz.ArtEreignisauswahl == EArtEreignisauswahl.KostraStatistik)
                    {
                        // KostraStatistik needs a KOSTRA data set, a minimum recurrence time and a
                        // passing rule check. The other methods need only a rain series: with a
                        // series set and Grenzwertmethode chosen, the button is enabled whatever
                        // Mindestregensumme holds.
                        bool isValidMinWiederkehrzeit = LangzeitParametersatzDO.ruleLangzeitParametersatzMindestWiederkehrzeit.IsValid(lzParSatz);
                        btnErzeugenSerie.Enabled = lzParSatz.KostraDatensatzRef != null && lzParSatz.MindestWiederkehrzeit != null
                            && isValidMinWiederkehrzeit;
                    }
                    else
                    {
                        btnErzeugenSerie.Enabled = true;
                    }
                }
                else
                {
                    btnErzeugenSerie.Enabled = false;
                }
            }
            else
            {
                btnErzeugenSerie.Enabled = false;
            }
        }

        /// <summary>
        /// The control must sit inside a form implementing IFrmLangzeitParametersatz, which
        /// performs the actual series generation.
        /// </summary>
        private void btnErzeugenSerie_Click(object sender, EventArgs e)
        {
            (ParentForm as IFrmLangzeitParametersatz).DoSerieErzeugen();
        }
    }
}
