/*
 * Dialog that lists the measurement series from the MESSDATEN table, lets the user pick one and,
 * on OK, loads it into a two-column DataTable (WERT, ZEITPUNKT) exposed through Tabelle, together
 * with the matching Y-axis label and unit. The constructor maps each series type to a display
 * string, label and unit, stores them in dateiPfade keyed by that display string, and reads the
 * simulation period. btnOK looks up the selected display string, loads the series through
 * MessdatenDO and, when chkNurSimulation is checked, keeps the points inside the simulation period
 * plus the nearest point on each side. Without a simulation period row the checkbox is disabled
 * and the whole series is taken.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Gui.Properties;
using Evdania.Gui.Controls;

namespace Evdania.Extran.Gui
{
  public class FrmMessdatenAuswahl : FrmBasis
  {
    #region Felder

    /// <summary>
    /// Die zuletzt ausgewählte Tabelle.
    /// </summary>
    private DataTable tabelle;

    /// <summary>
    /// Connection passed in by the caller; both the constructor and btnOK_Click query it.
    /// </summary>
    private DirectDatabase datenbank;

    /// <summary>
    /// Maps combo box text to series name, label and unit; the combo items are exactly these keys.
    /// </summary>
    private Dictionary<string, Achse> dateiPfade;

    /// <summary>
    /// These stay DateTime.Now unless EXTRANPARAMETERSATZ has a row; without one chkNurSimulation
    /// is unchecked and disabled, so the values are never used for filtering.
    /// </summary>
    private DateTime simulationsanfang = DateTime.Now;

    private DateTime simulationsende = DateTime.Now;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ComboBox cbMessdaten;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnAbort;
    private System.Windows.Forms.CheckBox chkNurSimulation;
    private System.Windows.Forms.Button btnHelp;

    #endregion Felder

    #region Eigenschaften

    /// <summary>
    /// Gibt die aktuell ausgewählte Tabelle zurück.
    /// </summary>
    public DataTable Tabelle
    {
      get
      {
        return this.tabelle;
      }
    }

    /// <summary>
    /// Die Y-Achsenbezeichnung des ausgewählten Elements: "Wasserstand" oder "Durchfluss".
    /// </summary>
    public string YAchseBezeichnung { get; set; }
    /// <summary>
    /// Die Y-Achseneinheit des ausgewählten Elements: "[NN+m]" oder "[m\u00B3/s]".
    /// </summary>
    public string YAchseEinheit { get; set; }
    #endregion Eigenschaften

    #region public-Methoden

    /// <summary>
    /// Erzeugt eine neue Instanz der Klasse FrmMessdatenAuswahl.
    /// </summary>
    /// <param name="db">Die Datenbankverbindung.</param>
    public FrmMessdatenAuswahl(DirectDatabase db)
    {
      this.InitializeComponent();
      this.datenbank = db;
      this.dateiPfade = new Dictionary<string, Achse>();

      System.Data.Common.DbDataReader result2 = datenbank.ReadSelect("SELECT NAME, TYP FROM MESSDATEN");
      // Looked up once before the loop and used as the unit for types 0 and 7; a null or empty
      // result falls back to WasserstandEinheit.
      string strH = GetHoehenbezugssystem();

      while (result2.Read())
      {
        string name = result2.GetString(0);
        string format;
        // Type 2 and any code not listed here reach default and are skipped, so such a row gets no
        // combo entry.
        switch (result2.GetInt32(1))
        {
          case 0:
            format = Resources.Wasserstand;
            // YAchseBezeichnung and YAchseEinheit are overwritten for every row, so after the loop
            // they describe the last listed series until btnOK replaces them with the chosen one's
            // values.
            this.YAchseBezeichnung = Resources.WasserstandBezeichnung;
            this.YAchseEinheit = String.IsNullOrEmpty(strH) ? Resources.WasserstandEinheit : strH;
            break;
          case 1:
            format = Resources.Zufluss;
            this.YAchseBezeichnung = Resources.ZuflussBezeichnung;
            this.YAchseEinheit = Resources.ZuflussEinheit;
            break;
          case 3:
            format = Resources.Durchfluss;
            this.YAchseBezeichnung = Resources.DurchflussBezeichnung;
            this.YAchseEinheit = Resources.DurchflussEinheit;
            break;
          case 4:
            format = Resources.Regenvorhersage;
            this.YAchseBezeichnung = Resources.RegenvorhersageBezeichnung;
            this.YAchseEinheit = Resources.RegenvorhersageEinheit;
            break;
          case 5:
            format = Resources.Temperatur;
            this.YAchseBezeichnung = Resources.TemperaturBezeichnung;
            this.YAchseEinheit = Resources.TemperaturEinheit;
            break;

          case 6:
            format = Resources.SteuerungRelativeHoeheFormat;
            this.YAchseBezeichnung = Resources.SteuerungRelativeHoehe;
            this.YAchseEinheit = Resources.SteuerungRelativeHoeheEinheit;
            break;
          case 7:
            format = Resources.SteuerungAbsoluteHoeheFormat;
            this.YAchseBezeichnung = Resources.SteuerungAbsoluteHoehe;
            this.YAchseEinheit = String.IsNullOrEmpty(strH) ? Resources.WasserstandEinheit : strH;
            break;

          default:
            continue;
        }

        // The key is the type-specific format filled with the name; Dictionary.Add throws if two
        // rows produce the same key.
        this.dateiPfade.Add(string.Format(format, name),
                            new Achse(name, this.YAchseBezeichnung, this.YAchseEinheit));
      }

      // Items appear in the dictionary's enumeration order, and the first one is preselected
      // below.
      foreach (KeyValuePair<string, Achse> kvp in this.dateiPfade)
      {
        this.cbMessdaten.Items.Add(kvp.Key);
      }
      result2.Close();

      // Simulationsanfang und -ende einlesen
      result2 = datenbank.ReadSelect("SELECT SIMULATIONANFANG, SIMULATIONENDE FROM EXTRANPARAMETERSATZ");

      if (this.cbMessdaten.Items.Count > 0)
      {
        this.cbMessdaten.SelectedIndex = 0;
      }

      // Für Datensätze aus Extran4.7 wird ein leerer Wert in der Datenbank abgelegt
      if (result2.Read())
      {
        this.simulationsanfang = EvdaniaDateTimeConverter.GetDateTimeEvdania(result2, 0);
        this.simulationsende = EvdaniaDateTimeConverter.GetDateTimeEvdania(result2, 1);
      }
      else
      {
        // No parameter row means no simulation period, so the filter is switched off and the user
        // cannot turn it on.
        this.chkNurSimulation.Checked = false;
        this.chkNurSimulation.Enabled = false;
      }
      result2.Close();
    }

    #endregion public-Methoden

    #region private-Methoden

    /// <summary>
    /// Gibt das Attribut Hoehenbezugssystem von Extran aus DB als string.
    /// </summary>
    /// <returns>Höhenbezugssystem</returns>
    private string GetHoehenbezugssystem()
    {
      try
      {
        int iHBS;
        // The "as string" cast yields null for a missing or non-string value, so TryParse fails
        // and the msl display is returned instead.
        if (Int32.TryParse(this.datenbank.ReadSingleValue("SELECT INHALT FROM EVDANIA$VARIABLEN WHERE NAME='HoehenbezugssystemNeu'") as string, out iHBS))
        {
          return ExtranSystem.GetHoehenbezugssystemDisplay(iHBS);
        }
        return ExtranSystem.GetHoehenbezugssystemDisplay(EHbs.Ext_Hbs_msl);
      }
      catch (Exception) 
      { }

      // Only reached after an exception; the constructor treats null like an empty string and uses
      // the resource unit.
      return null;
    }

    private void AddRow(DataTable tabelle, EvdaniaKeyValuePair<DateTime, double?> kvp)
    {
      // Appends a row; a null measurement becomes DBNull so WERT can stay typed as double.
      DataRow row = tabelle.NewRow();
      tabelle.Rows.Add(row);
      row[0] = (kvp.Value.HasValue) ? kvp.Value : DBNull.Value;
      row[1] = kvp.Key;
    }

    // wird eingefügt um am Anfang der oder die letzte Zeitreihe einzufügen 
    // (falls nachfolgende nicht in Simulationszeit liegen)
    private void AddFirstRow(DataTable tabelle, EvdaniaKeyValuePair<DateTime, double?> kvp)
    {
      DataRow row = tabelle.NewRow();
      // Inserting at index 0 lets a preceding point added after the loop still end up before the
      // in-range rows.
      tabelle.Rows.InsertAt(row,0);
      row[0] = (kvp.Value.HasValue) ? kvp.Value : DBNull.Value;
      row[1] = kvp.Key;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // The combo box is a drop-down list filled from the keys of dateiPfade, so its text is
      // always a key. With no entries nothing happens.
      Achse item;
      if (!this.dateiPfade.TryGetValue(this.cbMessdaten.Text, out item))
      {
        return;
      }

      ExtranSystem system = new ExtranSystem();
      MessdatenDO messdaten = MessdatenDO.CreateFromDatabase(this.datenbank, system, item.Name);

      // When no series is found, the dialog stays open and Tabelle keeps its previous value.
      if (messdaten == null)
      {
        MessageBox.Show(String.Format(Resources.MessdatenNichtGefunden, item.Name) + " (" + this.datenbank.Basename + ")", Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      // Replaces the values left over from the constructor's last row with those of the selected
      // series.
      this.YAchseEinheit = item.Einheit;
      this.YAchseBezeichnung = item.Bezeichnung;

      this.tabelle = new DataTable(messdaten.Name);
      this.tabelle.Columns.Add("WERT", typeof(double));
      this.tabelle.Columns.Add("ZEITPUNKT", typeof(DateTime));

      // firstElement is only true when the filter is off; then the block below just records the
      // first key, because letztesElementVorSimulation is only set inside the filter branch and so
      // stays null.
      bool firstElement = !this.chkNurSimulation.Checked;
      EvdaniaKeyValuePair<DateTime, double?> letztesElementVorSimulation = null;
      EvdaniaKeyValuePair<DateTime, double?> ersteselementNachSimulation = null;
      DateTime letzterZeitpunktInSimulation = DateTime.MinValue;
      DateTime ersterZeitpunktInSimulation = DateTime.MinValue;
      // The filter treats Datenreihe as ascending in time: points before the start only update
      // letztesElementVorSimulation, and the first point after the end is kept in
      // ersteselementNachSimulation and ends the loop. Points exactly on the start or end are
      // kept.
      foreach (var kvp in messdaten.Datenreihe)
      {
        if (this.chkNurSimulation.Checked)
        {
          if (kvp.Key < this.simulationsanfang)
          {
            letztesElementVorSimulation = kvp;
            continue;
          }
          else if (kvp.Key > this.simulationsende)
          {
            ersteselementNachSimulation = kvp;
            break;
          }
        }

        if (firstElement)
        {
          // Wird benötigt um die letzte Messreihe, 
          // die vor Simulationsanfang lieft, einzufügen --> in AddRow unten
          firstElement = false;
          if (letztesElementVorSimulation != null && kvp.Key > this.simulationsanfang)
          {
            AddRow(this.tabelle, letztesElementVorSimulation);
            ersterZeitpunktInSimulation = letztesElementVorSimulation.Key;
          }
          else
            ersterZeitpunktInSimulation = kvp.Key;
        }

        AddRow(this.tabelle, kvp);
        letzterZeitpunktInSimulation = kvp.Key;
      }

      // Example with period 10:00–12:00 and points 9:00, 9:30, 10:30, 11:00, 12:30, 13:00: the
      // loop adds 10:30 and 11:00, the second test appends 12:30 because the last kept point is
      // not 12:00, and the third inserts 9:30 at the top, giving 9:30, 10:30, 11:00, 12:30.
      if (this.chkNurSimulation.Checked)
      {
        // wird benötigt für den Fall, dass es für die Simulation keine ganzen Messwertereihen gibt
        // (also Simulationsanfang und -ende nicht mit Messwertereihen übereinstimmen)
        if (this.tabelle.Rows.Count == 0 && letztesElementVorSimulation != null)
        {
          // Example with only the points 9:30 and 12:30: nothing lies inside, so 9:30 is added
          // here and ersterZeitpunktInSimulation becomes 9:30, which stops the third test from
          // inserting it again; 12:30 is then appended.
          AddRow(this.tabelle, letztesElementVorSimulation);
          ersterZeitpunktInSimulation = letztesElementVorSimulation.Key;
        }
        if (letzterZeitpunktInSimulation != this.simulationsende
                  && ersteselementNachSimulation != null)
          AddRow(this.tabelle, ersteselementNachSimulation);

        // With the filter on, ersterZeitpunktInSimulation is only set by the empty case above and
        // otherwise stays MinValue, so this test then depends only on a preceding point being
        // present.
        if (ersterZeitpunktInSimulation != this.simulationsanfang
                  && letztesElementVorSimulation != null
                  && ersterZeitpunktInSimulation != letztesElementVorSimulation.Key)
          AddFirstRow(this.tabelle, letztesElementVorSimulation);

      }
      system.Close();

      // An empty table keeps the dialog open and resets Tabelle to null, so callers should read
      // the table only after OK.
      if (tabelle.Rows.Count == 0)
      {
        MessageBox.Show(Resources.KeineMessdaten,
                        this.Text);
        tabelle = null;
        return;
      }

      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// Klick-handler für den Abbrechen-Button.
    /// </summary>
    /// <param name="sender">Der Auslöser.</param>
    /// <param name="e">Argumente des Events.</param>
    private void btnAbort_Click(object sender, EventArgs e)
    {
      // Runs after the button's own Cancel result is applied, so callers see Abort instead.
      this.DialogResult = DialogResult.Abort;
      this.Close();
    }

    /// <summary>
    /// Wird das Help-Button geklickt, soll eine Hilfedatei aufgerufen werden.
    /// </summary>
    /// <param name="sender">Das auslösende Element.</param>
    /// <param name="e">das Objekt EventArgs, das die Ereignisdaten enthält.</param>
    private void btnHelp_Click(object sender, EventArgs e)
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.MessdatenGanglinie);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMessdatenAuswahl));
      this.cbMessdaten = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnAbort = new System.Windows.Forms.Button();
      this.chkNurSimulation = new System.Windows.Forms.CheckBox();
      this.btnHelp = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // cbMessdaten
      // 
      this.cbMessdaten.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbMessdaten.FormattingEnabled = true;
      resources.ApplyResources(this.cbMessdaten, "cbMessdaten");
      this.cbMessdaten.Name = "cbMessdaten";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnAbort
      // 
      resources.ApplyResources(this.btnAbort, "btnAbort");
      this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAbort.Name = "btnAbort";
      this.btnAbort.UseVisualStyleBackColor = true;
      this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
      // 
      // chkNurSimulation
      // 
      resources.ApplyResources(this.chkNurSimulation, "chkNurSimulation");
      this.chkNurSimulation.Checked = true;
      this.chkNurSimulation.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkNurSimulation.Name = "chkNurSimulation";
      this.chkNurSimulation.UseVisualStyleBackColor = true;
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // FrmMessdatenAuswahl
      // 
      this.AcceptButton = this.btnOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.CancelButton = this.btnAbort;
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.chkNurSimulation);
      this.Controls.Add(this.btnAbort);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.cbMessdaten);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmMessdatenAuswahl";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    #region private-Klassen

    /// <summary>
    /// Value stored for each combo entry: Name is the MESSDATEN name passed to
    /// MessdatenDO.CreateFromDatabase, and Bezeichnung and Einheit become the Y-axis label and unit
    /// on OK.
    /// </summary>
    private class Achse
    {
      public string Bezeichnung;
      public string Einheit;
      public string Name;

      public Achse(string name, string bezeichnung, string einheit)
      {
        this.Bezeichnung = bezeichnung;
        this.Einheit = einheit;
        this.Name = name;
      }
    }


    #endregion private-Klassen
  }
}
