/*
 * A Windows Forms dialog that asks for a target XML file and exports pipe data through CIsyXMLLtg
 * in the chosen Isybau format. On load it hands the progress bar to CGlobal and adjusts its
 * captions to the format. The browse button or the text box supplies the path. The export button
 * then opens a log, shares it through CGlobal, runs the export, closes the log and reports the
 * warning and error counts. Each way of finishing sets DialogResult before the form disposes
 * itself.
 */
namespace Evdania.ISYLtg;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

public class FormExportLtg : Form
{
#region Windows-API-Funktion
	/// <summary>
	/// Used only to start Notepad on the log file once an export finishes.
	/// </summary>
	[DllImport("shell32.dll")]
	public static extern int ShellExecute(int hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int iShowCmd);

#endregion
	private System.ComponentModel.IContainer components;
	public System.Windows.Forms.Label lblDatei;
	public System.Windows.Forms.Button cmdDatei;
	public System.Windows.Forms.TextBox txtDatei;
	public System.Windows.Forms.Button cmdHilfe;
	public System.Windows.Forms.Button cmdExport;
	public System.Windows.Forms.Button cmdCancel;
	internal System.Windows.Forms.ProgressBar prgBar;

	/// <summary>
	/// Created by cmdDatei_Click on every browse click, or by cmdExport_Click when the user typed a
	/// path without browsing.
	/// </summary>
	private CIsyXMLLtg m_IsyXml;

	/// <summary>
	/// cmdExport_Click recomputes this from the text box, so the value set while browsing only
	/// matters until then.
	/// </summary>
	private bool   m_bDateiAuswahlOk;
	private string m_strXmlDatei;
	private short  m_iCallerId;

	private ExtranSystem   evdaniaSystem;
	private EIsybauFormat  _format;

	#region Ereignisfunktionen

	public FormExportLtg( ExtranSystem system, short iCallerId, EIsybauFormat format )
	{
		//This call is required by the Windows Form Designer.
		InitializeComponent();

		m_bDateiAuswahlOk = false;
		m_iCallerId = iCallerId;
		evdaniaSystem = system;

		this._format = format;
	}


	private void cmdDatei_Click( System.Object sender, System.EventArgs e )
	{
		// A new exporter is created here even if the dialog is then cancelled.
		this.m_IsyXml = new CIsyXMLLtg( this.evdaniaSystem, this._format );

		// SaveFileDialog wird zum Durchsuchen initialisiert
		SaveFileDialog outputFileDialog = new SaveFileDialog();
		outputFileDialog.FileName =this.txtDatei.Text;
		outputFileDialog.Filter = "XML-Datei (*.xml)|*.xml|Alle Dateien (*.*)|*.*";
		outputFileDialog.Title = "Isybau XML-Datei wählen";
		if( outputFileDialog.ShowDialog() == DialogResult.OK )
		{
			this.m_strXmlDatei = outputFileDialog.FileName;
			if( m_strXmlDatei.Length == 0 )
				return;
			this.txtDatei.Text = m_strXmlDatei;
			this.m_bDateiAuswahlOk = true;
		}

		this.Cursor = Cursors.Default;
		outputFileDialog.Dispose();
	}

	private void cmdHilfe_Click(System.Object sender, System.EventArgs e)
	{
		EvdaniaHelp.ShowHelp( EvdaniaHelpTopicId_Gesamt.Isybau2006ExportLeitungsdaten );
	}

	private void cmdCancel_Click( object sender, System.EventArgs e )
	{
		this.DialogResult = DialogResult.Cancel;
		this.Dispose();
	}

