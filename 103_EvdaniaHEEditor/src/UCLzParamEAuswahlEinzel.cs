/*
 * Lets the user create a single model rain from the current long-term parameter set. The generate
 * button first looks for Schacht and Speicherschacht objects that lack either of the two
 * SchachtLangzeitExt_Zul…haeufigkeit values. If any are found, it lists them in a yes/no message,
 * and on Yes it sets their Bebauungsklasse to BebKl_Mittel; on No nothing is generated. If rbRRneu
 * is checked, the name typed into tbRegenreihe replaces the set's Regenreihe. The parent form,
 * which must implement IFrmLangzeitParametersatz, then runs the generation.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Properties;

namespace Evdania.HE_Editor
{
  public partial class UCLzParamEAuswahlEinzel : Evdania.Gui.Forms.EvdaniaControlContainer
  {
    public UCLzParamEAuswahlEinzel()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The steps run in a fixed order: entity guard, missing-value check with possible abort, name
    /// transfer, then generation. Answering No returns before the series name is written or
    /// generation starts.
    /// </summary>
    private void btnErzeugenEinzel_Click(object sender, EventArgs e)
    {
      if (this.CurrentEntity == null)
        return;

      LangzeitParametersatzDO lzps = this.CurrentEntity as LangzeitParametersatzDO;

      // Prüfen, ob bei mindestens einem Schacht/Speicherschacht die Häufigkeiten fehlen
      var list_sch = CurrentEntity.EvdaniaSystem.GetList<SchachtDO>(s => (s.SchachtLangzeitExt_ZulUeberstauhaeufigkeit == null
                                                                  || s.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit == null));

      // Storage shafts use the same filter as shafts: one null value out of the two is enough to
      // list an object.
      var list_spsch = CurrentEntity.EvdaniaSystem.GetList<SpeicherschachtDO>(s => (s.SchachtLangzeitExt_ZulUeberstauhaeufigkeit == null
                                                                        || s.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit == null));


      // ggf. Bebauungsklasse auf Default-Wert setzen
      if (list_sch != null && list_sch.Count > 0 || list_spsch != null && list_spsch.Count > 0)
      {
        StringBuilder sbMessage = InitFehlermeldung();
        StringBuilder schList = new StringBuilder();

        if (list_sch != null && list_sch.Count > 0)
        {
          // Texte anpassen
          if (list_sch.Count == 1)
          {
            // With exactly one shaft the message names it. With more, only the count is inserted;
            // for example, three shafts give the plural text filled with "3".
            schList.Append(String.Format(Evdania.HE_Editor.Properties.Resources.LZInfoSchachtMissingVal_2,
                                          list_sch.First().Name));
          }
          else
            schList.Append(String.Format(Evdania.HE_Editor.Properties.Resources.LZInfoSchaechteMissingVal_2, list_sch.Count.ToString()));
        }

        if (list_spsch != null && list_spsch.Count > 0)
        {
          // The line break is added only when a shaft line was already written, so a
          // storage-shaft-only message has no leading blank line.
          if (schList.Length > 0)
            schList.Append("\n");
          if (list_spsch.Count == 1)
          {
            schList.Append(String.Format(Evdania.HE_Editor.Properties.Resources.LZInfoSpeicherschachtMissingVal_2, list_spsch.First().Name));
          }
          else
            schList.Append(String.Format(Evdania.HE_Editor.Properties.Resources.LZInfoSpeicherschaechteMissingVal_2, list_spsch.Count.ToString()));
        }

        sbMessage.Append(schList);
        sbMessage.Append("\n\n");
        sbMessage.Append(Evdania.HE_Editor.Properties.Resources.LZFrageDefaultHaeufigkeitSetzen);
        // The message is the header and blank line from InitFehlermeldung, then the shaft and
        // storage shaft lines, a blank line and the question.
        DialogResult answer = MessageBox.Show(sbMessage.ToString(), Evdania.HE_Editor.Properties.Resources.FehlendeDaten, MessageBoxButtons.YesNo);
        if (answer == DialogResult.Yes)
        {
          this.Cursor = Cursors.WaitCursor;
          if (list_sch != null)
          {
            foreach (SchachtDO sch in list_sch)
            {
              // Only the Bebauungsklasse is assigned here; the null frequency properties that
              // caused the listing are not set in this method.
              sch.SchachtLangzeitExt_Bebauungsklasse = EBebauungsklasse.BebKl_Mittel;
            }
          }

          if (list_spsch != null)
          {
            foreach (SpeicherschachtDO sch in list_spsch)
            {
              sch.SchachtLangzeitExt_Bebauungsklasse = EBebauungsklasse.BebKl_Mittel;
            }
          }

          this.Cursor = Cursors.Default;
        }
        else
          return;
      }

      // falls eine neue Regenreihe angelegt wird: Regenreihenname aus der Textbox nehmen
      if (rbRRneu.Checked)
        lzps.Regenreihe = tbRegenreihe.Text;

      // Modellregenerzeugung starten
      ((IFrmLangzeitParametersatz)this.ParentForm).DoEinzelErzeugen();
    }

    ///******************************
    /// private Funktionen  
    ///******************************

    private StringBuilder InitFehlermeldung()
    {
      // Returns a fresh builder that already holds the missing-data header and a blank line, so
      // the caller appends details directly.
      StringBuilder sbMessage = new StringBuilder();
      sbMessage.Append(Evdania.HE_Editor.Properties.Resources.LZModellregenErz_DatenFehlen);
      sbMessage.Append("\n\n");
      return sbMessage;
    }

    private void rbRRneu_CheckedChanged(object sender, EventArgs e)
    {
      // This fires both when rbRRneu becomes checked and when it loses its check to
      // rbRRueberschreiben, so the visibility follows either change.
      SetRegenreiheControlsVisible();
    }

    /// <summary>
    /// Die Eingabefelder für den Regenreihennamen werden je nach
    /// angekreuztem Radiobutton sichtbar oder nicht sichtbar
    /// </summary>
    private void SetRegenreiheControlsVisible()
    {
      ((Control)ucRegenreihe).Visible = !rbRRneu.Checked;
      // Exactly one name input is visible: the reference combo when an existing series is
      // overwritten, the text box when a new one is named.
      tbRegenreihe.Visible = rbRRneu.Checked;
    }

    private void UCLzParamEAuswahlEinzel_VisibleChanged(object sender, EventArgs e)
    {
    }
  }
}
