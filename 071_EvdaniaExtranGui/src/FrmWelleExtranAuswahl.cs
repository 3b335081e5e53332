/*
 * Lets the user choose a wave source and then one node or the sum option, and returns that
 * selection's values over time as Tabelle. The constructor lists the current database's file name
 * when WELLEKOPF has rows, followed by every name in WELLENDATEI. It then selects the first entry,
 * which triggers cbWellendatei_SelectedIndexChanged. That handler closes any previous reader,
 * opens an ImportWelleDB or ImportWelle for the chosen entry and refills the node list, or resets
 * the selection if opening fails. btnOk_Click reads all values of the open reader into a
 * two-column DataTable, and FormClosing closes whichever reader is open last.
 */
using Evdania.Extran.Database;
using Evdania.Extran.Data.Net;
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;

namespace Evdania.Extran.Gui
{
  /// <summary>
  /// Auswahl der zu importierenden Wellendaten.
  /// </summary>
  public class FrmWelleExtranAuswahl : Evdania.Gui.Controls.FrmBasis
  {
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnAbort;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox cbSchacht;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.CheckBox chkSumme;

    private Evdania.Extran.Database.DirectDatabase datenbank;
    private DataTable tabelle;

    public DataTable Tabelle { get { return tabelle; } }

    private ImportWelleBasis welle;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ComboBox cbWellendatei;
    private System.Windows.Forms.Label label2;

    /// <summary>
    /// Shared by every reader this form creates as the user switches sources.
    /// </summary>
    private Evdania.Extran.Data.DataObjects.ExtranSystem extranSystem = new Evdania.Extran.Data.DataObjects.ExtranSystem();

    public FrmWelleExtranAuswahl(Evdania.Extran.Database.DirectDatabase db)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      datenbank = db;
      // A null or zero count leaves the current database out of the list.
      int? Anzahl = datenbank.ReadInt("SELECT COUNT(*) FROM WELLEKOPF");
      if (Anzahl != null && Anzahl > 0) cbWellendatei.Items.Add(Path.GetFileName(db.DatabaseName));
      DbDataReader Reader = datenbank.ReadSelect("SELECT DATEINAME FROM WELLENDATEI");
      while(Reader.Read())
      { cbWellendatei.Items.Add(Reader.GetString(0)); }
      Reader.Close();
      // Setting the index raises SelectedIndexChanged, so the first source is already opened
      // during construction. With an empty list, welle stays null and nothing is opened.
      if(cbWellendatei.Items.Count > 0) cbWellendatei.SelectedIndex = 0;
    }