	private void cmdExport_Click( object sender, System.EventArgs e )
	{
		bool bErgebnis = true;
		// The text box is what counts, so a path typed by hand is accepted without using the
		// browse dialog.
		if (this.txtDatei.Text.Length  > 0)
		{
			m_strXmlDatei = this.txtDatei.Text;
			this.m_bDateiAuswahlOk = true;

			if (this.m_IsyXml == null)
				this.m_IsyXml = new CIsyXMLLtg( this.evdaniaSystem, this._format );
		}
		else
			this.m_bDateiAuswahlOk = false;

		if( !m_bDateiAuswahlOk )
			return;

		try
		{
			#region Erzeuge eine Log-Datei für spätere Ausgaben
			CLogFile LogFile = new CLogFile();
			LogFile.OpenLog( this.txtDatei.Text, true );
			LogFile.WriteComment( "---------------------------------------------------------------------" );
			DateTime dt = System.DateTime.Now;
			// Each part is padded to two digits, so 5 becomes "05". The year keeps all its digits
			// because it is longer than two.
			string sTime = string.Format( "{0:00}.{1:00}.{2:00} {3:00}:{4:00}:{5:00}", dt.Day, dt.Month, dt.Year, dt.Hour, dt.Minute, dt.Second );
			LogFile.WriteComment( "Export von Leitungsdaten" );
			string s = string.Format( "Datei: {0}", this.txtDatei.Text );
			LogFile.WriteComment( s );
			s = string.Format( "Datenbank: {0}", this.evdaniaSystem.ModelDatabaseName );
			LogFile.WriteComment( s );
			s = string.Format( "am {0}", sTime );
			LogFile.WriteComment( s );
			LogFile.WriteComment( "---------------------------------------------------------------------" );
			CGlobal.LogFile = LogFile;						// ist nur wegen CMathHelper.GetOrthoPunkt() wegen dlRohr, Winkel vorhanden
			// The log must be open and published before the export starts, because the export
			// writes its warnings and errors into it.
			CGlobal.StartLog( this.txtDatei.Text );
			#endregion

			bErgebnis = this.m_IsyXml.ExportLeitungsdaten( m_strXmlDatei, DatenUmfang.Alles );

			// The log is closed first, and the counts below are then read from the same
			// CGlobal.LogFile object.
			CGlobal.CloseLog();

			DialogResult result = MessageBox.Show( "Export abgeschlossen!\n" + CGlobal.LogFile.AnzahlWarnungen + " Warnungen und " + CGlobal.LogFile.AnzahlFehler + " Fehler" + "\nWollen Sie die Meldungen jetzt lesen?",
				"Meldung",MessageBoxButtons.YesNo );
			if( result == DialogResult.Yes )
			{
				// The path is quoted so that a log path with spaces reaches Notepad as a single
				// argument.
				string sDatei = "\"" + CGlobal.LogFile.Dateiname + "\"";
				ShellExecute( this.Handle.ToInt32(), "", "notepad", sDatei, "c:\\", 1 );		// Notepad.exe starten
			}
		}
		catch( System.Data.OleDb.OleDbException openException )
		{
			MessageBox.Show( "Fehler beim Öffnen der Datenbank " + openException.Message );
			bErgebnis = false;
		}

		// OK only when ExportLeitungsdaten returned true; a false result or a database error gives
		// Abort.
		if( bErgebnis )
			this.DialogResult = DialogResult.OK;
		else
			this.DialogResult = DialogResult.Abort;

		this.Dispose();						// ohne diese Zeile wird die Form nicht beendet
	}

	private void buttonTest_Click( object sender, System.EventArgs e )
	{

	}

