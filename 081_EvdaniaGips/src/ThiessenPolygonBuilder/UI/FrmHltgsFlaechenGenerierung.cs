/*
 * Dialog that gathers the options for generating Thiessen polygons into one CmdThiessenSettings
 * object, which the caller reads through ThiessenSettings once the dialog has closed with
 * DialogResult.OK. The constructor fills the Kanalart, Gruppe and layer lists and presets the
 * output layer and the WithAssignment flag according to the chosen mode. The filter check boxes
 * enable their inputs, and ValidateTb disables the Go button while the length filter is on and its
 * text does not parse. The boundary radio buttons and the polyline pick write into the same
 * settings object, and btnGo_Click copies the remaining control values into it before closing.
 */
using Evdania.Extran.Data.DataObjects;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Gips.ThiessenPolygonBuilder.UI
{
    internal partial class FrmHltgsFlaechenGenerierung : Form
    {
        #region Felder

        private GipsProject _project;
        /// <summary>
        /// Shared result object that the boundary handlers, the polyline pick and btnGo_Click all
        /// write into.
        /// </summary>
        private CmdThiessenSettings _thiessenSettings;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Meant to be read after an OK result; after Cancel it may still hold values set by the
        /// boundary radio buttons or by a polyline pick.
        /// </summary>
        public CmdThiessenSettings ThiessenSettings
        {
            get
            {
                return _thiessenSettings;
            }
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Instanziiert das Formular zur Generierung der Thiessenpolygone
        /// </summary>
        /// <param name="projekt">aktuelles GIPS Projekt</param>
        /// <param name="generiereHaltungsflaechen">false -> aggregierte Einzugsflächengenerierung
        ///                                         true (default) -> automatische Gen der Einzugsflächen</param>
        public FrmHltgsFlaechenGenerierung( GipsProject projekt, bool generiereHaltungsflaechen = true )
        {
            _project = projekt;
            // The object initializer runs before InitializeComponent, so gipsThiessenProgressBar1
            // is still null here; ProgressBar is set again once the controls exist.
            _thiessenSettings = new CmdThiessenSettings
            {
                ProgressBar = gipsThiessenProgressBar1
            };

            InitializeComponent();
            _thiessenSettings.ProgressBar = gipsThiessenProgressBar1;
            // The first entry is selected only when a list is non-empty, so the later getters see
            // a null SelectedItem only if a list is empty.
            this.kanalartComboBox1.FillComboBox();
            if ( this.kanalartComboBox1.Items.Count > 0 )
                this.kanalartComboBox1.SelectedIndex = 0;
            
            this.gruppenComboBox1.FillComboBox( projekt.Daten );
            if ( this.gruppenComboBox1.Items.Count > 0 )
                this.gruppenComboBox1.SelectedIndex = 0;

            // Replaces the designer's DropDownList style so that a layer name not present in the
            // drawing can be typed; btnGo_Click falls back to the typed Text for that case.
            this.layerComboBox1.DropDownStyle = ComboBoxStyle.DropDown;
            this.layerComboBox1.FillComboBox( Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument );
            // Assignment is on by default and is switched off only for the aggregated catchment
            // mode below.
            _thiessenSettings.WithAssignment = true;
            
            if ( !generiereHaltungsflaechen )
            {   // Formatieranpassungen 
                this.Text = "Autom. Einzugsflächengenerierung";
                _thiessenSettings.WithAssignment = false;
            }
          
            int ind;
            // Layerauswahl voreinstellen
            if ( generiereHaltungsflaechen )
            {
                // IndexOf gives -1 when the drawing has no such layer; Add then appends the name
                // and returns its new index, so the preset layer can be selected even when the
                // drawing lacks it.
                ind = this.layerComboBox1.Items.IndexOf( "GIPS_HALTUNGSFLAECHE" );
                if ( ind == -1 )
                    ind = this.layerComboBox1.Items.Add( "GIPS_HALTUNGSFLAECHE" );
                this.layerComboBox1.SelectedIndex = ind;
            }
            else
            {
                // The same preset for the aggregated mode, using the layer name from
                // ThiessenGlobalSettings.
                ind = this.layerComboBox1.Items.IndexOf( ThiessenPolygonBuilder.Auxiliary.ThiessenGlobalSettings.ThiessenPolygonsLayerEF );
                if ( ind == -1 )
                    ind = this.layerComboBox1.Items.Add( ThiessenPolygonBuilder.Auxiliary.ThiessenGlobalSettings.ThiessenPolygonsLayerEF );
                this.layerComboBox1.SelectedIndex = ind;
            }
        }

        #endregion

        #region Methoden

        private void btnGo_Click( object sender, EventArgs e )
        {
            var prevCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            // Read again from the radio button, so the value does not depend on the CheckedChanged
            // handlers having run.
            _thiessenSettings.AutoGenerateCatchment = rbAutoGrenze.Checked;  // 1 renundanter Parameter.
            // The cast truncates the decimal toward zero, so 5.9 becomes 5; the designer default
            // is 5.
            _thiessenSettings.EdgeLengthOffset = (int)edgeOffsetNumericUpDown.Value;
            // Each checked box ORs in its own flag, so Gruppe and Haltungslaenge checked together
            // set both bits.
            if ( chkFilterOnGruppe.Checked )
            {
                _thiessenSettings.FilterFlags |= CmdThiessenSettings.FilterOn.Gruppe;
                // GetGruppe yields null when the group list has no selection.
                _thiessenSettings.Gruppe = GetGruppe();
            }
            if ( chkFilterOnKanalart.Checked )
            {
                _thiessenSettings.FilterFlags |= CmdThiessenSettings.FilterOn.Kanalart;
                // The three sewer type boxes are copied independently, so any combination,
                // including none of them, is passed on.
                _thiessenSettings.FilterDoMW = chkMW.Checked;
                _thiessenSettings.FilterDoSW = chkSW.Checked;
                _thiessenSettings.FilterDoRW = chkRW.Checked;
            }
            if ( chkFilterOnLaenge.Checked )
            {
                _thiessenSettings.FilterFlags |= CmdThiessenSettings.FilterOn.Haltungslaenge;
                // GetHaltungslaenge returns 0 for text that does not parse; ValidateTb keeps Go
                // disabled in that case while this filter is checked.
                var hltgsLaenge = GetHaltungslaenge();
                if ( hltgsLaenge != null )
                    _thiessenSettings.Haltungslaenge = (double)hltgsLaenge;
            }

            // Prefers the selected list entry and falls back to the typed text that the DropDown
            // style allows; if both are blank, a message is shown and the dialog stays open
            // without a DialogResult.
            var sl = layerComboBox1.SelectedItem as String;
            if ( String.IsNullOrWhiteSpace( sl ) )
                sl = layerComboBox1.Text;
            if ( String.IsNullOrWhiteSpace( sl ) )
            {
                MessageBox.Show( "ungültige Layereingabe." );
                return;
            }
            _thiessenSettings.ThiessenPolygonsOutputLayer = sl;



            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Bestimmt die aktive FeinFilterung
        /// </summary>
        /// <returns></returns>
        private RadioButton GetActiveRb()
        {
            // Returns the first checked RadioButton placed directly in grpFilters, or null when
            // none is checked or the group holds none.
            var res = grpFilters.Controls.OfType<RadioButton>().FirstOrDefault( r => r.Checked );
            return res;
        }

        private CmdThiessenSettings.FilterOn? TryParseRbSelectionToFilterType( Object tag )
        {
            // A tag that is not a non-blank string yields null. Otherwise the TryParse result is
            // not checked, so "Haltungslaenge" gives FilterOn.Haltungslaenge, while unknown text
            // gives the enum's default value rather than null.
            var selString = tag as string;
            if ( String.IsNullOrWhiteSpace( selString ) )
                return null;
            CmdThiessenSettings.FilterOn type;
            Enum.TryParse( selString, out type );
            return type;
        }

        /// <summary>
        /// Liest die eingegebene Haltungslänge.
        /// </summary>
        private double? GetHaltungslaenge()
        {
            // The TryParse result is not checked, so empty or unparsable text returns 0 and the
            // method never returns null. Parsing uses the current culture, so "12,5" reads as 12.5
            // under a German culture.
            double haltLength = 0;
            double.TryParse( tbHaltungslaenge.Text, out haltLength );
            return haltLength;
        }

        private EKanalart? GetKanalart()
        {
            // No selection gives null; a string that matches no EKanalart member gives
            // default(EKanalart).
            var sel = kanalartComboBox1.SelectedItem as String;
            if ( String.IsNullOrWhiteSpace( sel ) )
            {
                return null;
            }
            EKanalart kanalart = default( EKanalart );
            Enum.TryParse( sel, out kanalart );
            return kanalart;
        }

        private String GetGruppe()
        {
            return gruppenComboBox1.SelectedItem as String;
        }

        #region Eventhandling

        private void FrmHltgsFlaechenGenerierung_Load( object sender, EventArgs e )
        {
        }

        private void chkDbg1_CheckedChanged( object sender, EventArgs e )
        {
            ThiessenPolygonBuilder.Auxiliary.ThiessenGlobalSettings.ShowGenerationProcess = ( sender as CheckBox ).Checked;
        }

        private void checkBox1_CheckedChanged( object sender, EventArgs e )
        {

        }

        private void numericUpDown1_ValueChanged( object sender, EventArgs e )
        {

        }

        private void gipsThiessenProgressBar1_Load( object sender, EventArgs e )
        {

        }

        private void gipsThiessenProgressBar1_Load_1( object sender, EventArgs e )
        {

        }

        private void kanalartComboBox1_SelectedIndexChanged( object sender, EventArgs e )
        {

        }

        /// <summary>
        /// Verbeugt die Haltungslängeneingabe
        /// </summary>
        private void ValidateTb()
        {
            // With the length filter off, the text box does not matter, so any error is cleared
            // and Go is enabled again.
            if ( !chkFilterOnLaenge.Checked )
            {
                errorProvider1.SetError( this.tbHaltungslaenge, "" );
                this.btnGo.Enabled = true;
                return;
            }
            string errString = "keine zulässige Haltungslänge eingegeben.";

            double val;
            // Any text that is not a number in the current culture, including empty text, marks
            // the box with an error and disables Go until it parses.
            if ( !Double.TryParse( tbHaltungslaenge.Text, out val ) )
            {
                errorProvider1.SetError( this.tbHaltungslaenge, errString );
                this.btnGo.Enabled = false;
            }
            else
            {
                errorProvider1.SetError( this.tbHaltungslaenge, "" );
                this.btnGo.Enabled = true;
            }
        }
        private void rbKanalart_CheckedChanged( object sender, EventArgs e )
        {
            // The combo box and the three sewer type boxes follow the sender's checked state
            // together.
            var selected = ( sender as RadioButton ).Checked;
            this.kanalartComboBox1.Enabled = selected;
            if ( kanalartComboBox1.Enabled )
            {                
                chkMW.Enabled = true;
                chkRW.Enabled = true;
                chkSW.Enabled = true;
            }
            else
            {
                chkMW.Enabled = false;
                chkRW.Enabled = false;
                chkSW.Enabled = false;
            }
        }

        private void rbGruppe_CheckedChanged( object sender, EventArgs e )
        {
            var selected = ( sender as RadioButton ).Checked;
            this.gruppenComboBox1.Enabled = selected;
        }

        private void rbAlle_CheckedChanged( object sender, EventArgs e )
        {
            // Checking this button disables all three filter inputs; unchecking it enables them
            // again.
            var deselected = !( sender as RadioButton ).Checked;
            this.gruppenComboBox1.Enabled = deselected;
            this.kanalartComboBox1.Enabled = deselected;
            this.tbHaltungslaenge.Enabled = deselected;
        }

        private void tbHaltungslaenge_TextChanged( object sender, EventArgs e )
        {
            ValidateTb();
        }

        private void tbHaltungslaenge_Validated( object sender, EventArgs e )
        {
            ValidateTb();
        }
       
        /// <summary>
        /// Validating on focus as well refreshes the error icon when the user returns to the box.
        /// </summary>
        private void tbHaltungslaenge_GotFocus( object sender, EventArgs e )
        {
            ValidateTb();
        }

        private void label4_Click( object sender, EventArgs e )
        {

        }

        /// <summary>
        /// Puts the dialog behind the drawing and hands focus to the drawing view so the user can
        /// pick there; BringToFront at the end runs whatever the prompt returns.
        /// </summary>
        private void btnPickPolyline_Click( object sender, EventArgs e )
        {
            // Hack um das AcadForms ins Back zu versenden.
            this.SendToBack();
            Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();

            // Auswahloptionen einrichten
            Autodesk.AutoCAD.EditorInput.PromptEntityOptions opt =
                new Autodesk.AutoCAD.EditorInput.PromptEntityOptions(
                Evdania.Gips.Properties.Resources.ThiessenBerechnungsgrenzePrompt );
            opt.SetRejectMessage(
                Evdania.Gips.Properties.Resources.ThiessenBerechnungsgrenzeKeinePolylinie );
            // Only Polyline entities are accepted, with an exact type match, so other curve types
            // get the reject message.
            opt.AddAllowedClass( typeof( Autodesk.AutoCAD.DatabaseServices.Polyline ), true );

            // Auswahlevent
            Autodesk.AutoCAD.ApplicationServices.Document activeDoc =
                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

            Autodesk.AutoCAD.EditorInput.Editor acEditor =
                activeDoc.Editor;

            Autodesk.AutoCAD.EditorInput.PromptEntityResult per =
                acEditor.GetEntity( opt );
            // On cancel or any other non-OK status, the previous boundary is kept unchanged.
            if ( per.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK )
            {
                var workDb = acEditor.Document.Database;
                var tm = workDb.TransactionManager;
                Autodesk.AutoCAD.DatabaseServices.Polyline selPline = null;
                // Selektion abarbeiten
                using ( Autodesk.AutoCAD.DatabaseServices.Transaction t = tm.StartTransaction() )
                {
                    // A copy of the object is kept, so it stays usable after the transaction has
                    // ended.
                    var dbPline = t.GetObject( per.ObjectId, Autodesk.AutoCAD.DatabaseServices.OpenMode.ForRead )
                        as Autodesk.AutoCAD.DatabaseServices.Polyline;
                    if ( dbPline != null )
                        selPline = dbPline.Clone() as Autodesk.AutoCAD.DatabaseServices.Polyline;
                    t.Commit();
                }
                // Only a closed polyline becomes the boundary polygon; an open one resets
                // Berechnungsgrenze to null. The result word is appended to the label's current
                // text.
                if ( selPline != null && selPline.Closed )
                {
                    _thiessenSettings.Berechnungsgrenze = Acad2DotSpatial.ToPolygon( selPline );
                    lblStatus.Text += "erfolgreich ausgewählt.";
                    lblStatus.ForeColor = System.Drawing.Color.DarkGreen;
                }
                else
                {
                    _thiessenSettings.Berechnungsgrenze = null;
                    lblStatus.Text += "ungültig.";
                    lblStatus.ForeColor = System.Drawing.Color.Red;
                }
            }
            this.BringToFront();
        }
        #endregion

        /// <summary>
        /// Switches the edge offset input and the AutoGenerateCatchment flag along with the sender;
        /// rbPickGrenze sets the same flag to the opposite value, so the two handlers agree.
        /// </summary>
        private void rbAutoGrenze_CheckedChanged( object sender, EventArgs e )
        {
            var selected = ( sender as RadioButton ).Checked;
            if ( selected )
            {
                edgeOffsetNumericUpDown.Enabled = true;
                if ( _thiessenSettings != null )
                    _thiessenSettings.AutoGenerateCatchment = true;
            }
            else
            {
                edgeOffsetNumericUpDown.Enabled = false;
                if ( _thiessenSettings != null )
                    _thiessenSettings.AutoGenerateCatchment = false;
            }
        }

        /// <summary>
        /// The pick button and its status label are enabled only while manual boundary picking is
        /// chosen.
        /// </summary>
        private void rbPickGrenze_CheckedChanged( object sender, EventArgs e )
        {
            var selected = ( sender as RadioButton ).Checked;
            if ( selected )
            {
                lblStatus.Enabled = true;
                btnPickPolyline.Enabled = true;

                if ( _thiessenSettings != null )
                    _thiessenSettings.AutoGenerateCatchment = false;
            }
            else
            {
                lblStatus.Enabled = false;
                btnPickPolyline.Enabled = false;

                if ( _thiessenSettings != null )
                    _thiessenSettings.AutoGenerateCatchment = true;
            }
        }

        private void btnCancel_Click( object sender, EventArgs e )
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnHelp_Click( object sender, EventArgs e )
        {
            Help.ShowHelp( Evdania.Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Evdania.Gui.Controls.EvdaniaHelp.HelpFile,
                HelpNavigator.TopicId, Evdania.Gui.Controls.EvdaniaHelpTopicId_Gesamt.GipsThiessenHaltungsflaechengenerierung );
        }

        /// <summary>
        /// Calling ValidateTb here enables Go again when the filter is switched off with invalid
        /// text, and disables Go when it is switched on with invalid text.
        /// </summary>
        private void chkFilterOnLaenge_CheckedChanged( object sender, EventArgs e )
        {
            var cb = sender as CheckBox;
            if ( cb == null )
                return;
            this.tbHaltungslaenge.Enabled = cb.Checked;
            this.lblHaltungslaenge.Enabled = cb.Checked;
            ValidateTb();
        }

        /// <summary>
        /// The three sewer type boxes and their label are enabled only while the Kanalart filter is
        /// checked, which is also the only case in which btnGo_Click reads them.
        /// </summary>
        private void chkFilterOnKanalart_CheckedChanged( object sender, EventArgs e )
        {
            var cb = sender as CheckBox;
            if ( cb == null )
                return;
            this.chkMW.Enabled = cb.Checked;
            this.chkSW.Enabled = cb.Checked;
            this.chkRW.Enabled = cb.Checked;
            this.lblKanalart.Enabled = cb.Checked;
        }

        private void chkFilterOnGruppe_CheckedChanged( object sender, EventArgs e )
        {
            var cb = sender as CheckBox;
            if ( cb == null )
                return;
            this.gruppenComboBox1.Enabled = cb.Checked;
            this.lblGruppe.Enabled = cb.Checked;
        }

        #endregion


    }
}
