/*
 * Builds a time series of one node's value, or of the sum option, optionally for a chosen
 * substance, from the wave results stored in the given database, and exposes it as Tabelle. The
 * constructor opens an ImportWelleDB only when HYSTEMPARAMETER.WELLENACHERGEBNISDB is 1. It fills
 * the node and substance lists from that reader and throws if the flag differs or no substances
 * exist. btnOk_Click then reads every value into a new two-column DataTable and closes with OK,
 * while FormClosing closes the shared welle reader. Tabelle stays null unless OK was pressed, so
 * callers should read it only after an OK result.
 */
using Evdania.Extran.Database;
using Evdania.Extran.Data.Net;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Evdania.Extran.Gui
{
  /// <summary>
  /// Auswahl der zu importierenden Stoffgrößendaten.
  /// </summary>
  public class FrmStoffHystemAuswahl : Evdania.Gui.Controls.FrmBasis
  {
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnAbort;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox cbSchacht;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.CheckBox chkSumme;
    private Evdania.Extran.Database.DirectDatabase datenbank;
    private DataTable tabelle;
    private System.Windows.Forms.ComboBox cbWas;
    private System.Windows.Forms.Label lblWas;
    /// <summary>
    /// Opened once in the constructor and used by every OK click; it is closed only in FormClosing.
    /// </summary>
    private Evdania.Extran.Data.Net.ImportWelleBasis welle;
    private System.ComponentModel.IContainer components;

    public DataTable Tabelle { get { return tabelle; } }

    public FrmStoffHystemAuswahl(Evdania.Extran.Database.DirectDatabase db)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      datenbank = db;
      Evdania.Extran.Data.DataObjects.ExtranSystem extranSystem = new Evdania.Extran.Data.DataObjects.ExtranSystem();
      // The cast requires the column to come back as a short. Any value other than 1 ends
      // construction with an exception, so every created instance has welle assigned and Open
      // called.
      if ((short)datenbank.ReadSingleValue(
            "SELECT WELLENACHERGEBNISDB FROM HYSTEMPARAMETER") == 1)
      {
        welle = new Evdania.Extran.Data.Net.ImportWelleDB(db,extranSystem);
      }
      else
      {
        throw new Exception(string.Format(Evdania.Extran.Gui.Properties.Resources.DieErgebnisdatenbantEnthaeltKeineStoffgroessen, db.DatabaseName));
      }
      welle.Open(false,-1,true);
      foreach (Evdania.Extran.Data.DataObjects.KnotenDO kn in welle.Knotenliste)
      { cbSchacht.Items.Add(kn.Name); }
      // Substances are required here: with zero substances the constructor throws even though the
      // node list is already filled.
      if (welle.AnzahlStoffe > 0)
      {
        foreach (Evdania.Extran.Data.DataObjects.StoffgroesseDO st in welle.Stoffliste)
        { cbWas.Items.Add(st.Name); }
      }
      else
      { throw new Exception("Die Ergebnisdatenbank enthält keine Stoffgrößen."); }
    }

    private void FrmStoffHystemAuswahl_FormClosing(object sender,System.Windows.Forms.FormClosingEventArgs e)
    {
      welle.Close();
    }

    private void btnOk_Click(object sender,System.EventArgs e)
    {
      // cbSchacht is not sorted, so SelectedIndex matches the position in welle.Knotenliste and is
      // passed on unchanged.
      int sch = cbSchacht.SelectedIndex;
      if( sch == -1 && !chkSumme.Checked )
      {
        System.Windows.Forms.MessageBox.Show( Evdania.Extran.Gui.Properties.Resources.KeinSchacht,this.Text );
        return;
      }
      string sWas = string.Empty;
      // With no substance selected, sWas stays empty and plain values are read instead of
      // substance values.
      sWas = cbWas.SelectedItem?.ToString() ?? string.Empty;
      this.Cursor = Cursors.WaitCursor;
      // The sum option is passed as node index -1 and overrides any selected node.
      if( chkSumme.Checked ) { sch = -1; }
      string spalte = string.Empty;
      if( sch == -1 ) { spalte = chkSumme.Text; } else { spalte = cbSchacht.Text; }
      // Example: node K1 with substance X gives the table name K1-X, while the sum option without
      // a substance gives just the checkbox text.
      if( sWas.Length > 0 ) { spalte += "-" + sWas; }
      tabelle = new DataTable( spalte );
      tabelle.Columns.Add( "WERT",typeof( double ) );
      tabelle.Columns.Add( "ZEITPUNKT",typeof( DateTime ) );
      // Datentabelle aufbauen
      welle.AktuellerZeitpunkt = DateTime.MinValue;
      double wert = 0;
      // The value read in the pass where Ende turns true is dropped, so every row holds a value
      // together with its timestamp.
      while( !welle.Ende )
      {
        DataRow row = tabelle.NewRow();
        if( sWas.Length > 0 ) { wert = welle.LeseNaechstenStoffWert( sch,sWas ); } else { wert = welle.LeseNaechstenWert( sch ); }
        if( !welle.Ende )
        {
          row[0] = wert;
          row[1] = welle.AktuellerZeitpunkt;
          tabelle.Rows.Add( row );
        }
      }
      this.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Cursor = Cursors.Default;
      Close();
    }

    private void btnAbort_Click(object sender,System.EventArgs e)
    {
      // Replaces the Cancel result assigned to this button in InitializeComponent, so callers see
      // Abort.
      this.DialogResult = System.Windows.Forms.DialogResult.Abort;
      Close();
    }

    private void chkSumme_CheckedChanged(object sender,System.EventArgs e)
    {
      // btnOk_Click forces index -1 while the box is checked, so the node list is disabled rather
      // than cleared.
      cbSchacht.Enabled = !chkSumme.Checked;
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      Evdania.Gui.Controls.EvdaniaHelp.ShowHelp(Evdania.Gui.Controls.EvdaniaHelpTopicId_HEViewer.Frachtrate);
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmStoffHystemAuswahl));
      this.btnOk = new System.Windows.Forms.Button();
      this.btnAbort = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.cbSchacht = new System.Windows.Forms.ComboBox();
      this.btnHelp = new System.Windows.Forms.Button();
      this.chkSumme = new System.Windows.Forms.CheckBox();
      this.cbWas = new System.Windows.Forms.ComboBox();
      this.lblWas = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // btnOk
      // 
      resources.ApplyResources(this.btnOk,"btnOk");
      this.btnOk.Name = "btnOk";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnAbort
      // 
      resources.ApplyResources(this.btnAbort,"btnAbort");
      this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAbort.Name = "btnAbort";
      this.btnAbort.UseVisualStyleBackColor = true;
      this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1,"label1");
      this.label1.Name = "label1";
      // 
      // cbSchacht
      // 
      this.cbSchacht.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.cbSchacht.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.cbSchacht.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbSchacht.FormattingEnabled = true;
      resources.ApplyResources(this.cbSchacht,"cbSchacht");
      this.cbSchacht.Name = "cbSchacht";
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp,"btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // chkSumme
      // 
      resources.ApplyResources(this.chkSumme,"chkSumme");
      this.chkSumme.Name = "chkSumme";
      this.chkSumme.UseVisualStyleBackColor = true;
      this.chkSumme.CheckedChanged += new System.EventHandler(this.chkSumme_CheckedChanged);
      // 
      // cbWas
      // 
      this.cbWas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbWas.FormattingEnabled = true;
      resources.ApplyResources(this.cbWas,"cbWas");
      this.cbWas.Name = "cbWas";
      // 
      // lblWas
      // 
      resources.ApplyResources(this.lblWas,"lblWas");
      this.lblWas.Name = "lblWas";
      // 
      // FrmStoffHystemAuswahl
      // 
      this.AcceptButton = this.btnOk;
      resources.ApplyResources(this,"$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnAbort;
      this.Controls.Add(this.lblWas);
      this.Controls.Add(this.cbWas);
      this.Controls.Add(this.chkSumme);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.cbSchacht);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnAbort);
      this.Controls.Add(this.btnOk);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmStoffHystemAuswahl";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmStoffHystemAuswahl_FormClosing);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
