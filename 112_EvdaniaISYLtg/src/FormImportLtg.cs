/*
 * Lets the user pick an Isybau XML file, pre-read it, choose a data collective from it and import
 * its pipe data into the model database. cmdDatei_Click creates the parser in m_IsyXml and fills
 * the combo box; each selection then shows that collective's flags and counts and sizes the shared
 * progress bar set at Load. cmdReadAndImport_Click writes a log header, hands the log to CGlobal,
 * runs the import into listeObjekte, closes the log and offers to open it. Importing does nothing
 * until a file has been chosen, because m_IsyXml is still null before that.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;

namespace Evdania.ISYLtg
{
  public partial class FormImportLtg : Form
  {
    #region private Datenfelder
    private ExtranSystem evdaniaSystem;
    private CIsyXMLLtg m_IsyXml;
    /// <summary>
    /// Filled by reference in ImportLeitungsdaten and exposed through ListeObjekte; it stays null
    /// until an import has run.
    /// </summary>
    private List<IsyAbwassertechnischeAnlageDO> listeObjekte;
    private short m_iCallerId;
    /// <summary>
    /// True means null values are written during the update; checkUpdateWithNull_CheckedChanged
    /// sets it to the inverse of its checkbox.
    /// </summary>
    private bool m_bUpdateWithNull;
    #endregion private Datenfelder
    public FormImportLtg(ExtranSystem system, short iCallerId)
    {
      InitializeComponent();
      
      m_iCallerId = iCallerId;
      // Starts as true, which matches the checkbox starting unchecked under the inverse mapping.
      m_bUpdateWithNull = true;
      evdaniaSystem = system;
    }

    #region Eigenschaften
    public List<IsyAbwassertechnischeAnlageDO> ListeObjekte
    {
      get { return listeObjekte; }
    }
    #endregion Eigenschaften

    #region Form Events

    private void FormImportLtg_Load(System.Object sender, System.EventArgs e)
    {
      // setKollektivdaten and the import use CGlobal.Progress, so it must be assigned before any
      // selection; Load runs before the user can click anything.
      CGlobal.Progress = prgBar;
    }

    private void cmdDatei_Click(System.Object sender, System.EventArgs e)
    {
      // A new parser replaces the previous one on every click, even when the dialog is then
      // cancelled.
      this.m_IsyXml = new Evdania.ISYLtg.CIsyXMLLtg(evdaniaSystem, Evdania.ISYLtg.EIsybauFormat.Isybau2024);
      OpenFileDialog fo = new OpenFileDialog();
      fo.Filter = "XML-Datei (*.xml)" + "|*.xml" + "|" + "Alle Dateien (*.*)" + "|*.*";
      fo.Title = "Isybau 2006/2013/2024 XML-Datei wählen";
      if (fo.ShowDialog() == DialogResult.OK)
      {
        string strFileName = fo.FileName;
        if (strFileName.Length == 0)
          return;
        txtDatei.Text = strFileName;
        this.Cursor = Cursors.WaitCursor;
        PreRead();
        // Standard im Daten ist ALLES - IMMER IMPORTIEREN
        this.chkBautechnik.CheckState = CheckState.Checked;
        this.chkGeometrie.CheckState = CheckState.Checked;
        this.chkSanierung.CheckState = CheckState.Checked;
        this.chkUmfeld.CheckState = CheckState.Checked;
      }
      this.Cursor = Cursors.Default;
      fo.Dispose();
      return;
    }

    private void PreRead()
    {
      // If PreRead returns false, the combo box and labels keep their previous contents.
      if (m_IsyXml.PreRead(this.txtDatei.Text))
      {
        this.cmbStammKollektiv.Items.Clear();
        foreach (string kennung in m_IsyXml.Datenkollektive.Kennungen)
        {
          this.cmbStammKollektiv.Items.Add(kennung);
        }
        string str = Properties.Resources.Liegenschaft + "\t: " + m_IsyXml.Admindaten.Liegenschaft.Liegenschaftsbezeichnung + "\n";
        str += Properties.Resources.Ort + "\t: " + m_IsyXml.Admindaten.Liegenschaft.Liegenschaftsort + "\n";
        str += Properties.Resources.PLZ + "\t: " + m_IsyXml.Admindaten.Liegenschaft.LiegenschaftsPLZ + "\n";
        str += Properties.Resources.Nr + "\t: " + m_IsyXml.Admindaten.Liegenschaft.Liegenschaftsnummer + "\n";
        this.lblGrunddaten.Text = str;
        // Items.Clear resets the index to -1, so setting index 0 raises SelectedIndexChanged and
        // setKollektivdaten runs twice.
        if (m_IsyXml.Datenkollektive.Kennungen.Count == 1)
        {
          //wenn es nur ein Stammdatenkollektiv gibt dieses setzen
          cmbStammKollektiv.SelectedIndex = 0;
          setKollektivdaten();
        }
        else
        {
          // With zero or several collectives, only the headings are shown without counts until the
          // user picks one.
          str = "";
          str = Properties.Resources.Leitungen + ":\t\n";
          str += Properties.Resources.Anschlusspunkte + ":\t\n";
          str += Properties.Resources.Bauwerke + ":\t\n";
          this.lblDaten.Text = str;
        }
      }
      return;
    }

    private void cmbStammKollektiv_SelectedIndexChanged(System.Object sender, System.EventArgs e)
    {
      setKollektivdaten();
    }

    private void setKollektivdaten()
    {
      CKollektivType kollektiv;
      string datentyp = "";

      if (cmbStammKollektiv.SelectedItem == null)
        return;
      string kennung = cmbStammKollektiv.SelectedItem.ToString();

      // Kollektive is keyed by identifier; an identifier that is not found leaves the display
      // unchanged.
      if (m_IsyXml.Datenkollektive.Kollektive.Contains(kennung))
      {

        kollektiv = (CKollektivType)m_IsyXml.Datenkollektive.Kollektive[kennung];

        // The boxes are reset to Checked first, so a flag without a value in Stammdaten leaves its
        // box checked.
        chkBautechnik.CheckState = CheckState.Checked;
        chkGeometrie.CheckState = CheckState.Checked;
        chkSanierung.CheckState = CheckState.Checked;
        chkUmfeld.CheckState = CheckState.Checked;

        if (kollektiv.Stammdaten != null)
        {
          if (kollektiv.Stammdaten.Bautechnik.HasValue)
            chkBautechnik.Checked = kollektiv.Stammdaten.Bautechnik.Value;
          if (kollektiv.Stammdaten.Geometrie.HasValue)
            chkGeometrie.Checked = kollektiv.Stammdaten.Geometrie.Value;
          if (kollektiv.Stammdaten.Sanierung.HasValue)
            chkSanierung.Checked = kollektiv.Stammdaten.Sanierung.Value;
          if (kollektiv.Stammdaten.Umfeld.HasValue)
            chkUmfeld.Checked = kollektiv.Stammdaten.Umfeld.Value;
          // Any Stammdatentyp other than 1 or 2 leaves the text box empty.
          switch (kollektiv.Stammdaten.Stammdatentyp)
          {
            case 1:
              datentyp = "Bautechnischer Bestand";
              break;
            case 2:
              datentyp = "Hydraulisches oder hydrologisches Ersatzsystem";
              break;
          }
        }
        else
          datentyp = "Keine Angaben";
        txtDatentyp.Text = datentyp;

        string str = "";
        str = Properties.Resources.Leitungen + ":\t " + kollektiv.AnzahlLeitungen.ToString() + "\n";
        str = str + Properties.Resources.Anschlusspunkte + ":\t" + kollektiv.AnzahlAnschlusspunkte.ToString() + "\n";
        str = str + Properties.Resources.Bauwerke + ":\t" + kollektiv.AnzahlBauwerke.ToString() + "\n";
        lblDaten.Text = str;

        CGlobal.Progress.Minimum = 0;
        // The bar counts every object of the collective, e.g. 120 pipes + 80 connection points + 5
        // structures gives a maximum of 205.
        CGlobal.Progress.Maximum = kollektiv.AnzahlLeitungen + kollektiv.AnzahlAnschlusspunkte + kollektiv.AnzahlBauwerke;
        CGlobal.Progress.Value = 0;
      }
    }

    private void cmdCancel_Click(System.Object sender, System.EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      this.Dispose();
    }

    private void cmdHilfe_Click(System.Object sender, System.EventArgs e)
    {
      Evdania.Gui.Controls.EvdaniaHelp.ShowHelp(Evdania.Gui.Controls.EvdaniaHelpTopicId_Gesamt.Isybau2006ImportLeitungsdaten);
    }

    private void cmdReadAndImport_Click(System.Object sender, System.EventArgs e)
    {
      // Without a chosen file the click is ignored and the form stays open.
      if (this.m_IsyXml == null)
        return;
      try
      {
        Evdania.ISYLtg.CLogFile objLogFile = new Evdania.ISYLtg.CLogFile();
        objLogFile.OpenLog(txtDatei.Text, true);
        objLogFile.WriteComment("---------------------------------------------------------------------");
        DateTime today = System.DateTime.Now;
        // Day, month, hour, minute and second are zero-padded to two digits; the year prints in
        // full.
        string timeString = string.Format("{0:00}.{1:00}.{2:00} {3:00}:{4:00}:{5:00}", today.Day, today.Month, today.Year, today.Hour, today.Minute, today.Second);
        objLogFile.WriteComment("Import von Leitungsdaten");
        string str = string.Format("Datei: {0}", txtDatei.Text);
        objLogFile.WriteComment(str);
        str = string.Format("Datenbank: {0}", this.evdaniaSystem.ModelDatabaseName);
        objLogFile.WriteComment(str);
        str = string.Format("am {0}", timeString);
        objLogFile.WriteComment(str);
        str = string.Format("Stammdatenkollektiv: {0}", cmbStammKollektiv.Text);
        objLogFile.WriteComment(str);
        if (m_bUpdateWithNull)
          objLogFile.WriteComment("Einstellung: Update mit NULL.");
        else
          objLogFile.WriteComment("Einstellung: kein Update mit NULL.");
        objLogFile.WriteComment("---------------------------------------------------------------------");
        // Set before the import so that the importer writes its warnings and errors into this log.
        CGlobal.LogFile = objLogFile;

        // The import runs only if the loaded file is still the path in the text box; otherwise the
        // log is closed with just its header.
        if (this.m_IsyXml.FileLoaded == true && this.m_IsyXml.XmlFile == txtDatei.Text)
        {

          m_IsyXml.ImportLeitungsdaten(cmbStammKollektiv.Text, m_bUpdateWithNull, ref this.listeObjekte);

        }
        // The counts below are read from CGlobal.LogFile after CloseLog, so that object must stay
        // assigned.
        CGlobal.CloseLog();

        if (MessageBox.Show("Import abgeschlossen!" + "\n" + CGlobal.LogFile.AnzahlWarnungen.ToString() + " Warnungen und " + CGlobal.LogFile.AnzahlFehler.ToString() + " Fehler" + "\n" + "Wollen Sie die Meldungen jetzt lesen?", "Meldung", MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
          // Quoted so that a path with spaces reaches notepad as a single argument.
          string msgFilename = '\"' + CGlobal.LogFile.Dateiname + '\"';
          ShellExecute(this.Handle.ToInt32(), "", "notepad", msgFilename, "c:\\", 1);
        }
      }
      catch (OleDbException e1)
      {
        MessageBox.Show("Fehler beim Öffnen der Datenbank " + e1.Message);
      }
      // Reached after a caught database error as well, so the caller also gets OK in that case.
      this.DialogResult = DialogResult.OK;
      this.Dispose();
    }

    private void FormImportLtg_KeyDown(System.Object sender, KeyEventArgs e)
    {
      // KeyPreview is on, so Escape reaches the form even when a child control has focus;
      // DialogResult is not set here.
      if (e.KeyCode == Keys.Escape)
      {
        Close();
        Dispose();
      }
    }


    #endregion Form Events

    [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
    public static extern int ShellExecute(Int32 hwnd, String lpOperation, String lpFile, String lpParameters, String lpDirectory, Int32 iShowCmd);

    private CheckBox checkUpdateWithNull;
    private void checkUpdateWithNull_CheckedChanged(System.Object sender, System.EventArgs e)
    {
      // A checked box turns null updates off.
      m_bUpdateWithNull = !checkUpdateWithNull.Checked;
    }
  }
}
