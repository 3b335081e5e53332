/*
 * Lets the user pick one node, or the sum option, from a wave source and returns its values over
 * time as Tabelle. The constructor reads HYSTEMPARAMETER and EXTRANPARAMETERSATZ to choose the
 * source. It uses the result database when WELLENACHERGEBNISDB is 1 and otherwise the wave file
 * named in WELLENDATEI. It throws when KEINEWELLENACHERGEBNISDB is 1 or when neither source is
 * available. Nodes are wrapped in KnotenItem so the sorted combo box can still map back to their
 * position in Knotenliste. btnOk_Click reads all values into a two-column DataTable and closes
 * with OK, and FormClosing closes the reader.
 */
using Evdania.Extran.Database;
using Evdania.Extran.Data.Net;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace Evdania.Extran.Gui
{
	/// <summary>
	/// Auswahl der zu importierenden Wellendaten.
	/// </summary>
	public class FrmWelleAuswahl : Evdania.Gui.Controls.FrmBasis
	{
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnAbort;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox cbSchacht;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.CheckBox chkSumme;

    private Evdania.Extran.Database.DirectDatabase datenbank;
    private DataTable tabelle;

    public DataTable Tabelle { get { return tabelle;} }

    private Evdania.Extran.Data.Net.ImportWelleBasis welle;
    private System.ComponentModel.IContainer components;
		
    public FrmWelleAuswahl(Evdania.Extran.Database.DirectDatabase db)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
      datenbank = db;
      Evdania.Extran.Data.DataObjects.ExtranSystem extranSystem = new Evdania.Extran.Data.DataObjects.ExtranSystem();
      // A NULL column comes back as DBNull.Value and is treated as no wave file.
      object o = datenbank.ReadSingleValue(
           "SELECT WELLENDATEI FROM HYSTEMPARAMETER");
      string wellendatei;
      if (o == DBNull.Value)
      { wellendatei = string.Empty; }
      else
      { wellendatei = (string)o; }
      bool wellenDb = (short)datenbank.ReadSingleValue(
            "SELECT WELLENACHERGEBNISDB FROM HYSTEMPARAMETER") == 1;
      bool keineWellenDb = false;
      // Any exception from this query leaves keineWellenDb false, so the choice then rests on the
      // other two columns.
      try
      {
        keineWellenDb = (short)datenbank.ReadSingleValue(
                        "SELECT KEINEWELLENACHERGEBNISDB FROM EXTRANPARAMETERSATZ") == 1;
      }
      catch { }
      // This flag is checked first, so it wins even when WELLENACHERGEBNISDB is 1.
      if(keineWellenDb)
      {
        throw new Exception(string.Format(Evdania.Extran.Gui.Properties.Resources.KeineWelleVorhanden,db.DatabaseName));
      }
      if (wellenDb)
      {
        welle = new Evdania.Extran.Data.Net.ImportWelleDB(db, extranSystem);
      }
      else
      if (!string.IsNullOrEmpty(wellendatei))
      {
        welle = new Evdania.Extran.Data.Net.ImportWelle(wellendatei,extranSystem);
        // In this form only the file-based reader gets the database name as DirectoryHinweis.
        welle.DirectoryHinweis = datenbank.DatabaseName;
      }
      else
      {
        throw new Exception(string.Format( Evdania.Extran.Gui.Properties.Resources.KeineHystemparametersatzWellendatei, db.DatabaseName ));
      }
      if(welle != null)
      {
        welle.Open(false,-1,true);
        // i counts in Knotenliste order, before the sorted combo box rearranges the items.
        int i = 0;
        foreach (Evdania.Extran.Data.DataObjects.KnotenDO kn in welle.Knotenliste)
        { cbSchacht.Items.Add( new KnotenItem( i, kn.Name )); i++; }
      }
    }

    /// <summary>
    /// Pairs a node name with its position in Knotenliste; ToString returns the name, so the combo
    /// box shows and sorts by it.
    /// </summary>
    class KnotenItem
    {
      public int Index;
      public string Name;
      public KnotenItem(int index, string name)
      {
        Index = index; Name = name;
      }
      public override string ToString()
      {
        return Name;
      }
    }

    private void FrmWelleAuswahl_FormClosing(object sender,System.Windows.Forms.FormClosingEventArgs e)
		{
      welle?.Close();
    }

    private void btnOk_Click(object sender,System.EventArgs e)
    {
      int sch = cbSchacht.SelectedIndex;
      // cbSchacht is not a drop-down list, so typed text that matches no item also leaves
      // SelectedIndex at -1 and ends here.
      if( sch == -1 && !chkSumme.Checked )
      {
        System.Windows.Forms.MessageBox.Show( Evdania.Extran.Gui.Properties.Resources.KeinSchacht,this.Text );
        return;
      }
      this.Cursor = Cursors.WaitCursor;
      if( chkSumme.Checked ) { sch = -1; }
      string spalte = string.Empty;
      if (sch == -1)
      {
        spalte = chkSumme.Text;
      }
      else
      {
        spalte = cbSchacht.Text;
        // Because cbSchacht is sorted, SelectedIndex is only a display position. Example: nodes B,
        // A in Knotenliste show as A, B, so choosing A gives SelectedIndex 0 but Index 1, and the
        // reader gets 1.
        sch = (cbSchacht.SelectedItem as KnotenItem).Index;
      }
      tabelle = new DataTable( spalte );
      tabelle.Columns.Add( "WERT",typeof( double ) );
      tabelle.Columns.Add( "ZEITPUNKT",typeof( DateTime ) );
      // Datentabelle aufbauen
      welle.AktuellerZeitpunkt = DateTime.MinValue;
      double wert = 0;
      while( !welle.Ende )
      {
        // With the sum option checked, sch is -1 here.
        wert = welle.LeseNaechstenWert( sch );
        // The value read in the pass where Ende turns true is dropped, so only values with a
        // timestamp become rows.
        if(!welle.Ende)
        {
          DataRow row = tabelle.NewRow();
          tabelle.Rows.Add( row );
          row[0] = wert;
          row[1] = welle.AktuellerZeitpunkt;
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
      cbSchacht.Enabled = !chkSumme.Checked;
    }

    private void btnHelp_Click( object sender,EventArgs e )
    {
      Evdania.Gui.Controls.EvdaniaHelp.ShowHelp(Evdania.Gui.Controls.EvdaniaHelpTopicId_HEViewer.Oberflaechenwellen);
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWelleAuswahl));
      this.btnOk = new System.Windows.Forms.Button();
      this.btnAbort = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.cbSchacht = new System.Windows.Forms.ComboBox();
      this.btnHelp = new System.Windows.Forms.Button();
      this.chkSumme = new System.Windows.Forms.CheckBox();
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
      this.cbSchacht.FormattingEnabled = true;
      resources.ApplyResources(this.cbSchacht,"cbSchacht");
      this.cbSchacht.Name = "cbSchacht";
      this.cbSchacht.Sorted = true;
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
      // FrmWelleAuswahl
      // 
      this.AcceptButton = this.btnOk;
      resources.ApplyResources(this,"$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnAbort;
      this.Controls.Add(this.chkSumme);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.cbSchacht);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnAbort);
      this.Controls.Add(this.btnOk);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmWelleAuswahl";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWelleAuswahl_FormClosing);
      this.ResumeLayout(false);
      this.PerformLayout();

		}
		#endregion
  }
}