	private void FormExportLtg_Load(object sender, System.EventArgs e)
	{
		// Set at load so that export code reaching CGlobal.Progress drives this form's bar.
		CGlobal.Progress = this.prgBar;
		// The captions from the resources contain "2013". For 2006 and 2024 that text is replaced,
		// while Isybau2013 keeps it unchanged.
		switch(this._format)
		{
			case EIsybauFormat.Isybau2006:
				this.Text = this.Text.Replace("2013", "2006");
				this.lblDatei.Text = this.lblDatei.Text.Replace("2013", "2006");
				break;
			case EIsybauFormat.Isybau2013:
				break;
			case EIsybauFormat.Isybau2024:
				this.Text =  this.Text.Replace("2013", "2024");
				this.lblDatei.Text = this.lblDatei.Text.Replace("2013", "2024");
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Abfrage, ob die Esc-Taste gedrückt wurde
	/// </summary>
	private void FormExportLtg_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
	{
		// KeyPreview is on, so Escape reaches the form even while a child control has focus.
		if (e.KeyCode == Keys.Escape)
		{
			this.Close();
			this.Dispose();
		}
	}
	#endregion

	#region Windows Form Designer generated code

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if (components != null) 
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	
	private void InitializeComponent()
	{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormExportLtg));
            lblDatei = new Label();
            cmdDatei = new Button();
            txtDatei = new TextBox();
            cmdHilfe = new Button();
            cmdExport = new Button();
            cmdCancel = new Button();
            prgBar = new ProgressBar();
            SuspendLayout();
            // 
            // lblDatei
            // 
            lblDatei.BackColor = SystemColors.Control;
            lblDatei.Cursor = Cursors.Default;
            lblDatei.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(lblDatei, "lblDatei");
            lblDatei.Name = "lblDatei";
            // 
            // cmdDatei
            // 
            cmdDatei.BackColor = SystemColors.Control;
            cmdDatei.Cursor = Cursors.Default;
            cmdDatei.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(cmdDatei, "cmdDatei");
            cmdDatei.Name = "cmdDatei";
            cmdDatei.UseVisualStyleBackColor = false;
            cmdDatei.Click += cmdDatei_Click;
            // 
            // txtDatei
            // 
            txtDatei.AcceptsReturn = true;
            txtDatei.BackColor = SystemColors.Window;
            txtDatei.Cursor = Cursors.IBeam;
            txtDatei.ForeColor = SystemColors.WindowText;
            resources.ApplyResources(txtDatei, "txtDatei");
            txtDatei.Name = "txtDatei";
            // 
            // cmdHilfe
            // 
            cmdHilfe.BackColor = SystemColors.Control;
            cmdHilfe.Cursor = Cursors.Default;
            cmdHilfe.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(cmdHilfe, "cmdHilfe");
            cmdHilfe.Name = "cmdHilfe";
            cmdHilfe.UseVisualStyleBackColor = false;
            cmdHilfe.Click += cmdHilfe_Click;
            // 
            // cmdExport
            // 
            cmdExport.BackColor = SystemColors.Control;
            cmdExport.Cursor = Cursors.Default;
            cmdExport.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(cmdExport, "cmdExport");
            cmdExport.Name = "cmdExport";
            cmdExport.UseVisualStyleBackColor = false;
            cmdExport.Click += cmdExport_Click;
            // 
            // cmdCancel
            // 
            cmdCancel.BackColor = SystemColors.Control;
            cmdCancel.Cursor = Cursors.Default;
            cmdCancel.ForeColor = SystemColors.ControlText;
            resources.ApplyResources(cmdCancel, "cmdCancel");
            cmdCancel.Name = "cmdCancel";
            cmdCancel.UseVisualStyleBackColor = false;
            cmdCancel.Click += cmdCancel_Click;
            // 
            // prgBar
            // 
            resources.ApplyResources(prgBar, "prgBar");
            prgBar.Name = "prgBar";
            // 
            // FormExportLtg
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CausesValidation = false;
            Controls.Add(cmdHilfe);
            Controls.Add(cmdExport);
            Controls.Add(cmdCancel);
            Controls.Add(prgBar);
            Controls.Add(lblDatei);
            Controls.Add(cmdDatei);
            Controls.Add(txtDatei);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormExportLtg";
            Load += FormExportLtg_Load;
            KeyDown += FormExportLtg_KeyDown;
            ResumeLayout(false);
            PerformLayout();

	}

	#endregion
}
