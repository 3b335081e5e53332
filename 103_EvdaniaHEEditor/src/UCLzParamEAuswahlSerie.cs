/*
 * Lets the user generate a series of model rains from the current LangzeitParametersatzDO. Its
 * internal Init methods fill the year boxes from the referenced rain series and set the radio
 * buttons and enabled inputs from ArtEreignisauswahl. They also enable the generate button only
 * when a series is referenced. Radio changes write the chosen selection kind back into the entity,
 * and the button hands generation to the parent form through IFrmLangzeitParametersatz.
 */
using System;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Properties;
using Evdania.IO;

namespace Evdania.HE_Editor
{
  public partial class UCLzParamEAuswahlSerie : Evdania.Gui.Forms.EvdaniaControlContainer
  {
    public UCLzParamEAuswahlSerie()
    {
      InitializeComponent();
    }

    internal void InitRegenreihe()
    {
      if (this.CurrentEntity != null)
      {
        LangzeitParametersatzDO lzps = (LangzeitParametersatzDO)this.CurrentEntity;
        if (lzps.RegenreiheRef != null)
        {
          // Only the year part of series start and end is shown.
          txtVon.Text = lzps.RegenreiheRef.Regenbeginn.Year.ToString();
          txtBis.Text = lzps.RegenreiheRef.Regenende.Year.ToString();
        }
        else
        {
          // Without a reference the boxes are cleared, so years from a previously shown set do not
          // remain.
          txtVon.Text = "";
          txtBis.Text = "";
        }
      }
    }

    internal void InitArtEreignisauswahl()
    {
      if (this.CurrentEntity != null)
      {
        LangzeitParametersatzDO lzps = (LangzeitParametersatzDO)this.CurrentEntity;

        switch (lzps.ArtEreignisauswahl)
        {
          case EArtEreignisauswahl.Ueberstauhaeufigkeit:
            ucUeberstauhaeufigkeit.Enabled = true;
            ucMindestregensumme.Enabled = false;
            // Checking the radio also raises rbUeberstauhaeufigkeit_CheckedChanged, which writes
            // the same value back to the entity.
            rbUeberstauhaeufigkeit.Checked = true;
            break;
          case EArtEreignisauswahl.Mindestregensumme:
            ucUeberstauhaeufigkeit.Enabled = false;
            ucMindestregensumme.Enabled = true;
            rbGrenzwertmethode.Checked = true;
            break;
          // Any other value leaves the controls as they were.
          default:
            break;
        }
      }
    }

    private void rbUeberstauhaeufigkeit_CheckedChanged(object sender, EventArgs e)
    {
      if (this.CurrentEntity != null)
      {
        LangzeitParametersatzDO lzps = (LangzeitParametersatzDO)this.CurrentEntity;
        // Both radio buttons share this handler. It reads which one is checked rather than the
        // sender, and leaves the entity unchanged if neither is.
        if (rbUeberstauhaeufigkeit.Checked)
          lzps.ArtEreignisauswahl = EArtEreignisauswahl.Ueberstauhaeufigkeit;
        else if (rbGrenzwertmethode.Checked)
          lzps.ArtEreignisauswahl = EArtEreignisauswahl.Mindestregensumme;
      }
    }

    /// <summary>
    /// Setzt den aktuellen Enabled-Status des Buttons "Erzeugen"
    /// </summary>
    internal void InitButtonErzeugen()
    {
      if (this.CurrentEntity != null)
      {
        LangzeitParametersatzDO lzps = (LangzeitParametersatzDO)this.CurrentEntity;
        // Generation needs a referenced rain series; without an entity the button is disabled as
        // well.
        if (lzps.RegenreiheRef != null)
          btnErzeugenSerie.Enabled = true;
        else
          btnErzeugenSerie.Enabled = false;
      }
      else
        btnErzeugenSerie.Enabled = false;

    }

    /// <summary>
    /// There is no check here; whether the button can be clicked depends on InitButtonErzeugen.
    /// </summary>
    private void btnErzeugenSerie_Click(object sender, EventArgs e)
    {
      // Modellregenerzeugung starten
      ((IFrmLangzeitParametersatz)this.ParentForm).DoSerieErzeugen();
    }
  }
}
