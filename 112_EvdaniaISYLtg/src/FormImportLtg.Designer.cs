using Evdania.Gui.Controls;
namespace Evdania.ISYLtg
{
partial class FormImportLtg : System.Windows.Forms.Form
{
		
	//Das Formular überschreibt den Löschvorgang, um die Komponentenliste zu bereinigen.
	protected override void Dispose(bool disposing)
	{
		if (disposing) {
			if (components != null) {
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
	
	//Wird vom Windows Form-Designer benötigt.
	private System.ComponentModel.IContainer components;
	public System.Windows.Forms.CheckBox chkUmfeld;
	public System.Windows.Forms.Button cmdHilfe;
	public System.Windows.Forms.Button cmdReadAndImport;
	public System.Windows.Forms.Button cmdCancel;
	public System.Windows.Forms.TextBox txtDatentyp;
	public System.Windows.Forms.Label Label3;
	public System.Windows.Forms.GroupBox Frame1;
	public System.Windows.Forms.CheckBox chkSanierung;
	public System.Windows.Forms.CheckBox chkGeometrie;
	public System.Windows.Forms.CheckBox chkBautechnik;
	public System.Windows.Forms.Label Label1;
	public System.Windows.Forms.ComboBox cmbStammKollektiv;
	public System.Windows.Forms.Button cmdDatei;
	public System.Windows.Forms.TextBox txtDatei;
	public System.Windows.Forms.Label lblGrunddaten;
	public System.Windows.Forms.Label lblStammkollektiv;
	internal System.Windows.Forms.ProgressBar prgBar;
	public System.Windows.Forms.Label lblDaten;
	//HINWEIS: Die folgende Prozedur ist für den Windows Form-Designer erforderlich
	//Sie kann mit dem Windows Form-Designer modifiziert werden.
	//Verwenden Sie nicht den Code-Editor zur Bearbeitung.
	[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
	{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportLtg));
			this.chkUmfeld = new System.Windows.Forms.CheckBox();
			this.cmdHilfe = new System.Windows.Forms.Button();
			this.cmdReadAndImport = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.txtDatentyp = new System.Windows.Forms.TextBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.Frame1 = new System.Windows.Forms.GroupBox();
			this.lblDaten = new System.Windows.Forms.Label();
			this.chkSanierung = new System.Windows.Forms.CheckBox();
			this.chkGeometrie = new System.Windows.Forms.CheckBox();
			this.chkBautechnik = new System.Windows.Forms.CheckBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.cmbStammKollektiv = new System.Windows.Forms.ComboBox();
			this.cmdDatei = new System.Windows.Forms.Button();
			this.txtDatei = new System.Windows.Forms.TextBox();
			this.lblGrunddaten = new System.Windows.Forms.Label();
			this.lblStammkollektiv = new System.Windows.Forms.Label();
			this.prgBar = new System.Windows.Forms.ProgressBar();
			this.checkUpdateWithNull = new System.Windows.Forms.CheckBox();
			this.Frame1.SuspendLayout();
			this.SuspendLayout();
			//
			//chkUmfeld
			//
			this.chkUmfeld.BackColor = System.Drawing.SystemColors.Control;
			this.chkUmfeld.Checked = true;
			this.chkUmfeld.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkUmfeld.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.chkUmfeld, "chkUmfeld");
			this.chkUmfeld.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkUmfeld.Name = "chkUmfeld";
			this.chkUmfeld.ThreeState = true;
			this.chkUmfeld.UseVisualStyleBackColor = false;
			//
			//cmdHilfe
			//
			this.cmdHilfe.BackColor = System.Drawing.SystemColors.Control;
			this.cmdHilfe.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdHilfe.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.cmdHilfe, "cmdHilfe");
			this.cmdHilfe.Name = "cmdHilfe";
			this.cmdHilfe.UseVisualStyleBackColor = false;
			this.cmdHilfe.Click += new System.EventHandler(this.cmdHilfe_Click);
			//
			//cmdReadAndImport
			//
			this.cmdReadAndImport.BackColor = System.Drawing.SystemColors.Control;
			this.cmdReadAndImport.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdReadAndImport.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.cmdReadAndImport, "cmdReadAndImport");
			this.cmdReadAndImport.Name = "cmdReadAndImport";
			this.cmdReadAndImport.UseVisualStyleBackColor = false;
			this.cmdReadAndImport.Click += new System.EventHandler(this.cmdReadAndImport_Click);
			//
			//cmdCancel
			//
			this.cmdCancel.BackColor = System.Drawing.SystemColors.Control;
			this.cmdCancel.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.UseVisualStyleBackColor = false;
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			//
			//txtDatentyp
			//
			this.txtDatentyp.AcceptsReturn = true;
			this.txtDatentyp.BackColor = System.Drawing.SystemColors.Window;
			this.txtDatentyp.Cursor = System.Windows.Forms.Cursors.IBeam;
			resources.ApplyResources(this.txtDatentyp, "txtDatentyp");
			this.txtDatentyp.ForeColor = System.Drawing.SystemColors.WindowText;
			this.txtDatentyp.Name = "txtDatentyp";
			//
			//Label3
			//
			this.Label3.BackColor = System.Drawing.SystemColors.Control;
			this.Label3.Cursor = System.Windows.Forms.Cursors.Default;
			this.Label3.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.Label3, "Label3");
			this.Label3.Name = "Label3";
			//
			//Frame1
			//
			this.Frame1.BackColor = System.Drawing.SystemColors.Control;
			this.Frame1.Controls.Add(this.lblDaten);
			this.Frame1.Controls.Add(this.txtDatentyp);
			this.Frame1.Controls.Add(this.chkUmfeld);
			this.Frame1.Controls.Add(this.chkSanierung);
			this.Frame1.Controls.Add(this.chkGeometrie);
			this.Frame1.Controls.Add(this.chkBautechnik);
			this.Frame1.Controls.Add(this.Label1);
			this.Frame1.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.Frame1, "Frame1");
			this.Frame1.Name = "Frame1";
			this.Frame1.TabStop = false;
			//
			//lblDaten
			//
			this.lblDaten.BackColor = System.Drawing.SystemColors.Control;
			this.lblDaten.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblDaten.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblDaten, "lblDaten");
			this.lblDaten.Name = "lblDaten";
			//
			//chkSanierung
			//
			this.chkSanierung.BackColor = System.Drawing.SystemColors.Control;
			this.chkSanierung.Checked = true;
			this.chkSanierung.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSanierung.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.chkSanierung, "chkSanierung");
			this.chkSanierung.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkSanierung.Name = "chkSanierung";
			this.chkSanierung.ThreeState = true;
			this.chkSanierung.UseVisualStyleBackColor = false;
			//
			//chkGeometrie
			//
			this.chkGeometrie.BackColor = System.Drawing.SystemColors.Control;
			this.chkGeometrie.Checked = true;
			this.chkGeometrie.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkGeometrie.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.chkGeometrie, "chkGeometrie");
			this.chkGeometrie.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkGeometrie.Name = "chkGeometrie";
			this.chkGeometrie.ThreeState = true;
			this.chkGeometrie.UseVisualStyleBackColor = false;
			//
			//chkBautechnik
			//
			this.chkBautechnik.BackColor = System.Drawing.SystemColors.Control;
			this.chkBautechnik.Checked = true;
			this.chkBautechnik.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkBautechnik.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.chkBautechnik, "chkBautechnik");
			this.chkBautechnik.ForeColor = System.Drawing.SystemColors.ControlText;
			this.chkBautechnik.Name = "chkBautechnik";
			this.chkBautechnik.ThreeState = true;
			this.chkBautechnik.UseVisualStyleBackColor = false;
			//
			//Label1
			//
			this.Label1.BackColor = System.Drawing.SystemColors.Control;
			this.Label1.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.Label1, "Label1");
			this.Label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Label1.Name = "Label1";
			//
			//cmbStammKollektiv
			//
			this.cmbStammKollektiv.BackColor = System.Drawing.SystemColors.Window;
			this.cmbStammKollektiv.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmbStammKollektiv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStammKollektiv.ForeColor = System.Drawing.SystemColors.WindowText;
			resources.ApplyResources(this.cmbStammKollektiv, "cmbStammKollektiv");
			this.cmbStammKollektiv.Name = "cmbStammKollektiv";
			this.cmbStammKollektiv.SelectedIndexChanged += new System.EventHandler(this.cmbStammKollektiv_SelectedIndexChanged);
			//
			//cmdDatei
			//
			this.cmdDatei.BackColor = System.Drawing.SystemColors.Control;
			this.cmdDatei.Cursor = System.Windows.Forms.Cursors.Default;
			this.cmdDatei.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.cmdDatei, "cmdDatei");
			this.cmdDatei.Name = "cmdDatei";
			this.cmdDatei.UseVisualStyleBackColor = false;
			this.cmdDatei.Click += new System.EventHandler(this.cmdDatei_Click);
			//
			//txtDatei
			//
			this.txtDatei.AcceptsReturn = true;
			this.txtDatei.BackColor = System.Drawing.SystemColors.Window;
			this.txtDatei.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.txtDatei.ForeColor = System.Drawing.SystemColors.WindowText;
			resources.ApplyResources(this.txtDatei, "txtDatei");
			this.txtDatei.Name = "txtDatei";
			//
			//lblGrunddaten
			//
			this.lblGrunddaten.BackColor = System.Drawing.SystemColors.Control;
			this.lblGrunddaten.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblGrunddaten.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblGrunddaten, "lblGrunddaten");
			this.lblGrunddaten.Name = "lblGrunddaten";
			//
			//lblStammkollektiv
			//
			this.lblStammkollektiv.BackColor = System.Drawing.SystemColors.Control;
			this.lblStammkollektiv.Cursor = System.Windows.Forms.Cursors.Default;
			this.lblStammkollektiv.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.lblStammkollektiv, "lblStammkollektiv");
			this.lblStammkollektiv.Name = "lblStammkollektiv";
			//
			//prgBar
			//
			resources.ApplyResources(this.prgBar, "prgBar");
			this.prgBar.Name = "prgBar";
			//
			//checkUpdateWithNull
			//
			resources.ApplyResources(this.checkUpdateWithNull, "checkUpdateWithNull");
			this.checkUpdateWithNull.Name = "checkUpdateWithNull";
			this.checkUpdateWithNull.UseVisualStyleBackColor = true;
			this.checkUpdateWithNull.CheckedChanged += new System.EventHandler(this.checkUpdateWithNull_CheckedChanged);
			//
			//FormImportLtg
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkUpdateWithNull);
			this.Controls.Add(this.cmdHilfe);
			this.Controls.Add(this.cmdReadAndImport);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.Frame1);
			this.Controls.Add(this.cmbStammKollektiv);
			this.Controls.Add(this.cmdDatei);
			this.Controls.Add(this.txtDatei);
			this.Controls.Add(this.lblGrunddaten);
			this.Controls.Add(this.lblStammkollektiv);
			this.Controls.Add(this.prgBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormImportLtg";
			this.Load += new System.EventHandler(this.FormImportLtg_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormImportLtg_KeyDown);
			this.Frame1.ResumeLayout(false);
			this.Frame1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
	}
}
}
