/*
 * Loads project-level options from an Extran system into the dialog and writes them back. The
 * constructor copies the project name, three flag variables stored as text ("0" for off), a
 * comment variable and the error criteria into the controls. OK writes every value back into the
 * same system object and closes. Abort and Help change nothing. In the slope field, the value "10"
 * stands for the unchecked state: unchecking the box resets the text to "10", and a stored 10
 * loads as unchecked.
 */
using System;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
  /// <summary>
  /// Dialog zur Auswahl erweiterter Optionen
  /// </summary>
  public partial class FrmOptionen : FrmBasis
  {
    /// <summary>
    /// Set once in the constructor and shared by the OK handler, which writes the edited values
    /// back into this object.
    /// </summary>
    private ExtranSystem extranSystem;

    /// <summary>
    /// Initialisiert eine neue Instanz der FrmOptionen Klasse.
    /// </summary>
    public FrmOptionen(Business.Framework.EvdaniaSystem evdaniaSystem)
    {
      InitializeComponent();
      // The caller must pass an ExtranSystem. With any other type the `as` cast yields null, and
      // the next line throws.
      extranSystem = evdaniaSystem as ExtranSystem;
      txtProjektbezeichnung.Text = extranSystem.Projektbezeichnung;
      // The three flag variables share one rule. A missing variable or an Inhalt of exactly "0"
      // leaves the box unchecked. Any other content, such as "1", checks it.
      var vdo = extranSystem.GetByName<VariablenDO>(HelperClassGeneral.HystemExperte);
      if (vdo == null)
      {
        chkHystemExperte.Checked = false;
      }
      else
      {
        if (vdo.Inhalt == "0")
        {
          chkHystemExperte.Checked = false;
        }
        else
        {
          chkHystemExperte.Checked = true;
        }
      }
      vdo = extranSystem.GetByName<VariablenDO>(HelperClassGeneral.ExtranExperte);
      if (vdo == null)
      {
        chkExtranExperte.Checked = false;
      }
      else
      {
        if (vdo.Inhalt == "0")
        {
          chkExtranExperte.Checked = false;
        }
        else
        {
          chkExtranExperte.Checked = true;
        }
      }
      vdo = extranSystem.GetByName<VariablenDO>(HelperClassGeneral.Erweiterungen);
      if (vdo == null)
      {
        chkShowErweiterungen.Checked = false;
      }
      else
      {
        if (vdo.Inhalt == "0")
        {
          chkShowErweiterungen.Checked = false;
        }
        else
        {
          chkShowErweiterungen.Checked = true;
        }
      }
      // If no comment variable exists, the text box keeps its designer default.
      vdo = extranSystem.GetByName<VariablenDO>(HelperClassGeneral.Kommentar);
      if (vdo != null)
      {
        txtKommentar.Text = vdo.Inhalt;
      }

      // The result depends on ToString under the current culture. For example, 10.0 becomes "10",
      // while 2.5 becomes "2,5" under a German culture.
      txtGefaelle.Text    = extranSystem.Fehlerkriterien.GefaelleWarnung.ToString();
      // Enabled is set first, and Checked takes the same value. A stored 10 gives "10", so both
      // are false. A stored 5 gives "5", so both are true.
      chkGefaelle.Checked = txtGefaelle.Enabled = txtGefaelle.Text != "10";
      chkHochpunkt.Checked = extranSystem.Fehlerkriterien.HochpunktWarnung;
      chkTiefpunkt.Checked = extranSystem.Fehlerkriterien.TiefpunktWarnung;
      chkAbsturz.Checked = extranSystem.Fehlerkriterien.AbsturzWarnung;
      chkAnfangsgefaelle.Checked = extranSystem.Fehlerkriterien.AnfangsgefaelleWarnung;
      chkEndpunkt.Checked = extranSystem.Fehlerkriterien.EndpunktWarnung;
      chkLaenge.Checked = extranSystem.Fehlerkriterien.LaengeInfo;
      chkTiefliegendeSchachtsohle.Checked = extranSystem.Fehlerkriterien.TiefliegendeSchachtsohleWarnung;
    }

    /// <summary>
    /// Each flag variable is written as "1" or "0", the same encoding the constructor reads.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      extranSystem.Projektbezeichnung = txtProjektbezeichnung.Text;
      //Hystem-Experte
      var vdo = extranSystem.GetByName<VariablenDO>(HelperClassGeneral.HystemExperte, true);
      if (chkHystemExperte.Checked)
      {
        vdo.Inhalt = "1";
      }
      else
      {
        vdo.Inhalt = "0";
      }
      //Extran-Experte
      vdo = extranSystem.GetByName<VariablenDO>(HelperClassGeneral.ExtranExperte, true);
      if (chkExtranExperte.Checked)
      {
        vdo.Inhalt = "1";
      }
      else
      {
        vdo.Inhalt = "0";
      }
      //Zeige Erweiterungen
      vdo = extranSystem.GetByName<VariablenDO>(HelperClassGeneral.Erweiterungen, true);
      if (chkShowErweiterungen.Checked)
      {
        vdo.Inhalt = "1";
      }
      else
      {
        vdo.Inhalt = "0";
      }
      //Kommentar
      vdo = extranSystem.GetByName<VariablenDO>(HelperClassGeneral.Kommentar, true);
      vdo.Inhalt = txtKommentar.Text;

      // TryParse uses the current culture. If the text does not parse, for example "abc",
      // GefaelleWarnung keeps its previous value.
      double gefaelle = 10;
      if (double.TryParse(txtGefaelle.Text, out gefaelle))
      {
        extranSystem.Fehlerkriterien.GefaelleWarnung = gefaelle;
      }
      extranSystem.Fehlerkriterien.HochpunktWarnung = chkHochpunkt.Checked;
      extranSystem.Fehlerkriterien.TiefpunktWarnung = chkTiefpunkt.Checked;
      extranSystem.Fehlerkriterien.AbsturzWarnung = chkAbsturz.Checked;
      extranSystem.Fehlerkriterien.AnfangsgefaelleWarnung = chkAnfangsgefaelle.Checked;
      extranSystem.Fehlerkriterien.EndpunktWarnung = chkEndpunkt.Checked;
      extranSystem.Fehlerkriterien.LaengeInfo = chkLaenge.Checked;
      extranSystem.Fehlerkriterien.TiefliegendeSchachtsohleWarnung = chkTiefliegendeSchachtsohle.Checked;
      Close();
    }

    private void btnAbort_Click(object sender, EventArgs e)
    {
      Close();
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile,
        HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.EigenschaftenModellDB);
    }

    /// <summary>
    /// Unchecking disables the field and resets it to "10", so OK then stores 10.
    /// </summary>
    private void chkGefaelle_CheckedChanged(object sender, EventArgs e)
    {
      txtGefaelle.Enabled = ((CheckBox)sender).Checked;
      if (!txtGefaelle.Enabled)
      {
        txtGefaelle.Text = "10";
      }
    }
  }
}
