/*
 * Collects a measurement source file, a format description, a target database and an element name,
 * and hands them to the caller through the public properties once OK passes its checks. On load,
 * the format combo is filled from MessdatenFormatbeschreibung.Load. When a current database was
 * passed in, the open databases that carry a "MESSDATEN" prog info are also offered for appending.
 * Choosing a format sets currCSVBeschr and hatElementnamenInTabelle, which decide whether element
 * names come from txtElementname or from a column of the source file. ValidateInput runs after
 * most input changes and enables btnOK only when the file, database and format checks all pass;
 * the caller reads the properties after DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.IO.Logger;
using System.Linq;

namespace Evdania.Extran.Gui {
  /// <summary>
  /// Dialog zum Import von Messdaten.
  /// </summary>
  public class FrmImportMessdaten : FrmBasis {

    #region private Member

    // private Artefakte
    private bool isIDBFNameBestaetigt;
    /// <summary>
    /// Filled by reference through MessdatenFormatbeschreibung.Load; its Messdatenformat list is
    /// the data source of cbFormatbeschr and is searched by name after the format dialog returns.
    /// </summary>
    private MessdatenFormatbeschreibung existingFormatbeschreibungen;
    /// <summary>
    /// Created only by the parameterized constructor, cleared on every format change, and given a
    /// single entry in btnOK_Click when it is empty.
    /// </summary>
    private List<MessdatenImportParameter> importParams;

    private TypMessdatenFormatbeschreibung selectedFormat;
    /// <summary>
    /// Set only when the selected format's Item is a TypMessdatenCSV; otherwise it keeps the value
    /// from an earlier selection.
    /// </summary>
    private TypMessdatenCSV currCSVBeschr;

    private MessdatenImportParameter prevParam;

    /// <summary>
    /// True when the target table maps to an element column and exactly one format column targets
    /// it; element names are then read from the file rows and txtElementname is disabled.
    /// </summary>
    private bool hatElementnamenInTabelle;

    private ShowMessdatenFormatDlgHandler evtHdlShowFormatDialog;

    private DirectDatabase currentMessdatenDB;
    List<DirectDatabase> opendbs;
    /// <summary>
    /// Holds the new-database name while append mode shows the current database's name in
    /// txtDatenbank, so switching back to a new database restores what the user had typed.
    /// </summary>
    string dbNameTmp;


    private System.ComponentModel.IContainer components;
    internal TextBox txtProjekt;
    private Label label2;
    private Button btnHelp;
    private Button btnSelectDatenbank;
    internal TextBox txtDatenbank;
    private Label label1;
    private Button btnSelect;
    internal TextBox txtDateiname;
    private Label lblDateiname;
    private Button btnAbort;
    private Button btnOK;
    private OpenFileDialog openFileDialog1;
    private SaveFileDialog saveFileDialog1;
    private Panel panel1;
    private ComboBox cbFormatbeschr;
    private Button btnFormatOeffnen;
    private Label label3;
    internal TextBox txtElementname;
    private Label lbElemName;
    private Label lbElemBemerkung;
    private RadioButton rbNeueDB;    
    private RadioButton rbDbErgaenzen;
    private Label label11;
    private Label label12;
    private ToolTip toolTip1;
    #endregion
    private UcMessdatenImportPreview ucMessdatenImportPreview1;
    private ErrorProvider errorProvider1;
    private ComboBox cbShowDbOpen;

    #region public Member

    public List<MessdatenImportParameter> ImportParameter {
      get { return importParams; }
    }
    public TypMessdatenFormatbeschreibung SelectedFormat {
      get { return selectedFormat; }
    }

    public string Elementname {
      get {
        // Empty when the names come from the table, so the caller can tell which source to use.
        return hatElementnamenInTabelle ? "" : txtElementname.Text;
      }
    }

    public bool DoAktuelleDbErgaenzen {
      get {
        return rbDbErgaenzen.Checked;
      }
    }

    public DirectDatabase MessdatenDB {
      get {
        return currentMessdatenDB;
      }
    }

    #endregion

    /// <summary>
    /// Used by the designer; importParams and opendbs stay null here, so the dialog needs the other
    /// constructor at run time.
    /// </summary>
    public FrmImportMessdaten() {
      InitializeComponent();
    }

    /// <summary>
    /// Initialisiert die Messdaten-Import-Form.
    /// </summary>
    public FrmImportMessdaten(ShowMessdatenFormatDlgHandler evtHdlShowFormatDialog, List<DirectDatabase> openDBs, DirectDatabase currentMessdatendb) : this() {
      this.evtHdlShowFormatDialog = evtHdlShowFormatDialog;
      importParams = new List<MessdatenImportParameter>();

      opendbs = openDBs;
      currentMessdatenDB = currentMessdatendb;
    }

    /// <summary>
    /// OnLoad. 
    /// </summary>
    private void FrmImportMessdaten_Load(object sender, EventArgs e) {
      // Appending is offered only when a current measurement database exists; in that case the
      // open databases replace the text box as the target display.
      bool enableAuswahlAktuelleDb = currentMessdatenDB != null;
      if (enableAuswahlAktuelleDb) {
        rbDbErgaenzen.Text = string.Format(Properties.Resources.DbErgaenzen, currentMessdatenDB.Basename);
        txtDatenbank.Visible = false;
        cbShowDbOpen.Visible = true;

        foreach (var db in opendbs)
        {
          if (db.GetProgInfo("MESSDATEN") != null) {
            cbShowDbOpen.Items.Add(db.Basename);
          }
        }
        // Selecting the current basename raises cbShowDbOpen_SelectedIndexChanged, which fills
        // txtProjekt; if the current database has no "MESSDATEN" info, its name is not in the list
        // and nothing is selected.
        cbShowDbOpen.SelectedItem = currentMessdatenDB.Basename;
        btnSelectDatenbank.Enabled = false;
      }
      rbDbErgaenzen.Enabled = enableAuswahlAktuelleDb;
      // The radio states are set before SetControlsZieldatenbank, whose append branch reads
      // currentMessdatenDB and so must only run when it is non-null.
      rbDbErgaenzen.Checked = enableAuswahlAktuelleDb;
      rbNeueDB.Checked = !enableAuswahlAktuelleDb;

      SetControlsZieldatenbank();

      UpdateDefinierteFormatbeschreibungen(null);
      // With no stored formats, the button creates a new description instead of editing one.
      if (cbFormatbeschr.Items.Count == 0) {
        btnFormatOeffnen.Text = Properties.Resources.Neu;
      }
      else {
        btnFormatOeffnen.Text = Properties.Resources.Bearbeiten;
      }

      SetImportParamsControlsEnableVisible();
    }


    #region Form Control Events

    /// <summary>
    /// Klick auf Ok.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e) {
      // Checks run in order and stop at the first failure with a message, leaving the dialog open:
      // element name, format, column counts, file names, then duplicates in the target database.
      if (!hatElementnamenInTabelle && string.IsNullOrEmpty(txtElementname.Text.TrimEnd())) {
        MessageBox.Show(Properties.Resources.MessdatenImportElementnameFehlt, this.Text);
        return;
      }
      if (currCSVBeschr == null) {
        MessageBox.Show(Properties.Resources.MessdatenImportFormatbeschrFehlt, this.Text);
        return;
      }

      // Counts the columns that are not skipped; hatZeitpunkt starts true and is cleared by any
      // column whose target is "ZEITPUNKT", so true afterwards means that column is absent.
      // Example: targets ZEITPUNKT, WERT and one skipped column give a count of 2 and hatZeitpunkt
      // false, so the checks pass.
      int anzMehrDimensionsSpalten = 0;
      bool hatZeitpunkt = true;
      foreach (var spalte in currCSVBeschr.Tabelle.MessdatenSpalte) {
        if (!spalte.Ueberlesen) {
          anzMehrDimensionsSpalten++;
        }
        if (!string.IsNullOrEmpty(spalte.SpaltennameZiel) &&
            spalte.SpaltennameZiel.Equals("ZEITPUNKT")) {
          hatZeitpunkt = false;
        }
      }
      if (anzMehrDimensionsSpalten < 2) {
        MessageBox.Show(Properties.Resources.MessdatenImportZielspaltenMind2, this.Text);
        return;
      }
      if (hatZeitpunkt) {
        MessageBox.Show(Properties.Resources.MessdatenImportZielspaltenZeitpunktFehlt, this.Text);
        return;
      }

      // The helper receives the confirmation flag set by the save dialog and whether a new
      // database will be created.
      if (!HelperClass.ValidateDateinamen (txtDateiname, txtDatenbank, Text, isIDBFNameBestaetigt, rbNeueDB.Checked)) {
        return;
      }

      // In append mode, the element names about to be imported are compared with those already in
      // the target table, and the user must confirm any overlap.
      if (DoAktuelleDbErgaenzen && currentMessdatenDB != null) {
        List<string> neueElemente = new List<string>();
        KeyValuePair<string, string> kv = GetCurrentTable_ElementSpaltename();
        if (!hatElementnamenInTabelle) {
          neueElemente.Add(txtElementname.Text.TrimEnd());
        }
        else {
          // Names are the distinct values of the element column in the preview table; the first
          // row is skipped when the format marks it as a header.
          DataTable elemQuelle = ucMessdatenImportPreview1.GetDataTableVorschau();
          bool firstrow = true;
          foreach (DataRow row in elemQuelle.Rows) {
            if (firstrow && currCSVBeschr.IgnoreFirstRow) {
              firstrow = false;
              continue;
            }
            string colname = kv.Value;
            string elem = row[colname].ToString();
            if (!neueElemente.Contains(elem)) {
              neueElemente.Add(elem);
            }
          }
        }

        List<string> existierendeElemente = new List<string>();
        DirectDatabase db = currentMessdatenDB;
        DbDataReader reader = null;
        try {
          // Reads the distinct element names from the mapped table and column; on an error the
          // message is shown and the comparison goes on with whatever names were read.
          reader = db.ReadSelect(string.Format("SELECT DISTINCT {0} FROM {1}", kv.Value, kv.Key));
          while (reader.Read()) {
            // Stored names are trimmed before the Contains comparison so that padded database
            // values still match.
            existierendeElemente.Add(reader.GetString(0).Trim());
          }
        }
        catch (Exception ex) {
          MessageBox.Show(ex.Message, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        finally {
          if (reader != null) { reader.Close(); }
        }

        List<string> bereitsExistierendeElemente = new List<string>();
        foreach (string newElem in neueElemente) {
          if (existierendeElemente.Contains(newElem)) {
            bereitsExistierendeElemente.Add(newElem);
          }
        }
        if (bereitsExistierendeElemente.Count > 0) {
          // Joins the names as quoted items, with ", " between them and the Und resource before
          // the last one. Example: A, B, C give "A", "B" Und "C"; a single name is just "A".
          StringBuilder existingBuilder = new StringBuilder();
          int i = 0;
          foreach (string existingElem in bereitsExistierendeElemente) {
            i += 1;
            if (existingBuilder.Length > 0) {
              if (i == bereitsExistierendeElemente.Count) {
                existingBuilder.Append(" " + Properties.Resources.Und + " ");
              }
              else {
                existingBuilder.Append(", ");
              }
            }
            existingBuilder.Append("\"" + existingElem + "\"");
          }
          string fehlermeldung = string.Format(Properties.Resources.MessdatenImportElemBereitsInDB_Plur, existingBuilder.ToString());
          // One duplicate switches to the singular message text.
          if (bereitsExistierendeElemente.Count == 1) {
            fehlermeldung = string.Format(Properties.Resources.MessdatenImportElemBereitsInDB_Singular, existingBuilder.ToString());	
          }
          // Any answer other than Yes returns without closing, so the user can change the input.
          if (MessageBox.Show(fehlermeldung + " " + Properties.Resources.MessdatenImportElmBereitsinDBWarnung + "\n\n" + Properties.Resources.MessdatenImportElmBereitsinDBFrage,
              Properties.Resources.Frage, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
            return;
          }
        }
        
      }

      selectedFormat = cbFormatbeschr.SelectedItem as TypMessdatenFormatbeschreibung;
      // Only one parameter entry is created per format selection, because a format change clears
      // the list.
      if (importParams.Count == 0) {
        MessdatenImportParameter beschriebenerParam = new MessdatenImportParameter(DateTime.Now, txtDateiname.Text,
          currCSVBeschr.Tabelle.TabellennameZiel, currCSVBeschr.Tabelle.TabelleDisplayName);

        importParams.Add(beschriebenerParam);
      }
      DialogResult = DialogResult.OK;
      Close();
    }

    /// <summary>
    /// Klick auf Abbruch.
    /// </summary>
    private void btnAbort_Click(object sender, EventArgs e) {
      // The handler sets Abort, so the caller sees Abort from this button.
      DialogResult = DialogResult.Abort;
      Close();
    }

    /// <summary>
    /// Klick auf Hilfe.
    /// </summary>
    private void btnHelp_Click(object sender, EventArgs e) {
      Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow,
       EvdaniaHelp.HelpFile,
       HelpNavigator.TopicId, EvdaniaHelpTopicId_HEViewer.MessdatenImport);
    }

    /// <summary>
    /// Klick auf Datei auswählen. Dateiname der Messdaten-Quelldatei.
    /// </summary>
    private void btnSelect_Click(object sender, EventArgs e) {
      openFileDialog1.FileName = txtDateiname.Text;
      openFileDialog1.Filter = "*.csv;*.txt|*.csv;*.txt|*.*|*.*";
      // When no target database name is set yet, it is derived from the source file name. Example:
      // mess.csv gives mess.idbr.
      if (openFileDialog1.ShowDialog() == DialogResult.OK) {
        txtDateiname.Text = openFileDialog1.FileName;
        if (txtDatenbank.Text.Length == 0) {
          FileInfo info = new FileInfo(txtDateiname.Text);
          if (info != null) {
            if (info.Extension.Length > 0) {
              txtDatenbank.Text = info.Name.Replace(info.Extension, "");
            }
            else { txtDatenbank.Text = info.Name; }
            // With no extension, ".idbr" is appended to the file name.
            txtDatenbank.Text = info.Extension.Length > 0 ? info.Name.Replace(info.Extension, ".idbr") : info.Name + ".idbr";
          }
        }
      }
      // The preview is refreshed even when the file dialog was cancelled, using whatever file name
      // is now in the box.
      ucMessdatenImportPreview1.SetQuelldateiname(txtDateiname.Text);
      if (cbFormatbeschr.SelectedItem != null && cbFormatbeschr.SelectedItem is TypMessdatenFormatbeschreibung) {
        ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(
          cbFormatbeschr.SelectedItem as TypMessdatenFormatbeschreibung);
      }
      else {
        ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(null);
      }

      ValidateInput();
    }

    /// <summary>
    /// Klick auf Formatbeschreibungs-Verwaltung.
    /// </summary>
    private void btnFormatOeffnen_Click(object sender, EventArgs e) {
      try {
        ShowDialogMessdatenformatDef();
      }
      catch (Exception ex) {
        // Errors from the format dialog are only logged; the form stays usable.
        Logger.Log.Message(ex);
      }
    }

    /// <summary>
    /// Passes the selected format's name and the source file to the host's dialog; on OK the list
    /// is reloaded and the format named in the out parameter is selected.
    /// </summary>
    private void ShowDialogMessdatenformatDef() {
      if (evtHdlShowFormatDialog != null) {
        string zuOeffnenNachher = null;

        string zuLadendesFormat = null;

        if (cbFormatbeschr.SelectedItem != null) {
          zuLadendesFormat = cbFormatbeschr.SelectedItem.ToString();
        }

        if (evtHdlShowFormatDialog.Invoke(zuLadendesFormat, out zuOeffnenNachher, txtDateiname.Text) == DialogResult.OK) {
          UpdateDefinierteFormatbeschreibungen(zuOeffnenNachher);
        }
      }
    }

    /// <summary>
    /// Klick auf Datei auswählen.
    /// </summary>
    private void btnSelectDatenbank_Click(object sender, EventArgs e) {
      saveFileDialog1.FileName = txtDatenbank.Text;
      if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
        txtDatenbank.Text = saveFileDialog1.FileName;
        // Records that the user chose this name through the save dialog, which is passed to the
        // file name check on OK.
        isIDBFNameBestaetigt = true;
      }

      ValidateInput();
    }
    #endregion

    /// <summary>
    /// Lädt die bestehenden Formatbeschreibungen und zeigt sie zur Auswahl an.
    /// </summary>
    private void UpdateDefinierteFormatbeschreibungen(string currentFormat) {
      Cursor = Cursors.WaitCursor;
      Exception ex = null;
      // A load error is reported, but the combo is still bound to whatever the loaded object
      // contains.
      MessdatenFormatbeschreibung.Load(ref existingFormatbeschreibungen, ref ex);
      if (ex != null) {
        MessageBox.Show(Properties.Resources.MessdatenFormatDateiLadenFehler + "\n\n" + ex.Message);
      }
      cbFormatbeschr.DataSource = existingFormatbeschreibungen.Messdatenformat;

      if (cbFormatbeschr.Items.Count == 0) {
        // Clears the selection explicitly when the bound list is empty.
        cbFormatbeschr.SelectedIndex = -1;
      }

      cbFormatbeschr.Enabled = cbFormatbeschr.Items.Count > 0;

      // A null or empty name keeps whatever item the binding selected.
      if (!string.IsNullOrEmpty(currentFormat)) {
        foreach (TypMessdatenFormatbeschreibung formatbeschreibung in existingFormatbeschreibungen.Messdatenformat) {
          if (formatbeschreibung.Name.Equals(currentFormat)) {
            cbFormatbeschr.SelectedItem = formatbeschreibung;
            break;
          }
        }
      }
      // The preview is set up from the final selection before the inputs are validated and the
      // element name controls are updated.
      ucMessdatenImportPreview1.Init(cbFormatbeschr.SelectedItem as TypMessdatenFormatbeschreibung, false);
      ValidateInput();
      SetImportParamsControlsEnableVisible();

      Cursor = Cursors.Default;
    }

    private void cbFormatbeschr_SelectedIndexChanged(object sender, EventArgs e) {
      // Clearing the list makes OK build a fresh parameter for the newly selected format.
      importParams.Clear();
      hatElementnamenInTabelle = false;
      selectedFormat = cbFormatbeschr.SelectedItem as TypMessdatenFormatbeschreibung;
      if (selectedFormat != null) {
        if (selectedFormat.Item is TypMessdatenCSV) {
          currCSVBeschr = selectedFormat.Item as TypMessdatenCSV;
        }
        KeyValuePair<string, string> kv = GetCurrentTable_ElementSpaltename();
        List<TypMessdatenCSVTabelleMessdatenSpalte> spalten = currCSVBeschr.Tabelle.MessdatenSpalte.FindAll(
            delegate(TypMessdatenCSVTabelleMessdatenSpalte s) { return s.SpaltennameZiel == kv.Value; });
        // Example: target table LAU_GL_S with exactly one column targeting KNOTEN gives true. Two
        // such columns, or a table with no mapping (kv.Value null), give false.
        if (kv.Value != null && spalten != null && spalten.Count == 1) {
          hatElementnamenInTabelle = true;
        }
        else {
          hatElementnamenInTabelle = false;
        }
      }
      if (cbFormatbeschr.SelectedItem == null) {
        btnFormatOeffnen.Text = Properties.Resources.Neu;
      }
      else {
        btnFormatOeffnen.Text = Properties.Resources.Bearbeiten;
      }
      ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(selectedFormat);
      SetImportParamsControlsEnableVisible();
      ValidateInput();
    }


    /// <summary>
    /// Maps the target table of the current CSV format to its element column, returning the table
    /// as Key and the column as Value; any other table yields a default pair with null Key and
    /// Value.
    /// </summary>
    private KeyValuePair<string, string> GetCurrentTable_ElementSpaltename() {
      KeyValuePair<string, string> kv = new KeyValuePair<string, string>();
      string tabllenname = "";
      if (currCSVBeschr.Tabelle != null && !string.IsNullOrEmpty(currCSVBeschr.Tabelle.TabellennameZiel)) {
        tabllenname = (selectedFormat.Item as TypMessdatenCSV).Tabelle.TabellennameZiel;
      }
      if (tabllenname.Equals("LAU_GL_S")) {
        kv = new KeyValuePair<string, string>(tabllenname, "KNOTEN");
      }
      else if (tabllenname.Equals("LAU_GL_EL")) {
        kv = new KeyValuePair<string, string>(tabllenname, "KANTE");
      }
      return kv;
    }

    private void SetImportParamsControlsEnableVisible() {
        // The element name box is usable only when a format is selected and names are not taken
        // from the table.
        bool isEnabled = !hatElementnamenInTabelle && selectedFormat != null;
      txtElementname.Enabled = isEnabled;
      lbElemName.Enabled = isEnabled;
      lbElemBemerkung.Visible = isEnabled;
    }

    #region Datenbank
    
    private void rbNeueDB_CheckedChanged(object sender, EventArgs e) {
      SetControlsZieldatenbank();
    }

    private void rbDbErgaenzen_CheckedChanged(object sender, EventArgs e) {
      SetControlsZieldatenbank();
    }

    /// <summary>
    /// Switches between entering a new database file and showing the selected open database;
    /// txtProjekt is editable only for a new database.
    /// </summary>
    private void SetControlsZieldatenbank() {
      if (rbNeueDB.Checked) {
        txtDatenbank.Text = dbNameTmp;
        txtProjekt.ReadOnly = false;
        btnSelectDatenbank.Enabled = true;
        txtDatenbank.Visible = true;
        cbShowDbOpen.Visible = false;
      }
      else {
        // Saves the typed name before it is overwritten, so the new-database branch can restore
        // it.
        dbNameTmp = txtDatenbank.Text;
        txtDatenbank.Text = currentMessdatenDB.DatabaseName;
        txtProjekt.ReadOnly = true;
        btnSelectDatenbank.Enabled = false;
        txtDatenbank.Visible = false; 
        cbShowDbOpen.Visible = true;
      }
    }
    #endregion

    /// <summary>
    /// Die Eingaben werden überprüft, OK-Button wird bei Validierungsfehler deaktiviert.
    /// </summary>
    private bool ValidateInput() {
      // isInputValid covers the file and database boxes; the format checks are collected
      // separately so their error marker can be cleared independently, and are merged at the end.
      bool isInputValid = true;
      bool isDateinameValid = false;

      if (String.IsNullOrEmpty(txtDateiname.Text)) {
        errorProvider1.SetError(txtDateiname, Properties.Resources.QuelldateiFehlt);
        isInputValid = false;
      }
      else if (!File.Exists(txtDateiname.Text)) {
        errorProvider1.SetError(txtDateiname, Properties.Resources.DateiExistiertNicht);
        isInputValid = false;
      }
      else {
        errorProvider1.SetError(txtDateiname, "");
        isDateinameValid = true;
      }
      
      if (String.IsNullOrEmpty(txtDatenbank.Text)) {
        errorProvider1.SetError(txtDatenbank, Properties.Resources.ZielDbFehlt);
        isInputValid = false;
      }
      else {
        errorProvider1.SetError(txtDatenbank, "");
      }

      bool isFormatbeschrValid = true;
      if (selectedFormat == null) {
        errorProvider1.SetError(cbFormatbeschr, Properties.Resources.MessdatenImportFormatbeschrFehlt);
        isFormatbeschrValid = false;
      }
      else if (!selectedFormat.IsValid) {
        errorProvider1.SetError(cbFormatbeschr, Properties.Resources.MessdatenImportFormatbeschrUnzureichend);
        isFormatbeschrValid = false;
      }
      else if (isDateinameValid) {
        // Column counts are compared only when the source file exists and the preview could count
        // its columns. Example: a format with 5 columns against a file with 4 marks the format as
        // too large.
        if (ucMessdatenImportPreview1.GetAnzahlSpaltenQuelldatei() != null) {
          int anzQuelldateiSpalten = (int)ucMessdatenImportPreview1.GetAnzahlSpaltenQuelldatei();
          if ((selectedFormat.Item as TypMessdatenCSV).Tabelle.MessdatenSpalte.Count > anzQuelldateiSpalten) {
            errorProvider1.SetError(cbFormatbeschr, Properties.Resources.MessdatenAnzZielspaltenZuHoch);
            isFormatbeschrValid = false;
          }
        }  
      }
      if (isFormatbeschrValid) {
        errorProvider1.SetError(cbFormatbeschr, "");
      }
      // The result is true only if the file, database and format checks all passed.
      if (isInputValid) {
        isInputValid = isFormatbeschrValid;
      }

      btnOK.Enabled = isInputValid;
      return isInputValid;
    }

    private void txtDatenbank_Validated(object sender, EventArgs e) {
      ValidateInput();
    }

    private void cbShowDbOpen_SelectedIndexChanged(object sender, EventArgs e) {
      // Finds the open database by basename, restricted to those with "MESSDATEN" info, and makes
      // it the current target; the database box is updated only in append mode.
      object selection =  this.cbShowDbOpen.SelectedItem.ToString();
      foreach (DirectDatabase db in opendbs)
      {
        if(selection.ToString() == db.Basename && db.GetProgInfo("MESSDATEN") != null){
          currentMessdatenDB = db;
          txtProjekt.Text = currentMessdatenDB.GetProgInfo("MESSDATEN").Projekt;
          rbDbErgaenzen.Text = string.Format(Properties.Resources.DbErgaenzen, currentMessdatenDB.Basename);
          if (rbDbErgaenzen.Checked) {
            txtDatenbank.Text = currentMessdatenDB.DatabaseName;
          }
          break;
        }
      }
    }

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // Releases the components container that owns the tooltip and error provider before the base
      // form disposes the controls.
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Designer-Unterstützung - Ändern Sie nicht
    /// den Inhalt der Methode mit dem Code-Editor.
    /// </summary>
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImportMessdaten));
      this.txtProjekt = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.btnHelp = new System.Windows.Forms.Button();
      this.btnSelectDatenbank = new System.Windows.Forms.Button();
      this.txtDatenbank = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.btnSelect = new System.Windows.Forms.Button();
      this.txtDateiname = new System.Windows.Forms.TextBox();
      this.lblDateiname = new System.Windows.Forms.Label();
      this.btnAbort = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.panel1 = new System.Windows.Forms.Panel();
      this.ucMessdatenImportPreview1 = new Evdania.Gui.Controls.UcMessdatenImportPreview();
      this.lbElemBemerkung = new System.Windows.Forms.Label();
      this.txtElementname = new System.Windows.Forms.TextBox();
      this.lbElemName = new System.Windows.Forms.Label();
      this.cbFormatbeschr = new System.Windows.Forms.ComboBox();
      this.btnFormatOeffnen = new System.Windows.Forms.Button();
      this.label3 = new System.Windows.Forms.Label();
      this.rbNeueDB = new System.Windows.Forms.RadioButton();
      this.rbDbErgaenzen = new System.Windows.Forms.RadioButton();
      this.label11 = new System.Windows.Forms.Label();
      this.label12 = new System.Windows.Forms.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.cbShowDbOpen = new System.Windows.Forms.ComboBox();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // txtProjekt
      // 
      resources.ApplyResources(this.txtProjekt, "txtProjekt");
      this.txtProjekt.Name = "txtProjekt";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // btnSelectDatenbank
      // 
      resources.ApplyResources(this.btnSelectDatenbank, "btnSelectDatenbank");
      this.btnSelectDatenbank.Name = "btnSelectDatenbank";
      this.btnSelectDatenbank.UseVisualStyleBackColor = true;
      this.btnSelectDatenbank.Click += new System.EventHandler(this.btnSelectDatenbank_Click);
      // 
      // txtDatenbank
      // 
      resources.ApplyResources(this.txtDatenbank, "txtDatenbank");
      this.txtDatenbank.Name = "txtDatenbank";
      this.txtDatenbank.Validated += new System.EventHandler(this.txtDatenbank_Validated);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // btnSelect
      // 
      resources.ApplyResources(this.btnSelect, "btnSelect");
      this.btnSelect.Name = "btnSelect";
      this.btnSelect.UseVisualStyleBackColor = true;
      this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
      // 
      // txtDateiname
      // 
      resources.ApplyResources(this.txtDateiname, "txtDateiname");
      this.txtDateiname.Name = "txtDateiname";
      this.txtDateiname.ReadOnly = true;
      // 
      // lblDateiname
      // 
      resources.ApplyResources(this.lblDateiname, "lblDateiname");
      this.lblDateiname.Name = "lblDateiname";
      // 
      // btnAbort
      // 
      resources.ApplyResources(this.btnAbort, "btnAbort");
      this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAbort.Name = "btnAbort";
      this.btnAbort.UseVisualStyleBackColor = true;
      this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.FileName = "openFileDialog1";
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Controls.Add(this.ucMessdatenImportPreview1);
      this.panel1.Controls.Add(this.lbElemBemerkung);
      this.panel1.Controls.Add(this.txtElementname);
      this.panel1.Controls.Add(this.lbElemName);
      this.panel1.Controls.Add(this.cbFormatbeschr);
      this.panel1.Controls.Add(this.btnFormatOeffnen);
      this.panel1.Controls.Add(this.label3);
      this.panel1.Name = "panel1";
      // 
      // ucMessdatenImportPreview1
      // 
      resources.ApplyResources(this.ucMessdatenImportPreview1, "ucMessdatenImportPreview1");
      this.ucMessdatenImportPreview1.Name = "ucMessdatenImportPreview1";
      // 
      // lbElemBemerkung
      // 
      resources.ApplyResources(this.lbElemBemerkung, "lbElemBemerkung");
      this.lbElemBemerkung.Name = "lbElemBemerkung";
      // 
      // txtElementname
      // 
      resources.ApplyResources(this.txtElementname, "txtElementname");
      this.txtElementname.Name = "txtElementname";
      // 
      // lbElemName
      // 
      resources.ApplyResources(this.lbElemName, "lbElemName");
      this.lbElemName.Name = "lbElemName";
      // 
      // cbFormatbeschr
      // 
      this.cbFormatbeschr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFormatbeschr.FormattingEnabled = true;
      resources.ApplyResources(this.cbFormatbeschr, "cbFormatbeschr");
      this.cbFormatbeschr.Name = "cbFormatbeschr";
      this.cbFormatbeschr.SelectedIndexChanged += new System.EventHandler(this.cbFormatbeschr_SelectedIndexChanged);
      // 
      // btnFormatOeffnen
      // 
      resources.ApplyResources(this.btnFormatOeffnen, "btnFormatOeffnen");
      this.btnFormatOeffnen.Name = "btnFormatOeffnen";
      this.toolTip1.SetToolTip(this.btnFormatOeffnen, resources.GetString("btnFormatOeffnen.ToolTip"));
      this.btnFormatOeffnen.UseVisualStyleBackColor = true;
      this.btnFormatOeffnen.Click += new System.EventHandler(this.btnFormatOeffnen_Click);
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // rbNeueDB
      // 
      resources.ApplyResources(this.rbNeueDB, "rbNeueDB");
      this.rbNeueDB.Name = "rbNeueDB";
      this.rbNeueDB.TabStop = true;
      this.rbNeueDB.UseVisualStyleBackColor = true;
      this.rbNeueDB.Click += new System.EventHandler(this.rbNeueDB_CheckedChanged);
      // 
      // rbDbErgaenzen
      // 
      resources.ApplyResources(this.rbDbErgaenzen, "rbDbErgaenzen");
      this.rbDbErgaenzen.Name = "rbDbErgaenzen";
      this.rbDbErgaenzen.TabStop = true;
      this.rbDbErgaenzen.UseVisualStyleBackColor = true;
      this.rbDbErgaenzen.Click += new System.EventHandler(this.rbDbErgaenzen_CheckedChanged);
      // 
      // label11
      // 
      resources.ApplyResources(this.label11, "label11");
      this.label11.Name = "label11";
      // 
      // label12
      // 
      resources.ApplyResources(this.label12, "label12");
      this.label12.Name = "label12";
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      // 
      // cbShowDbOpen
      // 
      this.cbShowDbOpen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbShowDbOpen.FormattingEnabled = true;
      resources.ApplyResources(this.cbShowDbOpen, "cbShowDbOpen");
      this.cbShowDbOpen.Name = "cbShowDbOpen";
      this.cbShowDbOpen.SelectedIndexChanged += new System.EventHandler(this.cbShowDbOpen_SelectedIndexChanged);
      // 
      // FrmImportMessdaten
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cbShowDbOpen);
      this.Controls.Add(this.label12);
      this.Controls.Add(this.label11);
      this.Controls.Add(this.rbDbErgaenzen);
      this.Controls.Add(this.rbNeueDB);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.txtProjekt);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.btnSelectDatenbank);
      this.Controls.Add(this.txtDatenbank);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnSelect);
      this.Controls.Add(this.txtDateiname);
      this.Controls.Add(this.lblDateiname);
      this.Controls.Add(this.btnAbort);
      this.Controls.Add(this.btnOK);
      this.Name = "FrmImportMessdaten";
      this.Load += new System.EventHandler(this.FrmImportMessdaten_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

  }
}