    private void FrmWelleAuswahl_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      if (welle != null)
        welle.Close();
    }

    private void btnOk_Click(object sender, System.EventArgs e)
    {
      int sch = cbSchacht.SelectedIndex;
      // A selected source means the handler opened welle successfully, because a failed open
      // resets the index to -1.
      if (cbWellendatei.SelectedIndex == -1)
      {
        System.Windows.Forms.MessageBox.Show(Evdania.Extran.Gui.Properties.Resources.KeineWelle, this.Text);
        return;
      }
      if (sch == -1 && !chkSumme.Checked)
      {
        System.Windows.Forms.MessageBox.Show(Evdania.Extran.Gui.Properties.Resources.KeinSchacht, this.Text);
        return;
      }
      this.Cursor = Cursors.WaitCursor;
      if (chkSumme.Checked) { sch = -1; }
      // Example: source A.idbr with node S1 gives the table name "A.idbr - S1".
      string spalte = cbWellendatei.SelectedItem.ToString();
      spalte += " - ";
      // ... Spaltenüberschrift
      if (sch == -1)
      { spalte += chkSumme.Text; }
      else
      { spalte += cbSchacht.Text; sch = (cbSchacht.Items[sch] as KnotenItem).Index; }
      tabelle = new DataTable(spalte);
      tabelle.Columns.Add("WERT", typeof(double));
      tabelle.Columns.Add("ZEITPUNKT", typeof(DateTime));
      // Datentabelle aufbauen
      welle.AktuellerZeitpunkt = DateTime.MinValue;
      double wert = 0;
      // The value read in the pass where Ende turns true is dropped, so only values with a
      // timestamp become rows.
      while (!welle.Ende)
      {
        wert = welle.LeseNaechstenWert(sch);
        if (!welle.Ende)
        {
          DataRow row = tabelle.NewRow();
          tabelle.Rows.Add(row);
          row[0] = wert;
          row[1] = welle.AktuellerZeitpunkt;
        }
      }
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Cursor = Cursors.Default;
      Close();
    }

    private void btnAbort_Click(object sender, System.EventArgs e)
    {
      // Replaces the Cancel result assigned to this button in InitializeComponent, so callers see
      // Abort.
      this.DialogResult = System.Windows.Forms.DialogResult.Abort;
      Close();
    }

    private void chkSumme_CheckedChanged(object sender, System.EventArgs e)
    {
      // The node list stays disabled while no source is selected, whatever the checkbox says.
      cbSchacht.Enabled = !chkSumme.Checked && (cbWellendatei.SelectedIndex >= 0);
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      Evdania.Gui.Controls.EvdaniaHelp.ShowHelp(Evdania.Gui.Controls.EvdaniaHelpTopicId_HEViewer.Oberflaechenwellen);
    }


    private void cbWellendatei_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Only one source is open at a time, so the previous reader is closed before another is
      // created.
      if (welle != null)
      {
        welle.Close();
        welle = null;
      }
      if (cbWellendatei.SelectedIndex >= 0)
      {
        cbSchacht.Enabled = !chkSumme.Checked;
        chkSumme.Enabled = true;
        cbSchacht.Items.Clear();
        string wellendatei = cbWellendatei.SelectedItem.ToString();
        // The extension test ignores case. .idbr entries are read as result databases, and all
        // others as wave files.
        if (wellendatei.EndsWith(".idbr", true, null))
        {
          // An entry equal to the current database's file name reuses the already open connection
          // instead of opening the file by name.
          if (wellendatei == Path.GetFileName(datenbank.DatabaseName))
          {
            welle = new ImportWelleDB(datenbank, extranSystem);
          }
          else
          {
            welle = new ImportWelleDB(wellendatei, extranSystem);
          }
        }
        else
        {
          welle = new ImportWelle(wellendatei, extranSystem);
        }
        welle.DirectoryHinweis = datenbank.DatabaseName;

        try
        {
          welle.Open(false, -1, true);
          int i = 0;
          foreach (Evdania.Extran.Data.DataObjects.KnotenDO kn in welle.Knotenliste)
          {
            KnotenItem sh = new KnotenItem(i++, kn.Name);
            cbSchacht.Items.Add(sh);
          }
        }
        catch (Exception ex)
        {
          // Setting SelectedIndex to -1 below re-enters this handler, which then takes the else
          // branch and disables the node list and the sum option.
          System.Windows.Forms.MessageBox.Show(ex.Message, this.Text);
          welle = null;
          cbWellendatei.Text = "";
          cbWellendatei.SelectedIndex = -1;
        }
      }
      else
      {
          cbSchacht.Enabled = false;
          chkSumme.Enabled = false;
      }
    }

    /// <summary>
    /// Pairs a node name with its position in Knotenliste; ToString returns the name, so the sorted
    /// combo box shows and orders by it.
    /// </summary>
    class KnotenItem
    {
      public string Name;
      public int Index;

      public override string ToString()
      {
        return Name;
      }
      public KnotenItem(int index, string name)
      {
        Index = index; Name = name;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form Designer generierter Code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWelleExtranAuswahl));
      this.btnOk = new System.Windows.Forms.Button();
      this.btnAbort = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.cbSchacht = new System.Windows.Forms.ComboBox();
      this.btnHelp = new System.Windows.Forms.Button();
      this.chkSumme = new System.Windows.Forms.CheckBox();
      this.cbWellendatei = new System.Windows.Forms.ComboBox();
      this.label2 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // btnOk
      // 
      resources.ApplyResources(this.btnOk, "btnOk");
      this.btnOk.Name = "btnOk";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnAbort
      // 
      resources.ApplyResources(this.btnAbort, "btnAbort");
      this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAbort.Name = "btnAbort";
      this.btnAbort.UseVisualStyleBackColor = true;
      this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // cbSchacht
      // 
      this.cbSchacht.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.cbSchacht.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.cbSchacht.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbSchacht.FormattingEnabled = true;
      resources.ApplyResources(this.cbSchacht, "cbSchacht");
      this.cbSchacht.Name = "cbSchacht";
      this.cbSchacht.Sorted = true;
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // chkSumme
      // 
      resources.ApplyResources(this.chkSumme, "chkSumme");
      this.chkSumme.Name = "chkSumme";
      this.chkSumme.UseVisualStyleBackColor = true;
      this.chkSumme.CheckedChanged += new System.EventHandler(this.chkSumme_CheckedChanged);
      // 
      // cbWellendatei
      // 
      this.cbWellendatei.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbWellendatei.FormattingEnabled = true;
      resources.ApplyResources(this.cbWellendatei, "cbWellendatei");
      this.cbWellendatei.Name = "cbWellendatei";
      this.cbWellendatei.SelectedIndexChanged += new System.EventHandler(this.cbWellendatei_SelectedIndexChanged);
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // FrmWelleExtranAuswahl
      // 
      this.AcceptButton = this.btnOk;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnAbort;
      this.Controls.Add(this.label2);
      this.Controls.Add(this.cbWellendatei);
      this.Controls.Add(this.chkSumme);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.cbSchacht);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnAbort);
      this.Controls.Add(this.btnOk);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmWelleExtranAuswahl";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWelleAuswahl_FormClosing);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
