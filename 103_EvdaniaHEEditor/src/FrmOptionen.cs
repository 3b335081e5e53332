/*
 * Options dialog that copies project settings from an ExtranSystem into controls on three tabs and
 * writes them back only when OK is pressed. The constructor reads the project name, several flags
 * and a comment stored as named VariablenDO entries, plus the Fehlerkriterien check settings.
 * btnOK_Click writes the same values back in the same shape, storing flags as "1" or "0". Cancel
 * closes without writing, so edits live only in the controls until OK. A slope threshold of 10
 * doubles as the "off" state of the slope check, and chkGefaelle_CheckedChanged keeps the two in
 * step.
 */
using System;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor
{

    public class FrmOptionen : Form
    {

        /// <summary>
        /// Settings object that the constructor reads and btnOK_Click writes.
        /// </summary>
        private ExtranSystem extranSystem;

        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Button btnAbort;
        private Button btnHelp;
        private Label label2;
        private TextBox txtProjektbezeichnung;
        private Label label1;
        private TextBox txtKommentar;
        private ToolTip toolTip1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPruefungMeldung;
        private TextBox txtGefaelle;
        private CheckBox chkHochpunkt;
        private CheckBox chkTiefpunkt;
        private CheckBox chkAbsturz;
        private CheckBox chkAnfangsgefaelle;
        private CheckBox chkEndpunkt;
        private CheckBox chkLaenge;
        private TabPage tabEingabe;
        private CheckBox chkHystemExperte;
        private Label lblWarnung;
        private Label lblInfo;
        private Label label3;
        private CheckBox chkGefaelle;
        private CheckBox chkExtranExperte;
        private CheckBox chkTiefliegendeSchachtsohle;
        private CheckBox chkShowErweiterungen;

        public FrmOptionen( Business.Framework.EvdaniaSystem evdaniaSystem )
        {
            InitializeComponent();
            // The argument must be an ExtranSystem: any other type leaves the field null, and the
            // next line then throws.
            extranSystem = evdaniaSystem as ExtranSystem;

            txtProjektbezeichnung.Text = extranSystem.Projektbezeichnung;

            VariablenDO variablenDO = extranSystem.GetByName<VariablenDO>( Gui.Controls.HelperClassGeneral.HystemExperte );
            // A missing entry and "0" both mean off; any other content, not only "1", turns the
            // box on.
            if ( variablenDO == null || variablenDO.Inhalt == "0" )
                chkHystemExperte.Checked = false;
            else
                chkHystemExperte.Checked = true;

            variablenDO = extranSystem.GetByName<VariablenDO>( Gui.Controls.HelperClassGeneral.ExtranExperte );
            if ( variablenDO == null || variablenDO.Inhalt == "0" )
                chkExtranExperte.Checked = false;
            else
                chkExtranExperte.Checked = true;

            variablenDO = extranSystem.GetByName<VariablenDO>( Gui.Controls.HelperClassGeneral.Erweiterungen );
            if ( variablenDO == null || variablenDO.Inhalt == "0" )
                chkShowErweiterungen.Checked = false;
            else
                chkShowErweiterungen.Checked = true;


            variablenDO = extranSystem.GetByName<VariablenDO>( Gui.Controls.HelperClassGeneral.Kommentar );
            if ( variablenDO != null )
                txtKommentar.Text = variablenDO.Inhalt;

            txtGefaelle.Text = extranSystem.Fehlerkriterien.GefaelleWarnung.ToString();
            // The check is on only when the threshold text isn't "10". A threshold of 10 shows as
            // unchecked with a disabled box, while 2.5 shows as checked and editable. Setting
            // Checked to true also fires chkGefaelle_CheckedChanged.
            chkGefaelle.Checked = txtGefaelle.Enabled = ( txtGefaelle.Text != "10" );

            chkHochpunkt.Checked = extranSystem.Fehlerkriterien.HochpunktWarnung;
            chkTiefpunkt.Checked = extranSystem.Fehlerkriterien.TiefpunktWarnung;
            chkAbsturz.Checked = extranSystem.Fehlerkriterien.AbsturzWarnung;
            chkAnfangsgefaelle.Checked = extranSystem.Fehlerkriterien.AnfangsgefaelleWarnung;
            chkEndpunkt.Checked = extranSystem.Fehlerkriterien.EndpunktWarnung;
            chkLaenge.Checked = extranSystem.Fehlerkriterien.LaengeInfo;
            chkTiefliegendeSchachtsohle.Checked = extranSystem.Fehlerkriterien.TiefliegendeSchachtsohleWarnung;

        }

        private void btnOK_Click( object sender, EventArgs e )
        {
            // Alle Änderungen aussbeiten
            extranSystem.Projektbezeichnung = txtProjektbezeichnung.Text;

            VariablenDO variablenDO = extranSystem.GetByName<VariablenDO>( Gui.Controls.HelperClassGeneral.HystemExperte, true );
            variablenDO.Inhalt = chkHystemExperte.Checked ? "1" : "0";

            variablenDO = extranSystem.GetByName<VariablenDO>( Gui.Controls.HelperClassGeneral.ExtranExperte, true );
            variablenDO.Inhalt = chkExtranExperte.Checked ? "1" : "0";

            variablenDO = extranSystem.GetByName<VariablenDO>( Gui.Controls.HelperClassGeneral.Erweiterungen, true );
            variablenDO.Inhalt = chkShowErweiterungen.Checked ? "1" : "0";

            variablenDO = extranSystem.GetByName<VariablenDO>( Gui.Controls.HelperClassGeneral.Kommentar, true );
            variablenDO.Inhalt = txtKommentar.Text;

            // Text that doesn't parse under the current culture keeps the previous threshold,
            // while all the other settings are still saved.
            double warnung;
            if ( double.TryParse( txtGefaelle.Text, out warnung ) )
                extranSystem.Fehlerkriterien.GefaelleWarnung = warnung;
            extranSystem.Fehlerkriterien.HochpunktWarnung = chkHochpunkt.Checked;
            extranSystem.Fehlerkriterien.TiefpunktWarnung = chkTiefpunkt.Checked;
            extranSystem.Fehlerkriterien.AbsturzWarnung = chkAbsturz.Checked;
            extranSystem.Fehlerkriterien.AnfangsgefaelleWarnung = chkAnfangsgefaelle.Checked;
            extranSystem.Fehlerkriterien.EndpunktWarnung = chkEndpunkt.Checked;
            extranSystem.Fehlerkriterien.LaengeInfo = chkLaenge.Checked;
            extranSystem.Fehlerkriterien.TiefliegendeSchachtsohleWarnung = chkTiefliegendeSchachtsohle.Checked;
            // Closes without setting DialogResult.
            Close();
        }

        private void btnAbort_Click( object sender, EventArgs e )
        {
            // Nothing has been written to extranSystem before OK, so closing here discards every
            // edit.
            Close();
        }

        private void btnHelp_Click( object sender, EventArgs e )
        {
            Help.ShowHelp( Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId, Gui.Controls.EvdaniaHelpTopicId_HystemExtran.EigenschaftenModellDB );
        }

        private void chkGefaelle_CheckedChanged( object sender, EventArgs e )
        {
            // Unchecking resets the threshold to "10", so after OK the stored 10 reads back as
            // unchecked the next time the dialog opens.
            txtGefaelle.Enabled = ( sender as CheckBox ).Checked;
            if ( !txtGefaelle.Enabled )
                txtGefaelle.Text = "10";
        }

        protected override void Dispose( bool disposing )
        {
            // components owns the tooltip, so the tooltip is disposed together with the form.
            if ( disposing && ( components != null ) )
                components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer-built layout in which resources supply localized text, positions and tooltips.
        /// Only btnOK, btnAbort, btnHelp and chkGefaelle get event handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FrmOptionen ) );
            this.btnOK = new Button();
            this.btnAbort = new Button();
            this.btnHelp = new Button();
            this.label2 = new Label();
            this.txtProjektbezeichnung = new TextBox();
            this.label1 = new Label();
            this.txtKommentar = new TextBox();
            this.toolTip1 = new ToolTip( this.components );
            this.chkAnfangsgefaelle = new CheckBox();
            this.chkAbsturz = new CheckBox();
            this.chkTiefpunkt = new CheckBox();
            this.chkHochpunkt = new CheckBox();
            this.chkEndpunkt = new CheckBox();
            this.chkLaenge = new CheckBox();
            this.chkHystemExperte = new CheckBox();
            this.chkExtranExperte = new CheckBox();
            this.chkTiefliegendeSchachtsohle = new CheckBox();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPruefungMeldung = new TabPage();
            this.label3 = new Label();
            this.chkGefaelle = new CheckBox();
            this.lblWarnung = new Label();
            this.lblInfo = new Label();
            this.txtGefaelle = new TextBox();
            this.tabEingabe = new TabPage();
            this.chkShowErweiterungen = new CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPruefungMeldung.SuspendLayout();
            this.tabEingabe.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources( this.btnOK, "btnOK" );
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler( this.btnOK_Click );
            // 
            // btnAbort
            // 
            resources.ApplyResources( this.btnAbort, "btnAbort" );
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new EventHandler( this.btnAbort_Click );
            // 
            // btnHelp
            // 
            resources.ApplyResources( this.btnHelp, "btnHelp" );
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler( this.btnHelp_Click );
            // 
            // label2
            // 
            resources.ApplyResources( this.label2, "label2" );
            this.label2.Name = "label2";
            // 
            // txtProjektbezeichnung
            // 
            resources.ApplyResources( this.txtProjektbezeichnung, "txtProjektbezeichnung" );
            this.txtProjektbezeichnung.Name = "txtProjektbezeichnung";
            this.toolTip1.SetToolTip( this.txtProjektbezeichnung, resources.GetString( "txtProjektbezeichnung.ToolTip" ) );
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // txtKommentar
            // 
            resources.ApplyResources( this.txtKommentar, "txtKommentar" );
            this.txtKommentar.Name = "txtKommentar";
            this.toolTip1.SetToolTip( this.txtKommentar, resources.GetString( "txtKommentar.ToolTip" ) );
            // 
            // chkAnfangsgefaelle
            // 
            resources.ApplyResources( this.chkAnfangsgefaelle, "chkAnfangsgefaelle" );
            this.chkAnfangsgefaelle.Name = "chkAnfangsgefaelle";
            this.toolTip1.SetToolTip( this.chkAnfangsgefaelle, resources.GetString( "chkAnfangsgefaelle.ToolTip" ) );
            this.chkAnfangsgefaelle.UseVisualStyleBackColor = true;
            // 
            // chkAbsturz
            // 
            resources.ApplyResources( this.chkAbsturz, "chkAbsturz" );
            this.chkAbsturz.Name = "chkAbsturz";
            this.toolTip1.SetToolTip( this.chkAbsturz, resources.GetString( "chkAbsturz.ToolTip" ) );
            this.chkAbsturz.UseVisualStyleBackColor = true;
            // 
            // chkTiefpunkt
            // 
            resources.ApplyResources( this.chkTiefpunkt, "chkTiefpunkt" );
            this.chkTiefpunkt.Name = "chkTiefpunkt";
            this.toolTip1.SetToolTip( this.chkTiefpunkt, resources.GetString( "chkTiefpunkt.ToolTip" ) );
            this.chkTiefpunkt.UseVisualStyleBackColor = true;
            // 
            // chkHochpunkt
            // 
            resources.ApplyResources( this.chkHochpunkt, "chkHochpunkt" );
            this.chkHochpunkt.Name = "chkHochpunkt";
            this.toolTip1.SetToolTip( this.chkHochpunkt, resources.GetString( "chkHochpunkt.ToolTip" ) );
            this.chkHochpunkt.UseVisualStyleBackColor = true;
            // 
            // chkEndpunkt
            // 
            resources.ApplyResources( this.chkEndpunkt, "chkEndpunkt" );
            this.chkEndpunkt.Name = "chkEndpunkt";
            this.toolTip1.SetToolTip( this.chkEndpunkt, resources.GetString( "chkEndpunkt.ToolTip" ) );
            this.chkEndpunkt.UseVisualStyleBackColor = true;
            // 
            // chkLaenge
            // 
            resources.ApplyResources( this.chkLaenge, "chkLaenge" );
            this.chkLaenge.Name = "chkLaenge";
            this.toolTip1.SetToolTip( this.chkLaenge, resources.GetString( "chkLaenge.ToolTip" ) );
            this.chkLaenge.UseVisualStyleBackColor = true;
            // 
            // chkHystemExperte
            // 
            resources.ApplyResources( this.chkHystemExperte, "chkHystemExperte" );
            this.chkHystemExperte.Name = "chkHystemExperte";
            this.toolTip1.SetToolTip( this.chkHystemExperte, resources.GetString( "chkHystemExperte.ToolTip" ) );
            this.chkHystemExperte.UseVisualStyleBackColor = true;
            // 
            // chkExtranExperte
            // 
            resources.ApplyResources( this.chkExtranExperte, "chkExtranExperte" );
            this.chkExtranExperte.Name = "chkExtranExperte";
            this.toolTip1.SetToolTip( this.chkExtranExperte, resources.GetString( "chkExtranExperte.ToolTip" ) );
            this.chkExtranExperte.UseVisualStyleBackColor = true;
            // 
            // chkTiefliegendeSchachtsohle
            // 
            resources.ApplyResources( this.chkTiefliegendeSchachtsohle, "chkTiefliegendeSchachtsohle" );
            this.chkTiefliegendeSchachtsohle.Name = "chkTiefliegendeSchachtsohle";
            this.toolTip1.SetToolTip( this.chkTiefliegendeSchachtsohle, resources.GetString( "chkTiefliegendeSchachtsohle.ToolTip" ) );
            this.chkTiefliegendeSchachtsohle.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add( this.tabPage1 );
            this.tabControl1.Controls.Add( this.tabPruefungMeldung );
            this.tabControl1.Controls.Add( this.tabEingabe );
            resources.ApplyResources( this.tabControl1, "tabControl1" );
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add( this.txtKommentar );
            this.tabPage1.Controls.Add( this.label2 );
            this.tabPage1.Controls.Add( this.label1 );
            this.tabPage1.Controls.Add( this.txtProjektbezeichnung );
            resources.ApplyResources( this.tabPage1, "tabPage1" );
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPruefungMeldung
            // 
            this.tabPruefungMeldung.Controls.Add( this.chkTiefliegendeSchachtsohle );
            this.tabPruefungMeldung.Controls.Add( this.label3 );
            this.tabPruefungMeldung.Controls.Add( this.chkGefaelle );
            this.tabPruefungMeldung.Controls.Add( this.lblWarnung );
            this.tabPruefungMeldung.Controls.Add( this.lblInfo );
            this.tabPruefungMeldung.Controls.Add( this.chkLaenge );
            this.tabPruefungMeldung.Controls.Add( this.chkEndpunkt );
            this.tabPruefungMeldung.Controls.Add( this.chkAnfangsgefaelle );
            this.tabPruefungMeldung.Controls.Add( this.chkAbsturz );
            this.tabPruefungMeldung.Controls.Add( this.chkTiefpunkt );
            this.tabPruefungMeldung.Controls.Add( this.chkHochpunkt );
            this.tabPruefungMeldung.Controls.Add( this.txtGefaelle );
            resources.ApplyResources( this.tabPruefungMeldung, "tabPruefungMeldung" );
            this.tabPruefungMeldung.Name = "tabPruefungMeldung";
            this.tabPruefungMeldung.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources( this.label3, "label3" );
            this.label3.Name = "label3";
            // 
            // chkGefaelle
            // 
            resources.ApplyResources( this.chkGefaelle, "chkGefaelle" );
            this.chkGefaelle.Name = "chkGefaelle";
            this.chkGefaelle.UseVisualStyleBackColor = true;
            this.chkGefaelle.CheckedChanged += new EventHandler( this.chkGefaelle_CheckedChanged );
            // 
            // lblWarnung
            // 
            resources.ApplyResources( this.lblWarnung, "lblWarnung" );
            this.lblWarnung.Name = "lblWarnung";
            // 
            // lblInfo
            // 
            resources.ApplyResources( this.lblInfo, "lblInfo" );
            this.lblInfo.Name = "lblInfo";
            // 
            // txtGefaelle
            // 
            resources.ApplyResources( this.txtGefaelle, "txtGefaelle" );
            this.txtGefaelle.Name = "txtGefaelle";
            // 
            // tabEingabe
            // 
            this.tabEingabe.Controls.Add( this.chkShowErweiterungen );
            this.tabEingabe.Controls.Add( this.chkExtranExperte );
            this.tabEingabe.Controls.Add( this.chkHystemExperte );
            resources.ApplyResources( this.tabEingabe, "tabEingabe" );
            this.tabEingabe.Name = "tabEingabe";
            this.tabEingabe.UseVisualStyleBackColor = true;
            // 
            // chkShowErweiterungen
            // 
            resources.ApplyResources( this.chkShowErweiterungen, "chkShowErweiterungen" );
            this.chkShowErweiterungen.Name = "chkShowErweiterungen";
            this.chkShowErweiterungen.UseVisualStyleBackColor = true;
            // 
            // FrmOptionen
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add( this.tabControl1 );
            this.Controls.Add( this.btnHelp );
            this.Controls.Add( this.btnAbort );
            this.Controls.Add( this.btnOK );
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmOptionen";
            this.ShowInTaskbar = false;
            this.tabControl1.ResumeLayout( false );
            this.tabPage1.ResumeLayout( false );
            this.tabPage1.PerformLayout();
            this.tabPruefungMeldung.ResumeLayout( false );
            this.tabPruefungMeldung.PerformLayout();
            this.tabEingabe.ResumeLayout( false );
            this.tabEingabe.PerformLayout();
            this.ResumeLayout( false );
        }

    }
}
