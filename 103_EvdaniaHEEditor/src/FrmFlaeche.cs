/*
 * Edit dialog for one FlaecheDO entity. Designer-built controls bind to the entity's properties,
 * and overrides of the base dialog's hooks keep dependent fields in step. Init, a change of record
 * position and a change of Parametersatz refresh the parameter-type text from the editor catalog.
 * Init, position changes, enabling the controls and a change of BerechnungSpeicherkonstante re-run
 * InitBerechnung, which enables only the inputs that the chosen storage-constant method uses. One
 * button sets the current entity's Haltung reference, and the other opens a parameter assistant
 * for the current system.
 */
using System;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    public class FrmFlaeche : Evdania.HE_Editor.ObjectFlaecheDO
    {
        #region Designer generierter Sourcecode

        private System.ComponentModel.IContainer components;
        private UCNameKommentar ucNameKommentar1;
        /// <summary>
        /// This source is typed as FlaecheDO, and each user control binds its Tag to the FlaecheDO
        /// property named in its binding, with formatting enabled.
        /// </summary>
        private System.Windows.Forms.BindingSource flaecheDOBindingSource;
        private Evdania.Gui.Forms.EvdaniaUserControl ucBerechngSpeicherkonstante;
        private Evdania.Gui.Forms.EvdaniaUserControl ucFliesszeitOberfl;
        private Evdania.Gui.Forms.EvdaniaUserControl ucGroesse;
        private Evdania.Gui.Forms.EvdaniaUserControl ucHaltung;
        private Evdania.Gui.Forms.EvdaniaUserControl ucLaengsteFliesszeitKanal;
        private Evdania.Gui.Forms.EvdaniaUserControl ucParametersatz;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRegenschreiber;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSchwerpktLaufzeit;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSpeicherkonstante;
        private Evdania.Gui.Forms.EvdaniaUserControl ucAnzSpeicher;
        private System.Windows.Forms.Button btnTakeKnoten;
        private Evdania.Gui.Forms.EvdaniaUserControl ucNeigungsklasse;
        /// <summary>
        /// This box is not data-bound; SetAbfussparameterartTyp sets its text.
        /// </summary>
        private System.Windows.Forms.TextBox txtAbflussparameterArt;
        private System.Windows.Forms.Label label1;
        private UcZugeordneteGruppen ucZugeordneteGruppe1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdAKPAssistent;

        public FrmFlaeche()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The inherited bindingSource1, errorProvider1 and warningProvider are held in BeginInit
        /// together with flaecheDOBindingSource, and EndInit runs only after every control is
        /// configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFlaeche));
            this.ucNameKommentar1 = new UCNameKommentar();
            this.flaecheDOBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ucBerechngSpeicherkonstante = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucFliesszeitOberfl = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucGroesse = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucHaltung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucLaengsteFliesszeitKanal = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucParametersatz = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRegenschreiber = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSchwerpktLaufzeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucSpeicherkonstante = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucAnzSpeicher = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnTakeKnoten = new System.Windows.Forms.Button();
            this.ucNeigungsklasse = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.txtAbflussparameterArt = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.ucZugeordneteGruppe1 = new UcZugeordneteGruppen();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdAKPAssistent = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flaecheDOBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // ucNameKommentar1
            // 
            resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
            this.ucNameKommentar1.Name = "ucNameKommentar1";
            // 
            // flaecheDOBindingSource
            // 
            this.flaecheDOBindingSource.DataSource = typeof(Evdania.Extran.Data.DataObjects.FlaecheDO);
            // 
            // ucBerechngSpeicherkonstante
            // 
            this.ucBerechngSpeicherkonstante.ControlPosition = 120;
            this.ucBerechngSpeicherkonstante.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "BerechnungSpeicherkonstante", true));
            this.ucBerechngSpeicherkonstante.DataMember = "BerechnungSpeicherkonstante";
            this.ucBerechngSpeicherkonstante.DisplayName = null;
            this.ucBerechngSpeicherkonstante.FillComboWithChild = false;
            this.ucBerechngSpeicherkonstante.GesamteBreite = false;
            this.ucBerechngSpeicherkonstante.IndexDataControl = 1;
            this.ucBerechngSpeicherkonstante.IstDateinameExport = false;
            this.ucBerechngSpeicherkonstante.IstDateinameImport = false;
            this.ucBerechngSpeicherkonstante.KeineEinheit = false;
            resources.ApplyResources(this.ucBerechngSpeicherkonstante, "ucBerechngSpeicherkonstante");
            this.ucBerechngSpeicherkonstante.Multiline = false;
            this.ucBerechngSpeicherkonstante.Name = "ucBerechngSpeicherkonstante";
            this.ucBerechngSpeicherkonstante.RefCombo_EntityInListCondition = null;
            this.ucBerechngSpeicherkonstante.ReferenzAlsCombobox = false;
            this.ucBerechngSpeicherkonstante.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucFliesszeitOberfl
            // 
            this.ucFliesszeitOberfl.ControlPosition = 120;
            this.ucFliesszeitOberfl.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "FliesszeitOberflaeche", true));
            this.ucFliesszeitOberfl.DataMember = "FliesszeitOberflaeche";
            this.ucFliesszeitOberfl.DisplayName = null;
            this.ucFliesszeitOberfl.FillComboWithChild = false;
            this.ucFliesszeitOberfl.GesamteBreite = false;
            this.ucFliesszeitOberfl.IndexDataControl = 1;
            this.ucFliesszeitOberfl.IstDateinameExport = false;
            this.ucFliesszeitOberfl.IstDateinameImport = false;
            this.ucFliesszeitOberfl.KeineEinheit = false;
            resources.ApplyResources(this.ucFliesszeitOberfl, "ucFliesszeitOberfl");
            this.ucFliesszeitOberfl.Multiline = false;
            this.ucFliesszeitOberfl.Name = "ucFliesszeitOberfl";
            this.ucFliesszeitOberfl.RefCombo_EntityInListCondition = null;
            this.ucFliesszeitOberfl.ReferenzAlsCombobox = false;
            this.ucFliesszeitOberfl.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucGroesse
            // 
            this.ucGroesse.ControlPosition = 120;
            this.ucGroesse.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "Groesse", true));
            this.ucGroesse.DataMember = "Groesse";
            this.ucGroesse.DisplayName = null;
            this.ucGroesse.FillComboWithChild = false;
            this.ucGroesse.GesamteBreite = false;
            this.ucGroesse.IndexDataControl = 1;
            this.ucGroesse.IstDateinameExport = false;
            this.ucGroesse.IstDateinameImport = false;
            this.ucGroesse.KeineEinheit = false;
            resources.ApplyResources(this.ucGroesse, "ucGroesse");
            this.ucGroesse.Multiline = false;
            this.ucGroesse.Name = "ucGroesse";
            this.ucGroesse.RefCombo_EntityInListCondition = null;
            this.ucGroesse.ReferenzAlsCombobox = false;
            this.ucGroesse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucHaltung
            // 
            this.ucHaltung.ControlPosition = 120;
            this.ucHaltung.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "Haltung", true));
            this.ucHaltung.DataMember = "Haltung";
            this.ucHaltung.DisplayName = null;
            this.ucHaltung.FillComboWithChild = false;
            this.ucHaltung.GesamteBreite = false;
            this.ucHaltung.IndexDataControl = 1;
            this.ucHaltung.IstDateinameExport = false;
            this.ucHaltung.IstDateinameImport = false;
            this.ucHaltung.KeineEinheit = false;
            resources.ApplyResources(this.ucHaltung, "ucHaltung");
            this.ucHaltung.Multiline = false;
            this.ucHaltung.Name = "ucHaltung";
            this.ucHaltung.RefCombo_EntityInListCondition = null;
            this.ucHaltung.ReferenzAlsCombobox = false;
            this.ucHaltung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucLaengsteFliesszeitKanal
            // 
            this.ucLaengsteFliesszeitKanal.ControlPosition = 120;
            this.ucLaengsteFliesszeitKanal.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "LaengsteFliesszeitKanal", true));
            this.ucLaengsteFliesszeitKanal.DataMember = "LaengsteFliesszeitKanal";
            this.ucLaengsteFliesszeitKanal.DisplayName = null;
            this.ucLaengsteFliesszeitKanal.FillComboWithChild = false;
            this.ucLaengsteFliesszeitKanal.GesamteBreite = false;
            this.ucLaengsteFliesszeitKanal.IndexDataControl = 1;
            this.ucLaengsteFliesszeitKanal.IstDateinameExport = false;
            this.ucLaengsteFliesszeitKanal.IstDateinameImport = false;
            this.ucLaengsteFliesszeitKanal.KeineEinheit = false;
            resources.ApplyResources(this.ucLaengsteFliesszeitKanal, "ucLaengsteFliesszeitKanal");
            this.ucLaengsteFliesszeitKanal.Multiline = false;
            this.ucLaengsteFliesszeitKanal.Name = "ucLaengsteFliesszeitKanal";
            this.ucLaengsteFliesszeitKanal.RefCombo_EntityInListCondition = null;
            this.ucLaengsteFliesszeitKanal.ReferenzAlsCombobox = false;
            this.ucLaengsteFliesszeitKanal.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucParametersatz
            // 
            this.ucParametersatz.ControlPosition = 120;
            this.ucParametersatz.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "Parametersatz", true));
            this.ucParametersatz.DataMember = "Parametersatz";
            this.ucParametersatz.DisplayName = "Abflussparameter";
            this.ucParametersatz.FillComboWithChild = false;
            this.ucParametersatz.GesamteBreite = false;
            this.ucParametersatz.IndexDataControl = 1;
            this.ucParametersatz.IstDateinameExport = false;
            this.ucParametersatz.IstDateinameImport = false;
            this.ucParametersatz.KeineEinheit = false;
            resources.ApplyResources(this.ucParametersatz, "ucParametersatz");
            this.ucParametersatz.Multiline = false;
            this.ucParametersatz.Name = "ucParametersatz";
            this.ucParametersatz.RefCombo_EntityInListCondition = null;
            this.ucParametersatz.ReferenzAlsCombobox = true;
            this.ucParametersatz.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucRegenschreiber
            // 
            this.ucRegenschreiber.ControlPosition = 120;
            this.ucRegenschreiber.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "Regenschreiber", true));
            this.ucRegenschreiber.DataMember = "Regenschreiber";
            this.ucRegenschreiber.DisplayName = null;
            this.ucRegenschreiber.FillComboWithChild = false;
            this.ucRegenschreiber.GesamteBreite = false;
            this.ucRegenschreiber.IndexDataControl = 1;
            this.ucRegenschreiber.IstDateinameExport = false;
            this.ucRegenschreiber.IstDateinameImport = false;
            this.ucRegenschreiber.KeineEinheit = false;
            resources.ApplyResources(this.ucRegenschreiber, "ucRegenschreiber");
            this.ucRegenschreiber.Multiline = false;
            this.ucRegenschreiber.Name = "ucRegenschreiber";
            this.ucRegenschreiber.RefCombo_EntityInListCondition = null;
            this.ucRegenschreiber.ReferenzAlsCombobox = true;
            this.ucRegenschreiber.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSchwerpktLaufzeit
            // 
            this.ucSchwerpktLaufzeit.ControlPosition = 120;
            this.ucSchwerpktLaufzeit.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "Schwerpunktlaufzeit", true));
            this.ucSchwerpktLaufzeit.DataMember = "Schwerpunktlaufzeit";
            this.ucSchwerpktLaufzeit.DisplayName = null;
            this.ucSchwerpktLaufzeit.FillComboWithChild = false;
            this.ucSchwerpktLaufzeit.GesamteBreite = false;
            this.ucSchwerpktLaufzeit.IndexDataControl = 1;
            this.ucSchwerpktLaufzeit.IstDateinameExport = false;
            this.ucSchwerpktLaufzeit.IstDateinameImport = false;
            this.ucSchwerpktLaufzeit.KeineEinheit = false;
            resources.ApplyResources(this.ucSchwerpktLaufzeit, "ucSchwerpktLaufzeit");
            this.ucSchwerpktLaufzeit.Multiline = false;
            this.ucSchwerpktLaufzeit.Name = "ucSchwerpktLaufzeit";
            this.ucSchwerpktLaufzeit.RefCombo_EntityInListCondition = null;
            this.ucSchwerpktLaufzeit.ReferenzAlsCombobox = false;
            this.ucSchwerpktLaufzeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucSpeicherkonstante
            // 
            this.ucSpeicherkonstante.ControlPosition = 120;
            this.ucSpeicherkonstante.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "Speicherkonstante", true));
            this.ucSpeicherkonstante.DataMember = "Speicherkonstante";
            this.ucSpeicherkonstante.DisplayName = null;
            this.ucSpeicherkonstante.FillComboWithChild = false;
            this.ucSpeicherkonstante.GesamteBreite = false;
            this.ucSpeicherkonstante.IndexDataControl = 1;
            this.ucSpeicherkonstante.IstDateinameExport = false;
            this.ucSpeicherkonstante.IstDateinameImport = false;
            this.ucSpeicherkonstante.KeineEinheit = false;
            resources.ApplyResources(this.ucSpeicherkonstante, "ucSpeicherkonstante");
            this.ucSpeicherkonstante.Multiline = false;
            this.ucSpeicherkonstante.Name = "ucSpeicherkonstante";
            this.ucSpeicherkonstante.RefCombo_EntityInListCondition = null;
            this.ucSpeicherkonstante.ReferenzAlsCombobox = false;
            this.ucSpeicherkonstante.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucAnzSpeicher
            // 
            this.ucAnzSpeicher.ControlPosition = 120;
            this.ucAnzSpeicher.DataBindings.Add(new System.Windows.Forms.Binding("Tag", this.flaecheDOBindingSource, "AnzahlSpeicher", true));
            this.ucAnzSpeicher.DataMember = "AnzahlSpeicher";
            this.ucAnzSpeicher.DisplayName = null;
            this.ucAnzSpeicher.FillComboWithChild = false;
            this.ucAnzSpeicher.GesamteBreite = false;
            this.ucAnzSpeicher.IndexDataControl = 1;
            this.ucAnzSpeicher.IstDateinameExport = false;
            this.ucAnzSpeicher.IstDateinameImport = false;
            this.ucAnzSpeicher.KeineEinheit = false;
            resources.ApplyResources(this.ucAnzSpeicher, "ucAnzSpeicher");
            this.ucAnzSpeicher.Multiline = false;
            this.ucAnzSpeicher.Name = "ucAnzSpeicher";
            this.ucAnzSpeicher.RefCombo_EntityInListCondition = null;
            this.ucAnzSpeicher.ReferenzAlsCombobox = false;
            this.ucAnzSpeicher.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // btnTakeKnoten
            // 
            resources.ApplyResources(this.btnTakeKnoten, "btnTakeKnoten");
            this.btnTakeKnoten.Name = "btnTakeKnoten";
            this.btnTakeKnoten.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnTakeKnoten, resources.GetString("btnTakeKnoten.ToolTip"));
            this.btnTakeKnoten.UseVisualStyleBackColor = true;
            this.btnTakeKnoten.Click += new System.EventHandler(this.btnTakeKnoten_Click);
            // 
            // ucNeigungsklasse
            // 
            this.ucNeigungsklasse.ControlPosition = 80;
            this.ucNeigungsklasse.DataMember = "Neigungsklasse";
            this.ucNeigungsklasse.DisplayName = null;
            this.ucNeigungsklasse.FillComboWithChild = false;
            this.ucNeigungsklasse.GesamteBreite = false;
            this.ucNeigungsklasse.IndexDataControl = 1;
            this.ucNeigungsklasse.IstDateinameExport = false;
            this.ucNeigungsklasse.IstDateinameImport = false;
            this.ucNeigungsklasse.KeineEinheit = false;
            resources.ApplyResources(this.ucNeigungsklasse, "ucNeigungsklasse");
            this.ucNeigungsklasse.Multiline = false;
            this.ucNeigungsklasse.Name = "ucNeigungsklasse";
            this.ucNeigungsklasse.RefCombo_EntityInListCondition = null;
            this.ucNeigungsklasse.ReferenzAlsCombobox = false;
            this.ucNeigungsklasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // txtAbflussparameterArt
            // 
            resources.ApplyResources(this.txtAbflussparameterArt, "txtAbflussparameterArt");
            this.txtAbflussparameterArt.Name = "txtAbflussparameterArt";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ucZugeordneteGruppe1
            // 
            resources.ApplyResources(this.ucZugeordneteGruppe1, "ucZugeordneteGruppe1");
            this.ucZugeordneteGruppe1.Name = "ucZugeordneteGruppe1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmdAKPAssistent
            // 
            this.cmdAKPAssistent.Image = Evdania.HE_Editor.Properties.Resources.Wrench;
            resources.ApplyResources(this.cmdAKPAssistent, "cmdAKPAssistent");
            this.cmdAKPAssistent.Name = "cmdAKPAssistent";
            this.toolTip1.SetToolTip(this.cmdAKPAssistent, resources.GetString("cmdAKPAssistent.ToolTip"));
            this.cmdAKPAssistent.UseVisualStyleBackColor = true;
            this.cmdAKPAssistent.Click += new System.EventHandler(this.cmdAKPAssistent_Click);
            // 
            // FrmFlaeche
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdAKPAssistent);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ucZugeordneteGruppe1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtAbflussparameterArt);
            this.Controls.Add(this.ucNeigungsklasse);
            this.Controls.Add(this.btnTakeKnoten);
            this.Controls.Add(this.ucAnzSpeicher);
            this.Controls.Add(this.ucSpeicherkonstante);
            this.Controls.Add(this.ucSchwerpktLaufzeit);
            this.Controls.Add(this.ucRegenschreiber);
            this.Controls.Add(this.ucParametersatz);
            this.Controls.Add(this.ucLaengsteFliesszeitKanal);
            this.Controls.Add(this.ucHaltung);
            this.Controls.Add(this.ucGroesse);
            this.Controls.Add(this.ucFliesszeitOberfl);
            this.Controls.Add(this.ucBerechngSpeicherkonstante);
            this.Controls.Add(this.ucNameKommentar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmFlaeche";
            this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
            this.Controls.SetChildIndex(this.ucBerechngSpeicherkonstante, 0);
            this.Controls.SetChildIndex(this.ucFliesszeitOberfl, 0);
            this.Controls.SetChildIndex(this.ucGroesse, 0);
            this.Controls.SetChildIndex(this.ucHaltung, 0);
            this.Controls.SetChildIndex(this.ucLaengsteFliesszeitKanal, 0);
            this.Controls.SetChildIndex(this.ucParametersatz, 0);
            this.Controls.SetChildIndex(this.ucRegenschreiber, 0);
            this.Controls.SetChildIndex(this.ucSchwerpktLaufzeit, 0);
            this.Controls.SetChildIndex(this.ucSpeicherkonstante, 0);
            this.Controls.SetChildIndex(this.ucAnzSpeicher, 0);
            this.Controls.SetChildIndex(this.btnTakeKnoten, 0);
            this.Controls.SetChildIndex(this.ucNeigungsklasse, 0);
            this.Controls.SetChildIndex(this.txtAbflussparameterArt, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.ucZugeordneteGruppe1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.cmdAKPAssistent, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flaecheDOBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The base handling runs first. The type text is only refreshed when a current record
            // exists, because SetAbfussparameterartTyp reads bindingSource1.Current.
            base.OnEntityPropertyChanged(sender, e);
            if (e.PropertyName == "Parametersatz"
                && this.bindingSource1 != null && this.bindingSource1.Current != null)
            {
                this.SetAbfussparameterartTyp();
            }

            if (e.PropertyName == "BerechnungSpeicherkonstante")
            {
                this.InitBerechnung();
            }
        }

        /// <summary>
        /// Finds the catalog enum whose Name equals the ETypFlaechenArt type name, then the value
        /// pair whose Wert equals the referenced parameter set's Typ cast to int, and shows that
        /// pair's DisplayName. For example, Typ 2 shows the name of the pair with Wert 2. If
        /// nothing matches, the text keeps its previous value.
        /// </summary>
        private void SetAbfussparameterartTyp()
        {
            FlaecheDO infoDO = this.bindingSource1.Current as FlaecheDO;

            if ((infoDO != null) && (infoDO.ParametersatzRef != null))
            {
                var typeName = typeof(ETypFlaechenArt).Name;
                foreach (TypEnum item1 in EditorManager.Katalog.Enum)
                {
                    if (item1.Name == typeName)
                    {
                        foreach (TypEnumWertepaar item2 in item1.Wertepaar)
                        {
                            if (item2.Wert == (int)infoDO.ParametersatzRef.Typ)
                            {
                                this.txtAbflussparameterArt.Text = item2.DisplayName;
                                break;
                            }
                        }
                        // The search stops at the first catalog enum with that name, whether or
                        // not a value pair matched.
                        break;
                    }
                }
            }
            else
            {
                // With no record or no parameter set reference, the text is cleared.
                this.txtAbflussparameterArt.Text = string.Empty;
            }
        }

        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            // Runs after the base call so that the method-dependent enable states win.
            if (bEnable)
            {
                this.InitBerechnung();
            }
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            // The groups control and both derived displays are refreshed for the newly selected
            // record.
            this.ucZugeordneteGruppe1.DataSourcePositionChanged();
            this.InitBerechnung();
            this.SetAbfussparameterartTyp();
        }


        protected override void Init()
        {
            base.Init();
            // The groups control gets the same inherited binding source that the form navigates.
            this.ucZugeordneteGruppe1.Init(this.bindingSource1);
            this.InitBerechnung();
            this.SetAbfussparameterartTyp();
        }

        /// <summary>
        /// DwaA118 enables AnzahlSpeicher and Speicherkonstante, ATV enables the two flow-time
        /// fields, and WEuDWer enables only Schwerpunktlaufzeit. Any other value, or no current
        /// entity, leaves the enabled states unchanged.
        /// </summary>
        private void InitBerechnung()
        {
            if (this.currentEntity != null)
            {
                FlaecheDO infoDO = this.currentEntity as FlaecheDO;

                switch (infoDO.BerechnungSpeicherkonstante)
                {
                    case EBerechnungSpeicherkonstante.DwaA118:
                        this.ucAnzSpeicher.Enabled = true;
                        this.ucSpeicherkonstante.Enabled = true;
                        this.ucSchwerpktLaufzeit.Enabled = false;
                        this.ucLaengsteFliesszeitKanal.Enabled = false;
                        this.ucFliesszeitOberfl.Enabled = false;
                        break;
                    case EBerechnungSpeicherkonstante.ATV:
                        this.ucAnzSpeicher.Enabled = false;
                        this.ucSpeicherkonstante.Enabled = false;
                        this.ucSchwerpktLaufzeit.Enabled = false;
                        this.ucLaengsteFliesszeitKanal.Enabled = true;
                        this.ucFliesszeitOberfl.Enabled = true;
                        break;
                    case EBerechnungSpeicherkonstante.WEuDWer:
                        this.ucAnzSpeicher.Enabled = false;
                        this.ucSpeicherkonstante.Enabled = false;
                        this.ucSchwerpktLaufzeit.Enabled = true;
                        this.ucLaengsteFliesszeitKanal.Enabled = false;
                        this.ucFliesszeitOberfl.Enabled = false;
                        break;

                }

            }

        }

        public override void ShowHelp()
        {
            System.Windows.Forms.Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Evdania.HE_Editor.Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.FlaechenDefinieren );
        }

        private void btnTakeKnoten_Click(object sender, EventArgs e)
        {
            var current = GetCurrentEntity();
            // Without a current entity there is nothing to set.
            if (current == null) return;
            HelperClassDialog.SetHaltungRef(current, "Haltung");
        }

        private void cmdAKPAssistent_Click(object sender, EventArgs e)
        {
            // The assistant receives this form's ExtranSystem and runs modally, owned by this
            // form.
            FrmAbflussKonzParameterAssistent frm = new FrmAbflussKonzParameterAssistent(this.ExtranSystem);
            frm.ShowDialog(this);
        }
    }
}
