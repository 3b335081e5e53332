/*
 * A user control that edits one labelling settings object: it loads that object's values into
 * check boxes, masked text boxes, combo boxes, radio buttons and a colour picker, then writes
 * every change straight back from event handlers. There is no separate apply step. The change
 * handlers are attached inside InitializeComponent, so loading values during construction already
 * raises some of them and writes the loaded or fallback values back into the object. Text fields
 * are committed on LostFocus rather than per keystroke. The "draw labels" check box switches the
 * other settings on or off.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Basestructures;

namespace Evdania.Gips.LangzeitThemenplan.controls
{
  public partial class CtrlLzBeschriftung : UserControl
  {
    /// <summary>
    /// Settings being edited; every handler below writes directly into this object.
    /// </summary>
    private LzThemaBeschriftung _beschriftung;

    #region constructors

    /// <summary>
    /// The object is stored before InitializeComponent and Init, because the handlers raised while
    /// the values load read and write it. The group combo box is filled before Init so that the
    /// stored group name can be looked up in it.
    /// </summary>
    public CtrlLzBeschriftung(LzThemaBeschriftung beschriftung)
    {
      _beschriftung = beschriftung;
      InitializeComponent();
      gruppenComboBox2.FillComboBox(LzThemenContainer.Instance);
      gruppenComboBox2.Update();
      Init();
    }

    #endregion constructors

    /// <summary>
    /// LostFocus handlers are attached after the values are loaded, so they only parse text the
    /// user has edited.
    /// </summary>
    private void Init()
    {
      InitCtrlWithDefaultValues();

      mtbEditXOffset.LostFocus += mtbEditX_LostFocus;
      mtbEditYOffset.LostFocus += mtbEditY_LostFocus;
      mtbHoehenfaktor.LostFocus += mtbHoehenfaktor_LostFocus;
      mtbBreitenfaktor.LostFocus += mtbBreitenfaktor_LostFocus;
      mtbZeilenabstand.LostFocus += mtbZeilenabstand_LostFocus;
    }

    private void InitCtrlWithDefaultValues()
    {
      chkBeschriftungZeichnen.Checked = _beschriftung.ZeichneBeschriftung;
      chkBeschriftungsanzeiger.Checked = _beschriftung.ZeichneBeschriftungsanzeiger;
      chkZeichneAufStandardLayer.Checked = _beschriftung.ZeichneAufStandardLayer;

      mtbEditYOffset.Text = _beschriftung.OffsetY.ToString();
      mtbEditXOffset.Text = _beschriftung.OffsetX.ToString();
      mtbHoehenfaktor.Text = _beschriftung.TextHoehenFaktor.ToString();
      mtbBreitenfaktor.Text = _beschriftung.TextBreitenFaktor.ToString();
      mtbZeilenabstand.Text = _beschriftung.TextZeilenAbstandFaktor.ToString();
      ctrlColorPicker21.EvdaniaColor = _beschriftung.Farbe;

      // This only ever enables the controls. When ZeichneBeschriftung is false, the loop changes
      // nothing.
      foreach (Control ctrl in grpBoxBeschriftung.Controls)
      {
        if (_beschriftung.ZeichneBeschriftung)
        {
          ctrl.Enabled = true;
        }
      }

      // Only true flags set Checked. The designer leaves these boxes unchecked, so a false flag
      // raises no event and the stored value stays as it is.
      if (_beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.AnzUeberstau])
      {
        chkUeberstauanzahl.Checked = true;
      }
      if (_beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.ZulUeberstauHaeuf])
      {
        chkUeberstauhaeufigkeitZul.Checked = true;
      }
      if (_beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.VorhUeberstauHaeuf])
      {
        chkUeberstauhaeufigkeit.Checked = true;
      }
      if (_beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.MaxUeberstauVol])
      {
        chkUeberstauVolMax.Checked = true;
      }
      if (_beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.MittlUeberstauVol])
      {
        chkUeberstauVolMittl.Checked = true;
      }
      if (_beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.MittlUeberstauDauer])
      {
        chkUeberstauDauerMittl.Checked = true;
      }
      if (_beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.VorhEinstauHaeuf])
      {
        chkEinstauhaeufigkeit.Checked = true;
      }
      if (_beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.MittlEinstauDauer])
      {
        chkEinstaudauer.Checked = true;
      }
      if (_beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.AnzEinstau])
      {
        chkEinstauzahl.Checked = true;
      }
      if (_beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.Schacht])
      {
        chkSchachtname.Checked = true;
      }
      if (_beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.ZulUeberstauVol])
      {
        chkUeberstauVolZul.Checked = true;
      }

      // The stored layer name is added as an item so that it can be selected even if the sorted
      // list does not contain it yet. Selecting it raises SelectedIndexChanged, which writes the
      // same name back into LayerName.
      cmboBeschriftungsLayer.Items.Add(_beschriftung.LayerName);
      cmboBeschriftungsLayer.SelectedItem = _beschriftung.LayerName;

      rbAlleSchaechte.Checked = _beschriftung.ZeichneAlleSchaechte;
      // Both buttons sit in the same group box, so checking one unchecks the other and raises
      // rbAlleSchaechte_CheckedChanged with the matching value.
      rbSchachtGruppe.Checked = !rbAlleSchaechte.Checked;

      // If the stored group is not in the list, the first entry is selected, and the change
      // handler then overwrites Gruppe with it. Example: Gruppe "X" with items "A", "B" gives
      // index -1, then 0, so Gruppe becomes "A". With an empty list, Gruppe keeps its value.
      if (!string.IsNullOrWhiteSpace(_beschriftung.Gruppe) && gruppenComboBox2.Items.Count > 0)
      {
        int index = gruppenComboBox2.Items.IndexOf(_beschriftung.Gruppe);
        gruppenComboBox2.SelectedIndex = index != -1 ? index : 0;
      }
      else if (gruppenComboBox2.Items.Count > 0)
      {
        gruppenComboBox2.SelectedIndex = 0;
      }

      // As with the group, an unknown style falls back to the first entry, and that entry is
      // written back into Schriftstil by the change handler.
      if (!string.IsNullOrWhiteSpace(_beschriftung.Schriftstil))
      {
        int index = cmboSchriftstil.Items.IndexOf(_beschriftung.Schriftstil);
        cmboSchriftstil.SelectedIndex = index != -1 ? index : 0;
      }
      else if (cmboSchriftstil.Items.Count > 0)
      {
        cmboSchriftstil.SelectedIndex = 0;
      }

    }

    #region private eventHandler

    /// <summary>
    /// TryParse sets the out field to 0 when parsing fails, so unparsable text stores an offset of
    /// 0.
    /// </summary>
    private void mtbEditY_LostFocus(object sender, EventArgs e)
    {
      Int32.TryParse(mtbEditYOffset.Text, out _beschriftung.OffsetY);
    }

    private void mtbEditX_LostFocus(object sender, EventArgs e)
    {
      Int32.TryParse(mtbEditXOffset.Text, out _beschriftung.OffsetX);
    }

    /// <summary>
    /// The sender is skipped so the master check box stays usable; otherwise it would disable
    /// itself and could never be turned back on. grpBoxBeschriftung.Controls holds only direct
    /// children, so the controls inside groupBox1 are set explicitly after the loop.
    /// </summary>
    private void chkBeschriftungZeichnen_CheckedChanged(object sender, EventArgs e)
    {
      _beschriftung.ZeichneBeschriftung = (sender as CheckBox).Checked;
      chkZeichneAufStandardLayer.Enabled = _beschriftung.ZeichneBeschriftung;
      foreach (Control c in grpBoxBeschriftung.Controls)
      {
        if (!c.Equals(sender as CheckBox))
        {
          c.Enabled = _beschriftung.ZeichneBeschriftung;
        }
      }
      cmboSchriftstil.Enabled = _beschriftung.ZeichneBeschriftung;
      mtbEditXOffset.Enabled = _beschriftung.ZeichneBeschriftung;
      mtbEditYOffset.Enabled = _beschriftung.ZeichneBeschriftung;
      chkBeschriftungsanzeiger.Enabled = _beschriftung.ZeichneBeschriftung;
      mtbBreitenfaktor.Enabled = _beschriftung.ZeichneBeschriftung;
      mtbHoehenfaktor.Enabled = _beschriftung.ZeichneBeschriftung;
      mtbZeilenabstand.Enabled = _beschriftung.ZeichneBeschriftung;
    }

    /// <summary>
    /// Each of these check-box handlers writes one flag of BeschriftungsObjekte, indexed by the
    /// StauFeld value the box stands for. The same indices are read when the control loads.
    /// </summary>
    private void chkUeberstauanzahl_CheckedChanged(object sender, EventArgs e)
    {
      bool value = (sender as CheckBox).Checked;
      _beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.AnzUeberstau] = value;
    }

    private void chkUeberstauhaeufigkeitZul_CheckedChanged(object sender, EventArgs e)
    {
      bool value = (sender as CheckBox).Checked;
      _beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.ZulUeberstauHaeuf] = value;
    }
    private void chkUeberstauhaeufigkeit_CheckedChanged(object sender, EventArgs e)
    {
      bool value = (sender as CheckBox).Checked;
      _beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.VorhUeberstauHaeuf] = value;
    }
    private void chkUeberstauVolMax_CheckedChanged(object sender, EventArgs e)
    {
      bool value = (sender as CheckBox).Checked;
      _beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.MaxUeberstauVol] = value;
    }
    private void chkUeberstauVolMittl_CheckedChanged(object sender, EventArgs e)
    {
      bool value = (sender as CheckBox).Checked;
      _beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.MittlUeberstauVol] = value;
    }

    private void chkUeberstauVolZul_CheckedChanged(object sender, EventArgs e)
    {
      bool value = (sender as CheckBox).Checked;
      _beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.ZulUeberstauVol] = value;
    }

    private void chkUeberstauDauerMittl_CheckedChanged(object sender, EventArgs e)
    {
      bool value = (sender as CheckBox).Checked;
      _beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.MittlUeberstauDauer] = value;
    }
    private void chkEinstauhaeufigkeit_CheckedChanged(object sender, EventArgs e)
    {
      bool value = (sender as CheckBox).Checked;
      _beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.VorhEinstauHaeuf] = value;
    }
    private void chkEinstauzahl_CheckedChanged(object sender, EventArgs e)
    {
      bool value = (sender as CheckBox).Checked;
      _beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.AnzEinstau] = value;
    }
    private void chkEinstaudauer_CheckedChanged(object sender, EventArgs e)
    {
      bool value = (sender as CheckBox).Checked;
      _beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.MittlEinstauDauer] = value;
    }
    private void chkSchachtname_CheckedChanged(object sender, EventArgs e)
    {
      bool value = (sender as CheckBox).Checked;
      _beschriftung.BeschriftungsObjekte[(int)LzKnotenStauEreignis.StauFeld.Schacht] = value;
    }
    private void chkBeschriftungsanzeiger_CheckedChanged(object sender, EventArgs e)
    {
      bool value = (sender as CheckBox).Checked;
      _beschriftung.ZeichneBeschriftungsanzeiger = value;
    }

    /// <summary>
    /// Layer and colour are only editable while the standard layer is not used. A checked box
    /// disables the combo box, its label and the picker.
    /// </summary>
    private void chkZeichneAufStandardLayer_CheckedChanged(object sender, EventArgs e)
    {
      bool value = (sender as CheckBox).Checked;
      _beschriftung.ZeichneAufStandardLayer = value;
      cmboBeschriftungsLayer.Enabled = !value;
      lblBeschriftungsFarbe.Enabled = !value;
      ctrlColorPicker21.Enabled = !value;
    }

    /// <summary>
    /// The list is a DropDownList, so SelectedItem comes from the list's own entries.
    /// </summary>
    private void cmboSchriftstil_SelectedIndexChanged(object sender, EventArgs e)
    {
      Evdania.Acad.SchriftstilComboBox cmboSchriftstil = sender as Evdania.Acad.SchriftstilComboBox;
      _beschriftung.Schriftstil = cmboSchriftstil.SelectedItem.ToString();
    }

    private void cmboBeschriftungsLayer_SelectedIndexChanged(object sender, EventArgs e)
    {
      Evdania.Acad.LayerComboBox cmboLayer = sender as Evdania.Acad.LayerComboBox;
      _beschriftung.LayerName = cmboLayer.SelectedItem.ToString();
    }

    private void gruppenComboBox2_SelectedIndexChanged(object sender, EventArgs e)
    {
      _beschriftung.Gruppe = ((Evdania.Acad.GruppenComboBox)sender).SelectedItem.ToString();
    }

    private void groupBox5_Enter(object sender, EventArgs e)
    {

    }

    #endregion private eventHandler

    private void rbAlleSchaechte_CheckedChanged(object sender, EventArgs e)
    {
      bool value = ((RadioButton)sender).Checked;
      _beschriftung.ZeichneAlleSchaechte = value;
    }

    private void label2_Click(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Besides LostFocus, InitializeComponent also wires this to MaskInputRejected, so it runs when
    /// the mask rejects a keystroke. Parsing uses the current culture, like the ToString used when
    /// loading, so the decimal separator matches. Unparsable text stores 0.
    /// </summary>
    private void mtbHoehenfaktor_LostFocus(object sender, EventArgs e)
    {
      double.TryParse(mtbHoehenfaktor.Text, out _beschriftung.TextHoehenFaktor);
    }

    /// <summary>
    /// Like the height factor, this also runs on MaskInputRejected, and unparsable text stores 0.
    /// </summary>
    private void mtbBreitenfaktor_LostFocus(object sender, EventArgs e)
    {
      double.TryParse(mtbBreitenfaktor.Text, out _beschriftung.TextBreitenFaktor);
    }

    /// <summary>
    /// The stored line-spacing factor is clamped to the range 0.25 to 4. Unparsable text yields 0
    /// and therefore 0.25. For example, "10" stores 4 and "1.5" (in a culture using a point) stores
    /// 1.5.
    /// </summary>
    private void mtbZeilenabstand_LostFocus(object sender, EventArgs e)
    {
      double value;
      double.TryParse(mtbZeilenabstand.Text, out value);
      if (value < 0.25)
      {
        _beschriftung.TextZeilenAbstandFaktor = 0.25;
        return;
      }
      if (value > 4)
      {
        _beschriftung.TextZeilenAbstandFaktor = 4;
        return;
      }
      _beschriftung.TextZeilenAbstandFaktor = value;
    }

    /// <summary>
    /// The picker's current colour is copied into Farbe each time the picker reports a change.
    /// </summary>
    private void ctrlColorPicker21_ColorChanged(object sender, PropertyChangedEventArgs e)
    {
      _beschriftung.Farbe = ctrlColorPicker21.EvdaniaColor;
    }
  }
}
